using UnityEngine;

public class ForcedBreak : GenericAction
{
    // Start is called before the first frame update
    void Start()
    {
        // Forced Break makes the opponent discard one card at random; the discard happens on their
        // side, when they receive the message.
        cardName = "Forced Break";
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
        // The move is only announced here; the local player's hand is untouched.
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(gameObject.name, null);
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = gameObject;
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    public override void ActionPlayed(string[] args = null)
    {
        // Runs on the receiving side, so the random pick is made from our own hand and is never
        // sent back.
        boardReferences.GetComponent<BoardReferences>().playerHand.GetComponent<Hand>().DiscardRandom();

        // Actually send to discard this has to be done to make sure that our card becomes the last played action after hand discard
        SendToDiscard();
    }
}
