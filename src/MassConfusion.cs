using UnityEngine;
using UnityEngine.UI;

public class MassConfusion : GenericAction
{
    public MassConfusion()
    {

    }

    private void Start()
    {
        cardName = "Mass Confusion";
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

    //Play the action: shuffle the noble line into the deck, speak a message using the server.
    public override void PlayAction(string[] args = null)
    {
        GameObject queue = boardReferences.GetComponent<BoardReferences>().nobleQueue;
        NobleQueue script = queue.GetComponent<NobleQueue>();
        // Runs locally first; the opponent runs its own shuffle, from the same seed, when it gets
        // the message.
        int seed = Random.Range(0, int.MaxValue);
        Random.InitState(seed);
        script.ShuffleLineIntoDeck();
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, seed.ToString());
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = this.gameObject;
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    //When an action has been played by another player, update own noble line.
    public override void ActionPlayed(string[] args = null)
    {
        int.TryParse(args[0], out int seed);
        Random.InitState(seed);
        boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().ShuffleLineIntoDeck();
        SendToDiscard();
    }


}
