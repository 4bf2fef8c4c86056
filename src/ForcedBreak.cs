using UnityEngine;

public class ForcedBreak : GenericAction
{
    // Start is called before the first frame update
    void Start()
    {
        // Forced Break makes the opponent discard one card at random; this side picks it and sends
        // its index, and both sides discard it.
        cardName = "Forced Break";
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
        Hand oppHand = boardReferences.GetComponent<BoardReferences>().oppHand.GetComponent<Hand>();
        int index = Random.Range(0, oppHand.transform.childCount);
        oppHand.DiscardNonRandom(index);
        SendToDiscard();
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(gameObject.name, index.ToString());
        gameLogic.GetComponent<GameLogic>().UpdateOpponentCards();
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = gameObject;
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    public override void ActionPlayed(string[] args = null)
    {
        int.TryParse(args[0], out int index);
        boardReferences.GetComponent<BoardReferences>().playerHand.GetComponent<Hand>().DiscardNonRandom(index);

        // Actually send to discard this has to be done to make sure that our card becomes the last played action after hand discard
        SendToDiscard();
    }
}
