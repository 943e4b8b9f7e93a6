/*
 * Supplies BoomMarkPool's base object, a new GameObject with a BoomMark, and sets the initial
 * count to ten.
 */
using UnityEngine;

class BoomMarkPool : PoolRootBase
{
    protected override GameObject CreateBaseObject()
    {
        GameObject obj = new GameObject("BoomMarkBaseObj");
        if (null == obj)
        {
            return null;
        }
        obj.AddComponent<BoomMark>();
        m_initCount = 10;
        return obj;
    }
}
