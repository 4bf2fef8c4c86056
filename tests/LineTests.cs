/*
 * Tests that keep the noble line in order: direct NobleQueue moves, inserts, swaps and shuffles
 * checked against a list model, cards that reorder the line checked on both boards, and cancelling
 * a card that waits for a pick. The expected lines come from the twelve nobles in start, with
 * Moved and SpyLast applied. Master Spy goes last in every played-card case except the one that
 * moves him into the deck first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LineTests : Play
{
    [Fact]
    public void NobleQueueMovesKeepTheLineInOrder()
    {
        Host("Alice");
        Click("StartButton");
        NobleQueue queue = Script<NobleQueue>("NobleQueue");
        // The model receives the same operation as the queue each time, and Check compares the
        // two. Check also requires the front half to keep exactly six cards.
        List<string> model = Line().ToList();
        void Check()
        {
            Assert.Equal(model, Line());
            Assert.Equal(6, Cards("QueueFrontHalf").Length);
        }

        // Each pair is removed at from and reinserted at to. For (1, 3), the noble at index 1 ends
        // at index 3 and the two after it shift forward by one.
        foreach ((int from, int to) in new[] { (1, 3), (2, 8), (9, 0), (7, 10) })
        {
            queue.MoveNobleFromTo(from, to);
            string moved = model[from];
            model.RemoveAt(from);
            model.Insert(to, moved);
            Check();
        }

        foreach (int index in new[] { 8, 2 })
        {
            // Two nobles come from the deck, which takes the line from 12 to 14. That makes (0,
            // 13) a valid swap below, and 14 is the count asserted after the shuffle.
            GameObject top = Script<NobleDeck>("NobleDeck").GiveTopNoble();
            queue.AddNobleAt(top, index);
            model.Insert(index, top.name);
            Check();
        }

        foreach ((int from, int to) in new[] { (0, 13), (2, 4), (7, 9), (8, 1) })
        {
            queue.SwitchNobles(from, to);
            (model[from], model[to]) = (model[to], model[from]);
            Check();
        }

        // The asserts show the range is inclusive. Indexes 3 through 8, six nobles, may change
        // order but keep the same names, while 0–2 and 9 onward stay put.
        queue.RandomizeRange(3, 8);
        string[] line = Line();
        Assert.Equal(model.Take(3).Concat(model.Skip(9)), line.Take(3).Concat(line.Skip(9)));
        Assert.Equal(model.Skip(3).Take(6).OrderBy(name => name), line.Skip(3).Take(6).OrderBy(name => name));
        Assert.Equal(6, Cards("QueueFrontHalf").Length);

        // Shuffling the line into the deck must keep the line at 14 and the deck count unchanged,
        // and must change the line's order.
        int inDeck = Cards("NobleDeck").Length;
        queue.ShuffleLineIntoDeck();
        Assert.Equal(14, Line().Length);
        Assert.Equal(6, Cards("QueueFrontHalf").Length);
        Assert.Equal(inDeck, Cards("NobleDeck").Length);
        Assert.NotEqual(line, Line());
        NoExceptions();
    }

    /// <summary>
    /// The arrangement ignores the area function, and the result is the whole line, front half
    /// followed by back half.
    /// </summary>
    private string[] PlayAndMirror(string card, string message, Action arrange, params string[] picks)
    {
        Dictionary<string, string[]> played = PlayAndMirror(card, "ActionDiscardPile", message, arrange == null ? null : area => arrange(), picks);
        return played["QueueFrontHalf"].Concat(played["QueueBackHalf"]).ToArray();
    }

    /// <summary>
    /// The line the tests expect when no arrangement is made. The asserts compare played results
    /// against it.
    /// </summary>
    private static readonly string[] start =
    {
        "Captain of the Guard", "Marie Antoinette", "King Louis XVI", "Regent", "Master Spy", "Governor",
        "Archbishop", "Robespierre", "Mayor", "Duke", "Councilman", "Colonel",
    };

    /// <summary>
    /// For example, Moved(start, 7, 5) removes Robespierre from index 7 and inserts him at 5, so
    /// Governor and Archbishop shift back by one.
    /// </summary>
    private static string[] Moved(string[] line, int from, int to)
    {
        List<string> moved = line.ToList();
        moved.RemoveAt(from);
        moved.Insert(to, line[from]);
        return moved.ToArray();
    }

    /// <summary>Master Spy steps to the back of the line once an action is played.</summary>
    private static string[] SpyLast(string[] line)
    {
        return line.Where(noble => noble != "Master Spy").Append("Master Spy").ToArray();
    }

    [Fact]
    public void OnePickCardsMoveTheChosenNobleAlikeOnBothBoards()
    {
        // Pushed moves the pick two places forward, from 7 to 5. Trip moves the pick one place
        // back, from 2 to 3.
        Assert.Equal(SpyLast(Moved(start, 7, 5)), PlayAndMirror("Pushed", "PlayedAction Pushed 7", null, "Robespierre"));
        Assert.Equal(SpyLast(Moved(start, 2, 3)), PlayAndMirror("Trip", "PlayedAction Trip 2", null, "King Louis XVI"));
        Assert.Equal(SpyLast(new[] { "Palace Guard" }.Concat(start).ToArray()),
            PlayAndMirror("ForwardMarch", "PlayedAction ForwardMarch 9", () => Put("Palace Guard", "QueueBackHalf", 3), "Palace Guard"));
        string[] swapped = PlayAndMirror("ClothingSwap", "PlayedAction ClothingSwap 9", null, "Duke");
        // ClothingSwap changes only index 9 and leaves every other position as SpyLast gives it,
        // with Duke gone from the line.
        Assert.Equal(SpyLast(start).Take(8).Concat(SpyLast(start).Skip(9)), swapped.Take(8).Concat(swapped.Skip(9)));
        Assert.DoesNotContain("Duke", swapped);
    }

    [Fact]
    public void TwoPickCardsMoveTheNobleToTheSecondPickAlikeOnBothBoards()
    {
        // Count is inserted at index 6, the first back-half slot, matching the Put at
        // QueueBackHalf index 0.
        string[] withCount = start.Take(6).Append("Count").Concat(start.Skip(6)).ToArray();
        Assert.Equal(SpyLast(Moved(withCount, 6, 4)),
            PlayAndMirror("Majesty", "PlayedAction Majesty 6 4", () => Put("Count", "QueueBackHalf", 0), "Count", "Master Spy"));
        Assert.Equal(SpyLast(Moved(start, 1, 3)), PlayAndMirror("FriendoftheQueen", "PlayedAction FriendoftheQueen 1 3", null, "Marie Antoinette", "Regent"));
    }

    [Fact]
    public void CardsWithoutPicksReorderTheLineAlikeOnBothBoards()
    {
        // BribedGuards sends the first noble to the last index. That is 11 in the full line, or 5
        // after ShortenLine(6).
        Assert.Equal(SpyLast(Moved(start, 0, 11)), PlayAndMirror("BribedGuards", null, null));
        Assert.Equal(SpyLast(Moved(start.Take(6).ToArray(), 0, 5)), PlayAndMirror("BribedGuards", null, () => ShortenLine(6)));
        Assert.Equal(SpyLast(start.Reverse().ToArray()), PlayAndMirror("TheLongWalk", null, null));
    }

    [Fact]
    public void ShufflingCardsLeaveBothBoardsWithTheSameLine()
    {
        // Escape is only required to remove at least one noble.
        Assert.True(PlayAndMirror("Escape", null, null).Length < 12);
        // With Master Spy put in the deck first, no noble moves to the back, so indexes 5 onward
        // must match exactly and only the first five may be reordered.
        Action noSpy = () => Put("Master Spy", "NobleDeck");
        string[] milled = PlayAndMirror("MillinginLine", null, noSpy);
        string[] line = start.Where(noble => noble != "Master Spy").ToArray();
        Assert.Equal(line.Skip(5), milled.Skip(5));
        Assert.Equal(line.Take(5).OrderBy(name => name), milled.Take(5).OrderBy(name => name));
        Assert.Equal(12, PlayAndMirror("MassConfusion", null, null).Length);
    }

    [Fact]
    public void CancelPutsAWaitingCardBackAndEndsTheWaiting()
    {
        StartTwoPlayerGame();
        Put("Pushed", "HandContent", 2);
        string[] hand = Cards("HandContent");
        // Dropping on the hand area or on nothing puts the card back at index 2 and plays nothing.
        Drag("Pushed", "HandArea");
        Assert.Equal(hand, Cards("HandContent"));
        Drag("Pushed", null);
        Assert.Equal(hand, Cards("HandContent"));
        Assert.Empty(Cards("ActionDiscardPile"));
        // Dropping on the discard pile makes the card wait for a noble pick. Nobles become
        // clickable and ending the turn is blocked until the pick or the cancel.
        Drag("Pushed", "ActionDiscardPile");
        Assert.True(CanClick("Robespierre"));
        Assert.False(CanClick("EndTurnButton"));

        Click("CancelInputButton");
        Assert.Equal(hand, Cards("HandContent"));
        Assert.DoesNotContain(Line(), noble => CanClick(noble));
        Assert.True(CanClick("EndTurnButton"));
        Assert.True(Script<CanPlayActions>("CanPlayActions").canPlay);
        Assert.Equal(start, Line());
        NoExceptions();
    }
}
