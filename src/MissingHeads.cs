using UnityEngine;

/// <summary>
/// Missing Heads destroys one random noble from the opponent's score pile.
/// </summary>
public class MissingHeads : GenericAction
{
    // Start is called before the first frame update
    void Start()
    {
        cardName = "Missing Heads";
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
        ScorePile scorePile = boardReferences.GetComponent<BoardReferences>().oppScorePile.GetComponent<ScorePile>();
        // The int overload of Random.Range excludes the max, so the index is in 0..childCount-1;
        // an empty pile gives 0, and nothing is taken.
        int randChild = Random.Range(0, scorePile.transform.childCount);
        // The index is sent so both sides remove the same card rather than each rolling its own.
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(gameObject.name, randChild.ToString());
        if (scorePile.transform.childCount > 0)
        {
            GameObject.Destroy(scorePile.TakeCardAt(randChild));
        }
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
    }

    public override void ActionPlayed(string[] args = null)
    {
        int idxToDestroy;
        // If parsing fails, idxToDestroy is 0 and the first card in the score pile is destroyed.
        int.TryParse(args[0], out idxToDestroy);
        
        Transform scorePile = boardReferences.GetComponent<BoardReferences>().playerScorePile.transform;
        if (scorePile.childCount > 0)
        {
            GameObject.Destroy(scorePile.GetChild(idxToDestroy).gameObject);
        }

        SendToDiscard();
    }
}
