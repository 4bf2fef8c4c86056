/*
 * Keeps a pile of cards as this object's children, with child 0 as the top card. Awake hides every
 * card by zero scale and moves a fixed set of named cards to the front of their piles. Shuffle and
 * SetDeckOrder reorder children by sibling index, and DrawCard only scales the top card back up.
 */
using UnityEngine;

public class Deck : MonoBehaviour {

    /// <summary>
    /// ActionDeck and NobleDeck declare no Awake, so this runs for each of them too.
    /// </summary>
    void Awake()
    {
        foreach (Transform card in transform)
        {
            card.localScale = new Vector3(0, 0, 0);
        }

        // Move the listed cards to the top of their piles
        GameObject general = GameObject.Find("General");
        // Each call puts its card at index 0 of its own parent, so the last one moved ends on top:
        // Marie Antoinette first, then King Louis XVI, and so on back to General. GameObject.Find
        // searches the whole scene, so each card moves within whichever pile holds it.
        general.transform.SetAsFirstSibling();
        GameObject cardinal = GameObject.Find("Cardinal");
        cardinal.transform.SetAsFirstSibling();
        GameObject hero = GameObject.Find("Hero of the People");
        hero.transform.SetAsFirstSibling();
        GameObject clown = GameObject.Find("The Clown");
        clown.transform.SetAsFirstSibling();
        GameObject innocent = GameObject.Find("Innocent Victim");
        innocent.transform.SetAsFirstSibling();
        GameObject martyr = GameObject.Find("Martyr");
        martyr.transform.SetAsFirstSibling();
        GameObject palace = GameObject.Find("Palace Guard");
        palace.transform.SetAsFirstSibling();
        GameObject tragic = GameObject.Find("Tragic Figure");
        tragic.transform.SetAsFirstSibling();
        GameObject coiffeur = GameObject.Find("Coiffeur");
        coiffeur.transform.SetAsFirstSibling();
        GameObject lady = GameObject.Find("Lady in Waiting");
        lady.transform.SetAsFirstSibling();
        GameObject piss = GameObject.Find("Piss Boy");
        piss.transform.SetAsFirstSibling();
        GameObject executioner = GameObject.Find("Rival Executioner");
        executioner.transform.SetAsFirstSibling();
        GameObject cartographer = GameObject.Find("Royal Cartographer");
        cartographer.transform.SetAsFirstSibling();
        GameObject sheriff = GameObject.Find("Sheriff");
        sheriff.transform.SetAsFirstSibling();
        GameObject priest = GameObject.Find("Wealthy Priest");
        priest.transform.SetAsFirstSibling();
        GameObject bishop = GameObject.Find("Bishop");
        bishop.transform.SetAsFirstSibling();
        GameObject captain = GameObject.Find("Captain of the Guard");
        captain.transform.SetAsFirstSibling();
        GameObject count = GameObject.Find("Count");
        count.transform.SetAsFirstSibling();
        GameObject fast = GameObject.Find("Fast Noble");
        fast.transform.SetAsFirstSibling();
        GameObject heretic = GameObject.Find("Heretic");
        heretic.transform.SetAsFirstSibling();
        GameObject noblelady = GameObject.Find("Lady");
        noblelady.transform.SetAsFirstSibling();
        GameObject landlord = GameObject.Find("Land Lord");
        landlord.transform.SetAsFirstSibling();
        GameObject lt = GameObject.Find("Lieutenant");
        lt.transform.SetAsFirstSibling();
        GameObject lord = GameObject.Find("Lord");
        lord.transform.SetAsFirstSibling();
        GameObject tax = GameObject.Find("Tax Collector");
        tax.transform.SetAsFirstSibling();
        GameObject judge = GameObject.Find("Unpopular Judge");
        judge.transform.SetAsFirstSibling();
        GameObject nun = GameObject.Find("Bad Nun");
        nun.transform.SetAsFirstSibling();
        GameObject baron = GameObject.Find("Baron");
        baron.transform.SetAsFirstSibling();
        GameObject colonel = GameObject.Find("Colonel");
        colonel.transform.SetAsFirstSibling();
        GameObject councilman = GameObject.Find("Councilman");
        councilman.transform.SetAsFirstSibling();
        GameObject duke = GameObject.Find("Duke");
        duke.transform.SetAsFirstSibling();
        GameObject mayor = GameObject.Find("Mayor");
        mayor.transform.SetAsFirstSibling();
        GameObject robespierre = GameObject.Find("Robespierre");
        robespierre.transform.SetAsFirstSibling();
        GameObject archbishop = GameObject.Find("Archbishop");
        archbishop.transform.SetAsFirstSibling();
        GameObject governor = GameObject.Find("Governor");
        governor.transform.SetAsFirstSibling();
        GameObject spy = GameObject.Find("Master Spy");
        spy.transform.SetAsFirstSibling();
        GameObject regent = GameObject.Find("Regent");
        regent.transform.SetAsFirstSibling();
        GameObject king = GameObject.Find("King Louis XVI");
        king.transform.SetAsFirstSibling();
        GameObject marie = GameObject.Find("Marie Antoinette");
        marie.transform.SetAsFirstSibling();
    }

