// Stand-in for NGUI's UITextList: keeps the paragraphs, shows them in its label and keeps a scroll value.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
    public enum Style
    {
        Text,
    }

    public UILabel textLabel;
    public UIProgressBar scrollBar;
    public Style style = Style.Text;
    public int paragraphHistory = 100;

    readonly List<string> mParagraphs = new List<string>();
    float mScroll;

    public bool isValid
    {
        get { return textLabel != null; }
    }

    // Scroll position from 0 to 1, mirrored on the scroll bar.
    public float scrollValue
    {
        get { return mScroll; }
        set
        {
            mScroll = Mathf.Clamp01(value);
            if (scrollBar != null)
            {
                scrollBar.value = mScroll;
            }
        }
    }

    // Adds a paragraph, dropping the oldest past paragraphHistory, and shows the list in the label.
    public void Add(string text)
    {
        mParagraphs.Add(text);
        while (mParagraphs.Count > paragraphHistory)
        {
            mParagraphs.RemoveAt(0);
        }
        UpdateLabel();
    }

    public void Clear()
    {
        mParagraphs.Clear();
        scrollValue = 0f;
        UpdateLabel();
    }

    // One scroll step moves by one paragraph; a positive delta scrolls up towards the first.
    public void OnScroll(float val)
    {
        int count = Mathf.Max(mParagraphs.Count, 1);
        scrollValue = mScroll - val / count;
    }

    // Dragging up by the label's height moves through every paragraph.
    public void OnDrag(Vector2 delta)
    {
        scrollValue = mScroll + delta.y / textLabel.height;
    }

    void UpdateLabel()
    {
        if (textLabel != null)
        {
            textLabel.text = string.Join("\n", mParagraphs);
        }
    }
}
