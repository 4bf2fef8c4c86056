/*
 * Joins a hosted game. Setup checks the typed IPv4 address and port, writes an error into the
 * field at fault, and otherwise starts an asynchronous TCP connect. CheckConnect runs on a socket
 * callback thread, so it only wraps the socket in a ConnectionPoint and raises the static
 * readyForName flag. Update, on the main thread, then fills LobbyManager and GameLogic with the
 * typed name and announces the join. The static fields are how the callback and Update share
 * state.
 */
using UnityEngine;
using System.Net;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Net.Sockets;

public class ClientSetup : ConnectionSetup 
{
	[SerializeField]
	private GameObject nameHolder;
	[SerializeField]
	private GameObject IPAddressHolder;
	[SerializeField]
	private GameObject portHolder;
	[SerializeField]
	private GameObject connectionLostPage;

	[SerializeField]
	private GameObject messageOutHolder;
	[SerializeField]
	private GameObject lobby;
	[SerializeField]
	private GameObject gameLogic;

	/// <summary>
	/// Static so that the static CheckConnect callback can reach the Encoder chosen in Setup.
	/// </summary>
	private static Encoder connectionToGame;
	private static bool readyForName = false;
	private static bool switchScenes = false;
	/// <summary>
	/// Updates to be done in main thread
	/// </summary>
	private void Update()
	{
		if (readyForName) {
			var lobbyManager = lobby.GetComponent<LobbyManager> ();
			var nameField = nameHolder.GetComponent<InputField> ();
			lobbyManager.IpAddress = string.Empty;
			lobbyManager.Port = 0;
			lobbyManager.Name = nameField.text;
			lobbyManager.IsHost = false;
			messageOutHolder.GetComponent<MessageOutHandler>().PlayerJoin(nameField.text);
			gameLogic.GetComponent<GameLogic> ().myName = nameField.text;
			readyForName = false;
		}
		if (switchScenes) {
			SceneManager.LoadScene ("Board");
		}
	}

	/// <summary>
	/// Setup connection to the host.
	/// Shows error if IP Address and port are wrong
	/// </summary>
	protected override void Setup()
	{
		var ipAddressField = IPAddressHolder.GetComponent<InputField> ();
		string ipAddress = ipAddressField.text;
		IPAddress ip = new IPAddress(0);
		int port = -1;
		string[] ipParts = ipAddress.Split ('.');
		if (ipParts.Length != 4) {
			ipAddressField.text = "Invalid IP address";
			tryingToConnect = false;
			return;
		}

		try{
			ip = IPAddress.Parse (ipAddress);
		}catch(FormatException){
			ipAddressField.text = "Invalid IP address";
			tryingToConnect = false;
			return;
		}

		try{
			var portString = portHolder.GetComponent<InputField>().text;
			// Only 4- or 5-digit ports pass, so "80" is rejected before parsing. "99999" passes
			// this length test but fails the range check below, where MaxPort is 65535. A
			// non-digit string makes int.Parse throw FormatException, which lands in the same
			// catch.
			if(portString.Length < 4 || portString.Length > 5)
			{
				throw new FormatException();
			}
			port = int.Parse(portString);
			if(port < IPEndPoint.MinPort || port > IPEndPoint.MaxPort)
			{
				throw new FormatException();
			}
		}catch(FormatException){
			portHolder.GetComponent<InputField> ().text = "Invalid port number";
			tryingToConnect = false;
			return;
		}

		IPEndPoint endPoint = new IPEndPoint (ip, port);
		Socket connector = new Socket (ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

		// Set before connecting so the ConnectionPoint made in CheckConnect can show this page
		// when a send finds the socket closed.
		ConnectionPoint.connectionLostReport = this.connectionLostPage;
		connectionToGame = encoderHolder.GetComponent<Encoder> ();

		connector.BeginConnect (endPoint, new AsyncCallback (CheckConnect), connector);

	}

	public static void CheckConnect(IAsyncResult connectResult){
		var connection = (Socket)connectResult.AsyncState;
		// Cleared whether the connect succeeds or fails, so the join button works again.
		tryingToConnect = false;
		try
		{
			connection.EndConnect(connectResult);
		}
		catch(SocketException)
		{
			Debug.Log("Connection to Host Failed");
			connection.Close();
			return;
		}
		new ConnectionPoint(connectionToGame, connection, BUFFER_SIZE);
		readyForName = true;
	}

}
