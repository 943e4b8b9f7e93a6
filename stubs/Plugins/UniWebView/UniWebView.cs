// Stand-in for the UniWebView plug-in's view component: keeps and logs the page, its insets, whether it is shown, the scripts run in it and the page's messages; draws nothing.
using System.Collections.Generic;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    public delegate void MessageHandler(UniWebView view, UniWebViewMessage message);

    // Listeners of the page's messages.
    public event MessageHandler OnMessage;

    public string page;
    public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);
    public bool shown;
    public readonly List<string> scripts = new List<string>();

    public void LoadPage(string html)
    {
        page = html;
    }

    public void Show()
    {
        shown = true;
        Debug.Log("UniWebView shown at insets " + insets.top + "," + insets.left + "," + insets.bottom + "," + insets.right + ": " + page);
    }

    public void RunScript(string script)
    {
        scripts.Add(script);
        Debug.Log("UniWebView script " + script);
    }

    // The native view sends each message of the page (a URL such as "uniwebview://close?k=v") to
    // its object by name, as UnitySendMessage does.
    void PageMessage(string rawMessage)
    {
        UniWebViewMessage message = new UniWebViewMessage(rawMessage);
        Debug.Log("UniWebView message " + message.path + " " + string.Join(" ", message.args));
        if (OnMessage != null)
        {
            OnMessage(this, message);
        }
    }
}
