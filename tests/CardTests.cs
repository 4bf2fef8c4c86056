/*
 * Tests that each card ends with the same areas on both boards: where the played card lands, which
 * hand cards it takes, and which score pile nobles and persistent effects it moves or removes.
 * PlayAndMirror is given the card, the area it should land in, the message expected for the play
 * (or null), an optional arrangement made before the play, and the picks to click. It returns the
 * board as a map from area name to card names. The Put calls inside an arrangement receive their
 * area through the given function, so the same setup can be applied to either board.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class CardTests : Play
{
    [Fact]
    public void PlayedCardsLeaveTheHandsAlikeOnBothBoards()
    {
        // The played card goes in front of the effect already there, so the expected order is
        // MilitarySupport, then FountainOfBlood.
        Dictionary<string, string[]> board = PlayAndMirror("MilitarySupport", "PlayerPersistentEffects", "PlayedAction MilitarySupport",
            area => Put("FountainOfBlood", area("PlayerPersistentEffects")));
        Assert.Equal(new[] { "MilitarySupport", "FountainOfBlood" }, board["PlayerPersistentEffects"]);

        Assert.Equal(new[] { "ChurchSupport" }, PlayAndMirror("ChurchSupport", "PlayerPersistentEffects", null, null)["PlayerPersistentEffects"]);
        // Each of these actions is expected at index 0 of the discard pile, the top of the pile.
        foreach (string card in new[] { "Infighting", "RainDelay2", "ClericalError" })
        {
            Assert.Equal(card, PlayAndMirror(card, "ActionDiscardPile", "PlayedAction " + card, null)["ActionDiscardPile"][0]);
        }
        // The pick "Mayor" is asserted to end up heading QueueFrontHalf.
        Assert.Equal("Mayor", PlayAndMirror("PublicDemand", "ActionDiscardPile", "PlayedAction PublicDemand 8", null, "Mayor")["QueueFrontHalf"][0]);
    }

    [Fact]
    public void CardsThatTakeFromHandsTakeTheSameCardOnBothBoards()
    {
        // The hands as the playing board holds them before the play, the card already in hand.
        string[][] hands = null;
        // The snapshot is taken only on the first call (??=), so it holds the hands as they were
        // before the play; it is cleared again before the next card that uses it.
        void Hands(string card, System.Func<string, string> area)
        {
            Put(card, area("HandContent"));
            hands ??= new[] { Cards("HandContent"), Cards("OpponentHand") };
        }

        Dictionary<string, string[]> board = PlayAndMirror("ForcedBreak", "ActionDiscardPile", null, area => Hands("ForcedBreak", area));
        // ForcedBreak takes exactly one card from the opponent's hand and puts it under the played
        // card, which leaves two cards in the pile.
        Assert.Equal(hands[1].Length - 1, board["OpponentHand"].Length);
        Assert.Contains(board["ActionDiscardPile"][1], hands[1]);
        Assert.Equal("ForcedBreak", board["ActionDiscardPile"][0]);
        Assert.Equal(2, board["ActionDiscardPile"].Length);

        board = PlayAndMirror("LackOfSupport", "ActionDiscardPile", null, area => Put("ChurchSupport2", area("OpponentHand")), "ChurchSupport2");
        Assert.Equal(new[] { "LackOfSupport", "ChurchSupport2" }, board["ActionDiscardPile"]);
        // Once the pick is made, no card left in the opponent's hand may stay clickable.
        Assert.DoesNotContain(board["OpponentHand"], card => CanClick(card));

        hands = null;
        board = PlayAndMirror("InformationExchange", "ActionDiscardPile", "PlayedAction InformationExchange", area => Hands("InformationExchange", area));
        // InformationExchange swaps the hands. The player gets the opponent's old hand, and the
        // opponent gets the player's old hand without the played card.
        Assert.Equal(hands[1], board["HandContent"]);
        Assert.Equal(hands[0].Where(card => card != "InformationExchange"), board["OpponentHand"]);
    }

    [Fact]
    public void CardsThatTakeFromScorePilesTakeTheSameNobleOnBothBoards()
    {
        void Piles(System.Func<string, string> area)
        {
            Put("Duke", area("OpponentScorePile"));
            // Index 0 puts Mayor ahead of Duke in the opponent's pile.
            Put("Mayor", area("OpponentScorePile"), 0);
            Put("Baron", area("PlayerScorePile"));
        }

        Dictionary<string, string[]> board = PlayAndMirror("Missed", "ActionDiscardPile", "PlayedAction Missed", Piles);
        Assert.Equal(new[] { "Duke" }, board["OpponentScorePile"]);
        // Missed moves Mayor from the opponent's score pile back into the line and leaves Duke.
        Assert.Contains("Mayor", board["QueueBackHalf"]);

        board = PlayAndMirror("MissingHeads", "ActionDiscardPile", null, Piles);
        // MissingHeads takes one of the opponent's two nobles and leaves the player's pile as it
        // was.
        Assert.Single(board["OpponentScorePile"]);
        Assert.Equal(new[] { "Baron" }, board["PlayerScorePile"]);
    }

    [Fact]
    public void TwistOfFateRemovesTheChosenEffectOnBothBoards()
    {
        void Effects(System.Func<string, string> area)
        {
            Put("ToughCrowd", area("OpponentPersistentEffects"));
            Put("RushJob", area("OpponentPersistentEffects"));
            Put("ForeignSupport", area("PlayerPersistentEffects"));
        }

        // The message is "PlayedAction TwistOfFate 1 1", and RushJob, the second opponent effect,
        // is picked and removed. Neither side's effects stay clickable afterwards.
        Dictionary<string, string[]> board = PlayAndMirror("TwistOfFate", "ActionDiscardPile", "PlayedAction TwistOfFate 1 1", Effects, "RushJob");
        Assert.Equal(new[] { "ToughCrowd" }, board["OpponentPersistentEffects"]);
        Assert.Equal(new[] { "ForeignSupport" }, board["PlayerPersistentEffects"]);
        Assert.DoesNotContain(board["PlayerPersistentEffects"].Concat(board["OpponentPersistentEffects"]), card => CanClick(card));
    }
}
