using UnityEngine;

/// <summary>
/// On platforms other than Android the Java object is never created, so GetToken returns an empty
/// string there.
/// </summary>
public class FcmManager : MonoBehaviour
{
    void Start()
    {
        this.hideFlags = HideFlags.HideInInspector;
    }

    private AndroidJavaObject cls;
    private AndroidJavaObject Cls
    {
        get
        {
            if (Application.platform == RuntimePlatform.Android && cls == null)
            {
                cls = new AndroidJavaObject("com.solvelix.unity_fcm.FireBaseMessageManager");
            }
            return cls;
        }
    }


    public string GetToken()
    {
        if (Cls == null)
        {
            return string.Empty;
        }
        var token = Cls.CallStatic<string>("GetToken");

        return token;
    }

    /// <summary>
    /// Unlike GetToken this has no platform guard, so Cls is null off Android.
    /// </summary>
    public void SubscribeToTopic(string topic)
    {
        Cls.CallStatic("SubscribeToTopic", topic);
    }
}
