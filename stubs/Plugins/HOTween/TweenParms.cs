// Stand-in for HOTween's TweenParms: the chained settings of one tween (properties, ease, loops, delay, callbacks).
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Core;

namespace Holoville.HOTween
{
    public class TweenParms : ABSTweenComponentParms
    {
        internal sealed class PropParms
        {
            internal string name;
            internal object value;
            internal bool isRelative;
            internal ABSTweenPlugin plugin;
        }

        internal readonly List<PropParms> props = new List<PropParms>();
        internal float delay;
        internal EaseType? easeType;
        internal float? easeOvershootOrAmplitude;
        internal float? easePeriod;
        internal AnimationCurve easeCurve;
        internal bool speedBased;
        internal bool isPaused;
        internal string id = "";
        internal int intId = -1;
        internal bool autoKillOnComplete = true;
        internal Holoville.HOTween.UpdateType? updateType;
        internal float? timeScale;
        internal int loops = 1;
        internal LoopType? loopType;
        internal TweenCallbackEntry onStart, onUpdate, onPause, onPlay, onRewinded, onStepComplete, onComplete, onPluginOverwritten;

        public bool hasProps
        {
            get { return props.Count > 0; }
        }

        public TweenParms SpeedBased()
        {
            return SpeedBased(true);
        }

        public TweenParms SpeedBased(bool p_speedBased)
        {
            speedBased = p_speedBased;
            return this;
        }

        // The curve is kept; the engine stand-in cannot evaluate curves, so such a tween runs linear.
        public TweenParms Ease(AnimationCurve p_easeAnimationCurve)
        {
            easeType = EaseType.AnimationCurve;
            easeCurve = p_easeAnimationCurve;
            return this;
        }

        public TweenParms Ease(EaseType p_easeType)
        {
            easeType = p_easeType;
            return this;
        }

        public TweenParms Ease(EaseType p_easeType, float p_overshootOrAmplitude)
        {
            easeType = p_easeType;
            easeOvershootOrAmplitude = p_overshootOrAmplitude;
            return this;
        }

        public TweenParms Ease(EaseType p_easeType, float p_amplitude, float p_period)
        {
            easeType = p_easeType;
            easeOvershootOrAmplitude = p_amplitude;
            easePeriod = p_period;
            return this;
        }

        public TweenParms Delay(float p_delay)
        {
            delay = p_delay;
            return this;
        }

        public TweenParms Pause()
        {
            return Pause(true);
        }

        public TweenParms Pause(bool p_pause)
        {
            isPaused = p_pause;
            return this;
        }

        // NewProp drops the properties set before; Prop adds one.
        public TweenParms NewProp(string p_propName, object p_endVal)
        {
            return NewProp(p_propName, p_endVal, false);
        }

        public TweenParms NewProp(string p_propName, object p_endVal, bool p_isRelative)
        {
            props.Clear();
            return Prop(p_propName, p_endVal, p_isRelative);
        }

        public TweenParms Prop(string p_propName, object p_endVal)
        {
            return Prop(p_propName, p_endVal, false);
        }

        public TweenParms Prop(string p_propName, ABSTweenPlugin p_plugin)
        {
            props.Add(new PropParms { name = p_propName, plugin = p_plugin });
            return this;
        }

        public TweenParms Prop(string p_propName, object p_endVal, bool p_isRelative)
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
            autoKillOnComplete = p_active;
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
            loops = p_loops;
            loopType = p_loopType;
            return this;
        }

        public TweenParms OnStart(TweenDelegate.TweenCallback p_function)
        {
            onStart = TweenCallbackEntry.Of(p_function);
            return this;
        }

        public TweenParms OnStart(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms)
        {
            onStart = TweenCallbackEntry.Of(p_function, p_funcParms);
            return this;
        }

        public TweenParms OnUpdate(TweenDelegate.TweenCallback p_function)
        {
            onUpdate = TweenCallbackEntry.Of(p_function);
            return this;
        }

        public TweenParms OnUpdate(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms)
        {
            onUpdate = TweenCallbackEntry.Of(p_function, p_funcParms);
            return this;
        }

        public TweenParms OnPause(TweenDelegate.TweenCallback p_function)
        {
            onPause = TweenCallbackEntry.Of(p_function);
            return this;
        }

        public TweenParms OnPause(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms)
        {
            onPause = TweenCallbackEntry.Of(p_function, p_funcParms);
            return this;
        }

        public TweenParms OnPlay(TweenDelegate.TweenCallback p_function)
        {
            onPlay = TweenCallbackEntry.Of(p_function);
            return this;
        }

        public TweenParms OnPlay(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms)
        {
            onPlay = TweenCallbackEntry.Of(p_function, p_funcParms);
            return this;
        }

        public TweenParms OnRewinded(TweenDelegate.TweenCallback p_function)
        {
            onRewinded = TweenCallbackEntry.Of(p_function);
            return this;
        }

        public TweenParms OnRewinded(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms)
        {
            onRewinded = TweenCallbackEntry.Of(p_function, p_funcParms);
            return this;
        }

        public TweenParms OnStepComplete(TweenDelegate.TweenCallback p_function)
        {
            onStepComplete = TweenCallbackEntry.Of(p_function);
            return this;
        }

        public TweenParms OnStepComplete(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms)
        {
            onStepComplete = TweenCallbackEntry.Of(p_function, p_funcParms);
            return this;
        }

        public TweenParms OnStepComplete(GameObject p_sendMessageTarget, string p_methodName, object p_value, SendMessageOptions p_options)
        {
            onStepComplete = TweenCallbackEntry.Of(p_sendMessageTarget, p_methodName, p_value, p_options);
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallback p_function)
        {
            onComplete = TweenCallbackEntry.Of(p_function);
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms)
        {
            onComplete = TweenCallbackEntry.Of(p_function, p_funcParms);
            return this;
        }

        public TweenParms OnComplete(GameObject p_sendMessageTarget, string p_methodName, object p_value, SendMessageOptions p_options)
        {
            onComplete = TweenCallbackEntry.Of(p_sendMessageTarget, p_methodName, p_value, p_options);
            return this;
        }

        public TweenParms OnPluginOverwritten(TweenDelegate.TweenCallback p_function)
        {
            onPluginOverwritten = TweenCallbackEntry.Of(p_function);
            return this;
        }

        public TweenParms OnPluginOverwritten(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms)
        {
            onPluginOverwritten = TweenCallbackEntry.Of(p_function, p_funcParms);
            return this;
        }
    }
}
