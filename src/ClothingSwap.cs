using UnityEngine;


/*
 * Clothing Swap: Discard a noble from the line and replace it with one drawn from the deck
 * Tests new script format.
 */

public class ClothingSwap : GenericAction
{
    public ClothingSwap()
    {
        
    }

    private void Start()
    {
        // Every subclass Start repeats the scene lookups because Unity runs only this private
        // Start, not the base one.
        cardName = "Clothing Swap";
        gameLogic = GameObject.Find("GameLogic");
        messageInHandler = GameObject.Find("MessageInHandler");
        messageOutHandler = GameObject.Find("MessageOutHandler");
        cancelButton = GameObject.Find("CancelInputButton");
        endTurnButton = GameObject.Find("EndTurnButton");
        canPlay = GameObject.Find("CanPlayActions");
        boardReferences = GameObject.Find("BoardReferences");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Play the action: input discard input, speak a message using the server.
    public override void PlayAction(string[] args = null)
    {
        // Any noble can be the target; the pick comes back through AddArgAndSendIfReady.
        boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().HighlightAll();
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        TakeArgModeOn();
    }

    //When a discard is added, update the noble line, speak a message using the server and finish playing the action.
    public override void AddArgAndSendIfReady(GameObject cardArg)
    {
        GameObject queue = boardReferences.GetComponent<BoardReferences>().nobleQueue;
        NobleQueue script = queue.GetComponent<NobleQueue>();
        // The index is read before Destroy, while cardArg is still in the queue.
        int index = script.GetOverallIndex(cardArg);
        Destroy(cardArg);
        // The drawn noble fills the same slot, so the line keeps its length.
        script.AddNobleAt(boardReferences.GetComponent<BoardReferences>().nobleDeck.GetComponent<NobleDeck>().DrawCard(), index);
        // Sends the index only; the opponent draws its own replacement from its own deck.
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, index.ToString());
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
        script.UnhighlightAll();
        TakeArgModeOff();
    }

    //When an action has been played by another player, update own noble line.
    public override void ActionPlayed(string[] args = null)
    {
        // A failed parse leaves index at 0, so the front noble is replaced.
        int.TryParse(args[0], out int index);

        NobleQueue script = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        // busy stays set across the discard and refill, so the two steps run as one change.
        script.busy = true;
        script.DiscardNoble(index);
        script.AddNobleAt(boardReferences.GetComponent<BoardReferences>().nobleDeck.GetComponent<NobleDeck>().DrawCard(), index);
        script.busy = false;
        SendToDiscard();
    }

}
