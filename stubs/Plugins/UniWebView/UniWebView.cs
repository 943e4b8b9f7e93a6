// Stand-in for the UniWebView plug-in's view component: keeps and logs the page, its insets, whether it is shown, the scripts run in it and the page's messages; draws nothing.
using System.Collections.Generic;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);

    // Listeners of the page's messages.
    public event ReceivedMessageDelegate OnReceivedMessage;

    public string page;
    public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);
    public bool shown;
    public readonly List<string> scripts = new List<string>();

    public void LoadHTMLString(string htmlString, string baseUrl)
    {
        page = htmlString;
    }

    public void Show()
    {
        shown = true;
        Debug.Log("UniWebView shown at insets " + insets.top + "," + insets.left + "," + insets.bottom + "," + insets.right + ": " + page);
    }

    public void EvaluatingJavaScript(string javaScript)
    {
        scripts.Add(javaScript);
        Debug.Log("UniWebView script " + javaScript);
    }

    // The native view sends each message of the page (a URL such as "uniwebview://close?k=v") to
    // its object by name, as UnitySendMessage does.
    void ReceivedMessage(string rawMessage)
    {
        UniWebViewMessage message = new UniWebViewMessage(rawMessage);
        Debug.Log("UniWebView message " + rawMessage);
        if (OnReceivedMessage != null)
        {
            OnReceivedMessage(this, message);
        }
    }
}
