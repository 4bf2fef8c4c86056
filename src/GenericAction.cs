using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/*
 * The parent class from which all other action types are derived.
 * Currently just supports dragging, but also controls where the card should go when played.
 */


public abstract class GenericAction : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler  {

    /// <summary>
    /// Shown to players; remote plays are matched by gameObject.name, not by this field.
    /// </summary>
    [SerializeField] public string cardName;

    /// <summary>
    /// Set on drag start to the hand, and by a drop zone to itself; OnEndDrag plays the card only
    /// when this is not the hand.
    /// </summary>
    public Transform parentToReturnTo = null;
    /// <summary>
    /// Parent when the drag began, so a rejected drop can put the card back.
    /// </summary>
    public Transform startParent = null;
    /// <summary>
    /// Index in startParent when the drag began, so a card that comes back keeps its place.
    /// </summary>
    public int startIndex;

    [SerializeField] public GameObject destination = null;
    [SerializeField] public GameObject messageInHandler = null;
    [SerializeField] public GameObject messageOutHandler = null;
    [SerializeField] public GameObject boardReferences = null;
    [SerializeField] public GameObject takeInputMode = null;
    public GameObject gameLogic = null;
    /// <summary>
    /// Needed by every drag handler; until Start has found it, those handlers fail.
    /// </summary>
    public GameObject canPlay = null; //Whether actions can be played or not at the moment


    //Buttons to change game state
    [SerializeField] protected GameObject cancelButton;
    [SerializeField] protected GameObject endTurnButton;

    //Plays the card.
    public abstract void PlayAction(string[] args = null);

    //Receive information inputted about itself in a message from the other player.
    public abstract void ActionPlayed(string[] args = null);

    /*
     * Variables to be observed in Inspector:
     * - destination: Where the card should be sent when it is played.
     * - cardName: Name of the card.
     * - messageInHandler: Game object that handles messages from the server.
     * - messageOutHandler: Game object that sends messages to the server.
     * - boardReferences: References to many other important game objects.
     * - takeInputMode: Queue in card to receive inputs from another player.
     */

    protected GenericAction()
    {
        
    }

    // Hands a click on the card on to the card or noble waiting for arguments.
    void Awake()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(() => AddToArgs());
    }

    // Start is called before the first frame update
    void Start()
    {
        // The scene must hold objects with exactly these names, or these fields end up null.
        messageInHandler = GameObject.Find("MessageInHandler");
        messageOutHandler = GameObject.Find("MessageOutHandler");
        boardReferences = GameObject.Find("BoardReferences");
        gameLogic = GameObject.Find("GameLogic");
        canPlay = GameObject.Find("CanPlayActions");
    }

    //Used for cards that need players to select target nobles in the Noble Line. Overridden by cards that take arguments.
    public virtual void AddArgAndSendIfReady(GameObject cardArg)
    {
    }

    //Used for cards that can only take one argument/choice. Adds an element to the queue in cards.
    public virtual void AddToArgs()
    {
        // Routes a clicked card to the card, or the noble, waiting for arguments, not to this object.
        GameObject waiting = gameLogic.GetComponent<GameLogic>().lastPlayedAction;
        if (waiting.GetComponent<GenericNoble>() != null)
        {
            waiting.GetComponent<GenericNoble>().AddArgAndSendIfReady(this.gameObject);
            return;
        }
        waiting.GetComponent<GenericAction>().AddArgAndSendIfReady(this.gameObject);
    }

    //Turns on argument taking mode. In this mode, nobles can be selected as arguments for cards.
    public void TakeArgModeOn()
    {
        // Cancel stays usable and end turn is blocked until the arguments are complete or
        // cancelled.
        cancelButton.GetComponent<Button>().interactable = true;
        endTurnButton.GetComponent<Button>().interactable = false;
        canPlay.GetComponent<CanPlayActions>().currentlyTakingArgs = true;
    }

    //Turns off argument taking mode.
    public void TakeArgModeOff()
    {
        cancelButton.GetComponent<Button>().interactable = false;
        endTurnButton.GetComponent<Button>().interactable = true;
        canPlay.GetComponent<CanPlayActions>().currentlyTakingArgs = false;

}

    //Moves card to action discard at end of turn.
    public void SendToDiscard()
    {
        // Newest discard goes to sibling index 0, so the pile stays ordered newest first.
        transform.SetParent(boardReferences.GetComponent<BoardReferences>().actionDiscard.transform);
        transform.SetSiblingIndex(0);
    }

    // On the receiving side a lasting card goes under the opponent's lasting effects, newest
    // first, as the player's own effects are.
    public void SendToOpponentEffects()
    {
        transform.SetParent(boardReferences.GetComponent<BoardReferences>().oppPersistentEffects.transform);
        transform.SetSiblingIndex(0);
    }

    //Works as expected. Visually moves action card when dragged.
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Recorded even when the drag is refused, so OnDrag and OnEndDrag test the same start
        // parent.
        startParent = transform.parent;
        startIndex = transform.GetSiblingIndex();

        // Only cards in the hand drag, and only while play is allowed.
        if(canPlay.GetComponent<CanPlayActions>().canPlay && startParent == boardReferences.GetComponent<BoardReferences>().playerHand.transform) {
            parentToReturnTo = startParent;
            // Reparenting to the root draws the card above the layout while it follows the
            // pointer.
            transform.SetParent(transform.root);
            // Lets raycasts pass through the card, so the drop zone under the pointer receives the
            // drop.
            this.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
    }

    //Moves the card with the pointer while it is being dragged from the hand.
    public void OnDrag(PointerEventData eventData)
    {
        if (canPlay.GetComponent<CanPlayActions>().canPlay && startParent == boardReferences.GetComponent<BoardReferences>().playerHand.transform)
        {
            transform.position = eventData.position;
        }
    }

    // Particularly complex method:
    // 1. Maintains card dragging behavior
    // 2. Returns card to hand if it return when dropped outside of a card drop zone
    // 3. Sends play card message to server if card is dropped into a card drop zone
    public void OnEndDrag(PointerEventData eventData)
    {
        // Restored before anything else, so the card takes clicks again whichever branch runs.
        this.GetComponent<CanvasGroup>().blocksRaycasts = true;
        // Plays only if a drop zone changed parentToReturnTo away from the hand; otherwise the
        // card goes back.
        if (parentToReturnTo != boardReferences.GetComponent<BoardReferences>().playerHand.transform && startParent == boardReferences.GetComponent<BoardReferences>().playerHand.transform && canPlay.GetComponent<CanPlayActions>().canPlay)
        {
            transform.SetParent(parentToReturnTo);
            transform.SetSiblingIndex(0);
            // The card is moved to its destination before PlayAction, so card logic sees it
            // already placed.
            PlayAction(null);
            
        }
        else
        {
            transform.SetParent(startParent);
            transform.SetSiblingIndex(startIndex);
        }
    }
}
