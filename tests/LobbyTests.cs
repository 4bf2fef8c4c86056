/*
 * Tests the lobby and menu flow over real sockets. They cover hosting and the shown address, a
 * peer or the program joining, '#'-separated messages, deck syncs sent in chunks, join input
 * errors and failed connections, starting a game from both sides, leaving the lobby, and the menu
 * controls. The peer socket and helpers such as Host, Join, Send, WaitFor, Until and Restart come
 * from the Play base class. Until waits for a condition while frames run.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

public class LobbyTests : Play
{
    /// <summary>
    /// Each list entry shows its player name in the Text of its first child. The result is empty
    /// when no list exists.
    /// </summary>
    private static string[] PlayerList()
    {
        GameObject list = GameObject.Find("PlayerList");
        return list == null ? new string[0] : list.transform.Cast<Transform>().Select(entry => entry.GetChild(0).GetComponent<UnityEngine.UI.Text>().text).ToArray();
    }

    [Fact]
    public void HostOpensTheLobbyOnThisMachinesAddress()
    {
        int port = Host("Alice");

        // The shown address is the first address in this host's DNS entry, and a plain TCP connect
        // to it on the returned port must succeed.
        Assert.Equal(Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString(), Text("AddressText"));
        Assert.Equal(new[] { "Alice" }, PlayerList());
        Assert.True(CanClick("StartButton"));
        using Socket probe = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        probe.Connect(IPAddress.Parse(Text("AddressText")), port);
        NoExceptions();
    }

    [Fact]
    public void PeerJoinsTheHostsLobby()
    {
        PeerJoins(Host("Alice"), "Bob");

        Assert.Equal(new[] { "Alice", "Bob" }, PlayerList());
        NoExceptions();
    }

    [Fact]
    public void JoinerListsBothNamesAndLoadsTheBoardOnStart()
    {
        Join();

        // Several messages in one read, as the host sends them.
        peer.Send(Encoding.ASCII.GetBytes("SyncPlayerQueue Alice#SyncPlayerQueue Alice Bob#"));
        Until(() => PlayerList().Length == 2, "the lobby");
        Assert.Equal(new[] { "Alice", "Bob" }, PlayerList());
        Assert.False(CanClick("StartButton"));

        // Each message runs with its own words.
        peer.Send(Encoding.ASCII.GetBytes("SyncPlayerQueue Alice Bob#StartGame 7#"));
        Until(() => GameObject.Find("HandContent") != null, "the board");
        Frames();
        Assert.Equal(5, Cards("HandContent").Length);
        Assert.Equal(5, Cards("OpponentHand").Length);
        Assert.Equal("Alice", Text("OpponentName"));
        Assert.False(CanClick("EndTurnButton"));

        // An action deck order in the sender's chunks, twice: each sync starts anew.
        string[] deck = Cards("ActionDeck");
        // The reversed order is sent first and the dealt order second. A second sync that appended
        // instead of starting anew would fail the wait. Each order goes in two chunks, the first
        // eleven cards and then the rest, ending with "&&".
        foreach (string[] order in new[] { deck.Reverse().ToArray(), deck })
        {
            Send("SyncDeck 1 0 " + string.Join(" ", order.Take(11)) + " ");
            Send("SyncDeck 1 1 " + string.Join(" ", order.Skip(11)) + " &&");
            Until(() => Cards("ActionDeck").SequenceEqual(order), "the deck in the sent order");
        }
        NoExceptions();
    }

    [Fact]
    public void JoinMistakesAreShownOrLogged()
    {
        Click("JoinMenuButton");
        Type("JoinNameField", "Bob");
        Type("PortField", "4000");
        // Both a three-part address and a non-numeric part replace the field's text with the
        // error.
        foreach (string address in new[] { "1.2.3", "1.2.3.x" })
        {
            Type("AddressField", address);
            Click("JoinButton");
            Assert.Equal("Invalid IP address", Script<UnityEngine.UI.InputField>("AddressField").text);
        }
        Type("AddressField", "127.0.0.1");
        Type("PortField", "12");
        Click("JoinButton");
        Assert.Equal("Invalid port number", Script<UnityEngine.UI.InputField>("PortField").text);

        // Binding to port 0 gets a free port, and closing the socket leaves nothing listening
        // there, so the join must fail and return to the join menu.
        Socket unused = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        unused.Bind(new IPEndPoint(IPAddress.Loopback, 0));
        int port = ((IPEndPoint)unused.LocalEndPoint).Port;
        unused.Close();
        Type("PortField", port.ToString());
        Click("JoinButton");
        Until(() => FrameDriver.Log.Contains("Connection to Host Failed"), "the failed connection");
        Frames();
        Assert.Null(GameObject.Find("Lobby"));
        Assert.NotNull(GameObject.Find("JoinMenu"));
        NoExceptions();
    }

    [Fact]
    public void HostStartsAGameWithThePeerAndBothBoardsDealTheSameShuffledHands()
    {
        string start = StartTwoPlayerGame();

        string[] hand = Cards("HandContent");
        string[] opponentHand = Cards("OpponentHand");
        // The unshuffled first five cards must not be what is dealt.
        Assert.NotEqual(new[] { "AfterYou2", "BribedGuards", "ChurchSupport", "CivicPride", "CivicSupport" }, hand);
        Assert.Equal(5, hand.Length);
        Assert.Equal(5, opponentHand.Length);
        Assert.Equal("Bob", Text("OpponentName"));
        Assert.Equal("Cards In Hand: 5", Text("OpponentCardsInHand"));
        Assert.Equal("Score: 0", Text("OpponentScore"));
        Assert.Equal(6, Cards("QueueFrontHalf").Length);
        Assert.Equal(6, Cards("QueueBackHalf").Length);
        Assert.Equal("1 / 3", Text("ActualDay"));
        Assert.True(CanClick("EndTurnButton"));
        NoExceptions();

        // The joiner gets the same start message as the host, so its hand and the opponent's hand
        // must be the host's two hands swapped.
        Restart();
        StartAsJoiner(start);
        Assert.Equal(opponentHand, Cards("HandContent"));
        Assert.Equal(hand, Cards("OpponentHand"));
        NoExceptions();
    }

    [Fact]
    public void BackInTheHostsLobbyStopsListeningAndShowsTheMainMenu()
    {
        int port = Host("Alice");
        PeerJoins(port, "Bob");
        Transform playerList = GameObject.Find("PlayerList").transform;
        Click("LobbyBackButton");

        Assert.NotNull(GameObject.Find("MainMenu"));
        Assert.Null(GameObject.Find("Lobby"));
        Assert.Equal(0, playerList.childCount);
        // The peer is told Alice leaves, and a zero-byte Receive shows the host closed the
        // connection. Hosting again afterwards must not throw.
        Assert.Equal("PlayerLeave Alice", WaitFor("PlayerLeave"));
        Assert.Equal(0, peer.Receive(new byte[16]));
        Frames(10);
        Click("HostMenuButton");
        NoExceptions();
    }

    [Fact]
    public void APlayerWhoLeavesTheLobbyIsDroppedFromTheOtherProgramsList()
    {
        int port = Host("Alice");
        PeerJoins(port, "Bob");
        // The peer announces its leave and disconnects. The host drops it, accepts it again on the
        // same port, and leaving the lobby afterwards shows no connection-lost report.
        Send("PlayerLeave Bob");
        peer.Close();
        Until(() => PlayerList().Length == 1, "Bob to leave");
        Assert.Equal(new[] { "Alice" }, PlayerList());
        PeerJoins(port, "Bob");
        Assert.Equal(new[] { "Alice", "Bob" }, PlayerList());
        Click("LobbyBackButton");
        Assert.Null(GameObject.Find("ConnectionLostReport"));
        NoExceptions();

        // The same departure, seen from the joining program's side.
        Restart();
        Join();
        Send("SyncPlayerQueue Alice Bob");
        Until(() => PlayerList().Length == 2, "the lobby");
        Send("PlayerLeave Alice");
        Until(() => PlayerList().Length == 1, "Alice to leave");
        Assert.Equal(new[] { "Bob" }, PlayerList());
        Click("LobbyBackButton");
        Assert.Equal("PlayerLeave Bob", WaitFor("PlayerLeave"));
        Assert.Equal(0, peer.Receive(new byte[16]));
        NoExceptions();
    }

    [Fact]
    public void LobbyAndMenuControls()
    {
        Click("JoinMenuButton");
        Click("JoinBackButton");
        Assert.Null(GameObject.Find("JoinMenu"));
        Host("Alice");
        string address = Text("AddressText");

        Click("HideAddressToggle");
        // Hiding masks the address with one asterisk per character, and a second click restores
        // it.
        Assert.Equal(new string('*', address.Length), Text("AddressText"));
        Click("HideAddressToggle");
        Assert.Equal(address, Text("AddressText"));

        // The report is shown directly, and its button must leave the lobby for the main menu.
        ConnectionPoint.connectionLostReport.SetActive(true);
        Frames();
        Click("ConnectionLostButton");
        Assert.Null(GameObject.Find("Lobby"));
        Assert.Null(GameObject.Find("ConnectionLostReport"));
        Assert.NotNull(GameObject.Find("MainMenu"));

        Click("QuitButton");
        Assert.True(FrameDriver.QuitRequested);
        NoExceptions();
    }
}
