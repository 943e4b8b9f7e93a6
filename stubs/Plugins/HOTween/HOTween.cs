// Stand-in for HOTween's HOTween: the static tween API and the "HOTween" object whose updates advance every tween.
using System;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
    public class HOTween : MonoBehaviour
    {
        public static readonly string VERSION = "1.3 (stand-in)";
        public static readonly string AUTHOR = "Daniele Giardini";

        // Defaults that a new TweenParms takes; the ease settings other than the type are kept only.
        public static UpdateType defUpdateType;
        public static float defTimeScale = 1f;
        public static EaseType defEaseType = EaseType.EaseOutQuad;
        public static float defEaseOvershootOrAmplitude = 1.70158f;
        public static float defEasePeriod;
        public static LoopType defLoopType;
        public static bool showPathGizmos;
        public static WarningLevel warningLevel;

        private static HOTween instance;
        // Stands for "every tween" in the control methods without an argument.
        private static readonly object all = new object();
        private readonly List<Tweener> tweens = new List<Tweener>();
        private float realtime;

        public static int totTweens
        {
            get { return Select(all).Count; }
        }

        // The "HOTween" object survives level loads unless Init(false) comes before the first tween.
        public static void Init()
        {
            Init(true, false, false);
        }

        public static void Init(bool p_permanentInstance)
        {
            Init(p_permanentInstance, false, false);
        }

        /// <summary>
        /// Only the flag for surviving level loads is used. HOTween's other two flags, which rename
        /// the object to show the tween count and turn on the overwrite manager, do nothing in this
        /// stub.
        /// </summary>
        public static void Init(bool p_permanentInstance, bool p_renameInstanceToCountTweens, bool p_allowOverwriteManager)
        {
            if (!instance)
            {
                instance = new GameObject("HOTween").AddComponent<HOTween>();
                if (p_permanentInstance)
                {
                    DontDestroyOnLoad(instance.gameObject);
                }
            }
        }

        // Tweens never take properties from each other here.
        public static void EnableOverwriteManager(bool p_logWarnings)
        {
        }

        public static void DisableOverwriteManager()
        {
        }

        private void Awake()
        {
            realtime = Time.realtimeSinceStartup;
        }

        // A tween whose target was destroyed is killed.
        private void Update()
        {
            // Every tween advances here in Update, by real time since the last frame when it is
            // independent and by Time.deltaTime otherwise. HOTween can also run tweens in
            // LateUpdate or FixedUpdate when their UpdateType asks for it, which this stub never
            // does.
            float realDelta = Time.realtimeSinceStartup - realtime;
            realtime = Time.realtimeSinceStartup;
            foreach (Tweener tween in tweens.ToArray())
            {
                if (tweens.Contains(tween) && (tween.target is UnityEngine.Object o && !o || tween.Advance(tween.independent ? realDelta : Time.deltaTime)))
                {
                    tweens.Remove(tween);
                }
            }
        }

        public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
        {
            return Create(p_target, p_duration, p_parms, false);
        }

        public static Tweener To(object p_target, float p_duration, string p_propName, object p_endVal, bool p_isRelative = false)
        {
            return To(p_target, p_duration, new TweenParms().Prop(p_propName, p_endVal, p_isRelative));
        }

        // A From tween sets the given values at once and tweens back to the current ones.
        public static Tweener From(object p_target, float p_duration, TweenParms p_parms)
        {
            return Create(p_target, p_duration, p_parms, true);
        }

        public static Tweener From(object p_target, float p_duration, string p_propName, object p_fromVal, bool p_isRelative = false)
        {
            return From(p_target, p_duration, new TweenParms().Prop(p_propName, p_fromVal, p_isRelative));
        }

        // Punch and Shake run as a To and a From tween; amplitude and period are not simulated.
        public static Tweener Punch(object p_target, float p_duration, TweenParms p_parms, float p_punchAmplitude, float p_punchPeriod)
        {
            return To(p_target, p_duration, p_parms);
        }

        public static Tweener Punch(object p_target, float p_duration, string p_propName, object p_endVal, float p_punchAmplitude, float p_punchPeriod)
        {
            return To(p_target, p_duration, p_propName, p_endVal);
        }

        public static Tweener Punch(object p_target, float p_duration, string p_propName, object p_endVal, bool p_isRelative, float p_punchAmplitude, float p_punchPeriod)
        {
            return To(p_target, p_duration, p_propName, p_endVal, p_isRelative);
        }

        public static Tweener Shake(object p_target, float p_duration, TweenParms p_parms, float p_shakeAmplitude, float p_shakePeriod)
        {
            return From(p_target, p_duration, p_parms);
        }

        public static Tweener Shake(object p_target, float p_duration, string p_propName, object p_fromVal, float p_shakeAmplitude, float p_shakePeriod)
        {
            return From(p_target, p_duration, p_propName, p_fromVal);
        }

        public static Tweener Shake(object p_target, float p_duration, string p_propName, object p_fromVal, bool p_isRelative, float p_shakeAmplitude, float p_shakePeriod)
        {
            return From(p_target, p_duration, p_propName, p_fromVal, p_isRelative);
        }

        private static Tweener Create(object target, float duration, TweenParms parms, bool isFrom)
        {
            Init();
            Tweener tween = new Tweener(target, duration, parms, isFrom);
            instance.tweens.Add(tween);
            return tween;
        }

        // The control methods take a tween, a target, a string id or an int id; each returns how many tweens it reached.
        private static List<Tweener> Select(object p)
        {
            if (!instance)
            {
                return new List<Tweener>();
            }
            return instance.tweens.FindAll(t => p == all || p == t || p == t.target || p is string s && s == t.parms.id || p is int i && i == t.parms.intId);
        }

        private static int Run(object p, Action<Tweener> action)
        {
            List<Tweener> selected = Select(p);
            selected.ForEach(action);
            return selected.Count;
        }

        public static int Pause() => Pause(all);
        public static int Pause(object p_target) => Run(p_target, t => t.Pause());

        public static int Play() => Play(all);
        public static int Play(object p_target, bool p_skipDelay = false) => Run(p_target, t => t.Play(p_skipDelay));

        public static int PlayForward() => PlayForward(all);
        public static int PlayForward(object p_target, bool p_skipDelay = false) => Run(p_target, t => t.Play(p_skipDelay, false));

        public static int PlayBackwards() => PlayBackwards(all);
        public static int PlayBackwards(object p_target) => Run(p_target, t => t.Play(false, true));

        public static int Rewind() => Rewind(all);
        public static int Rewind(object p_target, bool p_playDelay = false) => Run(p_target, t => t.Rewind(p_playDelay));

        public static int Restart() => Restart(all);
        public static int Restart(object p_target, bool p_playDelay = false) => Run(p_target, t => t.Restart(p_playDelay));

        public static int Reverse() => Reverse(all);
        public static int Reverse(object p_target) => Run(p_target, t => t.isReversed = !t.isReversed);

        public static int Complete() => Complete(all);
        public static int Complete(object p_target) => Run(p_target, t =>
        {
            if (t.Complete())
            {
                instance.tweens.Remove(t);
            }
        });

        public static int Kill() => Kill(all);
        public static int Kill(object p_target) => Run(p_target, t => instance.tweens.Remove(t));

        // There are no nested tweens here, so the include-nested flags change nothing.
        public static List<IHOTweenComponent> GetTweensById(string p_id, bool p_includeNestedTweens)
        {
            return Select(p_id).ConvertAll(t => (IHOTweenComponent)t);
        }

        public static List<IHOTweenComponent> GetTweensByIntId(int p_intId, bool p_includeNestedTweens)
        {
            return Select(p_intId).ConvertAll(t => (IHOTweenComponent)t);
        }

        public static List<Tweener> GetTweenersByTarget(object p_target, bool p_includeNestedTweens)
        {
            return Select(p_target);
        }

        public static bool IsTweening(object p_target)
        {
            return Select(p_target).Exists(t => !t.isPaused && !t.isComplete);
        }

        public static bool IsLinkedTo(object p_target)
        {
            return Select(p_target).Count > 0;
        }

        public static TweenInfo[] GetTweenInfos()
        {
            // One TweenInfo is made per tween, but none is filled in from its tween, unlike
            // HOTween, whose infos describe each tween's state.
            return Select(all).ConvertAll(t => new TweenInfo()).ToArray();
        }
    }
}
