/*
 * Two-pick action that moves any noble up to three places toward index 0. PlayAction clears the
 * picks, highlights every noble and turns on argument mode. The first pick lights that noble and
 * up to three places before it, and the second pick moves the noble, sends both indices and ends
 * the play. ActionPlayed repeats the move from the received indices.
 */
using UnityEngine;

public class WasThatMyName : GenericAction {
    
    /// <summary>
    /// Slot 0 holds the noble to move and slot 1 its target; -1 in slot 0 means the first pick has
    /// not happened yet.
    /// </summary>
    private int[] indices;
    // Start is called before the first frame update
    void Start() {
        indices = new int[2];
        this.cardName = "Was That My Name?";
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
        // Cleared on every play so that a leftover pick is not taken as the first choice.
        for (int i = 0; i < 2; i++) {
            this.indices[i] = -1;
        }
        this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().HighlightAll();
        this.gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        TakeArgModeOn();
    }

    public override void AddArgAndSendIfReady(GameObject cardArg) {
        NobleQueue nobleQueue = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        int nobleIndex = nobleQueue.GetOverallIndex(cardArg);
        if (this.indices[0] == -1) {
            nobleQueue.UnhighlightAll();
            this.indices[0] = nobleIndex;
            // Clamped at 0: index 5 lights 2 to 5, and index 2 lights 0 to 2.
            int from = Mathf.Max(0, nobleIndex - 3);
            nobleQueue.HighlightFromTo(from,nobleIndex);
        } else {
            this.indices[1] = nobleIndex;
            // Sent as "from to", for example "5 2", and split back into args[0] and args[1] by
            // ActionPlayed.
            this.messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, this.indices[0].ToString() + " " + this.indices[1].ToString());
            nobleQueue.MoveNobleFromTo(this.indices[0], this.indices[1]);
            nobleQueue.UnhighlightAll();
            TakeArgModeOff();
            this.gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
        }
    }

    public override void ActionPlayed(string[] args=null) {
        int.TryParse(args[0], out int index1);
        int.TryParse(args[1], out int index2);
        // Unlike the other two-pick cards, this one moves the noble before discarding the card; a
        // failed parse of either arg gives 0.
        this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().MoveNobleFromTo(index1, index2);
        SendToDiscard();
    }

}
