/*
 * Moves a selection mark along a row of tab buttons and restyles the chosen tab's label and its
 * "Remind" child. Awake sends every button's click to ButtonClick. Start selects the first button
 * through Reset unless a selection already exists. Clicking a different tab first restores the old
 * tab's label and mark, then tweens the mark's x to the new tab; when the tween finishes, a
 * one-shot callback applies the styling. Reset jumps the mark without animating and styles the tab
 * at once. The nested class keeps the current button together with the values needed to undo its
 * styling.
 */
using UnityEngine;

public class TabSelectMarkAnimation : MonoBehaviour
{
	public GameObject[] TabBtnList = null;
	public TweenPosition SelectMarkTwn = null;
	public float SelectedBtnFontSize = 1.0f;
	public Vector3 SelectedBtnFontOffset = new Vector3();
	public Vector3 SelectedBtnMarkPos = new Vector3();
	public Color SelectedBtnFontColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

	/// <summary>
	/// Holds the one selected button and the label and mark values it had before restyling, so the
	/// next selection can put them back.
	/// </summary>
	private CurrentSelectBtnInfo m_currentSelectBtnInfo = new CurrentSelectBtnInfo();

	public void Reset(string btnName)
	{
		m_currentSelectBtnInfo.Reset();

		if (null == SelectMarkTwn)
		{
			return;
		}

		for (int i = 0; i < TabBtnList.Length; ++i)
		{
			// The first button whose GameObject name equals btnName wins; with no match the
			// selection stays empty and nothing is restyled.
			if (btnName == TabBtnList[i].name)
			{
				m_currentSelectBtnInfo.CurSelectedBtn = TabBtnList[i];
				break;
			}
		}

		if (null == m_currentSelectBtnInfo.CurSelectedBtn)
		{
			return;
		}

		// Only x comes from the button; the mark keeps its own y and z. Setting from, to and the
		// transform to the same point makes the mark jump without animating.
		SelectMarkTwn.from = new Vector3(m_currentSelectBtnInfo.CurSelectedBtn.transform.localPosition.x, SelectMarkTwn.transform.localPosition.y, SelectMarkTwn.transform.localPosition.z);
		SelectMarkTwn.to = SelectMarkTwn.from;
		SelectMarkTwn.transform.localPosition = SelectMarkTwn.from;

		// Drops a finish callback left by a tween still in flight. If it fired later it would
		// style the tab a second time, multiplying the label scale again and saving already-styled
		// values as the originals.
		EventDelegate.Remove(SelectMarkTwn.onFinished, new EventDelegate.Callback(TweenPositionFinish));
		TweenPositionFinish();
	}

	private void Awake()
	{
		for (int i = 0; i < TabBtnList.Length; ++i)
		{
			UIEventListener.Get(TabBtnList[i]).onClick = ButtonClick;
		}
	}

	// Use this for initialization
	void Start()
	{
		if (TabBtnList.Length <= 0)
		{
			return;
		}

		// A Reset called by other code between Awake and Start keeps its choice instead of being
		// replaced by the first tab.
		if (null != m_currentSelectBtnInfo.CurSelectedBtn)
		{
			return;
		}

		Reset(TabBtnList[0].name);
	}

	// Update is called once per frame
	void Update ()
	{
	}

	private void TweenToSelectedBtn()
	{
		if (null == SelectMarkTwn)
		{
			return;
		}

		if (null == m_currentSelectBtnInfo.CurSelectedBtn)
		{
			return;
		}

		// Starting from the tween's current value lets a click during a running tween continue
		// from wherever the mark is now.
		SelectMarkTwn.from = SelectMarkTwn.value;
		SelectMarkTwn.to = new Vector3(m_currentSelectBtnInfo.CurSelectedBtn.transform.localPosition.x, SelectMarkTwn.transform.localPosition.y, SelectMarkTwn.transform.localPosition.z);

		SelectMarkTwn.ResetToBeginning();
		SelectMarkTwn.PlayForward();

		// Registered as one-shot, so the styling is applied once when this tween ends and the
		// callback then removes itself.
		EventDelegate.Add(SelectMarkTwn.onFinished, new EventDelegate.Callback(TweenPositionFinish), true);
	}

