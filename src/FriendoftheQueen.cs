using UnityEngine;

public class FriendoftheQueen : GenericAction
{

    /// <summary>
    /// Source and target picks; -1 means not yet chosen.
    /// </summary>
    private int[] indices;

    public FriendoftheQueen()
    {

    }

    private void Start()
    {
        indices = new int[2];
        cardName = "Friend of the Queen";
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
        // Clearing both picks lets the card be played again.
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
            // Moves back up to two places, clamped to the end. Source 3 in a line of 4 gives
            // targets 3 to 3.
            int temp = Mathf.Min(script.GetNobleCount() - 1, index + 2);
            script.HighlightFromTo(index, temp);
        }
        else
        {
            indices[1] = index;
            // Sent before the local move so both clients apply it to the same line.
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
        // Expects args[0] as the source and args[1] as the target.
        int.TryParse(args[0], out int index);
        int.TryParse(args[1], out int index2);

        NobleQueue script = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        script.MoveNobleFromTo(index, index2);
        SendToDiscard();
    }
}
