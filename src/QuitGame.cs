/*
 * Closes the application when this object's Button is clicked; Application.Quit does nothing in
 * the Unity editor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class QuitGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Button> ().onClick.AddListener (()=>QuitTheGame());
	}

	void QuitTheGame(){
		Application.Quit ();
	}
}
