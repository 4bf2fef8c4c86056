/*
 * Base for noble cards: Start finds the shared scene objects by name and wires a click to
 * AddToCardArgs, which passes this noble as an argument to the last played action. Collect and
 * Collected are hooks for the collecting board and the other board, as the subclass pairs show.
 * TakeArgModeOn and TakeArgModeOff switch the Cancel and End Turn buttons and the CanPlayActions
 * flag around a choice. Subclasses declare their own Start, which replaces this one, so each sets
 * only the fields it uses.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;


public class GenericNoble : MonoBehaviour
{
    public Transform parentToReturnTo = null;
    [SerializeField] public string cardName;
    [SerializeField] public Color cardColor;
    /// <summary>
    /// This nested enum hides UnityEngine.Color inside the class, so cardColor takes these values.
    /// </summary>
    public enum Color { blue, green, grey, red, purple };
    [SerializeField] public int pointValue;
    [SerializeField] public GameObject messageInHandler;
    [SerializeField] public GameObject messageOutHandler;
    public GameObject gameLogic;
    public GameObject boardReferences;
    public GameObject cancelButton;
    public GameObject endTurnButton;

    public GameObject canPlay;


    // Start is called before the first frame update
    void Start()
    {
        cancelButton = GameObject.Find("CancelInputButton");
        endTurnButton = GameObject.Find("EndTurnButton");
        canPlay = GameObject.Find("CanPlayActions");
        messageInHandler = GameObject.Find("MessageInHandler");
        messageOutHandler = GameObject.Find("MessageOutHandler");
        boardReferences = GameObject.Find("BoardReferences");
        gameLogic = GameObject.Find("GameLogic");

        gameObject.GetComponent<Button>().onClick.AddListener(() => AddToCardArgs());
        cardName = gameObject.name;
    }

    public virtual void Collect()
    {

    }

    public virtual void Collected()
    {

    }

    public virtual void AddArgAndSendIfReady(GameObject cardArg)
    {

    }

    public void TakeArgModeOn()
    {
        cancelButton.GetComponent<Button>().interactable = true;
        endTurnButton.GetComponent<Button>().interactable = false;
        canPlay.GetComponent<CanPlayActions>().currentlyTakingArgs = true;
    }

    public void TakeArgModeOff()
    {
        cancelButton.GetComponent<Button>().interactable = false;
        endTurnButton.GetComponent<Button>().interactable = true;
        canPlay.GetComponent<CanPlayActions>().currentlyTakingArgs = false;
    }

    public void AddToCardArgs()
    {
        // Looked up here, as subclasses that hide Start never look up GameLogic, which lives in
        // the other scene.
        gameLogic = GameObject.Find("GameLogic");
        // The object recorded here must carry a GenericAction component; that action decides
        // whether this noble completes its arguments.
        gameLogic.GetComponent<GameLogic>().lastPlayedAction.GetComponent<GenericAction>().AddArgAndSendIfReady(gameObject);
    }
}
