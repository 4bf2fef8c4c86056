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
    /// Shows the top noble and passes it to the noble queue. Throws on an empty deck.
    /// </summary>
    public void DealTopNobleToQueue()
    {
        NobleQueue line = boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>();
        Transform top = transform.GetChild(0);
        top.localScale = new Vector3(1, 1, 1);
        line.AddNobleToLine(top.gameObject); 
    }

    /// <summary>
    /// Returns the top card of the noble deck
    /// </summary>
    public GameObject GiveTopNoble()
    {
        // Leaves the card in the deck and its scale unchanged.
        return transform.GetChild(0).gameObject;
    }
}
