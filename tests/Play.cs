// Test helpers: one program's game run in the test as a player runs it, through the frame
// driver's pointer and keyboard, and a plain socket that plays the other program's part on the
// wire ("Word args#").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    protected Socket peer;
    private string pending = string.Empty;
    protected readonly List<string> received = new List<string>();

    protected Play()
    {
        FrameDriver.Start();
        Frames(2);
    }

    public virtual void Dispose()
    {
        peer?.Close();
        Listener.TurnOff();
        GameObject.Find("Encoder")?.GetComponent<Encoder>().HostIsOff();
        Frames(2);
    }

    /// <summary>Leaves this game and starts the program anew, as a second run would.</summary>
    protected void Restart()
    {
        Dispose();
        peer = null;
        pending = string.Empty;
        received.Clear();
        FrameDriver.Start();
        Frames(2);
    }

    protected static void Frames(int count = 4)
    {
        for (int i = 0; i < count; i++)
        {
            FrameDriver.RunFrame();
            Thread.Sleep(2);
        }
    }

    protected static void Click(string name)
    {
        Assert.True(FrameDriver.Click(name), name + " cannot be clicked");
        Frames();
    }

    protected static void Type(string field, string text)
    {
        Assert.True(FrameDriver.TypeInto(field, text));
        Frames(1);
    }

    protected static void Drag(string card, string zone)
    {
        Assert.True(FrameDriver.Drag(card, zone));
        Frames();
    }

    protected static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    protected static bool CanClick(string name)
    {
        return GameObject.Find(name).GetComponent<Selectable>().interactable;
    }

    protected static string[] Cards(string area)
    {
        return GameObject.Find(area).transform.Cast<Transform>().Select(card => card.name).ToArray();
    }

    protected static string[] Line()
    {
        return Cards("QueueFrontHalf").Concat(Cards("QueueBackHalf")).ToArray();
    }

    protected static T Script<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>Moves a card to the named area, as a test's own deal.</summary>
    protected static void Put(string card, string area, int index = -1)
    {
        Transform moved = GameObject.Find(card).transform;
        moved.SetParent(GameObject.Find(area).transform);
        moved.localScale = Vector3.one;
        if (index >= 0)
        {
            moved.SetSiblingIndex(index);
        }
    }

    protected static void NoExceptions()
    {
        Assert.Empty(FrameDriver.Exceptions);
    }

    /// <summary>Hosts under the name from the main menu; returns the port that the lobby shows.</summary>
    protected static int Host(string name)
    {
        Click("HostMenuButton");
        Type("HostNameField", name);
        Click("HostButton");
        return int.Parse(Text("PortText"));
    }

    /// <summary>The plain socket joins the hosting program as the other program does.</summary>
    protected void PeerJoins(int port, string name)
    {
        peer = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        peer.Connect(IPAddress.Parse(Text("AddressText")), port);
        // The joining program sends its name a frame after it connects.
        Thread.Sleep(35);
        Send("PlayerJoin " + name);
        Assert.Equal("SyncPlayerQueue Alice " + name, WaitFor("SyncPlayerQueue"));
        Frames();
    }

    /// <summary>A host with the plain socket as its joiner, on the board after Start.</summary>
    protected void StartTwoPlayerGame()
    {
        PeerJoins(Host("Alice"), "Bob");
        Click("StartButton");
        WaitFor("StartGame");
        Frames();
    }

    protected void Send(string message)
    {
        peer.Send(Encoding.ASCII.GetBytes(message + "#"));
    }

    /// <summary>
    /// Runs frames until the peer has received a message that begins with the word; returns it,
    /// trimmed, and forgets the messages before it.
    /// </summary>
    protected string WaitFor(string word)
    {
        DateTime deadline = DateTime.Now.AddSeconds(10);
        while (DateTime.Now < deadline)
        {
            while (peer.Available > 0)
            {
                byte[] buffer = new byte[peer.Available];
                int count = peer.Receive(buffer);
                pending += Encoding.ASCII.GetString(buffer, 0, count);
                for (int end = pending.IndexOf('#'); end >= 0; end = pending.IndexOf('#'))
                {
                    received.Add(pending.Substring(0, end).Trim());
                    pending = pending.Substring(end + 1);
                }
            }
            int found = received.FindIndex(message => message.Split(' ')[0] == word);
            if (found >= 0)
            {
                string message = received[found];
                received.RemoveRange(0, found + 1);
                return message;
            }
            Frames(1);
        }
        throw new TimeoutException("no " + word + " message came; had: " + string.Join(" | ", received));
    }

    /// <summary>Runs frames until the condition holds.</summary>
    protected static void Until(Func<bool> condition, string what)
    {
        DateTime deadline = DateTime.Now.AddSeconds(10);
        while (!condition())
        {
            Assert.True(DateTime.Now < deadline, "timed out waiting for " + what);
            Frames(1);
        }
    }
}
