/*
 * Ends the local turn and mirrors each step to the other program through MessageOutHandler,
 * following each local change with its matching message. The button is enabled only while the
 * local player is current and no card is taking arguments. The three flags are one-shot modifiers
 * cleared when used: politicalInfluence replaces the noble kill with three extra draws,
 * doubleFeature kills a second noble and first ends the day if the line is empty, and
 * scarletPimpernel ends the day.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndTurnButton : MonoBehaviour
{
    [SerializeField] public GameObject boardReferences;
    public GameObject playerScoreDisplay;
    public GameObject messageOut;
    public GameObject gameLogic;
    public GameObject canPlay;
    public bool scarletPimpernel;
    public bool politicalInfluence;
    public bool doubleFeature;

    // Start is called before the first frame update
    private void Start()
    {
        playerScoreDisplay = GameObject.Find("PlayerScoreDisplay");
        messageOut = GameObject.Find("MessageOutHandler");
        gameLogic = GameObject.Find("GameLogic");
        canPlay = GameObject.Find("CanPlayActions");
        boardReferences = GameObject.Find("BoardReferences");

        gameObject.GetComponent<Button>().onClick.AddListener(() => { EndTurn(); });
    }

    // Update is called once per frame
    private void Update()
    {
        CanPlayActions cpa = canPlay.GetComponent<CanPlayActions>();
        gameObject.GetComponent<Button>().interactable = !cpa.currentlyTakingArgs && cpa.myNameIsCurrentPlayer;
    }

    public void EndTurn()
    {
        messageOut.GetComponent<MessageOutHandler>().NextTurn();
        gameLogic.GetComponent<GameLogic>().NextPlayer();
        BoardReferences boardRef = boardReferences.GetComponent<BoardReferences>();
        ActionDeck actionDeckScript = boardRef.actionDeck.GetComponent<ActionDeck>();

        actionDeckScript.PlayerDraw();
        messageOut.GetComponent<MessageOutHandler>().DrewAction();

        // Reset so the next turn's player can play an action; CanPlayActions reads this flag every
        // frame.
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = false;

        if (!politicalInfluence)
        {
            boardRef.nobleQueue.GetComponent<NobleQueue>().PlayerKillNoble();
            messageOut.GetComponent<MessageOutHandler>().KillNextNoble();
        }
        else
        {
            politicalInfluence = false;
            // Example: with politicalInfluence set, the turn draws 1 + 3 = 4 action cards and
            // removes no noble.
            for (int i = 0; i < 3; i++)
            {
                actionDeckScript.PlayerDraw();
                messageOut.GetComponent<MessageOutHandler>().DrewAction();
            }
        }

        if (doubleFeature)
        {
            doubleFeature = false;
            // Only end day if there is no life provided by doubleFeature
            if (boardRef.nobleQueue.GetComponent<NobleQueue>().GetNobleCount() == 0)
            {
                gameLogic.GetComponent<GameLogic>().EndDay();
                messageOut.GetComponent<MessageOutHandler>().NextDay();
            }
            // Runs whether or not the day ended above; when it did and it was not the last day,
            // this takes a noble from the newly dealt line.
            boardRef.nobleQueue.GetComponent<NobleQueue>().PlayerKillNoble();
            messageOut.GetComponent<MessageOutHandler>().KillNextNoble();
        }

        if (scarletPimpernel)
        {
            scarletPimpernel = false;
            gameLogic.GetComponent<GameLogic>().EndDay();
            messageOut.GetComponent<MessageOutHandler>().NextDay();
        }

        playerScoreDisplay.GetComponent<PlayerScoreDisplay>().UpdateScore();
    }
}
