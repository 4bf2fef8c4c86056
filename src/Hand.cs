using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Hand : MonoBehaviour {

    protected GameObject boardReferences;
    private const short FIRST_CHILD = 0;

    void Start()
    {
        boardReferences = GameObject.Find("BoardReferences");
    }

    //This is a button method originally
    public void HighlightAll()
    {
        foreach (Transform card in this.transform)
        {
            card.transform.GetComponent<Button>().interactable = true;
        }
    }

    public void UnhighlightAll()
    {
        foreach (Transform card in this.transform)
        {
            card.transform.GetComponent<Button>().interactable = false;
        }
    }

   /// <summary>
   /// put the given card at the back of this hand
   /// </summary>
   /// <param name="givenAction">card putting into this hand</param>
   /// <returns>Returns false if no card was given</returns>
  public bool ReceiveAction(GameObject givenAction)
    {
        if (givenAction != null)
        {
            givenAction.transform.parent = this.gameObject.transform;
            return true;
        }
        else
        { 
            return false;
        }
    }

    //discards a random card from the players hand. NOTE: at this point opponent does not see the card
    //An empty hand discards nothing.
   public void DiscardRandom()
    {
        if (transform.childCount == 0)
        {
            return;
        }
        int index = Random.Range(0, transform.childCount);
        Transform cardDiscarded = transform.GetChild(index);
        cardDiscarded.SetParent(boardReferences.GetComponent<BoardReferences>().actionDiscard.transform);
        cardDiscarded.SetSiblingIndex(0);
    }

    /// <summary>
    /// Same as DiscardRandom but with a chosen index, which must be within the hand. An empty hand
    /// discards nothing.
    /// </summary>
    public void DiscardNonRandom(int index)
    {
        if (transform.childCount == 0)
        {
            return;
        }
        Transform cardDiscarded = transform.GetChild(index);
        cardDiscarded.SetParent(boardReferences.GetComponent<BoardReferences>().actionDiscard.transform);
        cardDiscarded.SetSiblingIndex(0);
    }

    /// <summary>
    /// Swap Opponents deck and this pile
    /// </summary>
    public void TradeHands()
    {
        // The player's cards are copied to a list first. Otherwise, when the opponent's cards are
        // moved in, the loop would also send those back.
        BoardReferences boardRef = boardReferences.GetComponent<BoardReferences>();
        Transform oppHand = boardRef.oppHand.transform;
        List<Transform> oldPlayerHand = new List<Transform>();

        foreach(Transform playerCard in transform)
        {
            oldPlayerHand.Add(playerCard);
        }
        // Taken from the front one at a time: each reparent shifts the opponent hand's indices, so
        // a loop over its own Transform would skip every other child.
        while(oppHand.childCount > 0)
        {
            oppHand.GetChild(FIRST_CHILD).SetParent(transform);
        }
        foreach(Transform playerCard in oldPlayerHand)
        {
            playerCard.SetParent(oppHand);
        }
    }

    public void GiveAction(GameObject givenAction)
    {
       
    }
}
