using UnityEngine;
using UnityEngine.UI;

public class ForwardMarch : GenericAction
{
    public ForwardMarch()
    {

    }

    private void Start()
    {
        cardName = "Forward March";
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

    //Play the action: input discard input, speak a message using the server.
    public override void PlayAction(string[] args = null)
    {
        // Only nobles with this exact name can be picked.
        boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().HighlightName("Palace Guard");
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        TakeArgModeOn();
    }

    //When a discard is added, update the noble line, speak a message using the server and finish playing the action.
    public override void AddArgAndSendIfReady(GameObject cardArg)
    {
        NobleQueue script = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        int index = script.GetOverallIndex(cardArg);
        // Sends the index of the chosen Palace Guard, which goes to the front of the line.
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, index.ToString());
        script.MoveNobleFromTo(index, 0);
        script.UnhighlightAll();
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
        TakeArgModeOff();
    }

    //When an action has been played by another player, update own noble line.
    public override void ActionPlayed(string[] args = null)
    {
        int.TryParse(args[0], out int index);
        NobleQueue script = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();

        script.MoveNobleFromTo(index, 0);
        SendToDiscard();
    }
}
