using UnityEngine;

public class CivicPride : GenericAction
{

    /// <summary>
    /// Two picks, the source index then the target index; -1 means not yet chosen.
    /// </summary>
    private int[] indices;

    public CivicPride()
    {

    }

    private void Start()
    {
        indices = new int[2];
        cardName = "Civic Pride";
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
        // Clearing both picks here lets the card be played again.
        for (int i = 0; i < 2; i++)
        {
            indices[i] = -1;
        }
        // Only green nobles can be the first pick.
        boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().HighlightColor(GenericNoble.Color.green);
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        TakeArgModeOn();
    }

    //When a discard is added, update the noble line, speak a message using the server and finish playing the action.
    public override void AddArgAndSendIfReady(GameObject cardArg)
    {
        NobleQueue script = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();

        int index = script.GetOverallIndex(cardArg);

        if(indices[0] == -1)
        {
            script.UnhighlightAll();
            indices[0] = index;
            // The target may be at most two places ahead of the source. Source 5 gives targets 3
            // to 5; source 1 gives 0 to 1.
            int temp = Mathf.Max(0, index - 2);
            script.HighlightFromTo(temp, index);
        }
        else
        {
            indices[1] = index;
            // Both indices are sent as one space-separated string; ActionPlayed reads them as
            // args[0] and args[1].
            messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, indices[0].ToString() + " " + indices[1].ToString());
            // The message is sent before the local move, so the indices refer to the line before
            // the move.
            script.MoveNobleFromTo(indices[0], indices[1]);
            script.UnhighlightAll();
            TakeArgModeOff();
            gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
        }
    }

    //When an action has been played by another player, update own noble line.
    public override void ActionPlayed(string[] args = null)
    {
        // A missing argument throws; text that fails to parse becomes 0.
        int.TryParse(args[0], out int index);
        int.TryParse(args[1], out int index2);

        NobleQueue script = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        script.MoveNobleFromTo(index, index2);
        SendToDiscard();
    }
}
