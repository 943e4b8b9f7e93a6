/*
 * Pans the main-scene camera by touch drag. SetEnable subscribes to TouchManager drag gestures,
 * and each Update moves idealPos against the drag along the camera's own right and up axes. It
 * then clamps idealPos to the bounds of the BoxCollider on the object named BoundaryName and eases
 * the camera toward it. Start must find that object, since it reads its collider right away.
 */
using UnityEngine;

public class MainSceneCameraCtrl : LogicComponent
{
	/// <summary>
	/// Name of the scene object whose BoxCollider bounds define where the camera may go.
	/// </summary>
	public static readonly string BoundaryName = "Camera Motion Boundaries";
	
	public float sensitivity = 0.05f;
	public float smoothSpeed = 10f;   // It applays only when != 0
	
	private BoxCollider mMoveArea;
	private GameObject mBoundary;
	private Vector3 idealPos;
    private DragGestureEvent dragGesture;
    private bool dragEnable = false;

	void Start()
	{
		// Starts at the current position, so the first frame does not jump.
		idealPos = myCachedTransform.position;
		mBoundary = GameObject.Find(BoundaryName);
		mMoveArea = mBoundary.GetComponent<BoxCollider>();
	}


	void Update()
    {
        if (dragGesture != null)
        {
            if (dragGesture.DeltaMove().SqrMagnitude() > 0f)
            {
                // Apply that transform on input 
                Vector2 v2 = (sensitivity * dragGesture.DeltaMove());
                // Right and up are the camera's own axes, so panning follows its orientation. A
                // delta of (100, 0) with sensitivity 0.05 gives 5 units along right, which is
                // subtracted, so the camera moves opposite to the finger.
                Vector3 v = v2.x * myCachedTransform.right + v2.y * myCachedTransform.up;
                idealPos -= v;
            }
        }

        // The clamp runs every frame, even without a drag, so a camera outside the box is pulled
        // back in.
        idealPos = ConstrainToMoveArea(idealPos);

        // Applies smoothing if needed
        if (smoothSpeed > 0f)
        {
            //We normalize the speed to let sensitivity factor act as it is set whether the game is on Low FPS, High FPS or Second Attack FPS
            //Could apply to the Time.deltaTime
            myCachedTransform.position = Vector3.Lerp(myCachedTransform.position, idealPos, Time.deltaTime * smoothSpeed);
        }
        else
        {
            myCachedTransform.position = idealPos;
        }
    }

    public Vector3 ConstrainToMoveArea(Vector3 p)
    {
        // Without a collider the position is not clamped at all.
        if (mMoveArea)
        {
            Vector3 lb = mMoveArea.bounds.min;
            Vector3 rt = mMoveArea.bounds.max;
            p.x = Mathf.Clamp(p.x, lb.x, rt.x);
            p.y = Mathf.Clamp(p.y, lb.y, rt.y);
            p.z = Mathf.Clamp(p.z, lb.z, rt.z);                        
        }
        return p;
    }

    /// <summary>
    /// The observer is added or removed only on a state change, so repeated calls don't register it
    /// twice; EnableDragEvent is forwarded every time.
    /// </summary>
    public void SetEnable(bool enable)
    {
        if (dragEnable != enable)
        {
            if (enable)
                TouchManager.Instance().AddGestureEventObserver(DragEventObserver);
            else
                TouchManager.Instance().RemoveGestureEventObserver(DragEventObserver);
            dragEnable = enable;
        }
        TouchManager.Instance().EnableDragEvent(enable);
    }

    /// <summary>
    /// The Ended phase clears dragGesture, so Update stops applying deltas, though the easing
    /// continues.
    /// </summary>
    private void DragEventObserver(TouchEventBase dragEvent)
    {
        DragGestureEvent dragGesture1 = (dragEvent as DragGestureEvent);
        dragGesture = (dragGesture1.Phase() == ContinuousGesturePhase.Ended) ? null : dragGesture1;
    }
}
