/*
 * Moves a noble two places toward the front. PlayAction highlights nobles from index 2 onward and
 * turns on argument mode. The pick moves that noble from index i to i - 2 and sends only i.
 * ActionPlayed recomputes the target from the received index, then moves the noble after
 * discarding the card.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pushed : GenericAction {
    
    // Start is called before the first frame update
    void Start() {
        this.cardName = "Pushed";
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
        // Starting at 2 keeps the target at 0 or higher for any noble that can be picked.
        this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().HighlightFromIdx(2);
        this.gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        TakeArgModeOn();
    }

    public override void AddArgAndSendIfReady(GameObject cardArg) {
        NobleQueue nobleQueue = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        int nobleIndex = nobleQueue.GetOverallIndex(cardArg);
        // For example, index 5 goes to 3, and index 2 goes to 0.
        nobleQueue.MoveNobleFromTo(nobleIndex, nobleIndex - 2);
        this.messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, nobleIndex.ToString());
        nobleQueue.UnhighlightAll();
        this.gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
        TakeArgModeOff();
    }

    public override void ActionPlayed(string[] args=null) {
        int.TryParse(args[0], out int index1);
        // The target is derived here rather than sent, so the offset of 2 must match
        // AddArgAndSendIfReady.
        int index2 = index1 - 2;
        SendToDiscard();
        // A failed parse gives index1 = 0 and index2 = -2.
        this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().MoveNobleFromTo(index1, index2);
    }

}
