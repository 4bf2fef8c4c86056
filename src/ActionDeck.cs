/*
 * Moves this deck's top card, child 0, into the player's or the opponent's hand, found through the
 * BoardReferences object looked up at Start.
 */
using UnityEngine;

public class ActionDeck : Deck {
    [SerializeField]
    protected GameObject boardReferences;
    public Sprite actionBack;

    void Start()
    {
        boardReferences = GameObject.Find("BoardReferences");
    }

    public void PlayerDraw()
    {
        Transform newParent = boardReferences.GetComponent<BoardReferences>().playerHand.transform;
        Transform drawn = transform.GetChild(0);
        // Undoes the zero scale that Deck.Awake gives every card.
        drawn.localScale = new Vector3(1, 1, 1);
        drawn.SetParent(newParent);
    }

    public void OpponentDraw()
    {
        Transform newParent = boardReferences.GetComponent<BoardReferences>().oppHand.transform;
        Transform drawn = transform.GetChild(0);
		drawn.localScale = new Vector3(1,1,1);
        drawn.SetParent(newParent);
    }
}
