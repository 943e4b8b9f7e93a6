using System;
using UnityEngine;

/// <summary>
/// Equality compares the four edges by value, so two separately built insets with the same margins
/// compare equal.
/// </summary>
[System.Serializable]
public class UniWebViewEdgeInsets
{
    /**
    * @brief The number of points for the top edge.
    */
    public int top;

    /**
    * @brief The number of points for the left edge.
    */
    public int left;

    /**
    * @brief The number of points for the bottom edge.
    */
    public int bottom;

    /**
    * @brief The number of points for the right edge.
    */
    public int right;

    /*! \brief Set left, top, right, and bottom margins using integers.
     *
     *  \param aTop The margin offset from the top.
     *  \param aLeft The margin offset from the left.
     *  \param aBottom The margin offset from the bottom.
     *  \param aRight The margin offset from the right.
     *
        */
    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
    {
        top = aTop;
        left = aLeft;
        bottom = aBottom;
        right = aRight;
    }

    public override int GetHashCode()
    {
        // Equal insets always hash the same, but different ones can collide: (1,2,3,4) and
        // (4,3,2,1) both hash from 10, and Equals still tells them apart.
        return (top + left + bottom + right).GetHashCode();
    }

    /*!
        @brief Two insets are equal if they have the same top, left, bottom and right value.
        @param obj The other inset to compare.
        @return True if insets equal, otherwise false.
    */
    public override bool Equals(object obj)
    {
        // The exact type must match, so a subclass instance never equals a base-class instance.
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }

        var inset = (UniWebViewEdgeInsets)obj;
        return top == inset.top && left == inset.left && bottom == inset.bottom && right == inset.right;
    }

    public static bool operator ==(UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2)
    {
        return object.Equals(inset1, inset2);
    }

    public static bool operator !=(UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2)
    {
        return !object.Equals(inset1, inset2);
    }
}
