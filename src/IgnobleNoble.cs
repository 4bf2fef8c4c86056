using UnityEngine;

public class IgnobleNoble : GenericAction
{
    public IgnobleNoble()
    {

    }

    private void Start()
    {
        cardName = "Ignoble Noble";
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
        // The highlight starts at index 4, so only nobles at index 4 or later can be picked.
        boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().HighlightFromIdx(4);
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        TakeArgModeOn();
    }

    //When a discard is added, update the noble line, speak a message using the server and finish playing the action.
    public override void AddArgAndSendIfReady(GameObject cardArg)
    {
        NobleQueue script = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();

        int index = script.GetOverallIndex(cardArg);

        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, index.ToString());
        // Moves the noble four places forward, for example from 6 to 2; the highlight keeps index
        // - 4 at 0 or above.
        script.MoveNobleFromTo(index, index - 4);
        script.UnhighlightAll();
        TakeArgModeOff();
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    //When an action has been played by another player, update own noble line.
    public override void ActionPlayed(string[] args = null)
    {
        // Text that fails to parse becomes 0, which gives a target of -4.
        int.TryParse(args[0], out int index);

        NobleQueue script = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        // Must use the same offset of 4 as AddArgAndSendIfReady.
        script.MoveNobleFromTo(index, index - 4);
        SendToDiscard();
    }
}
