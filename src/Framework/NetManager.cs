/*
 * Runs the client's TCP connection as a singleton component that is created on first access and
 * survives scene loads. Each Unity Update drains received messages from the socket into the
 * dispatcher and any observers, lets the dispatcher and the HTTP manager run their work, reports a
 * pending async connect once its outcome is known, and finally checks for a socket error. On error
 * the socket is closed and swapped for a fresh one, and the exception handler is told the failed
 * socket's send sequence number. Sends go straight to the socket, followed by the optional send
 * callback.
 */
using UnityEngine;
using System.Net.Sockets;
using System;
using Framework;

namespace Framework
{
	public class NetManager : MonoBehaviour 
	{
        /// <summary>
        /// Instances come from AddComponent in Instance; the constructor only clears the exception
        /// handler.
        /// </summary>
        private NetManager() : base()
        {
            exceptionHandler = null;
        }
		/**
		 * 单态
         */
        static NetManager instance = null;
		public  static NetManager Instance
        {
            get {
                if (instance == null)
                {
                    // The object is built on first access and marked DontDestroyOnLoad, so later
                    // calls return the same component across scene changes.
                    GameObject gameObject = new GameObject("NetManager");
                    instance = gameObject.AddComponent<NetManager>();
                    DontDestroyOnLoad(gameObject);
                }
			    return instance;
            }
		}

        /// <summary>
        /// The dispatcher only queues messages; its handlers run later, when
        /// netMsgDispatcher.Update is called.
        /// </summary>
        NetMsgDispatcher netMsgDispatcher = new NetMsgDispatcher();
        /// <summary>
        /// This reference is replaced in ProcessException after an error, so other code should
        /// reach the socket through this class rather than keep its own reference.
        /// </summary>
        StreamTcpSocket streamSocket = new StreamTcpSocket();

        HttpMessageManager httpMessager = new HttpMessageManager();

        public delegate void ConnectCallBack(bool isConnected);
        public delegate void HandleNetExceptionCallBack(int errorCode, int sendMsgSeqNumber);

        /// <summary>
        /// Receiving comes before netMsgDispatcher.Update so messages read this frame are handled
        /// this frame. The connect check comes before ProcessException, which replaces an errored
        /// socket, so a failed connect is still seen as Error here and reported as false.
        /// </summary>
        public void Update()
        {
            ProcessSocket();
            netMsgDispatcher.Update();
            HttpMessager.Update();

            if (connectCallBack != null && streamSocket != null)
            {

                // Only Connected, Closed or Error end the wait; in any other state the callback
                // stays set and is checked again next frame.
                if (streamSocket.State == StreamTcpSocket.SockState.Connected ||
                    streamSocket.State == StreamTcpSocket.SockState.Closed || streamSocket.State == StreamTcpSocket.SockState.Error)
                {
                    if (streamSocket.State == StreamTcpSocket.SockState.Connected)
                    {
                        connectCallBack(true);
                    }
                    else
                    {
                        connectCallBack(false);
                    }

                    // Cleared so each AsyncConnect callback fires at most once.
                    connectCallBack = null;
                    UIDebugInfo.instance.showInfo(GetSocketState() + streamSocket.IP + ":" + streamSocket.Port, 2);
                }
            }

            ProcessException();
        }

        void OnApplicationQuit()
        {
            this.ShutDown();
        }

        public void RegisterMsgHandle(int id, NetMsgDispatcher.HandleCallBack handle)
        {
            netMsgDispatcher.RegisterMsgHandle(id, handle);
        }

        public void UnRegisterMsgHandle(int id, NetMsgDispatcher.HandleCallBack handle)
        {
            netMsgDispatcher.UnRegisterMsgHandle(id, handle);
        }

        public void SendMsg(NetMsg msg)
        {
            LogUtil.Log("SendMsg ID: " + msg.ID + " Length: " + msg.Content.Length);
            streamSocket.SendMsg(msg);
            if (onSendMsgCallBack != null)
                onSendMsgCallBack();
        }

        public void SendMsg(int id, LuaStringBuffer luaBuffer)
        {
            // This overload always sends sequence number 0.
            NetMsg msg = NetMsgFactory.CreateNetMsg(id, luaBuffer.buffer, 0);
            LogUtil.Log("SendMsg ID: " + msg.ID + " Length: " + msg.Content.Length);
            streamSocket.SendMsg(msg);
            if (onSendMsgCallBack != null)
                onSendMsgCallBack();
        }

        public void SendMsg(int id, LuaStringBuffer luaBuffer, int seqNumber)
        {
            NetMsg msg = NetMsgFactory.CreateNetMsg(id, luaBuffer.buffer, seqNumber);
            LogUtil.Log("SendMsg ID: " + msg.ID + " Length: " + msg.Content.Length + " SN:" + seqNumber);
            streamSocket.SendMsg(msg);
            if (onSendMsgCallBack != null)
                onSendMsgCallBack();
        }

