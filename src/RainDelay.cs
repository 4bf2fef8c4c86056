using UnityEngine;

/// <summary>
/// Rain Delay only announces itself; neither side changes any board state but the card's own
/// place.
/// </summary>
public class RainDelay : GenericAction
{
    // Start is called before the first frame update
    void Start()
    {
        cardName = "Rain Delay";        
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
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(gameObject.name, null);
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    public override void ActionPlayed(string[] args = null)
    {
        SendToDiscard();
    }
}
