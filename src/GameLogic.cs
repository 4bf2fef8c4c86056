/*
 * Keeps the game state that lives across scenes: the turn-order queue of names, the current day,
 * the last played action and whether this program hosted. Joins and syncs from the other program
 * only change the queue and raise flags, and Update redraws the lobby or runs StartGame on the
 * next frame. GameSetup hands over the board scene's objects before calling StartGame, which deals
 * from a shared seed, and EndDay then advances through three days to EndGame. CalculateMyScore and
 * CalculateOpponentScore apply the same scoring rules to the local and to the opponent's piles.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameLogic : MonoBehaviour
{
    [SerializeField] private GameObject messageOutHolder;
    [SerializeField] private GameObject lobby;

    public string playerOne;
    public string playerTwo;
    public int numPlayers;
    public bool startGame;

    /// <summary>
    /// Set by joins and syncs, and cleared once Update has redrawn the lobby list.
    /// </summary>
    private bool updateLobby;
    /// <summary>
    /// Turn order: the front name is the current player, and NextPlayer moves it to the back.
    /// Duplicate names are not rejected.
    /// </summary>
    public Queue<string> players = new Queue<string>();
    public List<OpponentDisplay> opponentDisplays = new List<OpponentDisplay>();

    public int day;

    /// <summary>
    /// The action card waiting for or using arguments; CancelInput puts it back in the hand.
    /// </summary>
    public GameObject lastPlayedAction;
    public string myName;

    public bool hasPlayedAction;
    /// <summary>
    /// Decides which side draws first in StartGame, so both boards give the same cards to the same
    /// owners.
    /// </summary>
    public bool wasHost;
    /// <summary>
    /// Sent with StartGame by the program that starts the game.
    /// </summary>
    public int actionDeckSeed;

    // Used for the End of Game Screen
    public GameObject dayCount;

    [SerializeField] public GameObject boardReferences;

    public GameObject endGameCanvas;
    public GameObject opponentDisplay;

    private bool playerFieldsUpdated;

    private void Update()
    {
        if (updateLobby)
        {
            LobbyManager lobbyManager = lobby.GetComponent<LobbyManager>();

            // Activating the lobby runs its OnEnable, which adds an entry for the local name;
            // UpdateLobby then clears and rebuilds the whole list from the queue.
            if (!lobby.activeSelf)
            {
                lobby.SetActive(true);
            }

            // Passes a copy, because UpdatePlayers empties the queue it is given while reading it.
            lobbyManager.UpdateLobby(new Queue<string>(players));
            updateLobby = false;
        }

        // Lets a start request that has been received run during the next frame.
        if (startGame)
        {
            StartGame();
            startGame = false;
        }

        // Reads the first one or two names into playerOne and playerTwo and rotates each back.
        // Example: [A,B] gives playerOne A and queue [B,A], then playerTwo B and queue [A,B], so
        // the starting order is restored.
        if (!playerFieldsUpdated && players.Count > 0)
        {
            numPlayers = players.Count;
            playerOne = players.Peek();
            players.Enqueue(players.Dequeue());

            if (numPlayers == 2)
            {
                playerTwo = players.Peek();
                players.Enqueue(players.Dequeue());
            }
        }
    }

    /// <summary>
    /// Adds the host's name without redrawing the lobby or sending a sync.
    /// </summary>
    public void AcceptHost(string name)
    {
        players.Enqueue(name);
    }

    /// <summary>
    /// Host side of a join: the new name goes to the back of the queue, the lobby is redrawn next
    /// frame, and a copy of the whole queue is sent so the other program can replace its own.
    /// </summary>
    public void AcceptNewPlayer(string name)
    {
        Debug.Log("join: " + name);
        players.Enqueue(name);
        updateLobby = true;
        messageOutHolder.GetComponent<MessageOutHandler>().SyncPlayerQueue(new Queue<string>(players));
    }

    /// <summary>
    /// Replaces the local queue with the received order, index 0 at the front, so both programs
    /// agree on turns; an empty array leaves the queue empty.
    /// </summary>
    public void SyncPlayerQueue(string[] queueOfPlayers)
    {
        players.Clear();
        for (int i = 0; i < queueOfPlayers.Length; i++)
        {
            players.Enqueue(queueOfPlayers[i]);
        }
        updateLobby = true;
    }

    public void LeftGame()
    {
        players.Clear();
    }

    public void AddPlayer(string playerName)
    {
        players.Enqueue(playerName);
    }

    /// <summary>
    /// Moves the current player to the back, which with two players swaps who is current, for
    /// example [A,B] becomes [B,A]. It then refreshes the opponent panel's card count and score.
    /// Dequeue throws on an empty queue.
    /// </summary>
    public void NextPlayer()
    {
        players.Enqueue(players.Dequeue());
        foreach (string item in players)
        {
            Debug.Log("NextPlayer: " + item);
        }

        // New player's turn. Update the player's opponent's card count
        OpponentDisplay oppDisplay = opponentDisplay.GetComponent<OpponentDisplay>();
        UpdateOpponentCards();
        oppDisplay.SetScore(CalculateOpponentScore());
    }

    /// <summary>
    /// Shows the opponent's hand size on the opponent panel.
    /// </summary>
    public void UpdateOpponentCards()
    {
        opponentDisplay.GetComponent<OpponentDisplay>().SetCards(boardReferences.GetComponent<BoardReferences>().oppHand.transform.childCount);
    }

    public void StartGame()
    {
        // A restarted game begins with no action played, whatever the last one ended with.
        hasPlayedAction = false;
        OpponentDisplay oppDisplay = opponentDisplay.GetComponent<OpponentDisplay>();
        // The opponent is whichever of the two recorded names is not the local one; the panel
        // starts at 5 cards and 0 points, matching the deal below.
        string oppName = myName == playerOne ? playerTwo : playerOne;
        oppDisplay.SetDisplay(oppName, 5, 0);

        BoardReferences boardRef = boardReferences.GetComponent<BoardReferences>();
        ActionDeck actionDeckScript = boardRef.actionDeck.GetComponent<ActionDeck>();
        NobleDeck nobleDeckScript = boardRef.nobleDeck.GetComponent<NobleDeck>();

        // Both programs shuffle from the same seed, so the deal below is alike on both boards.
        Random.InitState(actionDeckSeed);
        actionDeckScript.Shuffle();

        // Five rounds of paired draws. The host draws its own card first and the other program
        // draws the opponent's card first, so with the same shuffled deck each card lands with the
        // same player on both boards.
        for (int i = 0; i < 5; i++)
        {
            if (wasHost)
            {
                actionDeckScript.PlayerDraw();
                actionDeckScript.OpponentDraw();
            }
            else
            {
                actionDeckScript.OpponentDraw();
                actionDeckScript.PlayerDraw();
            }
        }

        // Each day's noble line is twelve cards.
        for (int i = 0; i < 12; i++)
        {
            nobleDeckScript.DealTopNobleToQueue();
        }

        day = 1;
        dayCount.GetComponent<SetDay>().SetTheDay(day);
    }

    /// <summary>
    /// Empties the noble line, then either ends the game after the third day or moves to the next
    /// day and deals a fresh line of twelve. Example: with day 2 it sets day 3 and deals; with day
    /// 3 it calls EndGame and day stays 3.
    /// </summary>
    public void EndDay()
    {
        boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().ClearQueue();
        if (day >= 3)
        {
            EndGame();
        }
        else
        {
            day++;
            dayCount.GetComponent<SetDay>().SetTheDay(day);
            for (int i = 0; i < 12; i++)
            {
                boardReferences.GetComponent<BoardReferences>().nobleDeck.GetComponent<NobleDeck>().DealTopNobleToQueue();
            }
        }
    }

    public void EndGame()
    {
        // Once a game: an early end on the last day leaves the line empty, and NobleQueue then
        // ends the day again.
        if (endGameCanvas.activeSelf)
        {
            return;
        }
        // Display end game score counter
        endGameCanvas.SetActive(true);
        SetUpPlayerDisplays playerDisplaySetup = GameObject.Find("PlayerDisplay").GetComponent<SetUpPlayerDisplays>();
        playerDisplaySetup.SetUpPlayers();
    }

    /// <summary>
    /// Scores the local score pile under the local lasting effects in two passes. The effects first
    /// set the colour bonuses and add flat points, then each noble adds its value, any bonus and
    /// its own card rule. Example: with ChurchSupport a blue noble worth 3 adds 4, and with
    /// IndifferentPublic a grey noble adds 1 whatever its value. Cards are matched by their object
    /// names.
    /// </summary>
    public int CalculateMyScore()
    {
        Transform scorePile = boardReferences.GetComponent<BoardReferences>().playerScorePile.transform;
        Transform persistentPile = boardReferences.GetComponent<BoardReferences>().playerPersistentEffects.transform;
        int score = 0;

        bool hasChurchSupport = false;
        bool hasCivicSupport = false;
        bool hasMilitarySupport = false;
        bool hasIndifferentPublic = false;
        // Support effects are flags, so duplicates do not stack, but every FountainOfBlood or
        // ToughCrowd counts on its own.
        foreach (Transform child in persistentPile)
        {
            // A card's second copy carries a trailing 2.
            string effect = child.name.TrimEnd('2');
            if (effect == "ChurchSupport")
            {
                hasChurchSupport = true;
            }

            if (effect == "CivicSupport")
            {
                hasCivicSupport = true;
            }

            if (effect == "MilitarySupport")
            {
                hasMilitarySupport = true;
            }

            if (effect == "IndifferentPublic")
            {
                hasIndifferentPublic = true;
            }

            // Now count those persistent effects that don't depend on the color of the noble
            if (effect == "FountainOfBlood")
            {
                score += 2;
            }

            if (effect == "ToughCrowd")
            {
                score -= 2;
            }
        }

        // Counted first because each Palace Guard's bonus depends on how many there are: two
        // guards each add 2 on top of their values, 4 in all.
        int palaceGuardMultiplier = 0;
        foreach (Transform child in scorePile)
        {
            if (child.name == "Palace Guard")
            {
                palaceGuardMultiplier++;
            }
        }

        // Only the second and later Count or Countess add the bonus of 4; the first adds just its
        // value, so a Count with a Countess gives both values plus 4.
        bool firstFoundCountOrCountessInScorepile = false;

        foreach (Transform child in scorePile)
        {
            GenericNoble noble = child.gameObject.GetComponent<GenericNoble>();
            // The colour bonuses exclude one another, so a card gets at most one, checked in the
            // order blue, green, red, grey.
            if (hasChurchSupport && noble.cardColor == GenericNoble.Color.blue)
            {
                score += noble.pointValue + 1;
            }
            else if (hasCivicSupport && noble.cardColor == GenericNoble.Color.green)
            {
                score += noble.pointValue + 1;
            }
            else if (hasMilitarySupport && noble.cardColor == GenericNoble.Color.red)
            {
                score += noble.pointValue + 1;
            }
            else if (hasIndifferentPublic && noble.cardColor == GenericNoble.Color.grey)
            {
                score += 1;
            }
            else
            {
                score += noble.pointValue;
            }

            // Calculate those cards that do not add directly to the score
            if (child.name == "Count" || child.name == "Countess")
            {
                if (!firstFoundCountOrCountessInScorepile)
                {
                    firstFoundCountOrCountessInScorepile = true;
                }
                else
                {
                    score += 4;
                }
            }
            else if (child.name == "Palace Guard")
            {
                score += palaceGuardMultiplier;
            }

            // Each Tragic Figure takes one point off for every grey noble in the pile, including
            // itself.
            if (child.name == "Tragic Figure")
            {
                // Example: a pile holding Tragic Figure and The Clown, both grey, loses 2 here.
                foreach (Transform secondChild in scorePile)
                {
                    if (secondChild.gameObject.GetComponent<GenericNoble>().cardColor == GenericNoble.Color.grey)
                    {
                        score -= 1;
                    }
                }
            }
        }

        return score;
    }

    /// <summary>
    /// Uses the same rules as CalculateMyScore over the opponent's score pile and lasting effects,
    /// so a rule change has to be made in both.
    /// </summary>
    public int CalculateOpponentScore()
    {
        Transform scorePile = boardReferences.GetComponent<BoardReferences>().oppScorePile.transform;
        Transform persistentPile = boardReferences.GetComponent<BoardReferences>().oppPersistentEffects.transform;
        int score = 0;

        bool hasChurchSupport = false;
        bool hasCivicSupport = false;
        bool hasMilitarySupport = false;
        bool hasIndifferentPublic = false;
        foreach (Transform child in persistentPile)
        {
            // A card's second copy carries a trailing 2.
            string effect = child.name.TrimEnd('2');
            if (effect == "ChurchSupport")
            {
                hasChurchSupport = true;
            }

            if (effect == "CivicSupport")
            {
                hasCivicSupport = true;
            }

            if (effect == "MilitarySupport")
            {
                hasMilitarySupport = true;
            }

            if (effect == "IndifferentPublic")
            {
                hasIndifferentPublic = true;
            }

            // Now count those persistent effects that don't depend on the color of the noble
            if (effect == "FountainOfBlood")
            {
                score += 2;
            }

            if (effect == "ToughCrowd")
            {
                score -= 2;
            }
        }

        int palaceGuardMultiplier = 0;
        foreach (Transform child in scorePile)
        {
            if (child.name == "Palace Guard")
            {
                palaceGuardMultiplier++;
            }
        }

        bool firstFoundCountOrCountessInScorepile = false;

        foreach (Transform child in scorePile)
        {
            GenericNoble noble = child.gameObject.GetComponent<GenericNoble>();
            if (hasChurchSupport && noble.cardColor == GenericNoble.Color.blue)
            {
                score += noble.pointValue + 1;
            }
            else if (hasCivicSupport && noble.cardColor == GenericNoble.Color.green)
            {
                score += noble.pointValue + 1;
            }
            else if (hasMilitarySupport && noble.cardColor == GenericNoble.Color.red)
            {
                score += noble.pointValue + 1;
            }
            else if (hasIndifferentPublic && noble.cardColor == GenericNoble.Color.grey)
            {
                score += 1;
            }
            else
            {
                score += noble.pointValue;
            }

            // Calculate those cards that do not add directly to the score
            if (child.name == "Count" || child.name == "Countess")
            {
                if (!firstFoundCountOrCountessInScorepile)
                {
                    firstFoundCountOrCountessInScorepile = true;
                }
                else
                {
                    score += 4;
                }
            }
            else if (child.name == "Palace Guard")
            {
                score += palaceGuardMultiplier;
            }

            if (child.name == "Tragic Figure")
            {
                foreach (Transform secondChild in scorePile)
                {
                    if (secondChild.gameObject.GetComponent<GenericNoble>().cardColor == GenericNoble.Color.grey)
                    {
                        score -= 1;
                    }
                }
            }
        }

        return score;
    }
}
