/*
 * Wraps one TCP socket. The constructor registers the wrapper with an Encoder and starts an
 * asynchronous read loop, and SendOut writes ASCII text asynchronously. CheckInput gathers
 * received bytes in the per-socket ConnectionReaderState and hands each complete message, ending
 * in '#', to Encoder.SendIn. Any unterminated remainder is kept for the next read. Reading stops
 * when the peer closes (zero bytes read) or when the socket errors or is disposed.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.Text;
using UnityEngine.SceneManagement;

public class ConnectionPoint
{
	private const string LOST_CONNECTION_ERROR_PAGE = "ConnectionLostReport";
	/// <summary>
	/// Prefab for Error Page when connection is lost
	/// </summary>
	public static GameObject connectionLostReport;
	private Socket socketConnection;
	public ConnectionPoint(Encoder toSendDataTo,Socket connection, int bufferSize)
	{
		var receiveState = new ConnectionReaderState (connection, toSendDataTo, bufferSize);
		socketConnection = connection;
		// Handed to the encoder before it reads, so an answer to the first message reaches it.
		toSendDataTo.ReceiveConnection (this);
		socketConnection.BeginReceive (receiveState.inputBuffer, 0, receiveState.bufferSize, 0, new AsyncCallback (CheckInput), receiveState);
	}

	/// <summary>
	/// The caller supplies the '#' terminator, as EncodeAndSendOut does. If Connected reads false
	/// after the send has started, the socket is closed and the shared lost-connection page is
	/// shown.
	/// </summary>
	public void SendOut(string method)
	{
		byte[] data = Encoding.ASCII.GetBytes (method);
		if (socketConnection.Connected) {
			socketConnection.BeginSend (data, 0, data.Length, 0, new AsyncCallback (CheckOutput), socketConnection);
			if (!socketConnection.Connected) {
				socketConnection.Close ();
				connectionLostReport.SetActive (true);
			}
		}
	}
	public static void CheckInput(IAsyncResult readerResult){
		var readerState = (ConnectionReaderState)readerResult.AsyncState;
		var connectedTo = readerState.workSocket;
		int bytesRead;
		try {
			bytesRead = connectedTo.EndReceive (readerResult);
		} catch (Exception e) when (e is SocketException || e is ObjectDisposedException) {
			return; // closed here or by the peer: stop reading
		}
		
		string message = string.Empty;
		int splitPoint = -1;
		int spliceLength = -1;
		if (bytesRead > 0) {
			readerState.sBuilder.Append (
				//Convert from ASCII to string
				Encoding.ASCII.GetString (readerState.inputBuffer, 0, bytesRead));
			message = readerState.sBuilder.ToString ();
			UnityEngine.Debug.Log(message);
			// Example: the builder holds "A x#B", so the split is at 3. "A x#" goes to SendIn and
			// is removed from the builder, and "B" stays there until a later read completes it.
			splitPoint = message.IndexOf ('#');
			while (splitPoint > -1) {
				spliceLength = splitPoint + 1;
				// Removing the same length from the builder as from message keeps the two in step,
				// so the builder ends up holding only the unterminated tail.
				readerState.sBuilder.Remove (0, spliceLength);
				readerState.toSendDataTo.SendIn (message.Substring (0, spliceLength));
				message = message.Substring (spliceLength);
				splitPoint = message.IndexOf ('#');
			}
		} else {
			// The peer closed the connection (a player who left): this end closes too, so nothing
			// more is sent on it.
			try {
				connectedTo.Shutdown (SocketShutdown.Both);
			} catch (Exception e) when (e is SocketException || e is ObjectDisposedException) {
			}
			return;
		}
		try {
			connectedTo.BeginReceive (readerState.inputBuffer, 0, readerState.bufferSize, 0, new AsyncCallback (CheckInput), readerState);
		} catch (Exception e) when (e is SocketException || e is ObjectDisposedException) {
			// closed meanwhile: stop reading
		}
	}
	public static void CheckOutput(IAsyncResult writerResult){
		var connectedTo = (Socket)writerResult.AsyncState;
		try {
			connectedTo.EndSend (writerResult);
		} catch (Exception e) when (e is SocketException || e is ObjectDisposedException) {
		}
	}


	public void TurnOff()
	{
		socketConnection.Shutdown(SocketShutdown.Both);
		socketConnection.Close ();
	}

	/// <summary>
	/// Returns the name of the address family, such as InterNetwork, not the address or the port.
	/// </summary>
	public string LocalEndPointInfo()
	{
		return socketConnection.LocalEndPoint.AddressFamily.ToString();
	}

	public string RemoteEndPointInfo()
	{
		return socketConnection.RemoteEndPoint.AddressFamily.ToString();
	}
}

/// <summary>
/// Per-connection read state, passed as AsyncState to each BeginReceive. inputBuffer is reused by
/// every read, and sBuilder keeps text across reads until a '#' closes a message.
/// </summary>
public class ConnectionReaderState{
	public Socket workSocket;
	public Encoder toSendDataTo;
	public int bufferSize;
	public byte[] inputBuffer;
	public StringBuilder sBuilder = new StringBuilder ();


	public ConnectionReaderState(Socket workSocket, Encoder toSendDataTo, int bufferSize){
		this.workSocket = workSocket;
		this.toSendDataTo = toSendDataTo;
		this.bufferSize = bufferSize;
		this.inputBuffer = new byte[bufferSize];
	}
}
