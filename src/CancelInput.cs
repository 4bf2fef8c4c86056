/*
 * Cancel button that backs out of an action card waiting for arguments. Start wires the click and
 * disables the button. CancelMove clears the highlights, returns the card to the hand at its
 * recorded startIndex, resets its width and takes it out of argument mode, then disables the
 * button again.
 */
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

        // Stays disabled until an action card enters argument mode; nothing in this script enables
        // it.
        gameObject.GetComponent<Button>().interactable = false;
    }

    /// <summary>
    /// Puts the pending action card back in the hand, at its place, exits argument mode and clears
    /// the highlights of the nobles, the opponent's hand and the lasting effects.
    /// </summary>
    public void CancelMove()
    {
        boardReferences.GetComponent<BoardReferences>().nobleQueue.GetComponent<NobleQueue>().UnhighlightAll();
        boardReferences.GetComponent<BoardReferences>().oppHand.GetComponent<Hand>().UnhighlightAll();
        boardReferences.GetComponent<BoardReferences>().playerPersistentEffects.GetComponent<PersistentEffects>().UnhighlightAll();
        boardReferences.GetComponent<BoardReferences>().oppPersistentEffects.GetComponent<PersistentEffects>().UnhighlightAll();

        // get return transform
        Transform returnTransform = gameLogic.GetComponent<GameLogic>().lastPlayedAction.transform;

        // The card is moved under the hand before its index is set, since a sibling index only has
        // meaning among the new parent's children.
        returnTransform.SetParent(boardReferences.GetComponent<BoardReferences>().playerHand.transform);
        returnTransform.SetSiblingIndex(gameLogic.GetComponent<GameLogic>().lastPlayedAction.GetComponent<GenericAction>().startIndex);
        returnTransform.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 183);
        gameLogic.GetComponent<GameLogic>().lastPlayedAction.GetComponent<GenericAction>().TakeArgModeOff();

        gameObject.GetComponent<Button>().interactable = false;
    }
}
