/*
 * Holds references to the board's card areas (both hands, score piles and lasting-effect areas,
 * the noble line and deck, and the action deck and discard) so that other scripts reach them
 * through this one component. Start replaces each serialized value with a scene lookup by object
 * name, so inspector assignments are overwritten, and a name that is not found leaves its field
 * null.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoardReferences : MonoBehaviour
{
    [SerializeField] public GameObject playerHand;
    [SerializeField] public GameObject playerScorePile;
    [SerializeField] public GameObject playerPersistentEffects;
    [SerializeField] public GameObject oppHand;
    [SerializeField] public GameObject oppScorePile;
    [SerializeField] public GameObject oppPersistentEffects;
    [SerializeField] public GameObject nobleQueue;
    [SerializeField] public GameObject nobleDeck;
    [SerializeField] public GameObject actionDeck;
    [SerializeField] public GameObject actionDiscard;

    private void Start()
    {
        playerHand = GameObject.Find("HandContent");
        playerScorePile = GameObject.Find("PlayerScorePile");
        playerPersistentEffects = GameObject.Find("PlayerPersistentEffects");
        oppHand = GameObject.Find("OpponentHand");
        oppScorePile = GameObject.Find("OpponentScorePile");
        oppPersistentEffects = GameObject.Find("OpponentPersistentEffects");
        nobleQueue = GameObject.Find("NobleQueue");
        nobleDeck = GameObject.Find("NobleDeck");
        actionDeck = GameObject.Find("ActionDeck");
        actionDiscard = GameObject.Find("ActionDiscardPile");
    }
}
