/*
 * Bundles one HTTP POST job: target url, form fields, a result callback and a timeout callback.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Framework{
public class HttpPostRequest
{
    public string url;
    public Dictionary<string, string> formDict;
    public HttpMessageManager.OnPostCallBack onPost;
    public System.Action onTimeOut;
}
}
