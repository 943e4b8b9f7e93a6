/*
 * Runs a blocking TCP client: a synchronous or BeginConnect-based connect starts one send thread
 * and one receive thread, which share the socket and the state field. Callers enqueue outgoing
 * NetMsg objects with SendMsg, which signals sendMsgEvent, and the send thread writes each queued
 * message out in full. The receive thread scans for the header identifier bytes, reads the length,
 * message id and sequence-number fields and then the content, and enqueues a NetMsg that callers
 * poll with RecvMsg. Both threads loop only while state is Connected and the socket reports
 * connected, so a handled error or CloseConnection ends them.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Threading;
using UnityEngine;



namespace Framework
{
	public class StreamTcpSocket
	{
		/// <summary>
		/// Each send thread allocates one buffer of this size (32 MiB) to hold the bytes it writes.
		/// </summary>
		private const int SendBuffSize = 32 * 1024 * 1024;
		/// <summary>
		/// Also the upper bound on a received content length; RecvThread rejects larger values.
		/// </summary>
		private const int RecvBuffSize = 32 * 1024 * 1024;
		
		/// <summary>
		/// Only Connected keeps the worker threads running; HandleException sets Error, while
		/// CloseConnection or a failed async connect sets Closed.
		/// </summary>
		public enum SockState
		{
			Initial = 0,
			Connecting = 1,
			Connected = 2,
			Closed = 3,
			Error = 4,
		}
		
		public delegate void ConnectCallBack(bool isConnected);

		public delegate void ErrorHandleCallback(Exception exception, string ip, int port);

		/// <summary>
		/// Shared by the caller and both worker threads; each worker loop rechecks it on every
		/// pass.
		/// </summary>
		private SockState state;
		private int port;
		private string ip = string.Empty;
		private Socket socket;
		/// <summary>
		/// Filled by SendMsg and drained by SendThread, both under a lock on the queue itself.
		/// </summary>
		private Queue<NetMsg> sendQueue = new Queue<NetMsg>();
		/// <summary>
		/// Filled by RecvThread under its lock and drained by RecvMsg.
		/// </summary>
		private Queue<NetMsg> recvQueue = new Queue<NetMsg>();
		private Exception exception;
		/// <summary>
		/// Sequence number of the last message taken by the send thread, exposed by SendSeqNumber;
		/// reset to 0 only on a synchronous connect.
		/// </summary>
		private int sendSeqNumber;
		/// <summary>
		/// Auto-reset, so one Set releases one WaitOne of the send thread.
		/// </summary>
		private AutoResetEvent sendMsgEvent = new AutoResetEvent(false);
		private Thread sendThread;
		private Thread recvThread;

		public StreamTcpSocket()
		{
		}

		public string IP
		{
			get
			{
				return ip;
			}
		}

		public int Port
		{
			get
			{
				return port;
			}
		}

		/// <summary>
		/// Returns true at once if already connected; otherwise it blocks the calling thread until
		/// Connect finishes. IPAddress.Parse runs outside the try, so a malformed address throws to
		/// the caller. A failed Connect sets Error and stores the exception.
		/// </summary>
		public bool ConnectServer(string ip, int port)
		{
			if (state == SockState.Connected)
				return true;
			
			this.ip = ip;
			this.port = port;
			
			IPAddress ipaddress = IPAddress.Parse(ip);
			IPEndPoint ipe = new IPEndPoint(ipaddress, port);

			socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
			socket.Blocking = true;
			socket.NoDelay = true;
			
			try
			{
				socket.Connect(ipe);
			}
			catch (Exception ex)
			{
				state = SockState.Error;
				Debug.LogWarning(ex.ToString());
				HandleException(ex);
				
				return false;
			}
			
			// Reached only when Connect did not throw; it returns false without changing state.
			if (!socket.Connected)
			{
				Debug.LogWarning("SteamTcpSocket ConnectServer error " + ip  + ":" + port);
				return false;
			}
			
			// Queues are cleared before state becomes Connected, so messages left from an earlier
			// connection are dropped.
			sendQueue.Clear();
			recvQueue.Clear();
			
			state = SockState.Connected;
			sendSeqNumber = 0;
			
			// Threads start only after state is Connected, because their loops exit at once
			// otherwise.
			sendThread = new Thread(new ParameterizedThreadStart(SendThread));
			recvThread = new Thread(new ParameterizedThreadStart(RecvThread));
			sendThread.Start();
			recvThread.Start();

			return true;
		}

		/// <summary>
		/// Returns with only a warning if a connect is running or done; otherwise state becomes
		/// Connecting and AsyncConnectCallBack reports the result. If BeginConnect itself throws,
		/// the callback is not called.
		/// </summary>
		public void AsyncConnectServer(string ip, int port, ConnectCallBack callback)
		{
			if (state == SockState.Connected || state == SockState.Connecting)
			{
				Debug.LogWarning("AsyncConnectServer  state: " + state);
				return;
			}
			
			this.ip = ip;
			this.port = port;
			
			IPAddress ipaddress = IPAddress.Parse(ip);
			IPEndPoint ipe = new IPEndPoint(ipaddress, port);
			
			socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
			socket.Blocking = true;
			socket.NoDelay = true;
			
			state = SockState.Connecting;
			
			try
			{
				socket.BeginConnect(ipe, new AsyncCallback(AsyncConnectCallBack), callback);	
			}
			catch (Exception ex)
			{
				state = SockState.Error;
				Debug.LogError(ex.ToString());
				HandleException(ex);
			}
		}

		/// <summary>
		/// Runs when BeginConnect completes and reads success from socket.Connected, then sets up
		/// queues, state and threads the same way ConnectServer does.
		/// </summary>
		private void AsyncConnectCallBack(IAsyncResult asyncResult)
		{
			try
			{
				if (socket.Connected)
				{
					sendQueue.Clear();
					recvQueue.Clear();
			
					state = SockState.Connected;
					
					sendThread = new Thread(new ParameterizedThreadStart(SendThread));
					recvThread = new Thread(new ParameterizedThreadStart(RecvThread));
					sendThread.Start();
					recvThread.Start();
				}
				else
				{
					state = SockState.Closed;
				}
			}
			catch (Exception e)
			{
				Debug.LogError("StreamTcpSocket connect error!!");
				Debug.LogException(e);
				state = SockState.Closed;
			}

			// Reached after success, failure and caught exceptions alike, so the caller is told
			// the outcome.
			ConnectCallBack callback = (ConnectCallBack)asyncResult.AsyncState;
			callback(socket.Connected);
		}

		public void CloseConnection()
		{
			// Closed first, then wakes the send thread if it is blocked in WaitOne, so it sees the
			// state change and leaves its loop.
			state = SockState.Closed;
			sendMsgEvent.Set();
			Thread.Sleep(10);
			
			// The socket is shut down and the reference dropped only if it is still connected.
			if (socket != null && socket.Connected)
			{
                socket.Shutdown(SocketShutdown.Both);
				socket.Close();
				socket = null;
			}
		}

		/// <summary>
		/// Messages offered while not Connected are dropped with a warning.
		/// </summary>
		public void SendMsg(NetMsg msg)
		{
			if (state == SockState.Connected)
			{
				lock (sendQueue)
				{
					sendQueue.Enqueue(msg);
				}
				// Wakes the send thread if it is waiting because its queue was empty.
				sendMsgEvent.Set();
			}
			else
				Debug.LogWarning("server not connected");
		}

		/// <summary>
		/// Non-blocking: returns null when nothing is queued and one message per call otherwise, so
		/// callers poll it repeatedly.
		/// </summary>
		public NetMsg RecvMsg()
		{
			NetMsg msg = null;
			if (recvQueue.Count > 0)
			{
				lock (recvQueue)
				{
					msg = recvQueue.Dequeue();
				}
			}
			
			return msg;
		}

		/// <summary>
		/// When called periodically, re-signals the send thread whenever messages remain queued.
		/// </summary>
		public void Update()
		{
			if (sendQueue.Count > 0)
			{
				sendMsgEvent.Set();
			}
		}

		public Exception Exception
		{
			get
			{
				return exception;
			}
		}

		/// <summary>
		/// Loop condition for both workers: the state field and the socket must both say connected.
		/// </summary>
		private bool IsSocketConnected()
		{
			if (state == SockState.Connected && socket != null && socket.Connected)
				return true;
			
			return false;
		}

		/// <summary>
		/// Each pass waits until the socket is writable, takes a message under the queue lock and
		/// sends it fully, or blocks on sendMsgEvent when the queue was empty.
		/// </summary>
		private void SendThread(object param)
		{
			byte[] buff = new byte[SendBuffSize];
			
			while (IsSocketConnected())
			{
				try
				{
					// A timeout of -1 makes Poll wait indefinitely for writability.
					if (!socket.Poll(-1, SelectMode.SelectWrite))
					{
						Thread.Sleep(100);
						continue;
					}
				}
				catch (Exception exception)
				{
					// While Connected, a write error sets state to Error, so the loop condition
					// then ends the thread.
					HandleExceptionOnWrite(exception);
					continue;
				}
				
				int currSendSize = 0;
				lock(sendQueue)
				{
					while(sendQueue.Count > 0)
					{
						NetMsg msg;
						// This branch breaks right after copying, so each pass takes one message
						// and records its sequence number in sendSeqNumber.
						if (currSendSize == 0)
						{
							msg = sendQueue.Dequeue();
							byte[] bytes = msg.MakeNetMsgBytes();
							Array.Copy(bytes, buff, bytes.Length);
							currSendSize += bytes.Length;
							sendSeqNumber = msg.SeqNumber;
							break;
						}
						else
						{
							msg = sendQueue.Peek();
							byte[] bytes = msg.MakeNetMsgBytes();
							if (currSendSize + bytes.Length > SendBuffSize)
								break;
							
							msg = sendQueue.Dequeue();
							
							Array.Copy(bytes, 0, buff, currSendSize, bytes.Length);
							currSendSize += bytes.Length;
						}
					}
				}

				// Socket.Send may write fewer bytes than asked, so offset advances until the whole
				// buffer is sent.
				if (currSendSize > 0)
				{
					try
					{
						int offset = 0;
						while(offset < currSendSize)
						{
							int num = socket.Send(buff, offset, currSendSize - offset, SocketFlags.None);
							offset += num;	
						}
					}
					catch (Exception exception)
					{
						HandleExceptionOnWrite(exception);
					}
				}
				else
				{
					//send queue empty
					sendMsgEvent.WaitOne();
				}
			}
		}

		/// <summary>
		/// Reads one framed message per pass. Any exception discards the partial message, and while
		/// still Connected it sets state to Error, which ends the loop.
		/// </summary>
		private void RecvThread(object param)
		{
            byte[] buff = new byte[RecvBuffSize];
            
			while(IsSocketConnected())
			{
				try
				{
                    //recv magic word
                    int num = 0;
                    int i = 0;
                    // Reads one byte at a time into buff[i]; a mismatch resets i to 0 and the next
                    // byte is compared with the first identifier byte, resynchronizing on the
                    // identifier.
                    while (i < NetMsg.HeaderIdentifierBytes.Length)
                    {
                        Receive(buff, i, 1);
                        if (NetMsg.HeaderIdentifierBytes[i] == buff[i])
                        {
                            ++i;
                        }
                        else
                        {
                            i = 0;
                            Debug.LogWarning("StreamTcpSocket receive wrong header ");
                        }
                    }

                    //recv content length
                    num = 0;
                    // Each header field is read into buff from index 0, overwriting the previous
                    // field before it is converted.
                    while (num < NetMsg.HEADER_LENGTH_SIZE)
                    {
                        num += Receive(buff, num, NetMsg.HEADER_LENGTH_SIZE - num);
                    }
                    int contentLength = NetMsg.ContentLengthBytesToContentLength(buff);
                    // Rejects negative lengths and lengths above 32 MiB before allocating the
                    // content array.
                    if (contentLength < 0 || contentLength > RecvBuffSize)
                    {
                        throw new IOException("StreamTcpSocket receive invalid content length " + contentLength);
                    }

                    //recv MsgId
                    num = 0;
                    while (num < NetMsg.HEADER_MSG_ID_SIZE)
                    {
                        num += Receive(buff, num, NetMsg.HEADER_MSG_ID_SIZE - num);
                    }
                    int msgId = NetMsg.MsgIdBytesToMsgId(buff);

                    num = 0;
                    while (num < NetMsg.HEADER_MSG_SN_SIZE)
                    {
                        num += Receive(buff, num, NetMsg.HEADER_MSG_SN_SIZE - num);
                    }
                    int currRecvSN = NetMsg.SNBytesToSN(buff);

                    // Content gets its own array so the message keeps it after buff is reused; a
                    // length of 0 gives an empty array and skips the loop.
                    byte[] content = new byte[contentLength];
                    num = 0;
                    while (num < contentLength)
                    {
                        num += Receive(content, num, contentLength - num);
                    }

                    NetMsg msg = new NetMsg(msgId, content, currRecvSN);
                    lock (recvQueue)
                    {
                        recvQueue.Enqueue(msg);
                    }
				}
				catch (Exception exception)
				{
					HandleExceptionOnRead(exception);
				}
			}
            
		}

		/// <summary>
		/// Receive returns 0 only when the peer has closed the connection, which is read as an error.
		/// </summary>
		private int Receive(byte[] buff, int offset, int size)
		{
			// Blocks until at least one byte arrives and may return fewer than size bytes, so
			// callers loop until each field is complete.
			int num = socket.Receive(buff, offset, size, SocketFlags.None);
			if (num == 0)
				throw new IOException("StreamTcpSocket connection closed by the server");
			return num;
		}

		/// <summary>
		/// Once state has left Connected, for example after CloseConnection disposes the socket,
		/// errors are only logged.
		/// </summary>
		private void HandleExceptionOnRead(Exception ex)
		{
			Debug.LogWarning("HandleExceptionOnRead");
			if (state == SockState.Connected)
				HandleException(ex);
		}

		private void HandleExceptionOnWrite(Exception ex)
		{
			Debug.LogWarning("HandleExceptionOnWrite");
			if (state == SockState.Connected)
				HandleException(ex);
		}

		/// <summary>
		/// Stores the exception for the Exception property and moves only Connected to Error, so
		/// Closed stays Closed; then logs a note for disposed-socket and socket errors.
		/// </summary>
		private void HandleException(Exception ex)
		{
			exception = ex;
			if (state == SockState.Connected)
				state = SockState.Error;

			if (ex is ObjectDisposedException)
				Debug.LogWarning("The Socket has been closed");
			else if (ex is SocketException)
			{
				SocketException se = ex as SocketException;
				Debug.LogWarning("SocketException ErrorCode = " + se.ErrorCode);
			}
		}

		public SockState State
		{
			get
			{
				return state;
			}
		}

		public int SendSeqNumber
		{
			get
			{
				return sendSeqNumber;
			}
		}
	}
}