        /// <summary>
        /// Set by AsyncConnect and cleared by Update. A second AsyncConnect before the first
        /// settles replaces the earlier callback, which is then never called.
        /// </summary>
        ConnectCallBack connectCallBack = null;

        /// <summary>
        /// Returns the socket's own result; connectCallBack is left untouched.
        /// </summary>
        public bool Connect(string address, int port)
        {
            return streamSocket.ConnectServer(address, port);
        }

        public void AsyncConnect(string address, int port, ConnectCallBack callback)
        {
            connectCallBack = callback;
            // The socket's callback here only logs. The caller's callback is invoked from Update
            // by polling the socket state.
            streamSocket.AsyncConnectServer(address, port, new StreamTcpSocket.ConnectCallBack(this.AsyncConnectCallBack));
        }

        private void AsyncConnectCallBack(bool result)
        {
            LogUtil.Log("NetManager AsyncConnect " + result);
        }

        /// <summary>
        /// Reads until RecvMsg returns null, so every message ready this frame is taken. Each
        /// message is queued for the dispatcher and handed to the observers right away, so
        /// observers see it before any registered handler does.
        /// </summary>
        void ProcessSocket()
        {
            NetMsg msg = streamSocket.RecvMsg();
            while (msg != null)
            {
                netMsgDispatcher.ReceiveNetMsg(msg);
                if (netMsgObserver != null)
                {
                    // An exception from an observer is logged and the loop goes on to the next
                    // message. Because the observers form one multicast delegate, observers after
                    // the one that threw are skipped for that message.
                    try { netMsgObserver(msg); }
                    catch (System.Exception e)
                    {
                        LogUtil.LogException(e);
                    }
                }
                msg = streamSocket.RecvMsg();
            }

            streamSocket.Update();
        }

        void ProcessException()
        {
            // The handler gets code 0 and the failed socket's send sequence number. Replacing the
            // socket clears the Error state, so this runs once per failure, and a new connect is
            // needed afterwards; the socket is replaced first, so a connect made by the handler
            // goes to the new one.
            if (streamSocket.State == StreamTcpSocket.SockState.Error)
            {
                System.Exception exception = streamSocket.Exception;
                if (exception != null)
                {
                    LogUtil.LogWarning(exception.ToString());
                }
                // DoCloseSocket catches and logs close failures, so the socket is still replaced
                // even if closing throws.
                CloseConnection();
                int sendSeqNumber = streamSocket.SendSeqNumber;
                streamSocket = new StreamTcpSocket();
                if(exceptionHandler != null)
                {
                    exceptionHandler(0, sendSeqNumber);
                }
                LogUtil.LogWarning("Please connect again later");
            }
        }

        void CloseConnection()
        {
            LogUtil.Log("CloseConnection");
            DoCloseSocket();
        }

        /// <summary>
        /// Also run from OnApplicationQuit. Unlike the error path, the socket object is kept and is
        /// not replaced.
        /// </summary>
        public void ShutDown()
        {
            LogUtil.Log("NetMgr ShutDown");
            DoCloseSocket();
        }

        void DoCloseSocket()
        {
            try
            {
                streamSocket.CloseConnection();
            }
            catch (System.Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        public bool IsConnectServer()
        {
            return streamSocket.State == StreamTcpSocket.SockState.Connected;
        }

        public StreamTcpSocket.SockState GetSocketState()
        {
            return streamSocket.State;
        }

        /// <summary>
        /// Holds a single handler; SetExceptionHandler replaces any earlier one.
        /// </summary>
        HandleNetExceptionCallBack exceptionHandler;

        public void SetExceptionHandler(HandleNetExceptionCallBack handler)
        {
            exceptionHandler = handler;
        }

        /// <summary>
        /// Holds a single callback, run after every SendMsg overload hands its message to the
        /// socket.
        /// </summary>
        System.Action onSendMsgCallBack;
        public void SetOnSendMsgCallBack(System.Action callBack)
        {
            onSendMsgCallBack = callBack;
        }
        /// <summary>
        /// A multicast delegate. Adding the same observer twice makes it run twice per message, and
        /// each remove takes away one copy.
        /// </summary>
        NetMsgDispatcher.HandleCallBack netMsgObserver;
        public void AddNetMsgObserver(NetMsgDispatcher.HandleCallBack observer)
        {
            netMsgObserver += observer;
        }

        public void RemoveNetMsgObserver(NetMsgDispatcher.HandleCallBack observer)
        {
            netMsgObserver -= observer;
        }

        public HttpMessageManager HttpMessager
        {
            get { return httpMessager; }
        }
	}
}
