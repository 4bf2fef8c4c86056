using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SwitchToMainMenu : MonoBehaviour {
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
		// Hides the whole hierarchy this button belongs to.
		transform.root.gameObject.SetActive (false);
		// The others drop this player from their lobbies; then the connections close, a joiner's too.
		GameObject.Find ("MessageOutHandler").GetComponent<MessageOutHandler> ().PlayerLeave (GameObject.Find ("GameLogic").GetComponent<GameLogic> ().myName);
		// If no Listener was ever created, TurnOff closes nothing; the HostIsOff call below then
		// closes the connections, and after TurnOff it finds the list already cleared.
		Listener.TurnOff ();
		GameObject.Find ("Encoder").GetComponent<Encoder> ().HostIsOff ();
		playerListHolder.GetComponent<PlayerListManager> ().ClearPlayers ();
	}
}
