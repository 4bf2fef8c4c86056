using UnityEngine;
using UnityEngine.UI;

public class BribedGuards : GenericAction
{
    public BribedGuards()
    {

    }

    private void Start()
    {
        cardName = "Bribed Guards";
        cancelButton = GameObject.Find("CancelInputButton");
        endTurnButton = GameObject.Find("EndTurnButton");
        messageInHandler = GameObject.Find("MessageInHandler");
        messageOutHandler = GameObject.Find("MessageOutHandler");
        gameLogic = GameObject.Find("GameLogic");
        canPlay = GameObject.Find("CanPlayActions");
        boardReferences = GameObject.Find("BoardReferences");
    }

    // Update is called once per frame
    void Update()
    {

    }

    //Play the action: move the first noble to the end of the line, speak a message using the server.
    public override void PlayAction(string[] args = null)
    {
        NobleQueue script = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        // The last index is the noble count less one. With 5 nobles the call is
        // MoveNobleFromTo(0, 4).
        script.MoveNobleFromTo(0, script.GetNobleCount() - 1);
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, null);
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    //When an action has been played by another player, update own noble line.
    public override void ActionPlayed(string[] args = null)
    {
        NobleQueue script = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        // Mirrors PlayAction, using this client's own noble count.
        script.MoveNobleFromTo(0, script.GetNobleCount() - 1);
        SendToDiscard();
    }
}
