/*
 * Reverses the whole noble queue on both boards. PlayAction sends the card name with no arguments,
 * reverses its own queue and marks the action as played. ActionPlayed reverses the receiving queue
 * the same way, then discards the card. The two queues match afterwards only if they matched
 * before.
 */
using UnityEngine;
using UnityEngine.UI;

public class TheLongWalk : GenericAction {
    
    // Start is called before the first frame update
    void Start() {
        this.cardName = "The Long Walk";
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
        this.messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, null);
        this.gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        int nobleCount = this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().GetNobleCount();
        // Swaps the pairs i and count - 1 - i for the first half only. With 5 nobles it swaps 0
        // with 4 and 1 with 3, leaving 2 in place. With 0 or 1 nobles the loop does not run, and
        // looping over every i would undo the swaps.
        for(int i = 0; i < nobleCount / 2; i++) {
            this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().SwitchNobles(i, nobleCount - i - 1);
        }
        this.gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    public override void ActionPlayed(string[] args=null) {
        // Counted on this board's own queue, since no count is sent.
        int nobleCount = this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().GetNobleCount();
        for(int i = 0; i < nobleCount / 2; i++) {
            this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().SwitchNobles(i, nobleCount - i - 1);
        }
        SendToDiscard();
    }

}
