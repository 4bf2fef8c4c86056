using UnityEngine;
using UnityEngine.UI;

public class FledToEngland : GenericAction
{
    public FledToEngland()
    {

    }

    private void Start()
    {
        cardName = "Fled To England";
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

    //Play the action: input discard input, speak a message using the server.
    public override void PlayAction(string[] args = null)
    {
        // Any noble can be picked for discard.
        boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().HighlightAll();
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        TakeArgModeOn();
    }

    //When a discard is added, update the noble line, speak a message using the server and finish playing the action.
    public override void AddArgAndSendIfReady(GameObject cardArg)
    {
        GameObject queue = boardReferences.GetComponent<BoardReferences>().nobleQueue;
        NobleQueue script = queue.GetComponent<NobleQueue>();
        // The index is read before Destroy, while cardArg is still in the line.
        int index = script.GetOverallIndex(cardArg);
        // Sent before Destroy, with the index from the line before removal.
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, index.ToString());
        Destroy(cardArg);
        script.UnhighlightAll();
        TakeArgModeOff();
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    //When an action has been played by another player, update own noble line.
    public override void ActionPlayed(string[] args = null)
    {
        // A failed parse leaves index 0, which discards the front noble.
        int.TryParse(args[0], out int index);

        NobleQueue script = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        script.DiscardNoble(index);
        SendToDiscard();
    }


}
