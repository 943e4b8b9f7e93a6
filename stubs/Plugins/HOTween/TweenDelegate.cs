// Stand-in for HOTween's callback types (TweenDelegate, TweenEvent) and the callback a tween keeps for each event.
using System;
using UnityEngine;

namespace Holoville.HOTween
{
    public class TweenEvent
    {
        internal readonly IHOTweenComponent tween;
        internal readonly object[] parms;

        internal TweenEvent(IHOTweenComponent tween, object[] parms)
        {
            this.tween = tween;
            this.parms = parms;
        }
    }
}

namespace Holoville.HOTween.Core
{
    public class TweenDelegate
    {
        public delegate void TweenCallback();

        public delegate void TweenCallbackWParms(TweenEvent p_callbackData);
    }

    // One of the three callback forms that TweenParms accepts: plain, with parameters, or a SendMessage.
    internal sealed class TweenCallbackEntry
    {
        private TweenDelegate.TweenCallback plain;
        private TweenDelegate.TweenCallbackWParms withParms;
        private object[] parms;
        private GameObject messageTarget;
        private string messageMethod;
        private object messageValue;
        private SendMessageOptions messageOptions;

        internal static TweenCallbackEntry Of(TweenDelegate.TweenCallback callback)
        {
            return callback == null ? null : new TweenCallbackEntry { plain = callback };
        }

        internal static TweenCallbackEntry Of(TweenDelegate.TweenCallbackWParms callback, object[] parms)
        {
            return callback == null ? null : new TweenCallbackEntry { withParms = callback, parms = parms };
        }

        internal static TweenCallbackEntry Of(GameObject target, string method, object value, SendMessageOptions options)
        {
            return new TweenCallbackEntry { messageTarget = target, messageMethod = method, messageValue = value, messageOptions = options };
        }

        // A failing callback is logged so that the other tweens still advance this frame.
        internal void Invoke(IHOTweenComponent tween)
        {
            try
            {
                if (plain != null)
                {
                    plain();
                }
                else if (withParms != null)
                {
                    withParms(new TweenEvent(tween, parms));
                }
                else if (messageTarget)
                {
                    messageTarget.SendMessage(messageMethod, messageValue, messageOptions);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
