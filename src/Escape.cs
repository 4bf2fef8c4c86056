using UnityEngine;

/// <summary>
/// Escape discards up to two nobles at random and then shuffles part of the line.
/// </summary>
public class Escape : GenericAction
{
    // Start is called before the first frame update
    void Start()
    {
        cardName = "Escape!";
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
        // The seed goes with the message, so the receiver discards and shuffles the same nobles.
        int seed = Random.Range(0, int.MaxValue);
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(gameObject.name, seed.ToString());
        Flee(seed);
    }

    private void Flee(int seed)
    {
        Random.InitState(seed);
        // Discard 2 at random but no more than the discard.
        NobleQueue nobleQueue = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        int max = nobleQueue.GetNobleCount();
        // With fewer than two nobles, only as many as exist are discarded; an empty line discards
        // nothing.
        int numDiscard = System.Math.Min(max, 2);
        for (int i = 0; i < numDiscard; i++)
        {
            int boundary = nobleQueue.GetNobleCount();
            // The int overload of Random.Range excludes the max, so any noble, the last one at
            // Count-1 included, may be picked.
            int idx = Random.Range(0, boundary);

            Debug.Log("Discarding idx : " + idx);
            nobleQueue.DiscardNoble(idx);
        }

        // Only randomize if max where we can still discard something
        if (max > 2)
        {
            Debug.Log("Randomizing: " + (nobleQueue.GetNobleCount() - 3));
            nobleQueue.RandomizeRange(0, nobleQueue.GetNobleCount() - 3);
        }
        
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    public override void ActionPlayed(string[] args = null)
    {
        int.TryParse(args[0], out int seed);
        Flee(seed);
        SendToDiscard();
    }
}
