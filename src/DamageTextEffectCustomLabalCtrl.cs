/*
 * Damage text variant that shifts every character code of the formatted text by the numeric value
 * of DamageTextTypeValue before showing it. For example, with GREENTEXT (20) the text "12" becomes
 * "EF" ('1' 49 + 20 = 69). A miss is shown as "b", which is never shifted.
 */
using UnityEngine;

public class DamageTextEffectCustomLabalCtrl : DamageTextEffectController
{
    public enum DamageTextType
    {
        YELLOWTEXT = 0,
        GREENTEXT = 20,
        WHITETEXT = 40,
        REDTEXT = 60,
    }

    public DamageTextType DamageTextTypeValue;

    public string testFont;

    private string GetRealString(string sourceStr)
    {
        // YELLOWTEXT (0) and the miss marker "b" pass through unchanged.
        if (DamageTextTypeValue == 0 || "b" == sourceStr)
        {
            return sourceStr;
        }

        char[] chars = sourceStr.ToCharArray();
        for (int i = 0; i < chars.Length; i++)
        {
            chars[i] = (char)(chars[i] + (ushort)DamageTextTypeValue);
        }

        string ret = new string(chars);
        return ret;
    }

    protected override void ShowFormatString(int damageValue)
    {
        string realText = null;
        if (damageValue == 0) realText = "b";
        else if (damageValue > 0) realText = damageValue.ToString();
        else if (damageValue < 0) realText = "+" + (-damageValue);

        if (textLabel != null)
        {
            textLabel.text = GetRealString(realText);
        }
    }

    /// <summary>
    /// Context-menu helper that previews testFont with the current type; it looks up the label
    /// itself instead of using textLabel.
    /// </summary>
    [ContextMenu("TestTextFont")]
    public void TestTextFont()
    {
        UILabel label = transform.GetComponentInChildren<UILabel>();
        label.text = GetRealString(testFont);
    }
}
