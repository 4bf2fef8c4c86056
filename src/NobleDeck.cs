using UnityEngine;

public class NobleDeck : Deck {
   
    [SerializeField]
    protected GameObject playerScorePile;
    [SerializeField]
    protected GameObject oppScorePile;
    [SerializeField]
    protected GameObject boardReferences;

    void Start()
    {
        boardReferences = GameObject.Find("BoardReferences");
    }

    /// <summary>
    /// Shows the top noble and passes it to the noble queue. An empty deck deals nothing.
    /// </summary>
    public void DealTopNobleToQueue()
    {
        if (transform.childCount == 0)
        {
            return;
        }
        NobleQueue line = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        Transform top = transform.GetChild(0);
        top.localScale = new Vector3(1, 1, 1);
        line.AddNobleToLine(top.gameObject); 
    }

    /// <summary>
    /// Returns the top card of the noble deck, shown, or null when the deck is empty
    /// </summary>
    public GameObject GiveTopNoble()
    {
        // Leaves the card in the deck; the caller puts it where it goes.
        return DrawCard();
    }
}
