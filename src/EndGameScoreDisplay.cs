/*
 * One row of the end-of-game score list; SetUpPlayerDisplays fills in its name and sets its text
 * to "Score: " followed by the number, for example "Score: 7".
 */
using UnityEngine;
using UnityEngine.UI;

public class EndGameScoreDisplay : MonoBehaviour
{
    public GameObject gameLogic;
    public Text playerName;
    public Text scoreText;

    private void Awake()
    {
        gameLogic = GameObject.Find("GameLogic");
    }

    public void SetPlayerName(string name)
    {
        playerName.text = name;
    }

    public void SetScore(int score)
    {
        scoreText.text = "Score: " + score;
    }

    // Update is called once per frame
    private void Update()
    {

    }
}
