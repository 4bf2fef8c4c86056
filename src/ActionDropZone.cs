/*
 * When an object with a GenericAction is dropped here, this zone becomes the parent it returns to;
 * any dropped object is logged first.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class
    ActionDropZone : MonoBehaviour, IDropHandler
{

    public void
        OnDrop(PointerEventData eventData)
    {
        Debug.Log(eventData.pointerDrag.name + " dropped on " + gameObject.name);

        GenericAction myAction = eventData.pointerDrag.GetComponent<GenericAction>();
        if (myAction != null)
        {
            myAction.parentToReturnTo = this.transform; // end UP where I am
        }
    }
}
