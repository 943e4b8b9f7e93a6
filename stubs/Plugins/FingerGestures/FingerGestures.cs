// Stand-in for the FingerGestures touch library: follows the device's touch and sends finger down and up and the drag gesture to the objects that hold its recognizers.
using System.Collections.Generic;
using UnityEngine;

// The library's own object, made with the first recognizer; each frame it hands the device's
// touch to every recognizer.
public class FingerGestures : MonoBehaviour
{
    public class Finger
    {
        public int Index { get; set; }
    }

    public class FingerList : List<Finger>
    {
    }

    static FingerGestures instance;
    static readonly List<DragRecognizer> recognizers = new List<DragRecognizer>();

    internal static void Add(DragRecognizer recognizer)
    {
        if (instance == null)
        {
            GameObject go = new GameObject("FingerGestures");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<FingerGestures>();
        }
        recognizers.Add(recognizer);
    }

    void Update()
    {
        recognizers.RemoveAll(r => r == null);
        if (Input.touchCount == 0)
        {
            return;
        }
        Touch touch = Input.GetTouch(0);
        foreach (DragRecognizer r in recognizers.ToArray())
        {
            r.Follow(touch);
        }
    }
}

public class FingerEvent
{
    public FingerGestures.Finger Finger { get; set; }
    public GameObject Selection { get; set; }
}

public class DiscreteGesture
{
    public FingerGestures.FingerList Fingers { get; set; }
    public GameObject Selection { get; set; }
}

// The library's numbers.
public enum ContinuousGesturePhase
{
    Started = 1,
    Updated = 2,
    Ended = 3
}

public class DragGesture
{
    public Vector2 DeltaMove { get; set; }
    public ContinuousGesturePhase Phase { get; set; }
    public GameObject Selection { get; set; }
    public Vector2 TotalMove { get; set; }
}

// Finds what a touch hits: the first collider on the main camera's ray through the touch.
public class ScreenRaycaster : MonoBehaviour
{
    internal GameObject Pick(Vector2 screenPos)
    {
        Camera cam = Camera.main;
        RaycastHit hit;
        if (cam != null && Physics.Raycast(cam.ScreenPointToRay(screenPos), out hit))
        {
            return hit.transform.gameObject;
        }
        return null;
    }
}

// Sends OnFingerDown and OnFingerUp to its object for each touch, with what the object's raycaster
// finds under the finger, and, while enabled, OnDrag with one gesture per touch that moves: Started
// at the first move, Updated at the next, Ended at release, selecting what was under the finger
// where it went down.
public class DragRecognizer : MonoBehaviour
{
    DragGesture mGesture;
    GameObject mSelection;

    void Awake()
    {
        FingerGestures.Add(this);
    }

    internal void Follow(Touch touch)
    {
        if (touch.phase == TouchPhase.Began)
        {
            mSelection = Pick(touch.position);
            mGesture = null;
            Finger("OnFingerDown", mSelection);
            return;
        }
        if (touch.phase == TouchPhase.Moved && enabled)
        {
            if (mGesture == null)
            {
                mGesture = new DragGesture { Phase = ContinuousGesturePhase.Started, Selection = mSelection };
            }
            else
            {
                mGesture.Phase = ContinuousGesturePhase.Updated;
            }
            mGesture.DeltaMove = touch.deltaPosition;
            mGesture.TotalMove = new Vector2(mGesture.TotalMove.x + touch.deltaPosition.x, mGesture.TotalMove.y + touch.deltaPosition.y);
            gameObject.SendMessage("OnDrag", mGesture, SendMessageOptions.DontRequireReceiver);
            return;
        }
        if (mGesture != null)
        {
            mGesture.DeltaMove = new Vector2(0f, 0f);
        }
        if (touch.phase == TouchPhase.Ended)
        {
            if (mGesture != null && enabled)
            {
                mGesture.Phase = ContinuousGesturePhase.Ended;
                gameObject.SendMessage("OnDrag", mGesture, SendMessageOptions.DontRequireReceiver);
            }
            mGesture = null;
            Finger("OnFingerUp", Pick(touch.position));
        }
    }

    GameObject Pick(Vector2 screenPos)
    {
        ScreenRaycaster raycaster = GetComponent<ScreenRaycaster>();
        return raycaster != null ? raycaster.Pick(screenPos) : null;
    }

    void Finger(string message, GameObject selection)
    {
        FingerEvent e = new FingerEvent { Finger = new FingerGestures.Finger(), Selection = selection };
        gameObject.SendMessage(message, e, SendMessageOptions.DontRequireReceiver);
    }
}
