/*
 * Purple noble worth 2 points; collecting it draws one action card, as Collect calls PlayerDraw on
 * the collecting board and Collected calls OpponentDraw on the other, so both boards give the card
 * to the same player.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;

public class Lady : GenericNoble
{
    // Start is called before the first frame update
    void Start()
    {
        name = "Lady";
        cardColor = GenericNoble.Color.purple;
        pointValue = 2;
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
