/*
 * Shows and hides two scroll indicator marks. While the scroll view moves with momentum, the
 * constraint offset decides which marks show. After a grid or table reposition, marks are hidden
 * when the content fits the clip region on that side, but only if the scroll view disables
 * dragging when the content fits.
 */
using UnityEngine;

public class UIScrollViewEx : MonoBehaviour
{
	public GameObject LeftScrollMark;
	public GameObject RightScrolMark;
	public UIScrollView ScrollViewHandle;
	public UIGrid UIGridHandle;
    public UITable UITableHandle;

    private void SetAorrowState()
    {
        SetScrollMoveState();
    }
	// Use this for initialization
	void Awake () 
    {
        if (null != UIGridHandle)
        {
            // Plain assignment replaces any onReposition handler already set on the grid or table.
            UIGridHandle.onReposition = SetAorrowState;
        }

        if (null != UITableHandle)
        {
            UITableHandle.onReposition = SetAorrowState;
        }
	}
	
	void Start()
	{
		if (null != ScrollViewHandle)
		{
			ScrollViewHandle.onMomentumMove += ScrollMovment;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	private void ScrollMovment()
    {
		Bounds b = ScrollViewHandle.bounds;
		
		// The offset needed to pull the content bounds back inside the panel's clip area; it is
		// zero when nothing overshoots.
		Vector3 constraint = ScrollViewHandle.panel.CalculateConstrainOffset(b.min, b.max);
		
		float targetMoveValue = 0f;
		if (ScrollViewHandle.canMoveHorizontally)
		{
			targetMoveValue = constraint.x;
		}
		
		// When both axes can move, the vertical value overwrites the horizontal one.
		if (ScrollViewHandle.canMoveVertically)
		{
			targetMoveValue = constraint.y;
		}


		if (LeftScrollMark != null)
		{
			// A negative offset hides the left mark; zero or positive shows it. The right mark is
			// the mirror, so at zero both marks show.
			if (targetMoveValue < 0)
			{
                if (LeftScrollMark.gameObject.activeSelf)
                {
                    LeftScrollMark.gameObject.SetActive(false);
                }
			}
			else
			{
				if (!LeftScrollMark.gameObject.activeSelf)
				{
					LeftScrollMark.gameObject.SetActive(true);
				}
			}
		}
		
		if (RightScrolMark != null)
		{
			if (targetMoveValue > 0)
			{
                if (RightScrolMark.gameObject.activeSelf)
                {
                    RightScrolMark.gameObject.SetActive(false);
                }
			}
			else
			{
				if (!RightScrolMark.gameObject.activeSelf)
                {
                    RightScrolMark.gameObject.SetActive(true);
                }
			}
		}
	}

	private void SetScrollMoveState()
	{
		if (null == ScrollViewHandle ||
		    null == LeftScrollMark ||
		    null == RightScrolMark)
		{
			return;
		}
		
		// The fit check only applies when the scroll view disables dragging for content that fits.
		if (!ScrollViewHandle.disableDragIfFits)
		{
			return;
		}
		
		Vector4 clipRegion = ScrollViewHandle.panel.finalClipRegion;
		
		Bounds b = ScrollViewHandle.bounds;
		
		// Half the clip size per axis; with no clipping on an axis it falls back to the full
		// screen size, not half of it.
		float hw = (clipRegion.z == 0f) ? Screen.width  : clipRegion.z * 0.5f;
		float hh = (clipRegion.w == 0f) ? Screen.height : clipRegion.w * 0.5f;
		
		if (ScrollViewHandle.canMoveHorizontally)
		{
			// The left check allows a 10-unit margin. On a vertical view the left and right marks
			// stand for the bottom and top. This method only hides marks; ScrollMovment turns them
			// back on.
			if (b.min.x + 10f > clipRegion.x - hw) LeftScrollMark.gameObject.SetActive(false);
			if (b.max.x < clipRegion.x + hw) RightScrolMark.gameObject.SetActive(false);
		}
		
		if (ScrollViewHandle.canMoveVertically)
		{
			if (b.min.y > clipRegion.y - hh) LeftScrollMark.gameObject.SetActive(false);
			if (b.max.y < clipRegion.y + hh) RightScrolMark.gameObject.SetActive(false);
		}
	}
}
