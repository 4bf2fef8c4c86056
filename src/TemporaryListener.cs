using UnityEngine;
using System.Net.Sockets;
using System.Threading;
using System;

/// <summary>
/// Accepts up to numberOfConnections incoming sockets one at a time, blocking the calling thread
/// between accepts.
/// </summary>
public class TemporaryListener : MonoBehaviour {
	
	private Socket yourSocket;
	private int numberOfConnections;
	/// <summary>
	/// Static fields shared by every instance, because the static accept callback reads them. A
	/// newer constructor call overwrites them.
	/// </summary>
	private static Encoder listenerEncoder;
	private static int bufferSize;
	
	public static ManualResetEvent listenerBlocker = new ManualResetEvent(false);
	
	public TemporaryListener(Socket yourSocket, int numberOfConnections, Encoder toPassConnectionsTo, int buffSize)
	{
		this.yourSocket = yourSocket;
		this.numberOfConnections = numberOfConnections;
		listenerEncoder = toPassConnectionsTo;
		bufferSize = buffSize;
	}
	
	public void Run()
	{
		while(numberOfConnections > 0)
		{
			// Reset before BeginAccept so WaitOne blocks until this accept's callback signals, not
			// an earlier one.
			listenerBlocker.Reset();
			try {
				yourSocket.BeginAccept(SetupConnection, yourSocket);
			} catch (ObjectDisposedException) {
				return; // the listening socket was closed
			}
			listenerBlocker.WaitOne();
			numberOfConnections--;
		}
	}
	
	/// <summary>
	/// Runs on a thread-pool thread. The new ConnectionPoint hands itself to the encoder. Run goes on
	/// whether the accept worked or failed.
	/// </summary>
	public static void SetupConnection(IAsyncResult waitingListener)
	{
		Socket listener = (Socket)waitingListener.AsyncState;
		try {
			new ConnectionPoint(listenerEncoder, listener.EndAccept(waitingListener), bufferSize);
		} catch (Exception e) when (e is SocketException || e is ObjectDisposedException) {
			// a failed accept, or the socket closed
		}
		listenerBlocker.Set();
	}
}
