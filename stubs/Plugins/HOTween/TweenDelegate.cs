// Stand-in for HOTween's callback types (TweenDelegate, TweenEvent).
namespace Holoville.HOTween
{
    public class TweenEvent
    {
    }
}

namespace Holoville.HOTween.Core
{
    public class TweenDelegate
    {
        public delegate void TweenCallback();

        public delegate void TweenCallbackWParms(TweenEvent p_callbackData);
    }
}
