// Stand-in for HOTween's enums; Lua passes them as numbers in HOTween's order, so only the members this stand-in names are written.
namespace Holoville.HOTween
{
    public enum EaseType
    {
        EaseOutQuad = 5
    }

    public enum UpdateType
    {
        TimeScaleIndependentUpdate = 3
    }

    public enum LoopType
    {
        Yoyo = 1
    }

    public enum WarningLevel
    {
    }
}
