using UnityEngine;

/// <summary>
/// The game's in-app web view, over the UniWebView plug-in's pieces. The native view that would
/// render the page is not part of this build: the view keeps what it was given (the page, the
/// insets from the screen edges, whether it is shown, the last alert and the last message from the
/// page) and reports each step in the log; nothing is drawn.
/// </summary>
public class WebView : MonoBehaviour
{
    // Kept for Lua, which reads and sets it; the view itself does not use it.
    public GameObject cubePrefab;

    private string mHtml = null;
    private UniWebViewEdgeInsets mInsets = new UniWebViewEdgeInsets(0, 0, 0, 0);
    private bool mShown = false;
    private string mLastAlert = null;
    private UniWebViewMessage mLastMessage;

    /// <summary>
    /// Loads the page and shows the view inset by the given margins (in points) from the screen's
    /// top, left, bottom and right edges.
    /// </summary>
    public void LoadHtml(string html, int top, int left, int bottom, int right)
    {
        mHtml = html;
        UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(top, left, bottom, right);
        if (!insets.Equals(mInsets))
        {
            mInsets = insets;
            Debug.Log("WebView insets " + top + "," + left + "," + bottom + "," + right);
        }
        mShown = true;
        Debug.Log("WebView load " + (html == null ? "" : html));
    }

    /// <summary>
    /// Shows (or, with show false, dismisses) an alert in the page with the given time value.
    /// Needs a loaded page.
    /// </summary>
    public void ShowAlertInWebview(float time, bool show)
    {
        if (!mShown)
        {
            LogUtil.LogWarning("WebView: no page shown for the alert");
            return;
        }
        mLastAlert = show ? time.ToString() : null;
        Debug.Log(show ? "WebView alert " + mLastAlert : "WebView alert dismissed");
    }

    /// <summary>
    /// The plug-in's message from the page, a url such as "uniwebview://close?k=v". "close" hides
    /// the view; every other message is kept and logged for the game.
    /// </summary>
    public void ReceivedMessage(string rawMessage)
    {
        mLastMessage = new UniWebViewMessage(rawMessage);
        if (mLastMessage.path == null)
        {
            return;
        }
        Debug.Log("WebView message " + mLastMessage.path);
        if (mLastMessage.path == "close")
        {
            mShown = false;
            mLastAlert = null;
        }
    }
}
