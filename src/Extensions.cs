/*
 * Static helpers for NGUI/Unity scenes: hierarchy searches by name or component, input listeners
 * attached on demand with one per object, restarts for animation, particle and trail components,
 * conversions between world, screen and NGUI root coordinates, and a few point tests. The
 * coordinate helpers share one lazily cached UIRoot. Screen and NGUI positions differ by a
 * half-screen origin shift and the root's pixelSizeAdjustment, so WorldToNGUI and NGUIToWorld run
 * the screen and NGUI steps in opposite orders.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public static class Extensions
{

    /// <summary>
    /// Deep search by name below trans; trans itself is not matched. Returns the first hit's
    /// GameObject or null.
    /// </summary>
    public static GameObject FindChild(Transform trans, string name)
    {
        Transform child = FindInAllChild<Transform>(trans, name);
        if (child == null)
        {
            return null;
        }
        else
        {
            return child.gameObject;
        }
    }

    /// <summary>
    /// Checks only direct children, not trans itself or deeper levels; the order follows sibling
    /// index.
    /// </summary>
    public static List<T> FindChilds<T>(this Transform trans) where T : Component
    {
        List<T> result = new List<T>();
        for (int i = 0; i < trans.childCount; i++)
        {
            T t = trans.GetChild(i).GetComponent<T>();
            if (t != null)
            {
                result.Add(t);
            }
        }

        return result;
    }

    /// <summary>
    /// Pre-order walk that includes trans itself and inactive children, since GetComponent and
    /// childCount do not skip them.
    /// </summary>
    public static List<T> FindAllChild<T>(this Transform trans) where T : Component
    {
        List<T> result = new List<T>();

        FindChilds<T>(trans, ref result);
        return result;
    }

    private static void FindChilds<T>(Transform trans, ref List<T> result) where T : Component
    {
        T t = trans.GetComponent<T>();
        if (t != null)
        {
            result.Add(t);
        }

        for (int i = 0; i < trans.childCount; i++)
        {
            FindChilds<T>(trans.GetChild(i), ref result);
        }
    }

    public static T FindInAllChild<T>(this Transform trans, string childName) where T : Component
    {
        return DoFindInAllChild<T>(trans, childName);
    }

    // trans transform下寻找deep层次的childName
    private static T DoFindInAllChild<T>(Transform trans, string name) where T : Component
    {
        // Direct children are checked first at each level. If a child with the name exists but
        // lacks T, null is returned at once without searching below it.
        Transform t = trans.FindChild(name);
        if (t != null)
        {
            return t.GetComponent<T>();
        }

        // Depth-first into each child in sibling order; the first non-null result wins.
        for (int i = 0; i < trans.childCount; i++)
        {
            T c = DoFindInAllChild<T>(trans.GetChild(i), name);
            if (c != null)
            {
                return c;
            }
        }

        return null;
    }

    public static Transform[] FindAllChildWithComponent(this Transform trans, string componentName)
    {
        List<Transform> transList = new List<Transform>();
        // The true flag includes inactive objects, and the array also contains trans itself.
        Transform[] allTransform = trans.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < allTransform.Length; i++)
        {
            // Lookup by type name string, so componentName must match the component's class name.
            Component c = allTransform[i].GetComponent(componentName);
            if (c != null)
            {
                transList.Add(allTransform[i]);
            }
        }

        return transList.ToArray();
    }

    /// <summary>
    /// Unlike the GameObject-returning FindChild above, this searches only direct children (or a
    /// path) through Transform.FindChild.
    /// </summary>
    public static T FindChild<T>(this Transform trans, string childName) where T : Component
    {
        Transform t = trans.FindChild(childName);
        if (t == null)
        {
            return null;
        }

        T comp = t.GetComponent<T>();
        return comp;
    }

    /// <summary>
    /// 设置某个gameobject下面所有子节点的Layer
    /// </summary>
    public static void Layer(this GameObject go, int layer)
    {
        // Includes go itself and inactive descendants.
        Transform[] comps = go.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < comps.Length; i++)
        {
            comps[i].gameObject.layer = layer;
        }
    }

    /// <summary>
    /// Reuses an existing listener or adds one. The handler is assigned, not added, so it replaces
    /// any earlier Click handler on that object; the press, up, long-press, drag and tooltip
    /// helpers below follow the same pattern.
    /// </summary>
    public static UIMouseClick MouseClick(this Component widget, EventHandler<UIEventArgs> handler)
    {
        UIMouseClick listener = widget.GetComponent<UIMouseClick>();
        if (listener == null)
        {
            listener = widget.gameObject.AddComponent<UIMouseClick>();
        }

        listener.Click = handler;
        return listener;
    }

    public static UIMousePress MousePress(this Component widget, EventHandler<MousePressArgs> handler)
    {
        UIMousePress listener = widget.GetComponent<UIMousePress>();
        if (listener == null)
        {
            listener = widget.gameObject.AddComponent<UIMousePress>();
        }

        listener.Press = handler;
        return listener;
    }

    public static UIMouseUP MouseUP(this Component widget, EventHandler<MousePressArgs> handler)
    {
        UIMouseUP listener = widget.GetComponent<UIMouseUP>();
        if (listener == null)
        {
            listener = widget.gameObject.AddComponent<UIMouseUP>();
        }

        listener.Press = handler;
        return listener;
    }

    public static UIMouseLongPress MouseLongPress(this Component widget, EventHandler<UIEventArgs> handler)
    {
        UIMouseLongPress listener = widget.GetComponent<UIMouseLongPress>();
        if (listener == null)
        {
            listener = widget.gameObject.AddComponent<UIMouseLongPress>();
        }

        listener.LongPress = handler;
        return listener;
    }

    public static UIMouseDrag MouseDrag(this Component widget, EventHandler<UIEventArgs> begin, EventHandler<UIEventArgs> end)
    {
        UIMouseDrag listener = widget.GetComponent<UIMouseDrag>();
        if (listener == null)
        {
            listener = widget.gameObject.AddComponent<UIMouseDrag>();
        }

        // Both begin and end are overwritten, even when one of them is null.
        listener.OnDragBegin = begin;
        listener.OnDragEnd = end;
        return listener;
    }

    public static UIMouseTooltip MouseTooltip(this Component widget, EventHandler<MouseTooltipArgs> handler)
    {
        UIMouseTooltip listener = widget.GetComponent<UIMouseTooltip>();
        if (listener == null)
        {
            listener = widget.gameObject.AddComponent<UIMouseTooltip>();
        }

        listener.Tooltip = handler;
        return listener;
    }

    /// <summary>
    /// Walks up from child.parent, so a transform is not its own parent here; a null for either
    /// argument gives false.
    /// </summary>
    public static bool IsParent(this Transform child, Transform parent)
    {
        bool b = false;
        if (null != child && null != parent)
        {
            for (Transform t = child.parent; null != t; t = t.parent)
            {
                if (t == parent)
                {
                    b = true;
                    break;
                }
            }
        }

        return b;
    }

    public static void Restart(this UnityEngine.Animation anim)
    {
        if (null != anim)
        {
            // Stop comes first so Play starts the default clip from its beginning even if it is
            // already playing.
            anim.Stop();
            anim.Play();
        }
    }

    public static void Restart(this UnityEngine.Animator anim)
    {
        if (null != anim)
        {
            anim.StopPlayback();
            // Only layer 0 is restarted; a default AnimatorStateInfo means there is no state to
            // replay, so nothing is played.
            AnimatorStateInfo asi = anim.GetCurrentAnimatorStateInfo(0);
            if (!asi.Equals(default(AnimatorStateInfo)))
            {
                // Normalized time 0 replays the current state from its start.
                anim.Play(asi.nameHash, 0, 0f);
            }
        }
    }

    public static void Restart(this UnityEngine.ParticleSystem particle)
    {
        if (null != particle)
        {
            // Simulating zero time rewinds the system before Play starts it again.
            particle.Simulate(0);
            particle.Play();
        }
    }

    /// <summary>
    /// The trail is reset through a coroutine because the reset spans one frame, so the host comp
    /// must be enabled; otherwise nothing happens.
    /// </summary>
    public static void Restart(this TrailRenderer trail, MonoBehaviour comp)
    {
        if (null != comp && comp.enabled)
        {
            comp.StartCoroutine(RestartTrail(trail));
        }
    }

    static IEnumerator RestartTrail(TrailRenderer trail)
    {
        if (null == trail) yield break;

        float trailTime = trail.time;
        // A zero time clears the trail for one frame; the saved time is restored on the next frame
        // so the trail grows again from the current position.
        trail.time = 0.0f;
        yield return null;
        trail.time = trailTime;
    }

    /// <summary>
    /// Shared by both NGUI conversions; it is looked up on first use and searched again on each
    /// call while none exists.
    /// </summary>
    static UIRoot mUIRoot = null;

    public static Vector3 NGUIToScreen(Vector3 from)
    {
        var to = from;
        if (mUIRoot == null)
        {
            mUIRoot = UnityEngine.Object.FindObjectOfType<UIRoot>();
        }

        if (mUIRoot != null)
        {
            // ScreenToNGUI multiplies by pixelSizeAdjustment, so this side divides. Example: on a
            // 1280x720 screen with adjustment 2, NGUI point (100, 50) becomes (50, 25), then (690,
            // 385) after the half-screen shift.
            var rootScale = mUIRoot.pixelSizeAdjustment;
            to.x /= rootScale;
            to.y /= rootScale;
            to.z /= rootScale;
        }

        // NGUI coordinates are centred on the screen, while screen coordinates start at the bottom
        // left.
        to.x += Screen.width * 0.5f;
        to.y += Screen.height * 0.5f;

        return to;
    }

    public static Vector3 ScreenToNGUI(Vector3 from)
    {
        var to = from;
        // Inverse of NGUIToScreen: shift first, then scale, so with the numbers above (690, 385)
        // maps back to (100, 50).
        to.x -= Screen.width * 0.5f;
        to.y -= Screen.height * 0.5f;

        if (mUIRoot == null)
        {
            mUIRoot = UnityEngine.Object.FindObjectOfType<UIRoot>();
        }

        if (mUIRoot != null)
        {
            var rootScale = mUIRoot.pixelSizeAdjustment;
            to.x *= rootScale;
            to.y *= rootScale;
            to.z *= rootScale;
        }

        return to;
    }

    public static Vector3 GetRelativePositon(Vector3 source, Transform relative)
    {
        // Returns source in relative's local space, including its rotation and scale.
        var matrix = relative.worldToLocalMatrix;
        var result = matrix.MultiplyPoint3x4(source);
        return result;
    }

    public static Vector3 WorldToScreen(Camera cam, Vector3 from)
    {
        var to = cam.WorldToScreenPoint(from);
        return to;
    }

    public static Vector3 ScreenToWorld(Camera cam, Vector3 from)
    {
        var to = cam.ScreenToWorldPoint(from);
        return to;
    }

    public static Vector3 WorldToNGUI(Vector3 from, Camera camera = null)
    {
        // Falls back to Camera.main; the screen z (distance from the camera) is carried through
        // and scaled with x and y.
        if (null == camera) camera = Camera.main;
        var to = WorldToScreen(camera, from);
        to = ScreenToNGUI(to);
        return to;
    }

    public static Vector3 NGUIToWorld(Vector3 from, Camera camera = null)
    {
        // The NGUI z, after division by the root scale, becomes the depth in front of the camera
        // used by ScreenToWorldPoint.
        var to = NGUIToScreen(from);
        if (null == camera) camera = Camera.main;
        to = ScreenToWorld(camera, to);
        return to;
    }

    #region for NGUI
    /// <summary>
    /// Sums localPosition up the chain to DefaultUIRoot and ignores the parents' rotation and
    /// scale, so the result is exact only when those are identity. target must be DefaultUIRoot or
    /// lie below it, because the loop ends only on reaching that root.
    /// </summary>
    public static Vector3 RelativeToUIRoot(Transform target)
    {
        Vector3 result = target.localPosition;

        // UIRoot的下一层级（UIRoot Rotation Normalization）忽略旋转操作
        if (target == UIManger.Instance.DefaultUIRoot.transform)
        {
            return result;
        }

        // 向上逐层叠加Transform的偏移
        for (Transform parent = target.parent; parent != UIManger.Instance.DefaultUIRoot.transform; parent = parent.parent)
        {
            result += parent.localPosition;
        }

        return result;
    }

    public static void IdentityTransform(Transform parent, Transform target, Vector3 localPosition, bool checkParentChanged = true)
    {
        // Must be read before target.parent is reassigned below; with checkParentChanged false the
        // widgets are never notified.
        bool parentChanged = checkParentChanged ? (parent != target.parent) : false;

        // 调整parent 这里(parent, false)的false不要
        target.parent = parent;
        // Assigning parent keeps the world pose, so local position, rotation and scale are all
        // reset afterwards.
        target.localPosition = localPosition;
        target.localRotation = Quaternion.identity;
        target.localScale = Vector3.one;

        // 需要根据parent判断当前对象的depth范围
        if (parentChanged)
        {
            // Without the includeInactive flag only active widgets are notified of the new parent.
            UIWidget[] widgets = target.GetComponentsInChildren<UIWidget>();
            if (widgets.Length > 0)
            {
                for (int i = widgets.Length - 1; i >= 0; i--)
                {
                    widgets[i].ParentHasChanged();
                }
            }
        }
    }

    public static void IdentityTransform(Transform parent, Transform target, bool checkParentChanged = true)
    {
        IdentityTransform(parent, target, Vector3.zero, checkParentChanged);
    }

    public static void AdjustPanelDepth(this UIPanel panel, int depth)
    {
        if (null != panel)
        {
            // The render queue is set to Automatic so the depth value decides the draw order.
            panel.renderQueue = UIPanel.RenderQueue.Automatic;
            panel.depth = depth;
        }
        else
        {
            Debug.LogWarning("Please add UIPanel at the GameObject, then we can adjust the UI hierarchy!!!");
        }
    }

    public static T UniqueAddComponent<T>(this GameObject gobj) where T : Component
    {
        // Returns the existing component, re-enabling it if it is a disabled Behaviour; a new one
        // is added only when none exists.
        T comp = gobj.GetComponent<T>();
        if (null == comp)
        {
            comp = gobj.AddComponent<T>();
        }
        else if (comp is Behaviour)
        {
            if (!(comp as Behaviour).enabled)
            {
                (comp as Behaviour).enabled = true;
            }
        }

        return comp;
    }

    #endregion

    public static float GetCross(Vector3 p1, Vector3 p2, Vector3 p)
    {
        // 2D cross product on the XZ plane, with y ignored; its sign tells which side of line
        // p1→p2 the point p is on, and zero means on the line. Example: p1 (0,0,0), p2 (1,0,0), p
        // (0,0,1) gives 1*1 - 0*0 = 1.
        return ((p2.x - p1.x) * (p.z - p1.z) - (p.x - p1.x) * (p2.z - p1.z));
    }

    /// <summary>
    /// 判断一个点是否在一个矩阵内
    /// </summary>
    /// <param name="p">判断的点</param>
    /// <param name="p1">矩阵正边的一个顶点</param>
    /// <param name="p2">上边的一个顶点</param>
    /// <param name="p3">与顶点1正对的顶点3</param>
    /// <param name="p4">底边的一个顶点</param>
    /// <returns></returns>
    public static bool IsPointInMatrix(Vector3 p, Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4)
    {
        // Opposite edges p1→p2 and p3→p4 run in opposite directions, so an inside point gets the
        // same sign from both and a non-negative product. Corners must be given in order around
        // the shape, and points on an edge count as inside.
        return GetCross(p1, p2, p) * GetCross(p3, p4, p) >= 0 && GetCross(p2, p3, p) * GetCross(p4, p1, p) >= 0;
    }

    public static bool IsScreenLeft(Vector3 screenPos)
    {
        // Splits the screen into thirds, so a point can be neither left nor right; the top and
        // bottom tests use the same split on y.
        return screenPos.x <= 0.3334f * Screen.width;
    }

    public static bool IsScreenRight(Vector3 screenPos)
    {
        return screenPos.x >= 0.6667f * Screen.width;
    }

    public static bool IsScreenTop(Vector3 screenPos)
    {
        return screenPos.y >= 0.6667f * Screen.height;
    }

    public static bool IsScreenBottom(Vector3 screenPos)
    {
        return screenPos.y <= 0.3334f * Screen.height;
    }

    #region Others
    public static void ClampByNGUI(Transform trans, Vector3 size)
    {
        // Integer halves of the active UI size, centred on 0 like NGUI coordinates.
        int minWidth = -UIManger.Instance.activeWidth / 2;
        int maxWidth = UIManger.Instance.activeWidth / 2;
        int minHeight = -UIManger.Instance.activeHeight / 2;
        int maxHeight = UIManger.Instance.activeHeight / 2;

        //通过size得到UI的实际大小
        Vector3 sizeVector = size * 0.5f;


        //调整UI边界的位置情况
        Vector3 clamp = trans.localPosition;
        // Keeps the whole box of the given size on screen; for example, activeWidth 1280 and
        // size.x 200 limit x to [-540, 540].
        clamp.x = Mathf.Clamp(clamp.x, minWidth + sizeVector.x, maxWidth - sizeVector.x);
        clamp.y = Mathf.Clamp(clamp.y, minHeight + sizeVector.y, maxHeight - sizeVector.y);
        trans.localPosition = clamp;
    }
    public static void HotTo(Transform trans, float duration, TweenParms parms, string propName, Vector3 end)
    {
        // Tweens the named property of trans to end over duration, using the settings in parms.
        HOTween.To(trans, duration, parms.Prop(propName, end));
    }
    #endregion

}
