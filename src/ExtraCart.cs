using UnityEngine;
using UnityEngine.UI;

public class ExtraCart : GenericAction
{
    public ExtraCart()
    {

    }

    private void Start()
    {
        cardName = "Extra Cart";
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

    //Play the action: deal three nobles to the line, speak a message using the server.
    public override void PlayAction(string[] args = null)
    {
        // Three top-of-deck nobles join the line; no message arguments are needed because the
        // opponent deals from its own deck.
        for (int i = 0; i < 3; i++)
        {
            boardReferences.GetComponent<BoardReferences>().nobleDeck.GetComponent<NobleDeck>().DealTopNobleToQueue();
        }
        // Sent after the local deal, with no arguments.
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, null);
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    //When an action has been played by another player, update own noble line.
    public override void ActionPlayed(string[] args = null)
    {
        // Must deal the same count as PlayAction, three, or the two lines drift apart.
        for(int i = 0; i < 3; i++)
        {
            boardReferences.GetComponent<BoardReferences>().nobleDeck.GetComponent<NobleDeck>().DealTopNobleToQueue();
        }
        SendToDiscard();
    }


}
