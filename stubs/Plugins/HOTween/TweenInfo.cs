// Stand-in for HOTween's IHOTweenComponent, TweenInfo, ABSTweenComponentParms and ABSTweenPlugin: types the wraps name, with no members of their own.
namespace Holoville.HOTween
{
    public interface IHOTweenComponent
    {
    }
}

namespace Holoville.HOTween.Core
{
    public class TweenInfo
    {
    }

    public abstract class ABSTweenComponentParms
    {
    }
}

namespace Holoville.HOTween.Plugins.Core
{
    // No plug-in class exists in the project; Prop takes one as a plain value.
    public abstract class ABSTweenPlugin
    {
    }
}
