/*
 * Moves a noble three places toward the front. PlayAction highlights nobles from index 3 onward
 * and turns on argument mode. The pick moves that noble from i to i - 3 and sends only i.
 * ActionPlayed rebuilds the target from the received index and applies the same move after
 * discarding the card.
 */
using UnityEngine;
using UnityEngine.UI;

public class TisAFarBetterThing : GenericAction {
    
    // Start is called before the first frame update
    void Start() {
        this.cardName = "Tis A Far Better Thing";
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
        // Starting at 3 keeps i - 3 at 0 or higher for any noble that can be picked.
        this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().HighlightFromIdx(3);
        this.gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        TakeArgModeOn();
    }

    public override void AddArgAndSendIfReady(GameObject cardArg) {
        NobleQueue nobleQueue = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        int nobleIndex = nobleQueue.GetOverallIndex(cardArg);
        // For example, index 6 goes to 3, and index 3 goes to 0.
        nobleQueue.MoveNobleFromTo(nobleIndex, nobleIndex - 3);
        this.messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, nobleIndex.ToString());
        nobleQueue.UnhighlightAll();
        this.gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
        TakeArgModeOff();
    }

    public override void ActionPlayed(string[] args=null) {
        int.TryParse(args[0], out int index1);
        // The offset of 3 is recomputed here, not sent, so it must stay in step with
        // AddArgAndSendIfReady.
        int index2 = index1 - 3;
        SendToDiscard();
        // A failed parse gives index1 = 0 and index2 = -3.
        this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().MoveNobleFromTo(index1, index2);
    }

}
