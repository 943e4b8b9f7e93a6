/*
 * Wraps a Java messaging class on Android so the game can read the device's push token and
 * subscribe to a topic. On other platforms both calls do nothing, and the token is an empty
 * string.
 */
using UnityEngine;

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
            // Created lazily and only on Android. Elsewhere it stays null, which GetToken and
            // SubscribeToTopic check before making any call.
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
    /// Like GetToken this does nothing off Android, where Cls is null.
    /// </summary>
    public void SubscribeToTopic(string topic)
    {
        if (Cls == null)
        {
            return;
        }
        Cls.CallStatic("SubscribeToTopic", topic);
    }
}
