/*
 * Runs when the board scene starts: it hands the kept GameLogic and MessageInHandler the new
 * scene's objects, then starts the game. StartGame reads the board references, opponent panel and
 * day label, so these are assigned before the call.
 */
using UnityEngine;

internal class GameSetup : MonoBehaviour
{
    protected GameObject gameLogic;
    protected GameObject messageIn;

    // for end game screen
    public GameObject endGameCanvas;

    // Start is called before the first frame update
    private void Start()
    {
        gameLogic = GameObject.Find("GameLogic");

        gameLogic.GetComponent<GameLogic>().boardReferences = GameObject.Find("BoardReferences");
        gameLogic.GetComponent<GameLogic>().endGameCanvas = endGameCanvas;
        gameLogic.GetComponent<GameLogic>().dayCount = GameObject.Find("ActualDay");
        //Game Centered
        gameLogic.GetComponent<GameLogic>().opponentDisplay = GameObject.Find("SingleOpponentDisplay");

        gameLogic.GetComponent<GameLogic>().StartGame();

        messageIn = GameObject.Find("MessageInHandler");

        messageIn.GetComponent<MessageInHandler>().boardReferences = GameObject.Find("BoardReferences");

        messageIn.GetComponent<MessageInHandler>().chatBox = GameObject.Find("ChatContent");
    }
}
