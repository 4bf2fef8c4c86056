/*
 * Writes an opponent's name, hand size and score into three UI Text fields, either all together
 * through SetDisplay or one at a time through the single-value setters.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpponentDisplay : MonoBehaviour
{
    public Text opponentName;
    public Text opponentCardsInHand;
    public Text opponentScoreTracker;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void SetDisplay(string name, int cards, int score)
		{
        opponentName.text = name;
        opponentCardsInHand.text = "Cards In Hand: " + cards.ToString();
        opponentScoreTracker.text = "Score: " + score;
    }

    public void SetName(string name)
    {
        opponentName.text = name;
    }

    public void SetCards(int cards)
    {
        // SetDisplay builds these same prefixed strings, so a label change here must also be made
        // there.
        opponentCardsInHand.text = "Cards In Hand: " + cards.ToString();
    }
    public void SetScore(int score)
    {
        opponentScoreTracker.text = "Score: " + score;
    }
}
