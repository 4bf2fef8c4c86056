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
        // The top of the opponent's score pile goes back in line, as on the receiving board; an
        // empty pile gives nothing.
        Transform pile = boardReferences.GetComponent<BoardReferences>().oppScorePile.transform;
        if (pile.childCount > 0)
        {
            boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().AddNobleToLine(pile.GetChild(0).gameObject);
        }
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(gameObject.name, null);
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = gameObject;
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    public override void ActionPlayed(string[] args = null)
    {
        // Move back to top of noble queue
        Transform pile = boardReferences.GetComponent<BoardReferences>().playerScorePile.transform;
        if (pile.childCount > 0)
        {
            boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().AddNobleToLine(pile.GetChild(0).gameObject);
        }

        // Delay sending to discard so that score pile stuff has time to happen and then the missed will be the last played card
        SendToDiscard();
    }
}
