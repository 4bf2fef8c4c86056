/*
 * Action card that removes one persistent effect from either side. PlayAction highlights both
 * effect lists and starts taking arguments; the chosen card comes back to AddArgAndSendIfReady,
 * which sends its side and index, destroys it and ends the choice. The receiving board destroys
 * the same card, swapping the side, since its own and opponent lists are the other way round.
 */
using UnityEngine;

public class TwistOfFate : GenericAction
{
    // Start is called before the first frame update
    void Start()
    {
        cardName = "Twist Of Fate";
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
        PersistentEffects playerEffects = boardReferences.GetComponent<BoardReferences>().playerPersistentEffects.GetComponent<PersistentEffects>();
        PersistentEffects oppEffects = boardReferences.GetComponent<BoardReferences>().oppPersistentEffects.GetComponent<PersistentEffects>();
        playerEffects.HighlightAll();
        oppEffects.HighlightAll();
        gameLogic.GetComponent<GameLogic>().lastPlayedAction = gameObject;
        TakeArgModeOn();
    }

    public override void AddArgAndSendIfReady(GameObject cardArg)
    {
        PersistentEffects playerEffects = boardReferences.GetComponent<BoardReferences>().playerPersistentEffects.GetComponent<PersistentEffects>();
        PersistentEffects oppEffects = boardReferences.GetComponent<BoardReferences>().oppPersistentEffects.GetComponent<PersistentEffects>();

        // 0 means the sender's own list; any parent other than playerEffects counts as 1.
        int p = (cardArg.transform.parent == playerEffects.gameObject.transform) ? 0 : 1;
        int idx = cardArg.transform.GetSiblingIndex();

        playerEffects.UnhighlightAll();
        oppEffects.UnhighlightAll();

        // Sent as side and index with a space between; picking the second card of one's own
        // effects sends "0 1".
        messageOutHandler.GetComponent<MessageOutHandler>().PlayedAction(gameObject.name, p.ToString() + " " + idx.ToString());
        GameObject.Destroy(cardArg);
        gameLogic.GetComponent<GameLogic>().hasPlayedAction = true;
        TakeArgModeOff();
    }

    public override void ActionPlayed(string[] args = null)
    {
        int p;
        int.TryParse(args[0], out p);
        int idx;
        int.TryParse(args[1], out idx);
        // Side 0 was the sender's own list, which is oppPersistentEffects here, so "0 1" destroys
        // that list's child 1.
        Transform parentList = (p == 0) ? boardReferences.GetComponent<BoardReferences>().oppPersistentEffects.transform : boardReferences.GetComponent<BoardReferences>().playerPersistentEffects.transform;
        GameObject.Destroy(parentList.GetChild(idx).gameObject);
        SendToDiscard();
    }
}
