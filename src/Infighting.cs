using UnityEngine;

/// <summary>
/// Infighting only announces itself and records itself as the last played action; neither side
/// changes any board state here but the card's own place.
/// </summary>
public class Infighting : GenericAction
{
    // Start is called before the first frame update
    void Start()
    {
        cardName = "Infighting";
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
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(gameObject.name, null);
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = gameObject;
    }

    /// <summary>
    /// Receiving Infighting changes nothing on this side but the card, which goes to the discard.
    /// </summary>
    public override void ActionPlayed(string[] args = null)
    {
        SendToDiscard();
    }
}
