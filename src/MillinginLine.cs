/*
 * Shuffles the first nobles of the queue the same way on both boards. PlayAction draws a seed,
 * sends it with the card name, seeds UnityEngine.Random and shuffles the range from 0 to 4
 * locally. ActionPlayed parses the seed, seeds the generator and runs the same RandomizeRange
 * call, then discards the card.
 */
using UnityEngine;
using UnityEngine.UI;

public class MillinginLine : GenericAction {
    
    // Start is called before the first frame update
    void Start() {
        this.cardName = "Milling in Line";
        this.cancelButton = GameObject.Find("CancelInputButton");
        this.endTurnButton = GameObject.Find("EndTurnButton");
        this.messageInHandler = GameObject.Find("MessageInHandler");
        this.messageOutHandler = GameObject.Find("MessageOutHandler");
        this.gameLogic = GameObject.Find("GameLogic");
        this.canPlay = GameObject.Find("CanPlayActions");
        this.boardReferences = GameObject.Find("BoardReferences");
    }

    // Update is called once per frame
    void Update() {
        
    }

    public override void PlayAction(string[] args = null) {
        NobleQueue nobleQueue = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        // The seed goes with the name, so both boards shuffle the front alike.
        int seed = Random.Range(0, int.MaxValue);
        this.messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(this.gameObject.name, seed.ToString());
        // Seeding after the draw puts this board's generator in the same state that the receiver
        // sets from args[0].
        Random.InitState(seed);
        nobleQueue.RandomizeRange(0, 4);
        nobleQueue.UnhighlightAll();
        this.gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    public override void ActionPlayed(string[] args=null) {
        // If parsing fails the seed becomes 0, and the shuffle no longer matches the sender's.
        int.TryParse(args[0], out int seed);
        Random.InitState(seed);
        this.boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().RandomizeRange(0, 4);
        SendToDiscard();
    }

}
