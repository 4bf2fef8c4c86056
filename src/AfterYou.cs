/*
 * Action card that has a noble killed for the opponent: the playing board calls the noble queue's
 * OpponentKillNoble, and the receiving board, in ActionPlayed, calls PlayerKillNoble, so both
 * boards apply it to the same player before the card goes to the discard.
 */
using UnityEngine;
using UnityEngine.UI;

public class AfterYou : GenericAction
{
    void Awake()
    {
        cardName = "After You...";
        messageInHandler = GameObject.Find("MessageInHandler");
        messageOutHandler = GameObject.Find("MessageOutHandler");
        gameLogic = GameObject.Find("GameLogic");
        canPlay = GameObject.Find("CanPlayActions");
        boardReferences = GameObject.Find("BoardReferences");
        // Hides GenericAction.Awake, so it hands a click on the card on as that does.
        gameObject.GetComponent<Button>().onClick.AddListener(() => AddToArgs());
        // Puts the card first among its parent's children.
        this.transform.SetAsFirstSibling();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void SendMessage()
    {
        gameLogic.GetComponent<GameLogic>().EndGame();
    }

    public override void PlayAction(string[] args = null)
    {
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(gameObject.name, null);
        boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().OpponentKillNoble();
        // Shared GameLogic flag; MasterSpy's Update reads it when deciding whether to move itself
        // to the end of the queue.
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    public override void ActionPlayed(string[] args = null)
    {
        NobleQueue nobleQueue = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        nobleQueue.PlayerKillNoble();
        SendToDiscard();
    }
}
