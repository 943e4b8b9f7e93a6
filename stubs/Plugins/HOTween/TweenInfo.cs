// Stand-in for HOTween's TweenInfo, ABSTweenComponentParms and ABSTweenPlugin: types the wraps name, with no members of their own.
namespace Holoville.HOTween.Core
{
    public class TweenInfo
    {
        internal readonly ABSTweenComponent tween;

        internal TweenInfo(ABSTweenComponent tween)
        {
            this.tween = tween;
        }
    }

    public abstract class ABSTweenComponentParms
    {
    }
}

namespace Holoville.HOTween.Plugins.Core
{
    // No plug-in class exists in the project; a property given one is skipped with a warning.
    public abstract class ABSTweenPlugin
    {
    }
}
