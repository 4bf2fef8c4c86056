/*
 * Shows the local score as "Score: " plus CalculateMyScore; EndTurnButton calls UpdateScore at the
 * end of each turn, and the text is not refreshed in between.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerScoreDisplay : MonoBehaviour
{
    public GameObject scoreDisplay;
    public GameLogic gameLogic;

    // Start is called before the first frame update
    private void Start()
    {
        gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
    }

    public void UpdateScore()
    {
        Text scoreText = scoreDisplay.GetComponent<Text>();
        scoreText.text = "Score: " + gameLogic.CalculateMyScore();
    }
}
