using UnityEngine;

/// <summary>
/// Card whose play and replay only pass the card to the other board.
/// </summary>
public class LateArrival : GenericAction {
    
    // Start is called before the first frame update
    void Start() {
        this.cardName = "Late Arrival";
        this.messageOutHandler = GameObject.Find("MessageOutHandler");
        this.gameLogic = GameObject.Find("GameLogic");
    }

    // Update is called once per frame
    void Update() {
        
    }

    public override void PlayAction(string[] args = null) {
        // Only passes the card to the other board, which takes it out of its opponent hand.
        this.gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
        this.messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, null);
        this.gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
    }
    public override void ActionPlayed(string[] args=null) {
        SendToDiscard();
    }
}
