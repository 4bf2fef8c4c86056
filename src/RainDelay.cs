using UnityEngine;

/// <summary>
/// Rain Delay only announces itself; neither side changes any board state.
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
        // The literal name is sent instead of gameObject.name, so the receiver looks the card up
        // by this string.
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction("RainDelay", null);
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    public override void ActionPlayed(string[] args = null)
    {
        // NOTHING
    }
}
