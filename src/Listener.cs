/*
 * Runs an accept loop on its own thread. Each pass starts an asynchronous accept and waits on the
 * shared event, and SetupConnection wraps the accepted socket in a ConnectionPoint for the Encoder
 * and releases the wait. The fields are static, so a new Listener replaces the Encoder and buffer
 * size of any earlier one. TurnOff clears isOn and sets the event, so Run closes the socket and
 * exits, and the Encoder closes its connections.
 */
using UnityEngine;
using System.Net.Sockets;
using System;
using System.Threading;

public class Listener
{
	public static ManualResetEvent listenerBlocker = new ManualResetEvent (false);
	private static Encoder listenerEncoder;
	private static int bufferSize;

	private static bool isOn = false;
	Socket yourSocket;

	public Listener(Socket yourSocket, Encoder toPassConnectionsTo, int buffSize){
		this.yourSocket = yourSocket;
		listenerEncoder = toPassConnectionsTo;
		bufferSize = buffSize;
	}

	public void Run(){
		while (true) {
			// Reset before each accept, so the wait blocks until this accept completes or TurnOff
			// sets the event.
			listenerBlocker.Reset ();
			yourSocket.BeginAccept (new AsyncCallback (SetupConnection), yourSocket);
			listenerBlocker.WaitOne ();
			if (!Listener.isOn) {
				if (yourSocket.Connected) {
					yourSocket.Shutdown (System.Net.Sockets.SocketShutdown.Both);
				}
				yourSocket.Close ();
				break;
			}
		}
	}

	public static void SetupConnection(IAsyncResult waitingListener){
		var tSocket = (Socket)waitingListener.AsyncState;
		Socket accepted;
		try {
			accepted = tSocket.EndAccept (waitingListener);
		} catch (Exception e) when (e is SocketException || e is ObjectDisposedException) {
			return; // TurnOff closed the listening socket
		}
		new ConnectionPoint(listenerEncoder, accepted, bufferSize);
		// When the listener is off, TurnOff has already set the event.
		if (Listener.isOn) {
			listenerBlocker.Set ();
		}
	}

	public static void TurnOn()
	{
		Listener.isOn = true;
	}

	public static void TurnOff()
	{
		Listener.isOn = false;
		listenerBlocker.Set ();
		if (listenerEncoder != null) {
			listenerEncoder.HostIsOff();
		}
	}
}
