using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs C# actions from coroutines for code that is not a MonoBehaviour itself. Lives on its own
/// "CoroutineCS" object, kept across scene loads.
/// </summary>
public class CoroutineCS : MonoBehaviour
{
    private static CoroutineCS mInstance = null;

    public static CoroutineCS Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject("CoroutineCS");
                DontDestroyOnLoad(go);
                mInstance = go.AddComponent<CoroutineCS>();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Calls action once the current frame has finished (after every Update and LateUpdate).
    /// </summary>
    public void RunOnEndOfFrame(Action action)
    {
        StartCoroutine(EndOfFrame(action));
    }

    IEnumerator EndOfFrame(Action action)
    {
        yield return new WaitForEndOfFrame();
        action();
    }
}
