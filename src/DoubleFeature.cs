/*
 * Action card whose effect lies in a flag: playing it announces the card, marks an action played
 * and sets doubleFeature on the EndTurnButton component, which acts on it; the receiving board
 * only sends the card to the discard.
 */
using UnityEngine;
using UnityEngine.UI;


public class DoubleFeature : GenericAction
{
    // Start is called before the first frame update
    void Start()
    {
        cardName = "Double Feature";
        cancelButton = GameObject.Find("CancelInputButton");
        endTurnButton = GameObject.Find("EndTurnButton");
        messageInHandler = GameObject.Find("MessageInHandler");
        messageOutHandler = GameObject.Find("MessageOutHandler");
        gameLogic = GameObject.Find("GameLogic");
        canPlay = GameObject.Find("CanPlayActions");
        boardReferences = GameObject.Find("BoardReferences");
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void PlayAction(string[] args = null)
    {
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(gameObject.name, null);
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
        // Set only on the playing board; ActionPlayed leaves the receiver's EndTurnButton
        // unchanged.
        endTurnButton.GetComponent<EndTurnButton>().doubleFeature = true;
    }

    public override void ActionPlayed(string[] args = null)
    {
        SendToDiscard();
    }
}
