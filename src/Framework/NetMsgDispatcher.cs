/*
 * Routes received messages to handlers registered per message id, deferring every call until
 * Update. ReceiveNetMsg only queues; Update drains the queue in arrival order, and a message whose
 * id has no entry is dropped without notice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Framework
{
    public class NetMsgDispatcher
    {
        /// <summary>
        /// Holds one multicast delegate per id. Unregistering the last handler leaves the key with
        /// a null value, which ProcessNetMsg reports as a warning.
        /// </summary>
        Dictionary<int, HandleCallBack> netMsgHandleDict = new Dictionary<int, HandleCallBack>();
        Queue<NetMsg> msgQueue = new Queue<NetMsg>();

        public NetMsgDispatcher()
        {
            
        }

        void Start()
        {
        }

        public void Update()
        {
            ProcessNetMsg();
        }

        public delegate void HandleCallBack(NetMsg msg);

        public void RegisterMsgHandle(int id, HandleCallBack handle)
        {
            if (netMsgHandleDict.ContainsKey(id))
            {
                netMsgHandleDict[id] += handle;
            }
            else
            {
                netMsgHandleDict.Add(id, handle);
            }
        }

        public void UnRegisterMsgHandle(int id, HandleCallBack handle)
        {
            if (netMsgHandleDict.ContainsKey(id))
            {
                netMsgHandleDict[id] -= handle;
            }
        }

        public void ReceiveNetMsg(NetMsg msg)
        {
            msgQueue.Enqueue(msg);
        }

        private void ProcessNetMsg()
        {
            // Count is checked on every pass, so messages queued by a handler during this loop are
            // handled in the same call. A handler that throws ends the call, and later messages
            // stay queued for the next Update.
            while (msgQueue.Count > 0)
            {
                HandleCallBack handle = null;
                NetMsg msg = msgQueue.Dequeue();
                if (netMsgHandleDict.TryGetValue(msg.ID, out handle))
                {
                    if (handle == null)
                    {
                        Debug.LogWarning("NetMsgDispatcher handle is null !!! MessageID: " + msg.ID);
                    }
                    else
                    {
                        handle(msg);
                    }
                }
            }
        }
    }
}
