/*
 * Base class for the host and join buttons: a click runs the subclass's Setup. The static
 * tryingToConnect flag is shared by all subclasses and makes further clicks do nothing until Setup
 * or its callback clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ConnectionSetup : MonoBehaviour
{
	protected const int BUFFER_SIZE = 256;
	[SerializeField]
	protected GameObject encoderHolder;
	
	protected static bool tryingToConnect;
	
	void Start () {
		gameObject.GetComponent<Button> ().onClick.AddListener (()=>PreSetup());
	}

	private void PreSetup(){
		if (!tryingToConnect) {
			tryingToConnect = true;
			Setup ();
		}
	}

	protected abstract void Setup();
}
