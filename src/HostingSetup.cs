/*
 * Hosts a game. Setup binds a TCP socket to a port the OS picks, on the first address the host
 * name resolves to. It starts a Listener on its own thread to accept joiners and registers the
 * host's name with GameLogic. It then fills LobbyManager with the address and the actual port, and
 * swaps this menu for the lobby.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Net;
using UnityEngine.UI;
using System.Net.Sockets;
using System.Threading;

public class HostingSetup : ConnectionSetup
{
	[SerializeField]
	private GameObject hostNameHolder;
	[SerializeField]
	private GameObject lobbyHolder;
	[SerializeField]
	private GameObject myMenu;
	[SerializeField]
	private GameObject connectionLostPage;

	[SerializeField]
	private GameObject gameLogicHolder;
	
	private Thread listenerThread;

	protected override void Setup()
	{
		
		IPHostEntry hostEntry = Dns.GetHostEntry (Dns.GetHostName());
		IPAddress bindHost = hostEntry.AddressList [0];
		// Port 0 lets the OS choose a free port; LocalEndPoint reports the chosen one below.
		IPEndPoint listenLink = new IPEndPoint (bindHost, 0);
		Socket connectionLinkUp = new Socket (bindHost.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
		connectionLinkUp.Bind (listenLink);
		// Allows up to 3 pending connections to wait for an accept.
		connectionLinkUp.Listen (3);

		ConnectionPoint.connectionLostReport = this.connectionLostPage;
		Listener listener = new Listener(connectionLinkUp, encoderHolder.GetComponent<Encoder>(), BUFFER_SIZE);
		LobbyManager lobbyManager = lobbyHolder.GetComponent<LobbyManager>();
		string hostName = this.hostNameHolder.GetComponent<InputField> ().text;
		this.gameLogicHolder.GetComponent<GameLogic> ().myName = hostName;

		// Set before the thread starts, because Run leaves its loop when it finds isOn false after
		// a wake.
		Listener.TurnOn ();
		this.listenerThread = new Thread (listener.Run);
		this.listenerThread.Start ();
		tryingToConnect = false;

		lobbyManager.IpAddress = bindHost + string.Empty;
		lobbyManager.Port = ((IPEndPoint)connectionLinkUp.LocalEndPoint).Port;
		lobbyManager.Name = hostName;
		lobbyManager.IsHost = true;

		this.gameLogicHolder.GetComponent<GameLogic> ().AcceptHost (hostName);
		
		lobbyHolder.SetActive (true);
		myMenu.SetActive (false);
		
	}
}
