/*
 * Runs the local chat panel. Pressing Return in the focused, non-empty input shows the line here
 * under this player's name and passes its text to MessageOutHandler for sending. DisplayNewChat
 * also appends lines that arrive from other players. Start looks up all four references by scene
 * object name, so values set in the Inspector are replaced.
 */
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChatBox : MonoBehaviour 
{
	public Text prevMessageDisplay;
	public InputField chatInput;

	public GameLogic gameLogic;
	public MessageOutHandler messageOutHandler;

	// Use this for initialization
	void Start () 
	{
		prevMessageDisplay = GameObject.Find ("PrevMessageDisplay").GetComponent<Text> ();
		chatInput = GameObject.Find ("ChatInput").GetComponent<InputField> ();

		gameLogic = GameObject.Find ("GameLogic").GetComponent<GameLogic> ();
		messageOutHandler = GameObject.Find ("MessageOutHandler").GetComponent<MessageOutHandler> ();

		prevMessageDisplay.text = string.Empty;
	}
	
	void OnGUI () 
	{
		if (chatInput.isFocused == true && chatInput.text != string.Empty && Input.GetKey (KeyCode.Return)) 
		{
			SendChat ();
			// OnGUI can run several times a frame, so clearing the text makes the non-empty check
			// fail on later calls while Return is still held.
			chatInput.text = string.Empty;
		}
	}

	public void DisplayNewChat(string player, string message)
	{
		string newLine = "\n" + player + ": " + message;
		prevMessageDisplay.text += newLine;
	}

	public void SendChat ()
	{
		string newMessage = chatInput.text;
		DisplayNewChat (gameLogic.myName, newMessage);
		messageOutHandler.SendChat (newMessage);
	}
}
