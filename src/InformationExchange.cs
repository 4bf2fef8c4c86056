using UnityEngine;

/// <summary>
/// Information Exchange swaps the two players' hands, and each side performs the swap locally.
/// </summary>
public class InformationExchange : GenericAction
{
    // Start is called before the first frame update
    void Start()
    {
        cardName = "Information Exchange";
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
        // Announcing before the local trade lets the opponent run its own TradeHands from the same
        // starting state.
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(gameObject.name, null);
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = gameObject;
        boardReferences.GetComponent<BoardReferences>().playerHand.GetComponent<Hand>().TradeHands();
        gameLogic.GetComponent<GameLogic>().UpdateOpponentCards();
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    public override void ActionPlayed(string[] args = null)
    {
        // Actually send this to the discard after so that we are the last player card in the hand
        boardReferences.GetComponent<BoardReferences>().playerHand.GetComponent<Hand>().TradeHands();
        SendToDiscard();
    }
}
