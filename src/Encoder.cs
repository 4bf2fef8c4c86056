/*
 * Routes game messages over the network. SendIn is called from socket threads; it strips the
 * trailing '#', splits the text on spaces and queues the words. Update drains the queue on the
 * main thread, parses the first word as a NetworkToken and dispatches to MessageInHandler or to
 * connection handling. EncodeAndSendOut builds "Token args#" and sends it to every ConnectionPoint
 * registered through ReceiveConnection. The listener and endpoint tokens link a newly joined
 * player to the peers already connected.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Net.Sockets;
using System.IO;
using System.Net;
using System.Text;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Linq;

public class Encoder : MonoBehaviour
{
	//deals with game logic only
	//constants
	private const int BUFFER_SIZE = 256;

	[SerializeField]
	private GameObject messageInHandler;
	[SerializeField]
	private GameObject gameLogic;

	//static because only works on one
	private static string[] decodedString = new string[1]{string.Empty};
	/// <summary>
	/// Static, so the list is shared by every Encoder instance. It keeps registration order, which
	/// the MakeConnectionsAsListener and NewEndPoint cases use to tell the newest connection from
	/// the earlier ones.
	/// </summary>
	private static List<ConnectionPoint> connections = new List<ConnectionPoint>();
	
	private Queue<string[]> inputQueue = new Queue<string[]>();
	/// <summary>
	/// Collects card names across SyncDeck messages until a word holding '&amp;' ends the deck.
	/// </summary>
	private List<string> buildDeck = new List<string>();
	
	void Update(){
		while(inputQueue.Count != 0)
		{
			lock (inputQueue) { decodedString = inputQueue.Dequeue(); }
			// Enum.Parse throws when the first word names no NetworkToken.
			NetworkToken networkCommand = (NetworkToken)Enum.Parse(typeof(NetworkToken), decodedString[0]);
			switch(networkCommand)
			{
			case NetworkToken.NextTurn:
				messageInHandler.GetComponent<MessageInHandler>().NextTurn();
				break;
			case NetworkToken.StartGame:
				messageInHandler.GetComponent<MessageInHandler>().StartGame(int.Parse(decodedString[1]));
				break;
			case NetworkToken.SyncDeck:
				Debug.Log (
					"decodedString [1]: " + decodedString [1] +
					"\ndecodedString[decodedString.Length - 1].Contains(&)): " + decodedString [decodedString.Length - 1].Contains ("&") +
					"\ndecodedString[decodedString.Length - 1]: " + decodedString [decodedString.Length - 1]);
				string decodedStringTemp = string.Empty;
				foreach (string x in decodedString)
					decodedStringTemp = decodedStringTemp + x + " ";
				Debug.Log (decodedStringTemp);
				// Words 1 and 2 are the deck and the chunk number; each chunk's names follow, the
				// last chunk's ended by a word of '&'.
				for (int i = 3; i < decodedString.Length; i++) {
					if (decodedString [i] != string.Empty && !decodedString [i].Contains ("&"))
						buildDeck.Add (decodedString [i]);
				}
				// A deck word of "0" selects the noble deck and any other value the action deck.
				// Example: "SyncDeck 0 1 A B &" adds A and B, and the '&' in the last word sends
				// [A, B] to SyncNobleDeck.
				if (decodedString [1].CompareTo ("0") == 0) {
					
					if (decodedString [decodedString.Length - 1].Contains ("&")) {
						// The whole deck is in; the next sync starts anew.
						var cardsArray = buildDeck.ToArray ();
						buildDeck.Clear ();
						messageInHandler.GetComponent<MessageInHandler>().SyncNobleDeck(cardsArray);
					}
				} else {
					if (decodedString [decodedString.Length - 1].Contains ("&")) {
						// The whole deck is in; the next sync starts anew.
						var cardsArray = buildDeck.ToArray ();
						buildDeck.Clear ();
						messageInHandler.GetComponent<MessageInHandler>().SyncActionDeck(cardsArray);
					}
				}
				break;
			case NetworkToken.NextDay:
				messageInHandler.GetComponent<MessageInHandler>().NextDay();
				break;
			case NetworkToken.PlayerJoin:
				messageInHandler.GetComponent<MessageInHandler>().PlayerJoin(decodedString[1]);
				break;
			case NetworkToken.PlayerLeave:
				messageInHandler.GetComponent<MessageInHandler>().PlayerLeave(decodedString[1]);
				break;
			case NetworkToken.SyncPlayerQueue:
				// Every word after the token is a player name, in queue order.
				string[] tempQueueOfPlayers = new string[decodedString.Length - 1];
				for(int i = 0; i < tempQueueOfPlayers.Length; i++)
				{
					tempQueueOfPlayers[i] = decodedString[i + 1];
				}
				messageInHandler.GetComponent<MessageInHandler>().SyncPlayerQueue(tempQueueOfPlayers);
				break;
			case NetworkToken.MakeConnectionsAsListener:
				// Listens for peers on the first address this machine's name resolves to. The
				// resulting endpoint text is sent as NewEndPoint over the last connection in the
				// list.
				IPHostEntry hostEntry = Dns.GetHostEntry (Dns.GetHostName ());
				IPAddress bindHost = hostEntry.AddressList [0];
				
				Socket connectionLinkUp = new Socket (bindHost.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
				SetupTempListener(connectionLinkUp, int.Parse(decodedString[1]));
				connections[connections.Count-1].SendOut(NetworkToken.NewEndPoint + " " + connectionLinkUp.LocalEndPoint);
				break;
			case NetworkToken.NewEndPoint:
				// The loop stops one short of the end, so every connection but the newest receives
				// the endpoint and connects to the newly joined player.
				for (int i = 0; i < connections.Count - 1; i++) {
					connections[i].SendOut (NetworkToken.ConnectToJoinedPlayer + " " + decodedString[1]);
				}

				break;
			case NetworkToken.ConnectToJoinedPlayer:
				string[] endPointInfo = decodedString[1].Split(':');
				ConnectToPlayer(endPointInfo[0], int.Parse(endPointInfo[1]));
				break;
			case NetworkToken.KilledNextNoble:
				messageInHandler.GetComponent<MessageInHandler>().KillNextNoble();
				break;
			case NetworkToken.DrewAction:
				messageInHandler.GetComponent<MessageInHandler>().DrewAction();
				break;
			case NetworkToken.DiscardedAction:
				messageInHandler.GetComponent<MessageInHandler>().DiscardedAction(int.Parse(decodedString[1]));
				break;
			case NetworkToken.PlayedAction:
				string actionPlayed = decodedString[1];
				// Word 1 is the card object's name and the rest are its arguments, so
				// "PlayedAction Card2 x y" passes "Card2" and [x, y].
				string[] argsToPass = new string[decodedString.Length - 2];
				for(int i = 2; i < decodedString.Length; i++)
				{
					argsToPass[i - 2] = decodedString[i];
				}
				messageInHandler.GetComponent<MessageInHandler>().PlayedAction(actionPlayed, argsToPass);
				break;
			case NetworkToken.SendChat:
				string name = string.Empty;
				bool msgFlag = false;
				string message = string.Empty;
				// Name words are joined with spaces until one ends in "&&", which closes the name;
				// every later word goes into the message followed by a space. Example: "SendChat
				// Ann Lee&& hi there" gives the name "Ann Lee" and the message "hi there ".
				for(int i = 1; i < decodedString.Length; i++)
				{
					if(!msgFlag)
					{
						if(decodedString[i].EndsWith("&&"))
						{
							//Indicates start of message
							msgFlag = true;
							name = name + decodedString[i].Substring(0, decodedString[i].Length - 2);
						}
						else
							name = name + decodedString[i] + " ";
					}
					else
						message = message + decodedString[i] + " ";
					
				}
			        messageInHandler.GetComponent<MessageInHandler>().ChatSent(name, message);
				break;

			}

			decodedString[0] = string.Empty;
		}
	}

	private void SetupTempListener(Socket yourSocket, int numberToConnect)
	{
		new TemporaryListener (yourSocket, numberToConnect, this, BUFFER_SIZE);
	}

	private void ConnectToPlayer(string ipAddress, int port)
	{
		IPAddress tempIPAddress = IPAddress.Parse (ipAddress);
		IPEndPoint tempIPEndPoint = new IPEndPoint (tempIPAddress, port);
		Socket tempConnector = new Socket (tempIPAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
		tempConnector.BeginConnect (tempIPEndPoint, new AsyncCallback (CheckConnect), tempConnector);
		new ConnectionPoint(this, tempConnector, BUFFER_SIZE);
	}

	public static void CheckConnect(IAsyncResult connectResult){
		 var connection = (Socket)connectResult.AsyncState;
		try
		{
			connection.EndConnect(connectResult);
		}
		catch(SocketException)
		{
			Debug.Log("Connection to Host Failed");
		}
	}

	public void ReceiveConnection(ConnectionPoint newConnection) 
	{
		connections.Add (newConnection);
	}

	/// <summary>
	/// Shuts down and closes every connection, tells GameLogic the game was left, then empties the
	/// list so later sends reach no one.
	/// </summary>
	public void HostIsOff(){
		for (int i = 0; i < connections.Count; i++) {
			connections [i].TurnOff ();
		}
		gameLogic.GetComponent<GameLogic> ().LeftGame ();
		connections.Clear ();
	}

	/// <summary>
	/// Example: PlayerJoin with "Ann" sends "PlayerJoin Ann#". Null arguments give "PlayerJoin #",
	/// which the receiver's SendIn splits into the token and one empty word.
	/// </summary>
	public void EncodeAndSendOut(NetworkToken typeOfMethod, string arguments = null)
	{
		arguments = (arguments != null) ? arguments : string.Empty;
		var methodCall = typeOfMethod.ToString ();
		methodCall = methodCall + " " + arguments + "#";
		Debug.Log ("SendOut: " + methodCall);
		for (int i = 0; i < connections.Count; i++) {
			connections[i].SendOut (methodCall);
		}
	}

	public void SendIn(string input){
		// Runs on the socket's thread; each message is queued with its own words.
		lock (inputQueue) { inputQueue.Enqueue (input.Substring (0, input.Length - 1).Split (' ')); }
		Debug.Log ("SendIn: " + input);
	}
}