	private void ButtonClick(GameObject go)
	{
		// Re-clicking the selected tab is ignored, because styling it again would scale its label
		// twice.
		if (m_currentSelectBtnInfo.CurSelectedBtn == go)
		{
			return;
		}

		// Restores the old button while CurSelectedBtn still points at it; swapping these two
		// lines would restore the new button instead.
		m_currentSelectBtnInfo.Reset();
		m_currentSelectBtnInfo.CurSelectedBtn = go;

		TweenToSelectedBtn();
	}

	private void TweenPositionFinish()
	{
		m_currentSelectBtnInfo.SetSelected(SelectedBtnFontSize, SelectedBtnFontOffset, SelectedBtnFontColor, SelectedBtnMarkPos);
	}

	private class CurrentSelectBtnInfo
	{
		public GameObject CurSelectedBtn = null;
		private Vector3 m_curSelectedFontInitScale = new Vector3(1.0f, 1.0f, 1.0f);
		private Vector3 m_curSelectedFontInitPos = new Vector3();
		private Color m_curSelectedFontInitColor = new Color();
		private Vector3 m_curSelectedMarkInitPos = new Vector3();

		private void SetSelectedFont(float selectScale, Vector3 selectOffset, Color selectColor)
		{
			if (null == CurSelectedBtn)
			{
				return;
			}

			UILabel label = CurSelectedBtn.GetComponentInChildren<UILabel>();
			if (null == label)
			{
				return;
			}

			m_curSelectedFontInitScale = label.transform.localScale;
			// Saves, then scales. With scale (1,1,1) and SelectedBtnFontSize 1.2 the label becomes
			// (1.2,1.2,1.2), and (1,1,1) is what ResetFont later puts back.
			label.transform.localScale *= selectScale;

			m_curSelectedFontInitPos = label.transform.localPosition;
			label.transform.localPosition += selectOffset;

			m_curSelectedFontInitColor = label.color;
			label.color = selectColor;
		}

		private void ResetFont()
		{
			if (null != CurSelectedBtn)
			{
				// Includes inactive labels and writes the one saved scale, position and colour to
				// each of them.
				UILabel[] lables = CurSelectedBtn.GetComponentsInChildren<UILabel>(true);
				for (int i = 0; i < lables.Length; ++i)
				{
					lables[i].transform.localScale = m_curSelectedFontInitScale;
					lables[i].transform.localPosition = m_curSelectedFontInitPos;
					lables[i].color = m_curSelectedFontInitColor;
				}
			}
		}

		private void SetSelectedMarkPos(Vector3 selectPos)
		{
			if (null != CurSelectedBtn)
			{
				// The mark moved on selection is a direct child named "Remind"; buttons without
				// one get only the label styling.
				Transform selectMarkTran = CurSelectedBtn.transform.FindChild("Remind");
				if (null == selectMarkTran)
				{
					return;
				}

				m_curSelectedMarkInitPos = selectMarkTran.localPosition;
				selectMarkTran.localPosition = selectPos;
			}
		}

		private void ResetMarkPos()
		{
			if (null != CurSelectedBtn)
			{
				Transform selectMarkTran = CurSelectedBtn.transform.FindChild("Remind");
				if (null == selectMarkTran)
				{
					return;
				}

				selectMarkTran.localPosition = m_curSelectedMarkInitPos;
			}
		}

		public void SetSelected(float selectScale, Vector3 selectOffset, Color selectColor, Vector3 selectPos)
		{
			SetSelectedFont(selectScale, selectOffset, selectColor);
			SetSelectedMarkPos(selectPos);
		}

		public void Reset()
		{
			ResetFont();
			ResetMarkPos();
		}
	}
}
