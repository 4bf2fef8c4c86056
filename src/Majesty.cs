/*
 * Two-pick action that moves a purple noble toward index 0. PlayAction highlights the purple
 * nobles and turns on argument mode. The first pick then lights that noble and up to two places
 * before it, and the second pick moves the noble, sends both indices and ends the play.
 * ActionPlayed repeats the same move from the two indices.
 */
using UnityEngine;

public class Majesty : GenericAction {
    
    /// <summary>
    /// Slot 0 holds the noble being moved and slot 1 its target; -1 in slot 0 means the first pick
    /// is still pending.
    /// </summary>
    private int[] indices;
    // Start is called before the first frame update
    void Start() {
        indices = new int[2];
        this.cardName = "Majesty";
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
        for (int i = 0; i < 2; i++) {
            // Reset on every play, so a pick left over from an earlier play is not read as the
            // first choice.
            this.indices[i] = -1;
        }
        this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().HighlightColor(GenericNoble.Color.purple);
        this.gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        TakeArgModeOn();
    }

    public override void AddArgAndSendIfReady(GameObject cardArg) {
        NobleQueue nobleQueue = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        int nobleIndex = nobleQueue.GetOverallIndex(cardArg);
        if (this.indices[0] == -1) {
            nobleQueue.UnhighlightAll();
            this.indices[0] = nobleIndex;
            // Clamped so the range never starts below 0: index 5 lights 3 to 5, and index 1 lights
            // 0 to 1.
            int from = Mathf.Max(0, nobleIndex - 2);
            nobleQueue.HighlightFromTo(from,nobleIndex);
        } else {
            this.indices[1] = nobleIndex;
            // Both indices are sent as one space-separated string, such as "5 3", which
            // ActionPlayed reads back as args[0] and args[1].
            this.messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, this.indices[0].ToString() + " " + this.indices[1].ToString());
            nobleQueue.MoveNobleFromTo(this.indices[0], this.indices[1]);
            nobleQueue.UnhighlightAll();
            this.gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
            TakeArgModeOff();
        }
    }

    public override void ActionPlayed(string[] args=null) {
        int.TryParse(args[0], out int index1);
        int.TryParse(args[1], out int index2);
        SendToDiscard();
        // Uses the same queue indices as the sender, so both queues end up alike only if they
        // matched beforehand.
        this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().MoveNobleFromTo(index1, index2);
    }
}
