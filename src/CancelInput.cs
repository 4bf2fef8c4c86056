using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class CancelInput : MonoBehaviour
{
    [SerializeField] protected GameObject boardReferences;

    [SerializeField] protected GameObject gameLogic;

    public void Start()
    {
        boardReferences = GameObject.Find("BoardReferences");
        gameLogic = GameObject.Find("GameLogic");

        gameObject.GetComponent<Button>().onClick.AddListener(() => { CancelMove(); });

        gameObject.GetComponent<Button>().interactable = false;
    }

    /// <summary>
    /// Puts the pending action card back in the hand, exits argument mode and clears any noble
    /// highlights.
    /// </summary>
    public void CancelMove()
    {
        boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().UnhighlightAll();

        // get return transform
        Transform returnTransform = gameLogic.GetComponent<GameLogic>().lastPlayedAction.transform;

        returnTransform.SetParent(boardReferences.GetComponent<BoardReferences>().playerHand.transform);
        // Resizes the card to the 183 unit width of a hand card.
        returnTransform.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 183);
        gameLogic.GetComponent<GameLogic>().lastPlayedAction.GetComponent<GenericAction>().TakeArgModeOff();

        gameObject.GetComponent<Button>().interactable = false;
    }
}
