/*
 * Moves the noble whose cardName is exactly "Marie Antoinette" to the front of the noble line when
 * played, and sends her overall index to the opponent. The opponent's copy repeats the same move
 * and then goes to the action discard. The scan stops at the first match, starting from the first
 * line.
 */
using UnityEngine;
using UnityEngine.UI;

public class LetThemEatCake : GenericAction
{
    public LetThemEatCake()
    {

    }

    private void Start()
    {
        cardName = "Let Them Eat Cake";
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

    //Play the action: move Marie Antoinette to the front of the line, speak a message using the server.
    public override void PlayAction(string[] args = null)
    {
        GameObject queue = boardReferences.GetComponent<BoardReferences>().nobleQueue;
        // The index runs across all lines of the queue, not per line. With lines of 4 and 3
        // nobles, the first noble of the second line is index 4.
        int index = 0;
        foreach (Transform line in queue.transform)
        {
            foreach (Transform noble in line)
            {
                if (noble.GetComponent<GenericNoble>().cardName == "Marie Antoinette")
                {
                    queue.GetComponent<NobleQueue>().MoveNobleFromTo(index, 0);
                    gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
                    messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, index.ToString());
                    gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
                    return;
                }
                index++;
            }
        }
        // This is reached only when no noble has that name. Nothing moves locally, but "0" is
        // sent, so the opponent's ActionPlayed moves from index 0 to 0 before discarding.
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, "0");
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }



    //When an action has been played by another player, update own noble line.
    public override void ActionPlayed(string[] args = null)
    {
        // A value that fails to parse leaves index at 0, so the move becomes 0 to 0.
        int.TryParse(args[0], out int index);

        boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().MoveNobleFromTo(index, 0);
        SendToDiscard();
    }


}