    // For shuffling the card Decks
    public void Shuffle()
    {
        // Fisher-Yates over sibling indices: cardsInDeck walks down from the last index, and each
        // pass swaps that slot with a random slot at or below it. A deck of zero or one card is
        // left as it is.
        int cardsInDeck = this.transform.childCount;
        while (cardsInDeck > 1)
        {
            cardsInDeck--;
            // From 0 to cardsInDeck itself, so a card may keep its place.
            int indexToSwap = Random.Range(0, cardsInDeck + 1);
            GameObject card1 = transform.GetChild(indexToSwap).gameObject;
            GameObject card2 = transform.GetChild(cardsInDeck).gameObject;

            // Two moves make a swap. With [A,B,C,D], cardsInDeck 3 and indexToSwap 1, moving D to
            // index 1 gives [A,D,B,C], then moving B to index 3 gives [A,D,C,B], so only B and D
            // trade places.
            card2.transform.SetSiblingIndex(indexToSwap);
            card1.transform.SetSiblingIndex(cardsInDeck);
        }
    }

    /// <summary>
    /// Returns the card top card in the deck and shows it on screen.
    /// NOTE: The caller of DrawCard() is responsible for putting it in the hand or some other known location
    /// </summary>
    public GameObject DrawCard()
    {    
        // Does not remove the card, so calling this again returns the same card until the caller
        // reparents it. An empty deck gives null.
        if (this.transform.childCount == 0)
        {
            return null;
        }
        this.transform.GetChild(0).localScale = new Vector3(1,1,1); //make the card visible to end users
        GameObject drawn = this.transform.GetChild(0).gameObject; 
        return drawn;
    }
 
    /// <summary>
    /// Puts children in the order of cardNames, like a selection sort: slots below lowIndex are
    /// already placed, so each search scans from lowIndex up. With children [C,A,B] and names
    /// [A,B,C], A moves from 1 to 0 giving [A,C,B], then B moves from 2 to 1 giving [A,B,C].
    /// </summary>
    public void SetDeckOrder(string[] cardNames)
    {
        GameObject curChild = null;
        GameObject correctChild = null;

        // Only the first childCount names are read. Extra names are ignored, and a shorter array
        // throws on cardNames[lowIndex].
        for (int lowIndex = 0; lowIndex < transform.childCount; lowIndex++)
        {
            for (int highIndex = lowIndex; highIndex < transform.childCount; highIndex++)
            {
                curChild = transform.GetChild(highIndex).gameObject; //get transform at index then convert to gameobject

                // With duplicate names, the first match at or after lowIndex is taken.
                if (curChild.name.CompareTo(cardNames[lowIndex]) == 0)
                {
                    correctChild = curChild;
                    break;
                }
            }
            // A name missing from the unplaced children stops the reordering with
            // GameStateDeSyncException, after earlier slots have already moved.
            if(correctChild == null)
            {
                throw new GameStateDeSyncException("Couldn't find card in "+ this.gameObject.name + " while ordering");
            }
            correctChild.transform.SetSiblingIndex(lowIndex);
            // Cleared so that a later slot whose search finds nothing throws instead of reusing
            // this match.
            correctChild = null;
        }
    }
}
