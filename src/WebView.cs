using UnityEngine;

/// <summary>
/// The game's in-app web view (UniWebView's demo script names). The native view that would render
/// the page is not part of this build: each step is reported in the log; nothing is drawn.
/// </summary>
public class WebView : MonoBehaviour
{
    // Kept for Lua, which reads and sets it; the view itself does not use it.
    public GameObject cubePrefab;

    /// <summary>
    /// Loads the page and shows the view inset by the given margins (in points) from the screen's
    /// top, left, bottom and right edges.
    /// </summary>
    public void LoadHtml(string html, int top, int left, int bottom, int right)
    {
        Debug.Log("WebView load " + html + " insets " + top + "," + left + "," + bottom + "," + right);
    }

    /// <summary>
    /// Shows (or, with show false, dismisses) an alert in the page with the given time value.
    /// </summary>
    public void ShowAlertInWebview(float time, bool show)
    {
        Debug.Log(show ? "WebView alert " + time : "WebView alert dismissed");
    }
}
