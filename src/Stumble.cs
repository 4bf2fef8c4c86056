/*
 * Moves a noble one place toward the front. PlayAction highlights nobles from index 1 onward and
 * turns on argument mode. The pick moves that noble from index i to i - 1 and sends only i.
 * ActionPlayed derives the target from the received index and applies the same move after
 * discarding the card.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stumble : GenericAction {
    
    // Start is called before the first frame update
    void Start() {
        this.cardName = "Stumble";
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
        // Starting at 1 keeps the target index at 0 or higher for any noble that can be picked.
        this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().HighlightFromIdx(1);
        this.gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        TakeArgModeOn();
    }

    public override void AddArgAndSendIfReady(GameObject cardArg) {
        NobleQueue nobleQueue = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        int nobleIndex = nobleQueue.GetOverallIndex(cardArg);
        // For example, index 3 goes to 2, and index 1 goes to 0.
        nobleQueue.MoveNobleFromTo(nobleIndex, nobleIndex - 1);
        this.messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, nobleIndex.ToString());
        nobleQueue.UnhighlightAll();
        this.gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
        TakeArgModeOff();
    }

    public override void ActionPlayed(string[] args=null) {
        int.TryParse(args[0], out int index1);
        // The offset of 1 is repeated here, not sent, so it must stay equal to the one in
        // AddArgAndSendIfReady.
        int index2 = index1 - 1;
        SendToDiscard();
        // A failed parse gives index1 = 0 and index2 = -1.
        this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().MoveNobleFromTo(index1, index2);
    }

}
