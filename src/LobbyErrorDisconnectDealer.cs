/*
 * On click, hides every listed menu and then shows the fallback menu. The fallback runs last, so
 * it stays visible even if it is also in the list.
 */
using UnityEngine;
using UnityEngine.UI;
public class LobbyErrorDisconnectDealer : MonoBehaviour {
	[SerializeField]
	private GameObject[] menusToClose;
	[SerializeField]
	private GameObject fallBackMenu;
	// Use this for initialization
	void Start () {
		GetComponent<Button> ().onClick.AddListener (()=>FallBack());
	}

	void FallBack(){
		for (int i = 0; i < menusToClose.Length; i++) {
			menusToClose [i].SetActive (false);
		}
		fallBackMenu.SetActive (true);
	}
}
