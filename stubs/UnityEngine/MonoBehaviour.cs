// Stand-in for UnityEngine's MonoBehaviour and coroutines: routines are stepped by PlayerLoop each frame.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (destroyed || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return PlayerLoop.StartRoutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)PlayerLoop.FindMethod(GetType(), methodName, 0).Invoke(this, null));
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine.done = true;
        }

        public void StopAllCoroutines()
        {
            PlayerLoop.StopRoutines(this);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal object waitFor;
        internal int yieldFrame;
        internal float resumeTime;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Resumes the coroutine after LateUpdate of the frame (PlayerLoop's end-of-frame pass).
    public sealed class WaitForEndOfFrame
    {
    }

    /// <summary>
    /// Has no members here, unlike Unity's, which reports isDone and progress; a coroutine yielding
    /// one resumes on the next frame in this stub, not when it completes.
    /// </summary>
    public class AsyncOperation
    {
    }
}
