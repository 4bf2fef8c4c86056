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
        messageOutHandler = GameObject.Find("MessageOutHandler");
        gameLogic = GameObject.Find("GameLogic");
    }

    public override void Collect()
    {
        boardReferences.GetComponent<BoardReferences>().playerHand.GetComponent<Hand>().HighlightAll();
        // A click on a hand card reaches AddArgAndSendIfReady through lastPlayedAction.
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = gameObject;
        TakeArgModeOn();
        // The discard is not optional, and Cancel would put this noble in the hand.
        cancelButton.GetComponent<Button>().interactable = false;
    }

    public override void AddArgAndSendIfReady(GameObject cardArg)
    {
        BoardReferences boardRefComponent = boardReferences.GetComponent<BoardReferences>();
        Hand handRef = boardRefComponent.playerHand.GetComponent<Hand>();
        handRef.UnhighlightAll();
        // The chosen card goes to the action discard, and its index to the opponent, whose
        // board discards the same card from its opponent hand.
        int index = cardArg.transform.GetSiblingIndex();
        handRef.DiscardNonRandom(index);
        messageOutHandler.GetComponent<MessageOutHandler>().DiscardedAction(index);
        TakeArgModeOff();
    }

    public override void Collected()
    {
    }
}
