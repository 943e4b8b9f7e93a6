/*
 * Holds a text ID; GetTextId trims whitespace from it and stores the result.
 */
using UnityEngine;

public class UILabelTextIDConfig : MonoBehaviour
{
    public string textID = string.Empty;

    public string GetTextId()
    {
        if (textID != null)
        {
            textID = textID.Trim();
        }
        return textID;
    }
}
