/*
 * Checks scoring from both sides of a hosted two-player game, with the program as Alice and the
 * plain socket as Bob. The score rules are tried on each pile by placing cards directly. The day
 * count and the end of the game are driven by emptying the line. The end screen's restart and
 * main-menu buttons are followed through to the wire, and chat lines are checked going both ways.
 */
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class ScoreTests : Play
{
    [Fact]
    public void ScoreRulesCountForBothPlayers()
    {
        StartTwoPlayerGame();
        GameLogic logic = Script<GameLogic>("GameLogic");
        (string[] nobles, string[] effects, int score)[] cases =
        {
            (new[] { "Mayor", "General" }, new string[0], 4),
            (new[] { "Mayor", "Duke" }, new[] { "ChurchSupport2" }, 2),
            (new[] { "Rival Executioner" }, new[] { "CivicSupport" }, 2),
            (new[] { "General", "Mayor" }, new[] { "MilitarySupport", "MilitarySupport2" }, 5),
            (new[] { "The Clown", "Innocent Victim" }, new[] { "IndifferentPublic" }, 2),
            (new[] { "Mayor" }, new[] { "FountainOfBlood", "FountainOfBlood2", "ToughCrowd" }, 2),
            (new[] { "Palace Guard" }, new string[0], 1),
            (new[] { "Count", "Countess" }, new string[0], 8),
            (new[] { "Tragic Figure", "The Clown" }, new string[0], -4),
        };
        // Each case is placed on one side and scored with that side's method. Its nobles then go
        // back to the noble deck and its effects to the action deck, so the next side and the next
        // case start without them.
        foreach ((string[] nobles, string[] effects, int score) in cases)
        {
            foreach (string side in new[] { "Player", "Opponent" })
            {
                foreach (string noble in nobles)
                {
                    Put(noble, side + "ScorePile");
                }
                foreach (string effect in effects)
                {
                    Put(effect, side + "PersistentEffects");
                }
                Assert.Equal(score, side == "Player" ? logic.CalculateMyScore() : logic.CalculateOpponentScore());
                foreach (string card in nobles)
                {
                    Put(card, "NobleDeck");
                }
                foreach (string card in effects)
                {
                    Put(card, "ActionDeck");
                }
            }
        }

        // End turn collects the front noble for the host, so Lady at index 0 fixes which noble
        // joins Count in the host's pile.
        Put("General", "OpponentScorePile");
        Put("Count", "PlayerScorePile");
        Put("Lady", "QueueFrontHalf", 0);
        Click("EndTurnButton");
        Assert.Equal("Score: 4", Text("PlayerScoreDisplay"));
        Assert.Equal("Score: 4", Text("OpponentScore"));
        NoExceptions();
    }

    /// <summary>Leaves one noble without a collect effect alone in line, as a test's own arrangement.</summary>
    private static void OneNobleLeft()
    {
        // The exact type comparison skips nobles whose script derives from GenericNoble; First
        // throws if the line holds none.
        string kept = Line().First(noble => Script<GenericNoble>(noble).GetType() == typeof(GenericNoble));
        foreach (string noble in Line().Where(noble => noble != kept))
        {
            Put(noble, "NobleDeck");
        }
    }

    private static string[] Rows()
    {
        // Each row's first two children hold a name and a score text, joined with a space: "Alice"
        // and "Score: 4" give "Alice Score: 4".
        return GameObject.Find("PlayerDisplay").transform.Cast<Transform>()
            .Select(row => row.GetChild(0).GetComponent<UnityEngine.UI.Text>().text + " " + row.GetChild(1).GetComponent<UnityEngine.UI.Text>().text)
            .ToArray();
    }

    [Fact]
    public void DaysEndWhenTheLineEmptiesAndTheLastEndsTheGame()
    {
        StartTwoPlayerGame();
        OneNobleLeft();
        // Collecting the only noble empties the line, which moves the day from 1 to 2 and deals a
        // new line of 12.
        Click("EndTurnButton");
        Assert.Equal("2 / 3", Text("ActualDay"));
        Assert.Equal(12, Line().Length);

        OneNobleLeft();
        // The peer's three turn-end messages arrive in one write, so the program must split a
        // single read on '#'.
        peer.Send(Encoding.ASCII.GetBytes("NextTurn #DrewAction #KilledNextNoble #"));
        Until(() => Text("ActualDay") == "3 / 3", "day 3");
        Frames();
        Assert.Equal(12, Line().Length);
        Assert.Null(GameObject.Find("EndGameCanvas"));

        Put("General", "PlayerScorePile");
        Put("Count", "OpponentScorePile");
        Put("ScarletPimpernel", "HandContent");
        Drag("ScarletPimpernel", "ActionDiscardPile");
        Click("EndTurnButton");
        Frames();
        Assert.Equal("Score: 4", Text("PlayerScoreDisplay"));
        Assert.Equal(new[] { "Alice Score: 4", "Bob Score: 2" }, Rows());
        NoExceptions();
    }

    [Fact]
    public void EndScreenRestartsOnBothProgramsOrGoesBackToTheMainMenu()
    {
        StartTwoPlayerGame();
        Click("EndTurnButton");
        Script<GameLogic>("GameLogic").EndGame();
        Frames();
        Click("RestartButton");
        // Restart sends a new StartGame to the peer and deals again: day 1, five cards in hand,
        // and an empty score pile.
        Assert.StartsWith("StartGame ", WaitFor("StartGame"));
        Assert.Null(GameObject.Find("EndGameCanvas"));
        Assert.Equal("1 / 3", Text("ActualDay"));
        Assert.Equal(5, Cards("HandContent").Length);
        Assert.Empty(Cards("PlayerScorePile"));

        Script<GameLogic>("GameLogic").EndGame();
        Frames();
        Click("MainMenuButton");
        Assert.NotNull(GameObject.Find("MainMenu"));
        // Back at the main menu, exactly four persistent objects remain. Receive returning 0 shows
        // that the program closed its end of the socket.
        Assert.Equal(4, FrameDriver.Walk().Count(gameObject => gameObject.GetComponent<DontDestroyAttachedTo>() != null));
        Assert.Equal(0, peer.Receive(new byte[64]));

        peer.Close();
        StartTwoPlayerGame();
        Assert.Equal("Bob", Text("OpponentName"));
        NoExceptions();
    }

    [Fact]
    public void ChatLinesShowOnBothBoards()
    {
        StartTwoPlayerGame();
        Type("ChatInput", "hello there");
        FrameDriver.HoldKey(KeyCode.Return);
        Frames();
        Assert.Equal("SendChat Alice&& hello there", WaitFor("SendChat"));
        Assert.Equal("\nAlice: hello there", Text("PrevMessageDisplay"));
        Assert.Equal(string.Empty, Script<UnityEngine.UI.InputField>("ChatInput").text);

        // Return on the now empty field must send nothing; otherwise WaitFor below would meet that
        // SendChat first, and the assertion on "again" would fail.
        FrameDriver.HoldKey(KeyCode.Return);
        Frames();
        Type("ChatInput", "again");
        FrameDriver.HoldKey(KeyCode.Return);
        Assert.Equal("SendChat Alice&& again", WaitFor("SendChat"));

        Send("SendChat Bob&& hi you");
        Until(() => Text("PrevMessageDisplay").Contains("Bob: hi you"), "Bob's line");
        // A name with a space shows that the sender's name is taken up to "&&", not up to the
        // first space.
        Send("SendChat J R&& hi");
        Until(() => Text("PrevMessageDisplay").Contains("J R: hi"), "J R's line");
        NoExceptions();
    }
}
