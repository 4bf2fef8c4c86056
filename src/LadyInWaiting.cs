/*
 * Purple noble worth 1 point; collecting it draws one action card: Collect calls PlayerDraw on the
 * collecting board and Collected calls OpponentDraw on the other, so both boards hand the card to
 * the same player.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;

public class LadyInWaiting : GenericNoble
{
    // Start is called before the first frame update
    void Start()
    {
        name = "Lady In Waiting";
        cardColor = GenericNoble.Color.purple;
        pointValue = 1;
        gameObject.GetComponent<Button>().onClick.AddListener(() => AddToCardArgs());
        boardReferences = GameObject.Find("BoardReferences");
    }

    public override void Collect()
    {
        boardReferences.GetComponent<BoardReferences>().actionDeck.GetComponent<ActionDeck>().PlayerDraw();
    }

    public override void Collected()
    {
        boardReferences.GetComponent<BoardReferences>().actionDeck.GetComponent<ActionDeck>().OpponentDraw();
    }

}
