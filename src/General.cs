/*
 * Red noble worth 4 points whose Collect and Collected both deal the top noble of the noble deck
 * into the queue, so the line gains the same noble on both boards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;


public class General : GenericNoble
{
    // Start is called before the first frame update
    void Start()
    {
        name = "General";
        cardColor = GenericNoble.Color.red;
        pointValue = 4;
        gameObject.GetComponent<Button>().onClick.AddListener(() => AddToCardArgs());
        // This Start replaces the base one, so it looks up every reference itself.
        cancelButton = GameObject.Find("CancelInputButton");
        endTurnButton = GameObject.Find("EndTurnButton");
        canPlay = GameObject.Find("CanPlayActions");
        messageInHandler = GameObject.Find("MessageInHandler");
        // Found under a different name from the other cards' MessageOutHandler; neither hook here
        // uses it.
        messageOutHandler = GameObject.Find("BoardMessageOutHandler");
        boardReferences = GameObject.Find("BoardReferences");
        gameLogic = GameObject.Find("GameLogic");
    }

    public override void Collect()
    {
        boardReferences.GetComponent<BoardReferences>().nobleDeck.GetComponent<NobleDeck>().DealTopNobleToQueue();
    }

    public override void Collected()
    {
        boardReferences.GetComponent<BoardReferences>().nobleDeck.GetComponent<NobleDeck>().DealTopNobleToQueue();
    }
}
