using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using LuaInterface;

namespace Framework
{
    /// <summary>
    /// HTTP POST queue. Post only queues the request; Update (NetManager pumps it each frame) sends
    /// the queued requests with WWW and hands each finished answer to its callback, so every
    /// callback runs on the main thread. The URL always comes from the caller.
    /// </summary>
    public class HttpMessageManager
    {
        /// <summary>
        /// Gets the response text of a request that finished without error.
        /// </summary>
        public delegate void OnPostCallBack(string response);

        /// <summary>
        /// Seconds a request may wait for its answer. After that it is dropped and its onTimeOut
        /// runs, as it does for a request that ends in error. Measured in real time, not game time.
        /// </summary>
        public const float TIME_OUT_SECONDS = 10f;

        class PostTask
        {
            public HttpPostRequest request;
            public WWW www;
            public System.Diagnostics.Stopwatch clock;
        }

        Queue<HttpPostRequest> mWaitingRequests = new Queue<HttpPostRequest>();
        List<PostTask> mRunningTasks = new List<PostTask>();

        public HttpMessageManager()
        {
        }

        public void Post(HttpPostRequest request)
        {
            if (request == null)
            {
                LogUtil.LogError("HttpMessageManager.Post: request is null");
                return;
            }
            mWaitingRequests.Enqueue(request);
        }

        public void Post(string url, Dictionary<string, string> formDict, OnPostCallBack onPost, Action onTimeOut)
        {
            HttpPostRequest request = new HttpPostRequest();
            request.url = url;
            request.formDict = formDict;
            request.onPost = onPost;
            request.onTimeOut = onTimeOut;
            Post(request);
        }

        /// <summary>
        /// The Lua table's keys become the form's field names and its values their text.
        /// </summary>
        public void Post(string url, LuaTable formTable, OnPostCallBack onPost, Action onTimeOut)
        {
            Dictionary<string, string> formDict = new Dictionary<string, string>();
            if (formTable != null)
            {
                foreach (object key in formTable.Keys)
                {
                    string field = Convert.ToString(key, CultureInfo.InvariantCulture);
                    object value = formTable[field];
                    formDict[field] = value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
                }
            }
            Post(url, formDict, onPost, onTimeOut);
        }

        /// <summary>
        /// Starts every queued request, then delivers the answers that are in, in the order the
        /// requests were sent.
        /// </summary>
        public void Update()
        {
            while (mWaitingRequests.Count > 0)
            {
                HttpPostRequest request = mWaitingRequests.Dequeue();
                PostTask task = StartTask(request);
                if (task == null)
                {
                    CallTimeOut(request);
                }
                else
                {
                    mRunningTasks.Add(task);
                }
            }

            int i = 0;
            while (i < mRunningTasks.Count)
            {
                PostTask task = mRunningTasks[i];
                if (task.www.isDone)
                {
                    mRunningTasks.RemoveAt(i);
                    FinishTask(task);
                }
                else if (task.clock.Elapsed.TotalSeconds >= TIME_OUT_SECONDS)
                {
                    mRunningTasks.RemoveAt(i);
                    LogUtil.LogWarning("http post time out: " + task.request.url);
                    task.www.Dispose();
                    CallTimeOut(task.request);
                }
                else
                {
                    i++;
                }
            }
        }

        PostTask StartTask(HttpPostRequest request)
        {
            if (string.IsNullOrEmpty(request.url))
            {
                LogUtil.LogError("http post without url");
                return null;
            }

            try
            {
                WWWForm form = new WWWForm();
                if (request.formDict != null)
                {
                    foreach (KeyValuePair<string, string> field in request.formDict)
                    {
                        form.AddField(field.Key, field.Value == null ? string.Empty : field.Value);
                    }
                }

                PostTask task = new PostTask();
                task.request = request;
                task.www = new WWW(request.url, form);
                task.clock = System.Diagnostics.Stopwatch.StartNew();
                return task;
            }
            catch (Exception exception)
            {
                LogUtil.LogException(exception);
                return null;
            }
        }

        void FinishTask(PostTask task)
        {
            string error = task.www.error;
            string text = string.IsNullOrEmpty(error) ? task.www.text : null;
            task.www.Dispose();

            if (!string.IsNullOrEmpty(error))
            {
                LogUtil.LogWarning("http post error: " + error + " " + task.request.url);
                CallTimeOut(task.request);
                return;
            }

            if (task.request.onPost != null)
            {
                // A throwing callback is logged so that the other answers are still delivered.
                try
                {
                    task.request.onPost(text);
                }
                catch (Exception exception)
                {
                    LogUtil.LogException(exception);
                }
            }
        }

        void CallTimeOut(HttpPostRequest request)
        {
            if (request.onTimeOut != null)
            {
                try
                {
                    request.onTimeOut();
                }
                catch (Exception exception)
                {
                    LogUtil.LogException(exception);
                }
            }
        }
    }
}
