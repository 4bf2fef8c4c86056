/*
 * Turns this scrollbar object off while the watched hand holds fewer than six cards, and on
 * otherwise.
 */
using UnityEngine;

public class HandScrollbar : MonoBehaviour {
    [SerializeField]
   protected GameObject hand;

	void Update () {
        if(hand.transform.childCount < 6)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
	}
}
