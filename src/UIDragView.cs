/*
 * Implements a horizontally paged drag view that recycles three child items. While the view is
 * pressed, Update follows the pointer's x movement. On release, or on a Move call, the container
 * tweens one CellWidth left or right. Each page step rotates the 1-based CurrentIndex among the
 * items, moves the item now trailing behind to the far side of the new current one, and reports
 * the item slot and data indices to a Lua function named by SetCallBackFunction. IsSmoothMoving
 * blocks new steps until TweenFinished runs, and SetSelect followed by Init sets the starting page
 * once Awake has collected the items.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Drag View")]
public class UIDragView : MonoBehaviour
{
    public int CellWidth = 1136;
    public int CellHeight = 640;
    /// <summary>
    /// Number of pages; release steps keep DragCount between 1 and Count.
    /// </summary>
    public int Count = 3;
    /// <summary>
    /// 1-based slot (1 to 3) of the item shown as current, so lists[CurrentIndex - 1] is that item.
    /// </summary>
    public int CurrentIndex = 1;
    /// <summary>
    /// Data index of the current page, passed to the callback and used by Init to place the
    /// container.
    /// </summary>
    public int _CurrentIndex = 1;
    /// <summary>
    /// Current page number: Init copies it from _CurrentIndex, a forward step raises it and a
    /// backward step lowers it.
    /// </summary>
    public int DragCount = 0;
    public enum Movement
    {
        Horizontal,
        Vertical,
    };
    private enum Dir
    {
        Righrt = 1,
        Left = 2,
    };

    public delegate void OnDragFinished();
    public UIDragView.Movement movement = Movement.Horizontal;

    private Vector3 oriPos;
    Transform mTrans;
    Vector3 mLastPos;
    Vector3 mBeginDragPos;
    bool mDragStarted;
    bool mPressed;
    bool IsSmoothMoving = false;
    [SerializeField]
    [HideInInspector]
    private bool m_isCanMovePressed = false;

    public bool isDragging
    {
        get { return mPressed && mDragStarted; }
    }

    UIDragItem[] lists;
    void Awake()
    {
        mTrans = transform;
        // Init and the step code index lists[0] to lists[2], so at least three child items are
        // expected, taken in child order.
        lists = transform.GetComponentsInChildren<UIDragItem>();
        foreach (UIDragItem n in lists)
        {
            n.dview = this;
        }
        m_isCanMovePressed = false;
    }

    private bool CanMove = true;
    void Start()
    {

    }

    void Update()
    {
        if (CanMove == false)
        {
            return;
        }
        // Dragging the object
        if (m_isCanMovePressed && !IsSmoothMoving)
        {
            Vector3 iPhoneInputPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
            // Only the x change since the last frame is applied, which is why mLastPos is advanced
            // after each move.
            var pos = new Vector3(iPhoneInputPos.x - mLastPos.x, 0, 0);
            // On the first page (DragCount 1 or less), rightward motion is ignored.
            if (DragCount <= 1 && pos.x >= 0)
            {
                return;
            }
            // Keeps the container between x = -CellWidth and -Count * CellWidth, where Init places
            // pages 1 to Count; a move that would leave that range is dropped for this frame.
            if (mTrans.localPosition.x + pos.x > -CellWidth || mTrans.localPosition.x + pos.x < -Count * CellWidth)
            {
                return;
            }

            mTrans.localPosition = new Vector3(mTrans.localPosition.x + pos.x, mTrans.localPosition.y, 0);

            mLastPos = iPhoneInputPos;
        }
    }

    public void OnPress(bool pressed)
    {
        mPressed = pressed;
        if (IsSmoothMoving == false)
        {

            if (pressed)
            {
                // mBeginDragPos keeps the start point so the release can tell the drag direction,
                // and oriPos is the position to snap back to or step from.
                mLastPos = new Vector3(UICamera.currentTouch.pos.x, UICamera.currentTouch.pos.y, 0);
                mBeginDragPos = mLastPos;
                Vector3 tmp = mTrans.localPosition;
                tmp.x = Mathf.Round(tmp.x);
                tmp.y = Mathf.Round(tmp.y);
                oriPos = mTrans.localPosition;

                m_isCanMovePressed = true;
            }
            else
            {
                if (m_isCanMovePressed)
                {
                    Vector3 iPhoneInputPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

                    // A pointer that ends right of where it started moves back one page, which is
                    // allowed only past page 1.
                    if (iPhoneInputPos.x > mBeginDragPos.x && DragCount > 1)
                    {
                        IsSmoothMoving = true;
                        TweenPosition.Begin(mTrans.gameObject, 0.3f, oriPos + new Vector3(CellWidth, 0, 0));                        
                        _CurrentIndex--;
                        // Adding one and then taking %3+1 steps the slot back cyclically.
                        // CurrentIndex 2 becomes 3 and then 1, and dataIdx is (1+1)%3+1 = 3, so
                        // item 3, which sat right of the old current item, is moved one cell left
                        // of item 1.
                        CurrentIndex = CurrentIndex += 1;
                        CurrentIndex = CurrentIndex % 3 + 1;
                        int dataIdx = CurrentIndex;
                        dataIdx = (dataIdx + 1) % 3 + 1;
                        int FinIdx = CurrentIndex;

                        DragCount--;
                        if (DragCount >= 0)
                        {
                            lists[dataIdx - 1].transform.localPosition = lists[FinIdx - 1].transform.localPosition - new Vector3(CellWidth, 0, 0);
                            // The moved item is given the data index of the page before the new
                            // current one.
                            CallBackHandle(dataIdx, _CurrentIndex - 1, _CurrentIndex);
                        }
                    }
                    else if (iPhoneInputPos.x < mBeginDragPos.x && DragCount < Count)
                    {
                        IsSmoothMoving = true;
                        TweenPosition.Begin(mTrans.gameObject, 0.3f, oriPos + new Vector3(-CellWidth, 0, 0));
                        _CurrentIndex += 1;
                        // Stepping forward, CurrentIndex 2 becomes 2%3+1 = 3 and dataIdx becomes
                        // 3%3+1 = 1, so item 1, now behind, is moved one cell right of item 3.
                        CurrentIndex = CurrentIndex % 3 + 1;
                        int dataIdx = CurrentIndex % 3 + 1;
                        int FinIdx = CurrentIndex;

                        DragCount++;
                        if (DragCount >= 1)
                        {
                            lists[dataIdx - 1].transform.localPosition = lists[FinIdx - 1].transform.localPosition + new Vector3(CellWidth, 0, 0);
                            CallBackHandle(dataIdx, _CurrentIndex + 1, _CurrentIndex);
                        }
                    }
                    else
                    {
                        // When there is no direction or the page limit is reached, the view snaps
                        // back to where the press began.
                        mTrans.localPosition = oriPos;
                    }

                    m_isCanMovePressed = false;
                }
            }
        }
    }

    /// <summary>
    /// Steps one page without a drag: dir 2 goes forward like a left release and dir 1 goes back
    /// like a right release, with no check of DragCount against 1 or Count. When the counter ends
    /// outside the range that recycles an item, the callback receives zeros instead.
    /// </summary>
    public void Move(int dir)
    {
        if (IsSmoothMoving == true)
        {
            return;
        }
        oriPos = mTrans.localPosition;                

        if (dir == (int)Dir.Left)
        {
            IsSmoothMoving = true;
            TweenPosition.Begin(mTrans.gameObject, 0.3f, oriPos + new Vector3(-CellWidth, 0, 0));
            _CurrentIndex += 1;
            CurrentIndex = CurrentIndex % 3 + 1;
            int dataIdx = CurrentIndex % 3 + 1;
            int FinIdx = CurrentIndex;

            DragCount++;
            if (DragCount >= 1)
            {
                lists[dataIdx - 1].transform.localPosition = lists[FinIdx - 1].transform.localPosition + new Vector3(CellWidth, 0, 0);
                CallBackHandle(dataIdx, _CurrentIndex + 1, _CurrentIndex);
            }
            else
            {
                CallBackHandle(0, 0, 0);
            }
        }
        if (dir == (int)Dir.Righrt)
        {
            IsSmoothMoving = true;
            TweenPosition.Begin(mTrans.gameObject, 0.3f, oriPos + new Vector3(CellWidth, 0, 0));
            _CurrentIndex--;
            CurrentIndex = CurrentIndex += 1;
            CurrentIndex = CurrentIndex % 3 + 1;
            int dataIdx = CurrentIndex;
            dataIdx = (dataIdx + 1) % 3 + 1;
            int FinIdx = CurrentIndex;

            DragCount--;
            if (DragCount >= 0)
            {
                lists[dataIdx - 1].transform.localPosition = lists[FinIdx - 1].transform.localPosition - new Vector3(CellWidth, 0, 0);
                CallBackHandle(dataIdx, _CurrentIndex - 1, _CurrentIndex);
            }
            else
            {
                CallBackHandle(0, 0, 0);
            }
        }
    }

    /// <summary>
    /// Must be called when the tween ends; until then, OnPress and Move ignore new steps.
    /// </summary>
    public void TweenFinished()
    {
        IsSmoothMoving = false;        
    }

    public string CallBackFunction;
    public void SetCallBackFunction(string function)
    {
        CallBackFunction = function;
    }
    /// <summary>
    /// Looks up the Lua function by name on every call, through the game-app component on the
    /// object named Main. If no name is set or no such function exists, nothing is called.
    /// </summary>
    public void CallBackHandle(int objectIndex, int DataIndex, int CurrentIndex)
    {
        if (CallBackFunction != null)
        {
            ZenroZa.Game.CGameApp CGameApp = GameObject.Find("Main").GetComponent<ZenroZa.Game.CGameApp>();
            LuaInterface.LuaFunction function = CGameApp.scriptLua.GetLuaFunction(CallBackFunction);
            if (function != null)
            {
                function.Call(objectIndex, DataIndex, CurrentIndex);
            }
        }
    }

    /// <summary>
    /// Makes item 2 (lists[1]) the current one with the given data index; call this before Init,
    /// which lays the items out around it.
    /// </summary>
    public void SetSelect(int index)
    {
        _CurrentIndex = index;
        CurrentIndex = 2;
    }

    /// <summary>
    /// Places the items at cells _CurrentIndex-1, _CurrentIndex and _CurrentIndex+1, and shifts the
    /// container left by _CurrentIndex cells so the middle item sits at x 0. For example, index 2
    /// with width 1136 puts the container at -2272 and lists[1] at 2272.
    /// </summary>
    public void Init()
    {
        DragCount = _CurrentIndex;
        // Stops any running tween so it cannot overwrite the position set below; a TweenPosition
        // must already be on this object.
        mTrans.transform.GetComponent<TweenPosition>().enabled = false;
        mTrans.transform.localPosition = new Vector3(-_CurrentIndex*CellWidth, 0, 0);

        int idx1 = _CurrentIndex - 1;
        int idx2 = _CurrentIndex;
        int idx3 = _CurrentIndex + 1;
        lists[0].transform.localPosition = new Vector3(idx1 * CellWidth, 0, 0);
        lists[1].transform.localPosition = new Vector3(idx2 * CellWidth, 0, 0);
        lists[2].transform.localPosition = new Vector3(idx3 * CellWidth, 0, 0);
    }

}
