using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using LuaInterface;

namespace Framework
{
    /// <summary>
    /// HTTP POSTs. Post starts the request; Update (NetManager pumps it each frame) hands each
    /// finished answer to its callback, so every callback runs on the main thread. The URL always
    /// comes from the caller.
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
        const float TIME_OUT_SECONDS = 10f;

        class PostTask
        {
            public HttpPostRequest request;
            public WWW www;
            public System.Diagnostics.Stopwatch clock;
        }

        List<PostTask> mRunningTasks = new List<PostTask>();

        public void Post(HttpPostRequest request)
        {
            WWWForm form = new WWWForm();
            if (request.formDict != null)
            {
                foreach (KeyValuePair<string, string> field in request.formDict)
                {
                    form.AddField(field.Key, field.Value);
                }
            }
            PostTask task = new PostTask();
            task.request = request;
            task.www = new WWW(request.url, form);
            task.clock = System.Diagnostics.Stopwatch.StartNew();
            mRunningTasks.Add(task);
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
            foreach (object key in formTable.Keys)
            {
                string field = Convert.ToString(key, CultureInfo.InvariantCulture);
                formDict[field] = Convert.ToString(formTable[field], CultureInfo.InvariantCulture);
            }
            Post(url, formDict, onPost, onTimeOut);
        }

        /// <summary>
        /// Delivers the answers that are in, in the order the requests were sent; an error or a
        /// request past its time goes to onTimeOut.
        /// </summary>
        public void Update()
        {
            foreach (PostTask task in mRunningTasks.ToArray())
            {
                if (task.www.isDone)
                {
                    mRunningTasks.Remove(task);
                    if (string.IsNullOrEmpty(task.www.error))
                    {
                        task.request.onPost?.Invoke(task.www.text);
                    }
                    else
                    {
                        LogUtil.LogWarning("http post error: " + task.www.error + " " + task.request.url);
                        task.request.onTimeOut?.Invoke();
                    }
                }
                else if (task.clock.Elapsed.TotalSeconds >= TIME_OUT_SECONDS)
                {
                    mRunningTasks.Remove(task);
                    LogUtil.LogWarning("http post time out: " + task.request.url);
                    task.request.onTimeOut?.Invoke();
                }
            }
        }
    }
}
