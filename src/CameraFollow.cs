/*
 * Moves the main camera along X, either chasing a target object or following a horizontal touch
 * drag, and keeps it between the "end_enemy" and "end_player" marker objects. Each frame Update
 * calls FollowTarget, which eases toward the target's X while auto mode is on, and then TestDrag
 * when dragging is enabled. A drag turns auto mode off, and it comes back after a cooldown. Camera
 * moves go through ReSetCameraPosition, which, once SetCameraMoveList has loaded a path, takes Y
 * and Z from that path at the camera's X. SetCamerLimit must run before following, dragging or
 * SetCameraPosition, because those read the marker objects without checking for null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class CameraFollow : MonoBehaviour
{

    //摄像机 完全跟随
    //摄像机 跟随X轴自动移动
    //摄像机 初始完全跟随 -> X轴跟随
    //摄像机 初始完全跟随 -> 无跟随-> X轴跟随
    public static CameraFollow _instance;

    public float sensitivity = 0.05f;
    /// <summary>
    /// TestDrag uses this as a per-second lerp rate, clamped to 0..1 each frame; zero or below
    /// skips smoothing, so the camera jumps straight to idealPos.
    /// </summary>
    public float smoothSpeed = 10f;   // It applays only when != 0
    /// <summary>
    /// While true, FollowTarget chases go_firstTarget; TestDrag clears it during a drag and sets it
    /// again after fDragCDTime seconds.
    /// </summary>
    private bool bIsAuto = true;

    private GameObject go_firstTarget;
    /// <summary>
    /// The camera's local position at Awake; FollowTarget uses the start smoothing factor only
    /// while the camera is still at this spot.
    /// </summary>
    public Vector3 vec_orgCameraPos;

    private float fCamerSmoothStart;  //摄像机跟随目标 开始时的 平滑速度
    private float fCamerSmoothNormal; //摄像机跟随目标 平滑速度

    /// <summary>
    /// Filled by SetCameraMoveList; ReSetCameraPosition uses it only when it holds two or more
    /// points.
    /// </summary>
    private List<Vector3> m_MoveList; //X轴[升序]的点集合

    private bool dragEnable = false; // 拖拽相机开关
    private DragGestureEvent dragGesture;

    /// <summary>
    /// Position the camera is eased toward; FollowTarget and the drag steps write it, and
    /// ReSetCameraPosition copies the path's Y and Z into it.
    /// </summary>
    private Vector3 idealPos;
    /// <summary>
    /// Seconds counted since the drag gesture ended; when it reaches fDragCDTime, auto-follow
    /// resumes.
    /// </summary>
    private float fDragCDTimeTmp;
    private float fDragCDTime;

    GameObject endEnemy;
    GameObject endPlayer;

    private Transform mainCameraTransform;

    void Awake() //初始化、记录相机初始位置
    {
        _instance = this;

        vec_orgCameraPos = new Vector3(0f, 0f, 0f);
        fCamerSmoothStart = 0f;
        fCamerSmoothNormal = 0f;

        // Camera.main looks cameras up by the "MainCamera" tag, so the object named "Main Camera"
        // is retagged before its position is read.
        GameObject goCamera = GameObject.Find("Main Camera");
        if (goCamera != null)
        {
            goCamera.tag = "MainCamera";
            if (Camera.main != null)
                vec_orgCameraPos = Camera.main.transform.localPosition;
        }
    }

    /// <summary>
    /// endEnemy is the low-X (left) bound and endPlayer the high-X (right) bound, as used here and
    /// in ConstrainToMoveArea; out-of-range positions are only logged.
    /// </summary>
    public void SetCamerLimit()
    {
        endEnemy = GameObject.Find("end_enemy");
        if (endEnemy == null)
        {
            Debug.LogError("not found end_enemy ");
        }

        endPlayer = GameObject.Find("end_player");
        if (endPlayer == null)
        {
            Debug.LogError("not found end_player ");
        }

        if (Camera.main.transform.localPosition.x > endPlayer.transform.localPosition.x)
        {
            Debug.LogError("主摄像机在 endPlayer的右侧 超过控制区域");
        }

        if (Camera.main.transform.localPosition.x < endEnemy.transform.localPosition.x)
        {
            Debug.LogError("主摄像机在 endEnemy的左侧 超过控制区域");
        }
    }

    public void SetCamerTarget(GameObject targetObj)
    {
        go_firstTarget = targetObj;
    }

    /// <summary>
    /// Unlike SetCamerTarget, this also turns auto mode back on, which ends any wait after a drag.
    /// </summary>
    public void SetCameraTargetImmediate(GameObject targetObj)
    {
        go_firstTarget = targetObj;
        bIsAuto = true;
    }

    public void SetCamerSmoothStart(float f)
    {
        fCamerSmoothStart = f;
    }

    public void SetCamerSmoothNormal(float f)
    {
        fCamerSmoothNormal = f;
    }

    public void SetCamerDragCDTime(float f)
    {
        fDragCDTime = f;
    }

    /// <summary>
    /// Input is colon-separated "x,y,z" points, parsed with the invariant culture after outer
    /// colons are trimmed; for example "0,5,-10:20,8,-12" gives two points. With fewer than two
    /// entries the old list stays in place and the camera is not moved.
    /// </summary>
    public void SetCameraMoveList(string str)
    {
        // 预先记录下相机的位置
        idealPos = this.camera.transform.position;

        // Cached here because ReSetCameraPosition writes through it, and Update may not have run
        // yet.
        mainCameraTransform = Camera.main.transform;
        string[] strRaw = str.Trim(':').Split(':');
        if (strRaw.Length < 2)
        {
            return;
        }
        m_MoveList = new List<Vector3>();
        string[] aa;

        for (int i = 0; i < strRaw.Length; i++)
        {
            aa = strRaw[i].Split(',');
            // Each entry needs three comma-separated numbers; fewer parts throw
            // IndexOutOfRangeException, and text that is not a number makes float.Parse throw
            // FormatException.
            Vector3 tmp = new Vector3(float.Parse(aa[0], CultureInfo.InvariantCulture), float.Parse(aa[1], CultureInfo.InvariantCulture), float.Parse(aa[2], CultureInfo.InvariantCulture));
            m_MoveList.Add(tmp);
        }

        ReSetCameraPosition(idealPos);
    }

    /// <summary>
    /// Only when X lies strictly between the first and last points' X does the position get Y and Z
    /// interpolated along the segment that contains it. Example with points (0,5,-10) and
    /// (20,8,-12) and x=5: toIndex is 1, f = 5/20 = 0.25, and the result is (5, 5.75, -10.5). With
    /// no path, or X outside it, the position is applied unchanged.
    /// </summary>
    private void ReSetCameraPosition(Vector3 position)
    {
        if (m_MoveList != null && m_MoveList.Count > 1)
        {
            if (position.x > m_MoveList[0].x)
            {
                if (position.x < m_MoveList[m_MoveList.Count - 1].x)
                {
                    int toIndex = 1;

                    for (; toIndex < m_MoveList.Count; toIndex++)
                    {
                        if (position.x < m_MoveList[toIndex].x)
                        {
                            break;
                        }
                    }

                    // Because position.x is below the last point's X, the search stops at the last
                    // index at the latest.
                    if (toIndex < m_MoveList.Count)
                    {
                        float f = (position.x - m_MoveList[toIndex - 1].x) / (m_MoveList[toIndex].x - m_MoveList[toIndex - 1].x);
                        position = Vector3.Lerp(m_MoveList[toIndex - 1], m_MoveList[toIndex], f);
                        idealPos.y = position.y;
                        idealPos.z = position.z;
                    }
                    // 根据相机位置计算出的点更新idealPos。当关闭相机Drag的时候，我们就会用这点来差值摄像机的位置
                }
            }
        }

        mainCameraTransform.position = position;      
    }


    /// <summary>
    /// FollowTarget runs first, so on the frame a drag starts both may move the camera; TestDrag
    /// then clears bIsAuto for the frames that follow.
    /// </summary>
    void Update()
    {
        if (Camera.main != null)
        {
            mainCameraTransform = Camera.main.transform;
            FollowTarget();
            if (dragEnable) TestDrag();
        }
    }

    private void FollowTarget()
    {
        //摄像机最靠右的位置不超过END_player
        
        if (!bIsAuto || go_firstTarget == null)
        {
            return;
        }
        // Only X follows the target; Y and Z stay at the camera's own values.
        Vector3 v3Target = new Vector3(go_firstTarget.transform.localPosition.x, mainCameraTransform.localPosition.y, mainCameraTransform.localPosition.z);

        if (mainCameraTransform != null)
        {
            // If the camera or the target is outside the marker range, nothing moves this frame;
            // the camera is not pulled back inside.
            if (mainCameraTransform.localPosition.x > endPlayer.transform.localPosition.x || mainCameraTransform.localPosition.x < endEnemy.transform.localPosition.x)
            {
                return;
            }

            if (go_firstTarget.transform.localPosition.x > endPlayer.transform.localPosition.x || go_firstTarget.transform.localPosition.x < endEnemy.transform.localPosition.x)
            {
                return;
            }

			// Once the camera has moved off vec_orgCameraPos, the normal smoothing factor is used
			// instead.
			if (mainCameraTransform.localPosition == vec_orgCameraPos) 
			{//在刚开始时 摄像机从0方向往目标看 过程较快
				// Lerp clamps t to 0..1. For example, deltaTime 0.02 and speed 5 give t = 0.1, so
				// a camera at x=0 with its target at x=10 gets idealPos.x = 1.
				idealPos = Vector3.Lerp(mainCameraTransform.localPosition, v3Target, Time.deltaTime * fCamerSmoothStart);
                ReSetCameraPosition(idealPos);
			}
			else 
			{//目标追击相机 若相机与目标距离较远 则相机移动快速
				idealPos = Vector3.Lerp(mainCameraTransform.localPosition, v3Target, Time.deltaTime * fCamerSmoothNormal);
                ReSetCameraPosition(idealPos);
			}
        }
    }

    /// <summary>
    /// During a drag, idealPos moves against the horizontal drag delta scaled by sensitivity: a
    /// delta of 100 with sensitivity 0.05 lowers idealPos.x by 5. After the gesture ends, the
    /// camera keeps easing toward idealPos for fDragCDTime seconds and then hands control back to
    /// FollowTarget.
    /// </summary>
    private void TestDrag()
    {
        if (dragGesture != null)
        {
            if (dragGesture.DeltaMove().SqrMagnitude() > 0f)
            {
                // Apply that transform on input 
                Vector2 v2 = (sensitivity * dragGesture.DeltaMove());
                Vector3 v = v2.x * Vector3.right;
                idealPos -= v;
            }
            // Set on every drag frame, so the cooldown always counts from the moment the finger is
            // released.
            bIsAuto = false;
            fDragCDTimeTmp = 0f;
            idealPos = ConstrainToMoveArea(idealPos);
            Vector3 newPos = idealPos;

            // Applies smoothing if needed
            if (smoothSpeed > 0f)
            {
                // We normalize the speed to let sensitivity factor act as it is set whether the game is on Low FPS, High FPS or Second Attack FPS
                // Could apply to the Time.deltaTime
                float sp = Mathf.Clamp01(Time.deltaTime * smoothSpeed);
                newPos = Vector3.Lerp(mainCameraTransform.position, idealPos, sp);
            }
            ReSetCameraPosition(newPos);
        }
        else
        {
            if (!bIsAuto)
            {
                // During the cooldown the camera keeps settling on the last dragged idealPos
                // before auto-follow takes over.
                if (fDragCDTimeTmp < fDragCDTime)
                {
                    fDragCDTimeTmp += Time.deltaTime;

                    idealPos = ConstrainToMoveArea(idealPos);
                    Vector3 newPos = idealPos;

                    // Applies smoothing if needed
                    if (smoothSpeed > 0f)
                    {
                        float sp = Mathf.Clamp01(Time.deltaTime * smoothSpeed);
                        newPos = Vector3.Lerp(mainCameraTransform.position, idealPos, sp);
                    }

                    ReSetCameraPosition(newPos);
                }
                else
                {
                    fDragCDTimeTmp = 0f;
                    bIsAuto = true;
                }
            }
        }
    }

    /// <summary>
    /// Jumps the camera's X to the named object's X, clamped to the marker range, and keeps Y and
    /// Z; there is no smoothing and no path lookup. It returns quietly when no object has that
    /// name, and needs mainCameraTransform already cached by Update or SetCameraMoveList.
    /// </summary>
    public void SetCameraPosition(string targetName)
    {
        GameObject target = GameObject.Find(targetName);
        if (!target)
        {
            return;
        }

        Vector3 CameraCurr = mainCameraTransform.localPosition;
        float fx = target.transform.localPosition.x;
        if (fx >= endPlayer.transform.localPosition.x)
        {
            fx = endPlayer.transform.localPosition.x;
        }
        else if (fx <= endEnemy.transform.localPosition.x)
        {
            fx = endEnemy.transform.localPosition.x;
        }
        mainCameraTransform.localPosition = new Vector3(fx, CameraCurr.y, CameraCurr.z);
    }

    /// <summary>
    /// Clamps only X, between the markers' world X positions; Y and Z pass through.
    /// </summary>
    public Vector3 ConstrainToMoveArea(Vector3 p)
    {
        Vector3 v3LT = endEnemy.transform.position;
        Vector3 v3RB = endPlayer.transform.position;

        p.x = Mathf.Clamp(p.x, v3LT.x, v3RB.x);

        return p;
    }

    /// <summary>
    /// The observer is added or removed only when the state changes, so repeated calls don't
    /// register it twice; EnableDragEvent is forwarded on every call.
    /// </summary>
    public void SetDragEnable(bool enable)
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
    /// The Ended phase clears dragGesture, which switches TestDrag into its cooldown branch.
    /// </summary>
    private void DragEventObserver(TouchEventBase dragEvent)
    {
        DragGestureEvent dragGesture1 = (dragEvent as DragGestureEvent);
        dragGesture = (dragGesture1.Phase() == ContinuousGesturePhase.Ended) ? null : dragGesture1;
    }
}
