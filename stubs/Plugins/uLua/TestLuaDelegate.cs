// Stand-in for uLua's TestLuaDelegate sample: only the delegate type that DelegateFactory registers.
public class TestLuaDelegate
{
    public delegate void VoidDelegate(UnityEngine.GameObject go);
}
