/*
 * Purple noble worth 3 points; Collect and Collected both call GameLogic.EndDay, so collecting it
 * ends the day on both boards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;

public class Robespierre : GenericNoble
{
    // Start is called before the first frame update
    void Start()
    {
        name = "Robespierre";
        cardColor = GenericNoble.Color.purple;
        pointValue = 3;
        gameObject.GetComponent<Button>().onClick.AddListener(() => AddToCardArgs());
        // Only gameLogic is looked up, the one reference the hooks use.
        gameLogic = GameObject.Find("GameLogic");
    }

    public override void Collect()
    {
        gameLogic.GetComponent<GameLogic>().EndDay();
    }

    public override void Collected()
    {
        gameLogic.GetComponent<GameLogic>().EndDay();
    }

}
