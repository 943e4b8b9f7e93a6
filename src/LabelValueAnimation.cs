/*
 * Counts a UILabel's number from its current text to a target value through ValueAnimation, or
 * sets the target at once when animation is off.
 */
using UnityEngine;

public class LabelValueAnimation : ValueAnimation
{

    UILabel m_targetLabel;
    float m_DestValue;
    float m_beginValue;

    [ContextMenu("Run")]
    public void testAniamtion()
    {
        BeginLabelValueAnimation(100000, true);
        bool a = this.gameObject.activeSelf;
        
    }

    public void BeginLabelValueAnimation(float destValue, bool isWithAnimation)
    {
        if (isWithAnimation == false)
        {
            if (m_targetLabel == null)
            {
                m_targetLabel = this.gameObject.GetComponent<UILabel>();

            }
            m_targetLabel.text = destValue.ToString();
            return;
        }
        m_DestValue = destValue;
        base.BeginValueAnimation();
        if (m_targetLabel != null)
        {
            // The start value is read from the label's text, which must parse as a number.
            m_beginValue = float.Parse(m_targetLabel.text);
        }
    }

    void Start()
    {
        m_targetLabel = this.gameObject.GetComponent<UILabel>();
    }

    protected override void UpdatePercent(float leftPercent)
    {

        // leftPercent runs from 1 to 0: begin 0, dest 100 and leftPercent 0.25 give 75. The cast
        // truncates, and at 0 or below the exact target is shown.
        float value = m_DestValue - leftPercent * (m_DestValue - m_beginValue);
        int printValue = (int)value;
        if (leftPercent <= 0)
            printValue = (int)m_DestValue;
        if (m_targetLabel != null)
        {
            m_targetLabel.text = printValue.ToString();
        }
    }


}
