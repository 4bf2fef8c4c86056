/*
 * Drives turn ends and noble collection in hosted two-player games, with the program as Alice and
 * the plain socket as Bob. PeerEndsTurn and Collect send the joiner's three turn-end messages in a
 * single write. Collect restarts the program on each call, so every collection starts from a fresh
 * deal with the chosen noble at the front of the line. Tests then check hands, piles, day and line
 * on the host's board. PlayAndMirror also requires the joiner's board to end up alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class TurnTests : Play
{
    /// <summary>The joiner's program ends its turn: its three messages, in one read.</summary>
    private void PeerEndsTurn()
    {
        peer.Send(Encoding.ASCII.GetBytes("NextTurn #DrewAction #KilledNextNoble #"));
        Until(() => CanClick("EndTurnButton"), "the turn to come back");
        Frames();
    }

    [Fact]
    public void EndingATurnKillsDrawsScoresAndPassesTheTurnOnBothBoards()
    {
        StartTwoPlayerGame();
        string[] line = Line();

        // WaitFor drops every message before the one it returns, so these three calls pass only if
        // NextTurn, DrewAction and KilledNextNoble come in this order.
        Click("EndTurnButton");
        Assert.Equal("NextTurn", WaitFor("NextTurn"));
        Assert.Equal("DrewAction", WaitFor("DrewAction"));
        Assert.Equal("KilledNextNoble", WaitFor("KilledNextNoble"));
        // The front noble goes to the host's pile, and the hand grows from 5 to 6 by the draw.
        Assert.Equal(new[] { line[0] }, Cards("PlayerScorePile"));
        Assert.Equal(6, Cards("HandContent").Length);
        Assert.Equal("Score: 2", Text("PlayerScoreDisplay"));
        Assert.False(CanClick("EndTurnButton"));

        Put("General", "QueueFrontHalf", 0);
        PeerEndsTurn();
        Assert.Equal(new[] { "General" }, Cards("OpponentScorePile"));
        Assert.Equal("Score: 4", Text("OpponentScore"));
        Assert.Equal("Cards In Hand: 6", Text("OpponentCardsInHand"));
        Assert.Equal(6, Cards("OpponentHand").Length);
        Assert.True(CanClick("EndTurnButton"));
        NoExceptions();
    }

    /// <summary>
    /// A fresh two-player game with the noble at the front, then the arrangement, collected by the
    /// host or by the peer.
    /// </summary>
    private void Collect(string noble, bool byHost, Action arrange = null)
    {
        Restart();
        StartTwoPlayerGame();
        // The host collects on its own end turn. Otherwise it ends its turn first and waits for
        // its own KilledNextNoble, so the noble goes to the front only after the host's collection
        // is done.
        if (byHost)
        {
            Put(noble, "QueueFrontHalf", 0);
            arrange?.Invoke();
            Click("EndTurnButton");
            WaitFor("KilledNextNoble");
        }
        else
        {
            Click("EndTurnButton");
            WaitFor("KilledNextNoble");
            Put(noble, "QueueFrontHalf", 0);
            arrange?.Invoke();
            peer.Send(Encoding.ASCII.GetBytes("NextTurn #DrewAction #KilledNextNoble #"));
            Until(() => Cards("OpponentScorePile").Contains(noble), noble + " in the opponent's pile");
        }
        Frames();
    }

    [Fact]
    public void CollectedNoblesActForTheCollectorAndMirrorOnTheOtherBoard()
    {
        Collect("Lady", byHost: true);
        // Lady adds one more card: 5 dealt, 1 drawn at end turn and 1 from Lady give 7. Collected
        // by the peer, it gives the opponent 7, while the host keeps the 6 from its own end turn.
        Assert.Equal(7, Cards("HandContent").Length);
        Collect("Lady", byHost: false);
        Assert.Equal(7, Cards("OpponentHand").Length);
        Assert.Equal(6, Cards("HandContent").Length);

        foreach (bool byHost in new[] { true, false })
        {
            Collect("Fast Noble", byHost);
            string[] pile = Cards(byHost ? "PlayerScorePile" : "OpponentScorePile");
            Assert.Equal(2, pile.Length);
            Assert.Equal("Fast Noble", pile[1]);

            Collect("General", byHost);
            Assert.Equal(13, Line().Length);

            Collect("Robespierre", byHost);
            // Collecting Robespierre moves the day on, and a new line of 12 with six in front is
            // dealt.
            Assert.Equal("2 / 3", Text("ActualDay"));
            Assert.Equal(12, Line().Length);
            Assert.Equal(6, Cards("QueueFrontHalf").Length);
        }

        // A click on After You in the hand picks it, as any card.
        Collect("Innocent Victim", byHost: true, () => Put("AfterYou", "HandContent", 2));
        string picked = Cards("HandContent")[2];
        // Both buttons stay off while the program waits for the pick. The click then sends hand
        // index 2 and puts the card on top of the discard pile.
        Assert.False(CanClick("EndTurnButton"));
        Assert.False(CanClick("CancelInputButton"));
        Click(picked);
        Assert.Equal("DiscardedAction 2", WaitFor("DiscardedAction"));
        Assert.Equal(picked, Cards("ActionDiscardPile")[0]);
        Assert.DoesNotContain(picked, Cards("HandContent"));
        Assert.DoesNotContain(Cards("HandContent"), card => CanClick(card));
        PeerEndsTurn();

        Collect("Innocent Victim", byHost: false);
        string discarded = Cards("OpponentHand")[2];
        Send("DiscardedAction 2");
        // The opponent had 5 cards, drew 1 on its turn end and discards 1, so 5 remain. The card
        // at index 2 of its hand goes to the discard pile.
        Until(() => Cards("OpponentHand").Length == 5, "the opponent's discard");
        Assert.Equal(new[] { discarded }, Cards("ActionDiscardPile"));
        NoExceptions();
    }

    [Fact]
    public void PlaysAndCollectsThatMeetAShortLineAnEmptyPileOrAnEmptyDeckTakeWhatThereIs()
    {
        Dictionary<string, string[]> board = PlayAndMirror("MillinginLine", "ActionDiscardPile", null, area => ShortenLine(3));
        Assert.Equal(3, board["QueueFrontHalf"].Length);
        foreach (string card in new[] { "MissingHeads", "Missed", "ForcedBreak" })
        {
            board = PlayAndMirror(card, "ActionDiscardPile", null, area =>
            {
                // area maps OpponentHand to HandContent on the joiner's board, so the same hand is
                // emptied into the action deck in both games.
                foreach (string held in Cards(area("OpponentHand")))
                {
                    Put(held, "ActionDeck");
                }
            });
            Assert.Equal(card, board["ActionDiscardPile"][0]);
        }

        foreach (bool byHost in new[] { true, false })
        {
            string pile = byHost ? "PlayerScorePile" : "OpponentScorePile";
            Collect("Fast Noble", byHost, () => ShortenLine(1));
            Assert.Equal(new[] { "Fast Noble" }, Cards(pile));
            Assert.Equal("2 / 3", Text("ActualDay"));
            Assert.Equal(12, Line().Length);
            NoExceptions();

            Collect("Rival Executioner", byHost);
            Assert.Equal(2, Cards(pile).Length);
            Assert.Equal(1, GameObject.Find(pile).transform.GetChild(0).localScale.x);
            Collect("Rival Executioner", byHost, () =>
            {
                foreach (string noble in Cards("NobleDeck"))
                {
                    // Destroy takes effect at the end of the frame, so one frame runs before the
                    // end turn meets an empty noble deck.
                    UnityEngine.Object.Destroy(GameObject.Find(noble));
                }
                Frames(1);
            });
            Assert.Equal(new[] { "Rival Executioner" }, Cards(pile));
            NoExceptions();
        }
    }

    [Fact]
    public void MasterSpyStepsBackOnBothBoardsOnceAnActionIsPlayed()
    {
        StartTwoPlayerGame();
        Put("Master Spy", "QueueFrontHalf", 1);
        Put("ChurchSupport", "HandContent");
        Drag("ChurchSupport", "PlayerPersistentEffects");
        Assert.Equal("PlayedAction ChurchSupport", WaitFor("PlayedAction"));
        string[] played = Line();
        Assert.Equal("Master Spy", played.Last());

        Restart();
        StartTwoPlayerGame();
        Put("Master Spy", "QueueFrontHalf", 1);
        // The same play comes from the peer's side, with a trailing space, and must leave the line
        // in the order seen when the host played.
        Send("PlayedAction ChurchSupport2 ");
        Until(() => Cards("OpponentPersistentEffects").Length == 1, "the opponent's play");
        Frames();
        Assert.Equal(played, Line());
        NoExceptions();
    }
}
