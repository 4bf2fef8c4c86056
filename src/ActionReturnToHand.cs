using UnityEngine;
using UnityEngine.EventSystems;

public class ActionReturnToHand : MonoBehaviour, IDropHandler {

	/// <summary>
	/// Sends the dropped action back to the hand, which sits three levels down in this object's
	/// first children.
	/// </summary>
	public void OnDrop(PointerEventData eventData)
    {
        GenericAction droppedAction = eventData.pointerDrag.GetComponent<GenericAction>();
        if (droppedAction != null)
        {
            //turns out I can't return to my parent beacuse I want
            //to get the hand. This makes the most sense considering
            //we are dragging from the hand. I know its not graceful
            droppedAction.parentToReturnTo = this.transform.GetChild(0).GetChild(0).GetChild(0); 
        }
    }
}
