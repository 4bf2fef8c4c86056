/*
 * Action card that needs no input: PlayAction sends its name with null arguments, stores it as
 * lastPlayedAction and sets hasPlayedAction. ActionPlayed, run on the receiving board, moves the
 * card to the opponent effects. AddToCardArgs offers this card as an argument to the action played
 * last.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RushJob : GenericAction {
    
    // Start is called before the first frame update
    void Start() {
        this.cardName = "Rush Job";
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
        this.gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    public void AddToCardArgs() {
        // That action decides whether its arguments are complete and sends.
        this.gameLogic.GetComponent<GameLogic>().lastPlayedAction.GetComponent<GenericAction>().AddArgAndSendIfReady(this.gameObject);
    }
    
    public override void ActionPlayed(string[] args=null) {
        // args are unused because the play sends none.
        this.SendToOpponentEffects();
    }
}
