using UnityEngine;

public class LIdiot : GenericAction
{

    /// <summary>
    /// Source and target picks; -1 means not yet chosen.
    /// </summary>
    private int[] indices;

    public LIdiot()
    {

    }

    private void Start()
    {
        indices = new int[2];
        cardName = "L'idiot";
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
        // Clearing both picks lets this card be played again.
        for (int i = 0; i < 2; i++)
        {
            indices[i] = -1;
        }
        boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().HighlightAll();
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        TakeArgModeOn();
    }

    //When a discard is added, update the noble line, speak a message using the server and finish playing the action.
    public override void AddArgAndSendIfReady(GameObject cardArg)
    {
        NobleQueue script = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();

        int index = script.GetOverallIndex(cardArg);

        if (indices[0] == -1)
        {
            script.UnhighlightAll();
            indices[0] = index;
            // The target may be at most two places ahead of the source, clamped at the front.
            // Source 1 gives 0 to 1.
            int temp = Mathf.Max(0, index - 2);
            script.HighlightFromTo(temp, index);
        }
        else
        {
            indices[1] = index;
            // Both indices go out before the move, so they refer to the same line the opponent
            // has.
            messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, indices[0].ToString() + " " + indices[1].ToString());
            script.MoveNobleFromTo(indices[0], indices[1]);
            script.UnhighlightAll();
            TakeArgModeOff();
            gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
        }
    }

    //When an action has been played by another player, update own noble line.
    public override void ActionPlayed(string[] args = null)
    {
        // Expects two space-separated indices from the sender.
        int.TryParse(args[0], out int index);
        int.TryParse(args[1], out int index2);

        NobleQueue script = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        script.MoveNobleFromTo(index, index2);
        SendToDiscard();
    }
}
