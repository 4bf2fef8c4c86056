using UnityEngine;

/// <summary>
/// Card that, on receipt, discards a chosen card from the local player's hand.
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
        
    }

    public override void ActionPlayed(string[] args=null) {
        // The hand index comes from the message handler rather than args; a failed parse gives 0.
        int.TryParse(this.messageInHandler.GetComponent<MessageInHandler>().arg1, out int index);
        this.boardReferences.GetComponent<BoardReferences>().playerHand.GetComponent<Hand>().DiscardNonRandom(index);
    }

}
