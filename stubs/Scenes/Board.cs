// Stand-in for the Unity scene "Board" (no .unity file is written, no art): the objects the
// scripts look up or reach through inspector fields, with the values the editor's scene holds.
// A card is an object with its name, a Button, a CanvasGroup and its script.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Scenes.SceneData;

namespace Scenes
{
    public static class Board
    {
        /// <summary>The 39 nobles that Deck.Awake names, and Countess.</summary>
        public static readonly string[] nobles =
        {
            "General", "Cardinal", "Hero of the People", "The Clown", "Innocent Victim", "Martyr",
            "Palace Guard", "Tragic Figure", "Coiffeur", "Lady in Waiting", "Piss Boy",
            "Rival Executioner", "Royal Cartographer", "Sheriff", "Wealthy Priest", "Bishop",
            "Captain of the Guard", "Count", "Fast Noble", "Heretic", "Lady", "Land Lord", "Lieutenant",
            "Lord", "Tax Collector", "Unpopular Judge", "Bad Nun", "Baron", "Colonel", "Councilman",
            "Duke", "Mayor", "Robespierre", "Archbishop", "Governor", "Master Spy", "Regent",
            "King Louis XVI", "Marie Antoinette", "Countess",
        };

        /// <summary>The 48 action cards; the lasting ones go to the player's effects when played.</summary>
        public static readonly Type[] actions =
        {
            typeof(AfterYou), typeof(BribedGuards), typeof(ChurchSupport), typeof(CivicPride),
            typeof(CivicSupport), typeof(ClericalError), typeof(ClothingSwap), typeof(ConfusionInLine),
            typeof(DoubleFeature), typeof(Escape), typeof(ExtraCart), typeof(FaintingSpell),
            typeof(FledToEngland), typeof(ForcedBreak), typeof(ForeignSupport), typeof(ForwardMarch),
            typeof(FountainOfBlood), typeof(FriendoftheQueen), typeof(IgnobleNoble), typeof(IndifferentPublic),
            typeof(Infighting), typeof(InformationExchange), typeof(LIdiot), typeof(LackOfSupport),
            typeof(LackofFaith), typeof(LateArrival), typeof(LetThemEatCake), typeof(Majesty),
            typeof(MassConfusion), typeof(MilitaryMight), typeof(MilitarySupport), typeof(MillinginLine),
            typeof(Missed), typeof(MissingHeads), typeof(OpinionatedGuards), typeof(PoliticalInfluence),
            typeof(PublicDemand), typeof(Pushed), typeof(RainDelay), typeof(RushJob),
            typeof(ScarletPimpernel), typeof(Stumble), typeof(TheLongWalk), typeof(TisAFarBetterThing),
            typeof(ToughCrowd), typeof(Trip), typeof(TwistOfFate), typeof(WasThatMyName),
        };

        public static readonly Type[] lasting =
        {
            typeof(ChurchSupport), typeof(CivicSupport), typeof(ConfusionInLine), typeof(ForeignSupport),
            typeof(FountainOfBlood), typeof(IndifferentPublic), typeof(MilitarySupport), typeof(RushJob),
            typeof(ToughCrowd),
        };

