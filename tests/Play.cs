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
    private Socket listening;
    private string pending = string.Empty;
    protected readonly List<string> received = new List<string>();

    protected Play()
    {
        FrameDriver.Start();
        Frames(2);
    }

    public void Dispose()
    {
        peer?.Close();
        listening?.Close();
        Listener.TurnOff();
        GameObject.Find("Encoder")?.GetComponent<Encoder>().HostIsOff();
        Frames(2);
    }

    /// <summary>Leaves this game and starts the program anew, as a second run would.</summary>
    protected void Restart()
    {
        Dispose();
        peer = null;
        listening = null;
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

    /// <summary>Keeps the first nobles of the line; the rest go back in the noble deck.</summary>
    protected static void ShortenLine(int count)
    {
        foreach (string noble in Line().Skip(count))
        {
            Put(noble, "NobleDeck");
        }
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
        Send("PlayerJoin " + name);
        Assert.Equal("SyncPlayerQueue Alice " + name, WaitFor("SyncPlayerQueue"));
        Frames();
    }

    /// <summary>A host with the plain socket as its joiner, on the board after Start; returns the start message.</summary>
    protected string StartTwoPlayerGame()
    {
        PeerJoins(Host("Alice"), "Bob");
        Click("StartButton");
        string start = WaitFor("StartGame");
        Frames();
        return start;
    }

    /// <summary>The program joins a plain listening socket that plays the host's part.</summary>
    protected void Join()
    {
        listening = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        listening.Bind(new IPEndPoint(IPAddress.Loopback, 0));
        listening.Listen(1);
        Click("JoinMenuButton");
        Type("JoinNameField", "Bob");
        Type("AddressField", "127.0.0.1");
        Type("PortField", ((IPEndPoint)listening.LocalEndPoint).Port.ToString());
        Click("JoinButton");
        peer = listening.Accept();
        Assert.Equal("PlayerJoin Bob", WaitFor("PlayerJoin"));
    }

    /// <summary>The program joins, and the host's part starts the game with the start message.</summary>
    protected void StartAsJoiner(string start)
    {
        Join();
        Send("SyncPlayerQueue Alice Bob");
        Until(() => GameObject.Find("Lobby") != null, "the lobby");
        Send(start);
        Until(() => GameObject.Find("HandContent") != null, "the board");
        Frames();
    }

    private static readonly string[] areas =
    {
        "HandContent", "OpponentHand", "PlayerScorePile", "OpponentScorePile", "PlayerPersistentEffects",
        "OpponentPersistentEffects", "ActionDiscardPile", "QueueFrontHalf", "QueueBackHalf",
    };

    /// <summary>The same area as the other board names it.</summary>
    protected static string Other(string area)
    {
        switch (area)
        {
            case "HandContent": return "OpponentHand";
            case "OpponentHand": return "HandContent";
            default: return area.StartsWith("Player") ? "Opponent" + area.Substring(6) : area.StartsWith("Opponent") ? "Player" + area.Substring(8) : area;
        }
    }

    /// <summary>
    /// Plays the card from the host's hand onto the zone, clicks its picks, and checks the message
    /// it sent; then the program joins a fresh game started with the same deal, where the host's
    /// part sends that message for the same card, and every hand, pile, effects area and half of
    /// the line, and the opponent panel's count, must be alike on the two boards. The arrangement
    /// is given each area's name on the board at hand. Returns the playing board's areas.
    /// </summary>
    protected Dictionary<string, string[]> PlayAndMirror(string card, string zone, string message, Action<Func<string, string>> arrange, params string[] picks)
    {
        Restart();
        string start = StartTwoPlayerGame();
        arrange?.Invoke(area => area);
        Put(card, "HandContent");
        // The deal is shuffled, so the card may come from the other hand.
        Script<GameLogic>("GameLogic").UpdateOpponentCards();
        Drag(card, zone);
        foreach (string pick in picks)
        {
            Click(pick);
        }
        string sent = WaitFor("PlayedAction");
        Assert.Equal(message ?? sent, sent);
        Frames();
        Dictionary<string, string[]> played = areas.ToDictionary(area => area, Cards);
        Assert.Equal("Cards In Hand: " + played["OpponentHand"].Length, Text("OpponentCardsInHand"));
        Assert.False(Script<CanPlayActions>("CanPlayActions").canPlay);
        NoExceptions();

        Restart();
        StartAsJoiner(start);
        arrange?.Invoke(Other);
        Put(card, "OpponentHand");
        Script<GameLogic>("GameLogic").UpdateOpponentCards();
        Send(sent);
        Until(() => !Cards("OpponentHand").Concat(Cards("HandContent")).Contains(card), card + " out of the hands");
        Frames();
        foreach (string area in areas)
        {
            Assert.Equal(played[area], Cards(Other(area)));
        }
        Assert.Equal("Cards In Hand: " + played["HandContent"].Length, Text("OpponentCardsInHand"));
        NoExceptions();
        return played;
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
