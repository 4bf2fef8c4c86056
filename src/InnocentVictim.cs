using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// Innocent Victim is worth -1 point and makes the collecting player discard a chosen card from
/// hand.
/// </summary>
public class InnocentVictim : GenericNoble
{
    // Start is called before the first frame update
    void Start()
    {
        name = "Innocent Victim";
        cardColor = GenericNoble.Color.grey;
        pointValue = -1;
        gameObject.GetComponent<Button>().onClick.AddListener(() => AddToCardArgs());
        boardReferences = GameObject.Find("BoardReferences");
        cancelButton = GameObject.Find("CancelInputButton");
        endTurnButton = GameObject.Find("EndTurnButton");
    }

    public override void Collect()
    {
        boardReferences.GetComponent<BoardReferences>().playerHand.GetComponent<Hand>().HighlightAll();
        // Collected is empty, so the opponent is never told about the discarded card.
        TakeArgModeOn();
    }

    public override void AddArgAndSendIfReady(GameObject cardArg)
    {
        BoardReferences boardRefComponent = boardReferences.GetComponent<BoardReferences>();
        // The chosen card is reparented straight into the action discard.
        cardArg.transform.SetParent(boardRefComponent.actionDiscard.transform);
        Hand handRef = boardRefComponent.playerHand.GetComponent<Hand>();
        handRef.UnhighlightAll();
        TakeArgModeOff();
    }

    public override void Collected()
    {
    }
}
