/*
 * Moves the first grey noble in the noble line to the front when played, and sends its overall
 * index to the opponent. The opponent's copy repeats the move from that index and then goes to the
 * action discard. No noble is picked by the player, so argument mode is not turned on here.
 */
using UnityEngine;

public class LackofFaith : GenericAction
{
    public LackofFaith()
    {

    }

    private void Start()
    {
        cardName = "Lack of Faith";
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

    //Play the action: move the first grey noble to the front of the line, speak a message using the server.
    public override void PlayAction(string[] args = null)
    {
        GameObject queue = boardReferences.GetComponent<BoardReferences>().nobleQueue;
        // The index counts nobles across every line of the queue in order, not within one line.
        // With lines of 3 and 2 nobles, the second noble of the second line gets index 4.
        int index = 0;
        foreach (Transform line in queue.transform)
        {
            foreach (Transform noble in line)
            {
                if (noble.GetComponent<GenericNoble>().cardColor == GenericNoble.Color.grey)
                {
                    queue.GetComponent<NobleQueue>().MoveNobleFromTo(index, 0);
                    gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
                    gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
                    messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, index.ToString());
                    return;
                }
                index++;
            }
        }
        // This is reached only when no noble is grey. No local move happens, but "0" is still
        // sent, so the opponent's ActionPlayed moves from index 0 to 0 and discards the card.
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, "0");
    }


    //When an action has been played by another player, update own noble line.
    public override void ActionPlayed(string[] args = null)
    {
        // If the text does not parse, TryParse leaves index at 0.
        int.TryParse(args[0], out int index);

        boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().MoveNobleFromTo(index, 0);
        SendToDiscard();
    }


}
