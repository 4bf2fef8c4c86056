/*
 * On click, shows the chosen menu and deactivates this object's whole root hierarchy. Unlike
 * SwitchToMainMenu, it sends no message and leaves connections open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SwitchToMenuConnected : MonoBehaviour {
	[SerializeField]
	private GameObject menuToOpen;
	[SerializeField]
	private GameObject playerListHolder;

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Button> ().onClick.AddListener (()=>ShowConnectToHost());
	}

	void ShowConnectToHost(){
		menuToOpen.SetActive (true);
		transform.root.gameObject.SetActive (false);
	}
}