        public static void Build()
        {
            GameObject canvas = Make("BoardCanvas", null);
            GameObject references = Make("BoardReferences", canvas, typeof(BoardReferences));
            GameObject canPlay = Make("CanPlayActions", canvas, typeof(CanPlayActions));
            Make("OpponentHand", canvas, typeof(Hand));
            Make("OpponentScorePile", canvas, typeof(OpponentScorePile));
            Make("OpponentPersistentEffects", canvas, typeof(PersistentEffects));

            GameObject queue = Make("NobleQueue", canvas, typeof(NobleQueue));
            Set(queue, typeof(NobleQueue), "QueueFrontHalf", Make("QueueFrontHalf", queue, typeof(QueueFrontHalf)));
            Set(queue, typeof(NobleQueue), "QueueBackHalf", Make("QueueBackHalf", queue, typeof(QueueBackHalf)));

            GameObject discard = Make("ActionDiscardPile", canvas, typeof(ActionDropZone), typeof(OnlyShowFirstItem));
            GameObject effects = Make("PlayerPersistentEffects", canvas, typeof(PersistentEffects), typeof(ActionDropZone));
            Make("PlayerScorePile", canvas, typeof(ScorePile));
            GameObject handArea = Make("HandArea", canvas, typeof(ActionReturnToHand));
            Make("HandContent", Make("HandViewport", Make("HandScrollView", handArea)), typeof(Hand));

            GameObject cancel = Make("CancelInputButton", canvas, typeof(Button), typeof(CancelInput));
            GameObject endTurn = Make("EndTurnButton", canvas, typeof(Button), typeof(EndTurnButton));
            GameObject score = Label("PlayerScoreDisplay", canvas, "Score: 0");
            score.AddComponent<PlayerScoreDisplay>().scoreDisplay = score;
            Label("ActualDay", canvas, string.Empty).AddComponent<SetDay>();
            OpponentDisplay opponent = Make("SingleOpponentDisplay", canvas, typeof(OpponentDisplay)).GetComponent<OpponentDisplay>();
            opponent.opponentName = Label("OpponentName", opponent.gameObject, string.Empty).GetComponent<Text>();
            opponent.opponentCardsInHand = Label("OpponentCardsInHand", opponent.gameObject, string.Empty).GetComponent<Text>();
            opponent.opponentScoreTracker = Label("OpponentScore", opponent.gameObject, string.Empty).GetComponent<Text>();
            GameObject chat = Make("ChatContent", canvas, typeof(ChatBox));
            Label("PrevMessageDisplay", chat, string.Empty);
            Make("ChatInput", chat, typeof(InputField));

            GameObject nobleDeck = Make("NobleDeck", canvas, typeof(NobleDeck));
            foreach (string noble in nobles)
            {
                Type type = Array.Find(typeof(GenericNoble).Assembly.GetTypes(), t => t.IsSubclassOf(typeof(GenericNoble)) && string.Equals(t.Name, noble.Replace(" ", string.Empty), StringComparison.OrdinalIgnoreCase));
                GameObject card = Card(noble, nobleDeck, type ?? typeof(GenericNoble));
                GenericNoble script = card.GetComponent<GenericNoble>();
                script.cardName = noble;
                script.boardReferences = references;
                script.cancelButton = cancel;
                script.endTurnButton = endTurn;
                script.canPlay = canPlay;
            }

            GameObject actionDeck = Make("ActionDeck", canvas, typeof(ActionDeck));
            foreach (Type type in actions)
            {
                foreach (string copy in new[] { string.Empty, "2" })
                {
                    GenericAction script = (GenericAction)Card(type.Name + copy, actionDeck, type).GetComponent(type.Name);
                    script.destination = Array.IndexOf(lasting, type) >= 0 ? effects : discard;
                    script.boardReferences = references;
                    script.canPlay = canPlay;
                    Set(script.gameObject, typeof(GenericAction), "cancelButton", cancel);
                    Set(script.gameObject, typeof(GenericAction), "endTurnButton", endTurn);
                }
            }

            GameObject endGame = Inactive(Make("EndGameCanvas", canvas));
            GameObject row = FrameDriver.AsPrefab(Make("PlayerScoreRow", null, typeof(EndGameScoreDisplay)));
            row.GetComponent<EndGameScoreDisplay>().playerName = Label("RowName", row, string.Empty).GetComponent<Text>();
            row.GetComponent<EndGameScoreDisplay>().scoreText = Label("RowScore", row, string.Empty).GetComponent<Text>();
            Make("PlayerDisplay", endGame, typeof(SetUpPlayerDisplays)).GetComponent<SetUpPlayerDisplays>().scoreDisplay = row;
            EndGameButton("RestartButton", endGame, "Restart Game");
            EndGameButton("MainMenuButton", endGame, "Back to Main Menu");

            GameObject setup = Make("GameSetup", canvas, typeof(GameSetup));
            setup.GetComponent<GameSetup>().endGameCanvas = endGame;
        }

        private static GameObject Card(string name, GameObject deck, Type script)
        {
            GameObject card = Make(name, deck, typeof(Button), typeof(CanvasGroup), script);
            card.GetComponent<Button>().interactable = false;
            return card;
        }

        private static void EndGameButton(string name, GameObject canvas, string label)
        {
            GameObject button = Make(name, canvas, typeof(Button), typeof(EndGameOptions));
            button.GetComponent<EndGameOptions>().buttonText = Label(name + "Label", button, label).GetComponent<Text>();
        }
    }
}
