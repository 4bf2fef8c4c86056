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
            yourSocket.BeginAccept(SetupConnection, yourSocket);
			listenerBlocker.WaitOne();
			numberOfConnections--;
		}
	}
	
	/// <summary>
	/// Runs on a thread-pool thread. The new ConnectionPoint hands itself to the encoder.
	/// </summary>
	public static void SetupConnection(IAsyncResult waitingListener)
	{
        ConnectionPoint connection;
		Socket listener = (Socket)waitingListener.AsyncState;
        connection = new ConnectionPoint(listenerEncoder, listener.EndAccept(waitingListener), bufferSize);
		listenerBlocker.Set();
	}
}
