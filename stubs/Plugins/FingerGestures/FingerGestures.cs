// Stand-in for the FingerGestures touch library: plain gesture and finger records that keep what is set; no input is read.
using System.Collections.Generic;
using UnityEngine;

public class FingerGestures
{
    public class Finger
    {
        public int Index { get; set; }
    }

    public class FingerList : List<Finger>
    {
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

// Only the phases the code names, with the library's numbers.
public enum ContinuousGesturePhase
{
    Started = 1,
    Ended = 3
}

public class DragGesture
{
    public Vector2 DeltaMove { get; set; }
    public ContinuousGesturePhase Phase { get; set; }
    public GameObject Selection { get; set; }
    public Vector2 TotalMove { get; set; }
}

// Finds what a touch hits in the real library; here it only exists as the component that the touch manager keeps.
public class ScreenRaycaster : MonoBehaviour
{
}

// Recognises drags in the real library; here it only exists as the component that the touch manager keeps.
public class DragRecognizer : MonoBehaviour
{
}
