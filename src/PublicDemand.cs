/*
 * Moves any chosen noble to the front of the queue. PlayAction highlights every noble and turns on
 * argument mode. The pick moves that noble to index 0 and sends its original index. ActionPlayed
 * moves the noble at the received index to 0 on its own queue, then discards the card.
 */
using UnityEngine;
using UnityEngine.UI;

public class PublicDemand : GenericAction {
    
    // Start is called before the first frame update
    void Start() {
        this.cardName = "Public Demand";
        this.cancelButton = GameObject.Find("CancelInputButton");
        this.endTurnButton = GameObject.Find("EndTurnButton");
        this.messageInHandler = GameObject.Find("MessageInHandler");
        this.messageOutHandler = GameObject.Find("MessageOutHandler");
        this.gameLogic = GameObject.Find("GameLogic");
        this.canPlay = GameObject.Find("CanPlayActions");
        this.boardReferences = GameObject.Find("BoardReferences");
    }

    // Update is called once per frame
    void Update() {
        
    }

    public override void PlayAction(string[] args = null) {
        this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().HighlightAll();
        this.gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        TakeArgModeOn();
    }

    public override void AddArgAndSendIfReady(GameObject cardArg) {
        NobleQueue nobleQueue = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        // Read before the move; this original position is what gets sent.
        int nobleIndex = nobleQueue.GetOverallIndex(cardArg);
        // Nobles before the old position shift back by one: picking index 4 puts that noble at 0,
        // and the nobles at 0 to 3 move to 1 to 4.
        nobleQueue.MoveNobleFromTo(nobleIndex, 0);
        this.messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, nobleIndex.ToString());
        nobleQueue.UnhighlightAll();
        TakeArgModeOff();
        this.gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    public override void ActionPlayed(string[] args=null) {
        int.TryParse(args[0], out int index);
        // Matches the sender only if both queues had the same order before the play.
        this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().MoveNobleFromTo(index, 0);
        SendToDiscard();
    }

}
