/*
 * Red noble worth 2 points whose Collect and Collected both deal the top noble of the noble deck
 * into the queue, so each board adds the same one noble to the line.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;

public class CaptainoftheGuard : GenericNoble
{
    void Start()
    {
        // Sets the object's name, not cardName, which this Start leaves unset.
        name = "Captain of the Guard";
        cardColor = GenericNoble.Color.red;
        pointValue = 2;
        boardReferences = GameObject.Find("BoardReferences");
        gameObject.GetComponent<Button>().onClick.AddListener(() => AddToCardArgs());
        this.transform.SetAsFirstSibling();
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
