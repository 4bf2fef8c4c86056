using UnityEngine;

/// <summary>
/// Missed! takes a noble out of the opponent's score pile and puts it back into the noble line.
/// </summary>
public class Missed : GenericAction
{
    // Start is called before the first frame update
    void Start()
    {
        cardName = "Missed!";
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
        // The top of the opponent's score pile goes back in line, as on the receiving board.
        BackInLine(boardReferences.GetComponent<BoardReferences>().oppScorePile.transform);
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(gameObject.name, null);
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = gameObject;
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    public override void ActionPlayed(string[] args = null)
    {
        // Move back to top of noble queue
        BackInLine(boardReferences.GetComponent<BoardReferences>().playerScorePile.transform);

        // Delay sending to discard so that score pile stuff has time to happen and then the missed will be the last played card
        SendToDiscard();
    }

    // The newest noble of the score pile goes back in line; an empty pile gives nothing.
    private void BackInLine(Transform scorePile)
    {
        if (scorePile.childCount > 0)
        {
            boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().AddNobleToLine(scorePile.GetChild(0).gameObject);
        }
    }
}
