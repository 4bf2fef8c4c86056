using UnityEngine;

/// <summary>
/// Card that discards a card chosen from the opponent's hand, on both boards.
/// </summary>
public class LackOfSupport : GenericAction {
    
    // Start is called before the first frame update
    void Start() {
        this.cardName = "Lack Of Support";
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
        this.boardReferences.GetComponent<BoardReferences>().oppHand.GetComponent<Hand>().HighlightAll();
        this.gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        TakeArgModeOn();
    }

    public override void AddArgAndSendIfReady(GameObject cardArg) {
        Hand oppHand = this.boardReferences.GetComponent<BoardReferences>().oppHand.GetComponent<Hand>();
        int index = cardArg.transform.GetSiblingIndex();
        oppHand.UnhighlightAll();
        oppHand.DiscardNonRandom(index);
        // This card goes back on top of the discard, as on the receiving board.
        SendToDiscard();
        this.messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, index.ToString());
        this.gameLogic.GetComponent<GameLogic>().UpdateOpponentCards();
        this.gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
        TakeArgModeOff();
    }

    public override void ActionPlayed(string[] args=null) {
        // A failed parse gives 0.
        int.TryParse(args[0], out int index);
        this.boardReferences.GetComponent<BoardReferences>().playerHand.GetComponent<Hand>().DiscardNonRandom(index);
        SendToDiscard();
    }

}
