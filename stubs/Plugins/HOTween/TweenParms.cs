// Stand-in for HOTween's TweenParms: the chained settings of one tween (properties, ease, loops, delay, callbacks).
using System;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
    public class TweenParms : ABSTweenComponentParms
    {
        internal sealed class PropParms
        {
            internal string name;
            internal object value;
            internal bool isRelative;
        }

        internal readonly List<PropParms> props = new List<PropParms>();
        internal float delay;
        internal EaseType easeType = HOTween.defEaseType;
        internal bool speedBased;
        internal bool isPaused;
        internal string id;
        internal int intId = -1;
        internal bool autoKill = true;
        internal Holoville.HOTween.UpdateType updateType = HOTween.defUpdateType;
        internal float timeScale = HOTween.defTimeScale;
        internal int loops = 1;
        internal LoopType loopType = HOTween.defLoopType;
        internal Action onStart, onUpdate, onPause, onPlay, onRewinded, onStepComplete, onComplete;

        public bool hasProps
        {
            get { return props.Count > 0; }
        }

        // The settings as they are now, for a new tween.
        internal TweenParms Copy()
        {
            return (TweenParms)MemberwiseClone();
        }

        public TweenParms SpeedBased(bool p_speedBased = true)
        {
            speedBased = p_speedBased;
            return this;
        }

        // Curves are not evaluated: such a tween runs linear.
        public TweenParms Ease(AnimationCurve p_easeAnimationCurve)
        {
            easeType = 0;
            return this;
        }

        public TweenParms Ease(EaseType p_easeType, float p_overshootOrAmplitude = 0f, float p_period = 0f)
        {
            // The overshoot or amplitude and the period are dropped here, unlike HOTween, which
            // applies them to its Back and Elastic eases.
            easeType = p_easeType;
            return this;
        }

        public TweenParms Delay(float p_delay)
        {
            delay = p_delay;
            return this;
        }

        public TweenParms Pause(bool p_pause = true)
        {
            isPaused = p_pause;
            return this;
        }

        // NewProp drops the properties set before; Prop adds one.
        public TweenParms NewProp(string p_propName, object p_endVal, bool p_isRelative = false)
        {
            props.Clear();
            return Prop(p_propName, p_endVal, p_isRelative);
        }

        public TweenParms Prop(string p_propName, object p_endVal, bool p_isRelative = false)
        {
            props.Add(new PropParms { name = p_propName, value = p_endVal, isRelative = p_isRelative });
            return this;
        }

        public TweenParms Id(string p_id)
        {
            id = p_id;
            return this;
        }

        public TweenParms IntId(int p_intId)
        {
            intId = p_intId;
            return this;
        }

        public TweenParms AutoKill(bool p_active)
        {
            autoKill = p_active;
            return this;
        }

        public TweenParms UpdateType(UpdateType p_updateType)
        {
            updateType = p_updateType;
            return this;
        }

        public TweenParms TimeScale(float p_timeScale)
        {
            timeScale = p_timeScale;
            return this;
        }

        // -1 loops forever.
        public TweenParms Loops(int p_loops)
        {
            loops = p_loops;
            return this;
        }

        public TweenParms Loops(int p_loops, LoopType p_loopType)
        {
            loopType = p_loopType;
            return Loops(p_loops);
        }

        // Each event keeps one callback: plain, with parameters, or a SendMessage. Nothing reads a TweenEvent, so the parameters are not kept.
        private TweenParms Set(out Action slot, Action callback)
        {
            slot = callback;
            return this;
        }

        private static Action Of(TweenDelegate.TweenCallback f) => () => f?.Invoke();
        private static Action Of(TweenDelegate.TweenCallbackWParms f, object[] p) => () => f?.Invoke(new TweenEvent());
        private static Action Of(GameObject go, string method, object value, SendMessageOptions options) => () => go.SendMessage(method, value, options);

        public TweenParms OnStart(TweenDelegate.TweenCallback p_function) => Set(out onStart, Of(p_function));
        public TweenParms OnStart(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms) => Set(out onStart, Of(p_function, p_funcParms));
        public TweenParms OnUpdate(TweenDelegate.TweenCallback p_function) => Set(out onUpdate, Of(p_function));
        public TweenParms OnUpdate(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms) => Set(out onUpdate, Of(p_function, p_funcParms));
        public TweenParms OnPause(TweenDelegate.TweenCallback p_function) => Set(out onPause, Of(p_function));
        public TweenParms OnPause(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms) => Set(out onPause, Of(p_function, p_funcParms));
        public TweenParms OnPlay(TweenDelegate.TweenCallback p_function) => Set(out onPlay, Of(p_function));
        public TweenParms OnPlay(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms) => Set(out onPlay, Of(p_function, p_funcParms));
        public TweenParms OnRewinded(TweenDelegate.TweenCallback p_function) => Set(out onRewinded, Of(p_function));
        public TweenParms OnRewinded(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms) => Set(out onRewinded, Of(p_function, p_funcParms));
        public TweenParms OnStepComplete(TweenDelegate.TweenCallback p_function) => Set(out onStepComplete, Of(p_function));
        public TweenParms OnStepComplete(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms) => Set(out onStepComplete, Of(p_function, p_funcParms));
        public TweenParms OnStepComplete(GameObject p_sendMessageTarget, string p_methodName, object p_value, SendMessageOptions p_options) => Set(out onStepComplete, Of(p_sendMessageTarget, p_methodName, p_value, p_options));
        public TweenParms OnComplete(TweenDelegate.TweenCallback p_function) => Set(out onComplete, Of(p_function));
        public TweenParms OnComplete(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms) => Set(out onComplete, Of(p_function, p_funcParms));
        public TweenParms OnComplete(GameObject p_sendMessageTarget, string p_methodName, object p_value, SendMessageOptions p_options) => Set(out onComplete, Of(p_sendMessageTarget, p_methodName, p_value, p_options));

        // Nothing overwrites a tween's properties here, so these callbacks never run.
        public TweenParms OnPluginOverwritten(TweenDelegate.TweenCallback p_function) => this;
        public TweenParms OnPluginOverwritten(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms) => this;
    }
}
