// Stand-in for NGUI's EventDelegate: a callback, or a method named on a target, kept in a List<EventDelegate> and run in order by Execute.
using System.Collections.Generic;
using UnityEngine;

// Serializable as NGUI's is: a copy made by Instantiate keeps the target, remapped to the copy's
// component, and the method name; a callback made in code is not copied.
[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    MonoBehaviour mTarget;
    string mMethodName;
    Callback mCallback;
    internal bool oneShot;

    internal EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    // An entry with the same callback is not added twice; the existing entry is returned.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        EventDelegate existing = list.Find(d => Equals(d.mCallback, callback));
        if (existing != null)
        {
            return existing;
        }
        EventDelegate del = new EventDelegate(callback);
        del.oneShot = oneShot;
        list.Add(del);
        return del;
    }

    // Removes the entry made for this callback; true if there was one.
    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        return list.RemoveAll(d => Equals(d.mCallback, callback)) > 0;
    }

    // Replaces the list's contents with the one callback (UITweener.SetOnFinished).
    internal static void Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    // Runs every entry in order; one-shot entries are removed before they run. Entries added
    // while it runs are run in the same pass.
    internal static void Execute(List<EventDelegate> list)
    {
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del.oneShot)
            {
                list.RemoveAt(i);
            }
            else
            {
                ++i;
            }
            if (del.mCallback == null)
            {
                del.mCallback = (Callback)System.Delegate.CreateDelegate(typeof(Callback), del.mTarget, del.mMethodName);
            }
            del.mCallback();
        }
    }
}
