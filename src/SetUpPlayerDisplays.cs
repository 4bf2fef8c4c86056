/*
 * Builds the end-of-game score rows under this object from GameLogic's names and scores: two rows
 * in a two-player game, and one otherwise. GameLogic.EndGame calls it, and it looks up GameLogic
 * itself rather than in Start.
 */
using UnityEngine;

public class SetUpPlayerDisplays : MonoBehaviour
{
    public GameObject gameLogic;
    public GameObject scoreDisplay;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void SetUpPlayers()
    {
        gameLogic = GameObject.Find("GameLogic");
        GameLogic gameLogicScript = gameLogic.GetComponent<GameLogic>();

        // instantiate player display
        GameObject playerDisplayInstance = Instantiate(scoreDisplay);

        playerDisplayInstance.transform.SetParent(transform);
        playerDisplayInstance.GetComponent<EndGameScoreDisplay>().SetPlayerName(gameLogicScript.playerOne);

        // if host player
        if (gameLogicScript.playerOne == gameLogicScript.myName && gameLogicScript.numPlayers == 2)
        {
            playerDisplayInstance.GetComponent<EndGameScoreDisplay>().SetScore(gameLogicScript.CalculateMyScore());

            GameObject opponentDisplayInstance = Instantiate(scoreDisplay);
            opponentDisplayInstance.GetComponent<EndGameScoreDisplay>().SetPlayerName(gameLogicScript.playerTwo);
            opponentDisplayInstance.GetComponent<EndGameScoreDisplay>().SetScore(gameLogicScript.CalculateOpponentScore());
            opponentDisplayInstance.transform.SetParent(transform);
        }
        // if not host player
        else if (gameLogicScript.numPlayers == 2)
        {
            playerDisplayInstance.GetComponent<EndGameScoreDisplay>().SetScore(gameLogicScript.CalculateOpponentScore());
            // Opponent Display
            GameObject opponentDisplayInstance = Instantiate(scoreDisplay);
            opponentDisplayInstance.GetComponent<EndGameScoreDisplay>().SetPlayerName(gameLogicScript.playerTwo);
            opponentDisplayInstance.GetComponent<EndGameScoreDisplay>().SetScore(gameLogicScript.CalculateMyScore());
            opponentDisplayInstance.transform.SetParent(transform);
        }
        else
        {
            // Single Player Display
            playerDisplayInstance.GetComponent<EndGameScoreDisplay>().SetScore(gameLogicScript.CalculateMyScore());
        }
    }
}
