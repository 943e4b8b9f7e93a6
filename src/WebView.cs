using UnityEngine;

/// <summary>
/// The game's in-app web view (UniWebView's demo script names), shown in a UniWebView on the same
/// object.
/// </summary>
public class WebView : MonoBehaviour
{
    // Kept for Lua, which reads and sets it; the view itself does not use it.
    public GameObject cubePrefab;

    private UniWebView mView;

    void Awake()
    {
        mView = gameObject.AddComponent<UniWebView>();
    }

    /// <summary>
    /// Loads the page and shows the view inset by the given margins (in points) from the screen's
    /// top, left, bottom and right edges.
    /// </summary>
    public void LoadHtml(string html, int top, int left, int bottom, int right)
    {
        mView.insets = new UniWebViewEdgeInsets(top, left, bottom, right);
        mView.LoadHTMLString(html, "");
        mView.Show();
    }

    /// <summary>
    /// Shows (or, with show false, dismisses) an alert in the page with the given time value.
    /// </summary>
    public void ShowAlertInWebview(float time, bool show)
    {
        mView.EvaluatingJavaScript(show ? "showAlert(" + time + ")" : "dismissAlert()");
    }
}
