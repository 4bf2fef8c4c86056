/*
 * Action card played in two steps: PlayAction highlights the noble queue, records itself as the
 * last played action and starts taking arguments, and a click on a noble reaches
 * AddArgAndSendIfReady through GenericNoble.AddToCardArgs. That call sends the noble's queue
 * index, moves the noble back one place, clears the highlight and ends the choice, and the
 * receiving board moves the noble at the same index.
 */
using UnityEngine;
using UnityEngine.UI;

public class Trip : GenericAction
{
    // Start is called before the first frame update
    void Start()
    {
        cardName = "Trip";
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

    public override void PlayAction(string[] args = null)
    {
        NobleQueue nobleQueue = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        nobleQueue.HighlightToIdx(nobleQueue.GetNobleCount() - 1);
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = gameObject;
        TakeArgModeOn();
    }

    public override void AddArgAndSendIfReady(GameObject cardArg)
    {
        // Get card noble reference
        NobleQueue nobleQueue = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        int idx = nobleQueue.GetOverallIndex(cardArg);
        // The index is sent before the move, so it names the noble's place on both boards; a noble
        // at index 2 goes to 3 on each.
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(gameObject.name, idx.ToString());
        nobleQueue.MoveNobleFromTo(idx, idx + 1);
        nobleQueue.UnhighlightAll();
        TakeArgModeOff();
        // Marked only once a noble is chosen, not in PlayAction.
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    public override void ActionPlayed(string[] args = null)
    {
        NobleQueue nobleQueue = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        int idx;
        int.TryParse(args[0], out idx);
        nobleQueue.MoveNobleFromTo(idx, idx + 1);
        SendToDiscard();
    }
}
