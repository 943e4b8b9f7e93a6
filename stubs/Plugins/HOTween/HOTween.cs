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

        public static UpdateType defUpdateType = UpdateType.Update;
        public static float defTimeScale = 1f;
        public static EaseType defEaseType = EaseType.EaseOutQuad;
        public static float defEaseOvershootOrAmplitude = 1.70158f;
        public static float defEasePeriod = 0f;
        public static LoopType defLoopType = LoopType.Restart;
        public static bool showPathGizmos;
        public static WarningLevel warningLevel = WarningLevel.Important;

        private static HOTween instance;
        private static readonly List<ABSTweenComponent> tweens = new List<ABSTweenComponent>();
        private static bool permanentInstance = true;
        private static bool renameInstance;
        private static bool overwriteManager;

        public static int totTweens
        {
            get { return tweens.Count; }
        }

        // ---- Start-up ----

        // Without an explicit Init the "HOTween" object survives level loads.
        public static void Init()
        {
            Init(true, false, false);
        }

        public static void Init(bool p_permanentInstance)
        {
            Init(p_permanentInstance, false, false);
        }

        public static void Init(bool p_permanentInstance, bool p_renameInstanceToCountTweens, bool p_allowOverwriteManager)
        {
            permanentInstance = p_permanentInstance;
            renameInstance = p_renameInstanceToCountTweens;
            overwriteManager = p_allowOverwriteManager;
            EnsureInstance();
        }

        private static void EnsureInstance()
        {
            if (!ReferenceEquals(instance, null) && instance)
            {
                return;
            }
            if (!ReferenceEquals(instance, null))
            {
                // The object was destroyed without OnDestroy (for example by a player reset).
                ClearTweens();
            }
            GameObject go = new GameObject("HOTween");
            instance = go.AddComponent<HOTween>();
            if (permanentInstance)
            {
                DontDestroyOnLoad(go);
            }
        }

        private static void ClearTweens()
        {
            foreach (ABSTweenComponent tween in tweens)
            {
                tween.destroyed = true;
            }
            tweens.Clear();
        }

        private static void Warn(string message)
        {
            if (warningLevel != WarningLevel.None)
            {
                Debug.LogWarning("HOTween: " + message);
            }
        }

        // ---- Frame updates ----

        private float lastRealtime;

        private void Awake()
        {
            lastRealtime = Time.realtimeSinceStartup;
        }

        private void Update()
        {
            float now = Time.realtimeSinceStartup;
            float realDelta = Time.timeScale > 0f ? Time.deltaTime / Time.timeScale : Math.Max(0f, now - lastRealtime);
            lastRealtime = now;
            Step(UpdateType.Update, Time.deltaTime);
            Step(UpdateType.TimeScaleIndependentUpdate, realDelta);
            if (renameInstance)
            {
                gameObject.name = "HOTween : " + tweens.Count;
            }
        }

        private void LateUpdate()
        {
            Step(UpdateType.LateUpdate, Time.deltaTime);
        }

        private void FixedUpdate()
        {
            Step(UpdateType.FixedUpdate, Time.deltaTime);
        }

        private void OnDestroy()
        {
            if (ReferenceEquals(instance, this))
            {
                instance = null;
                ClearTweens();
            }
        }

        private static void Step(UpdateType type, float deltaTime)
        {
            if (tweens.Count == 0)
            {
                return;
            }
            foreach (ABSTweenComponent tween in tweens.ToArray())
            {
                if (tween.destroyed || tween.updateType != type)
                {
                    continue;
                }
                if (!tween.HasLiveTarget() || tween.Advance(deltaTime))
                {
                    Remove(tween);
                }
            }
        }

        private static void Remove(ABSTweenComponent tween)
        {
            tween.destroyed = true;
            tweens.Remove(tween);
        }

        // ---- Creating tweens ----

        public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
        {
            return Create(p_target, p_duration, p_parms, false);
        }

        public static Tweener To(object p_target, float p_duration, string p_propName, object p_endVal)
        {
            return To(p_target, p_duration, new TweenParms().Prop(p_propName, p_endVal));
        }

        public static Tweener To(object p_target, float p_duration, string p_propName, object p_endVal, bool p_isRelative)
        {
            return To(p_target, p_duration, new TweenParms().Prop(p_propName, p_endVal, p_isRelative));
        }

        // A From tween sets the given values at once and tweens back to the current ones.
        public static Tweener From(object p_target, float p_duration, TweenParms p_parms)
        {
            return Create(p_target, p_duration, p_parms, true);
        }

        public static Tweener From(object p_target, float p_duration, string p_propName, object p_fromVal)
        {
            return From(p_target, p_duration, new TweenParms().Prop(p_propName, p_fromVal));
        }

        public static Tweener From(object p_target, float p_duration, string p_propName, object p_fromVal, bool p_isRelative)
        {
            return From(p_target, p_duration, new TweenParms().Prop(p_propName, p_fromVal, p_isRelative));
        }

        // Punch: a To tween with an elastic-out ease of the given amplitude and period.
        public static Tweener Punch(object p_target, float p_duration, TweenParms p_parms, float p_punchAmplitude, float p_punchPeriod)
        {
            return To(p_target, p_duration, (p_parms ?? new TweenParms()).Ease(EaseType.EaseOutElastic, p_punchAmplitude, p_punchPeriod));
        }

        public static Tweener Punch(object p_target, float p_duration, string p_propName, object p_endVal, float p_punchAmplitude, float p_punchPeriod)
        {
            return Punch(p_target, p_duration, new TweenParms().Prop(p_propName, p_endVal), p_punchAmplitude, p_punchPeriod);
        }

        public static Tweener Punch(object p_target, float p_duration, string p_propName, object p_endVal, bool p_isRelative, float p_punchAmplitude, float p_punchPeriod)
        {
            return Punch(p_target, p_duration, new TweenParms().Prop(p_propName, p_endVal, p_isRelative), p_punchAmplitude, p_punchPeriod);
        }

        // Shake: a From tween with an elastic-out ease of the given amplitude and period.
        public static Tweener Shake(object p_target, float p_duration, TweenParms p_parms, float p_shakeAmplitude, float p_shakePeriod)
        {
            return From(p_target, p_duration, (p_parms ?? new TweenParms()).Ease(EaseType.EaseOutElastic, p_shakeAmplitude, p_shakePeriod));
        }

        public static Tweener Shake(object p_target, float p_duration, string p_propName, object p_fromVal, float p_shakeAmplitude, float p_shakePeriod)
        {
            return Shake(p_target, p_duration, new TweenParms().Prop(p_propName, p_fromVal), p_shakeAmplitude, p_shakePeriod);
        }

        public static Tweener Shake(object p_target, float p_duration, string p_propName, object p_fromVal, bool p_isRelative, float p_shakeAmplitude, float p_shakePeriod)
        {
            return Shake(p_target, p_duration, new TweenParms().Prop(p_propName, p_fromVal, p_isRelative), p_shakeAmplitude, p_shakePeriod);
        }

        // Returns null, with a warning, when nothing of the target can be tweened.
        private static Tweener Create(object target, float duration, TweenParms parms, bool isFrom)
        {
            if (target == null)
            {
                Warn("the target of a tween is null");
                return null;
            }
            if (parms == null)
            {
                parms = new TweenParms();
            }
            List<TweenProp> props = new List<TweenProp>();
            foreach (TweenParms.PropParms p in parms.props)
            {
                string error = "tween plug-ins are not available";
                TweenProp prop = p.plugin != null ? null : TweenProp.Create(target, p.name, p.value, p.isRelative, out error);
                if (prop == null)
                {
                    Warn(error);
                    continue;
                }
                props.Add(prop);
            }
            if (props.Count == 0)
            {
                Warn("nothing to tween on " + target);
                return null;
            }
            EnsureInstance();
            Tweener tween = new Tweener(target, duration, parms, isFrom, props);
            tweens.Add(tween);
            return tween;
        }

        // Overwrite manager: a starting tween takes its properties away from older tweens of the same target.
        internal static void OnTweenStarted(Tweener started)
        {
            if (!overwriteManager)
            {
                return;
            }
            foreach (ABSTweenComponent other in tweens.ToArray())
            {
                Tweener older = other as Tweener;
                if (older == null || older == started || older.destroyed || !older.startupDone || !ReferenceEquals(older.target, started.target))
                {
                    continue;
                }
                int removed = older.props.RemoveAll(p => started.props.Exists(s => s.name == p.name));
                if (removed > 0)
                {
                    ABSTweenComponent.Fire(older.onPluginOverwritten, older);
                    if (older.props.Count == 0)
                    {
                        Remove(older);
                    }
                }
            }
        }

        public static void EnableOverwriteManager(bool p_logWarnings)
        {
            overwriteManager = true;
        }

        public static void DisableOverwriteManager()
        {
            overwriteManager = false;
        }

        // ---- Controlling tweens: each returns how many tweens it reached ----

        private static Func<ABSTweenComponent, bool> All()
        {
            return t => true;
        }

        // A tween or sequence is taken as itself; any other object as the target of tweens.
        private static Func<ABSTweenComponent, bool> ByObject(object p_target)
        {
            ABSTweenComponent component = p_target as ABSTweenComponent;
            if (component != null)
            {
                return t => t == component;
            }
            return t => t.IsLinkedTo(p_target);
        }

        private static Func<ABSTweenComponent, bool> ById(string p_id)
        {
            return t => t.id == p_id;
        }

        private static Func<ABSTweenComponent, bool> ByIntId(int p_intId)
        {
            return t => t.intId == p_intId;
        }

        private static List<ABSTweenComponent> Select(Func<ABSTweenComponent, bool> match)
        {
            List<ABSTweenComponent> result = new List<ABSTweenComponent>();
            foreach (ABSTweenComponent tween in tweens)
            {
                if (!tween.destroyed && match(tween))
                {
                    result.Add(tween);
                }
            }
            return result;
        }

        private static int Run(Func<ABSTweenComponent, bool> match, Action<ABSTweenComponent> action)
        {
            List<ABSTweenComponent> selected = Select(match);
            foreach (ABSTweenComponent tween in selected)
            {
                action(tween);
            }
            return selected.Count;
        }

        private static int DoPause(Func<ABSTweenComponent, bool> match)
        {
            return Run(match, t => t.DoPause());
        }

        private static int DoPlay(Func<ABSTweenComponent, bool> match, bool skipDelay)
        {
            return Run(match, t => t.DoPlay(skipDelay));
        }

        private static int DoPlayForward(Func<ABSTweenComponent, bool> match, bool skipDelay)
        {
            return Run(match, t =>
            {
                t.isReversed = false;
                t.DoPlay(skipDelay);
            });
        }

        private static int DoPlayBackwards(Func<ABSTweenComponent, bool> match)
        {
            return Run(match, t =>
            {
                t.isReversed = true;
                t.DoPlay(false);
            });
        }

        private static int DoRewind(Func<ABSTweenComponent, bool> match, bool playDelay)
        {
            return Run(match, t => t.DoRewind(playDelay, true));
        }

        private static int DoRestart(Func<ABSTweenComponent, bool> match, bool playDelay)
        {
            return Run(match, t =>
            {
                t.DoRewind(playDelay, false);
                t.DoPlay(false);
            });
        }

        private static int DoReverse(Func<ABSTweenComponent, bool> match)
        {
            return Run(match, t => t.isReversed = !t.isReversed);
        }

        private static int DoComplete(Func<ABSTweenComponent, bool> match)
        {
            return Run(match, t =>
            {
                if (t.DoComplete())
                {
                    Remove(t);
                }
            });
        }

        private static int DoKill(Func<ABSTweenComponent, bool> match)
        {
            return Run(match, Remove);
        }

        public static int Pause() => DoPause(All());
        public static int Pause(object p_target) => DoPause(ByObject(p_target));
        public static int Pause(string p_id) => DoPause(ById(p_id));
        public static int Pause(int p_intId) => DoPause(ByIntId(p_intId));

        public static int Play() => DoPlay(All(), false);
        public static int Play(object p_target) => DoPlay(ByObject(p_target), false);
        public static int Play(Core.ABSTweenComponent p_tween) => DoPlay(ByObject(p_tween), false);
        public static int Play(string p_id) => DoPlay(ById(p_id), false);
        public static int Play(int p_intId) => DoPlay(ByIntId(p_intId), false);
        public static int Play(object p_target, bool p_skipDelay) => DoPlay(ByObject(p_target), p_skipDelay);
        public static int Play(int p_intId, bool p_skipDelay) => DoPlay(ByIntId(p_intId), p_skipDelay);
        public static int Play(string p_id, bool p_skipDelay) => DoPlay(ById(p_id), p_skipDelay);

        public static int PlayForward() => DoPlayForward(All(), false);
        public static int PlayForward(object p_target) => DoPlayForward(ByObject(p_target), false);
        public static int PlayForward(Core.ABSTweenComponent p_tween) => DoPlayForward(ByObject(p_tween), false);
        public static int PlayForward(string p_id) => DoPlayForward(ById(p_id), false);
        public static int PlayForward(int p_intId) => DoPlayForward(ByIntId(p_intId), false);
        public static int PlayForward(object p_target, bool p_skipDelay) => DoPlayForward(ByObject(p_target), p_skipDelay);
        public static int PlayForward(int p_intId, bool p_skipDelay) => DoPlayForward(ByIntId(p_intId), p_skipDelay);
        public static int PlayForward(string p_id, bool p_skipDelay) => DoPlayForward(ById(p_id), p_skipDelay);

        public static int PlayBackwards() => DoPlayBackwards(All());
        public static int PlayBackwards(object p_target) => DoPlayBackwards(ByObject(p_target));
        public static int PlayBackwards(string p_id) => DoPlayBackwards(ById(p_id));
        public static int PlayBackwards(int p_intId) => DoPlayBackwards(ByIntId(p_intId));

        public static int Rewind() => DoRewind(All(), false);
        public static int Rewind(object p_target) => DoRewind(ByObject(p_target), false);
        public static int Rewind(Core.ABSTweenComponent p_tween) => DoRewind(ByObject(p_tween), false);
        public static int Rewind(string p_id) => DoRewind(ById(p_id), false);
        public static int Rewind(int p_intId) => DoRewind(ByIntId(p_intId), false);
        public static int Rewind(object p_target, bool p_playDelay) => DoRewind(ByObject(p_target), p_playDelay);
        public static int Rewind(int p_intId, bool p_playDelay) => DoRewind(ByIntId(p_intId), p_playDelay);
        public static int Rewind(string p_id, bool p_playDelay) => DoRewind(ById(p_id), p_playDelay);

        public static int Restart() => DoRestart(All(), false);
        public static int Restart(object p_target) => DoRestart(ByObject(p_target), false);
        public static int Restart(Core.ABSTweenComponent p_tween) => DoRestart(ByObject(p_tween), false);
        public static int Restart(string p_id) => DoRestart(ById(p_id), false);
        public static int Restart(int p_intId) => DoRestart(ByIntId(p_intId), false);
        public static int Restart(object p_target, bool p_playDelay) => DoRestart(ByObject(p_target), p_playDelay);
        public static int Restart(int p_intId, bool p_playDelay) => DoRestart(ByIntId(p_intId), p_playDelay);
        public static int Restart(string p_id, bool p_playDelay) => DoRestart(ById(p_id), p_playDelay);

        public static int Reverse() => DoReverse(All());
        public static int Reverse(object p_target) => DoReverse(ByObject(p_target));
        public static int Reverse(string p_id) => DoReverse(ById(p_id));
        public static int Reverse(int p_intId) => DoReverse(ByIntId(p_intId));

        public static int Complete() => DoComplete(All());
        public static int Complete(object p_target) => DoComplete(ByObject(p_target));
        public static int Complete(string p_id) => DoComplete(ById(p_id));
        public static int Complete(int p_intId) => DoComplete(ByIntId(p_intId));

        public static int Kill() => DoKill(All());
        public static int Kill(object p_target) => DoKill(ByObject(p_target));
        public static int Kill(string p_id) => DoKill(ById(p_id));
        public static int Kill(int p_intId) => DoKill(ByIntId(p_intId));

        // ---- Queries (this stand-in has no nested tweens, so the include-nested flags change nothing) ----

        public static List<IHOTweenComponent> GetTweensById(string p_id, bool p_includeNestedTweens)
        {
            return Select(ById(p_id)).ConvertAll(t => (IHOTweenComponent)t);
        }

        public static List<IHOTweenComponent> GetTweensByIntId(int p_intId, bool p_includeNestedTweens)
        {
            return Select(ByIntId(p_intId)).ConvertAll(t => (IHOTweenComponent)t);
        }

        public static List<Tweener> GetTweenersByTarget(object p_target, bool p_includeNestedTweens)
        {
            List<Tweener> result = new List<Tweener>();
            foreach (ABSTweenComponent tween in Select(t => t is Tweener && t.IsLinkedTo(p_target)))
            {
                result.Add((Tweener)tween);
            }
            return result;
        }

        // True when a tween of the target (or the given tween itself) is running.
        public static bool IsTweening(object p_target)
        {
            return Select(ByObject(p_target)).Exists(t => t.IsTweening);
        }

        // True when any tween, running or not, is linked to the target.
        public static bool IsLinkedTo(object p_target)
        {
            return Select(ByObject(p_target)).Count > 0;
        }

        public static TweenInfo[] GetTweenInfos()
        {
            return Select(All()).ConvertAll(t => new TweenInfo(t)).ToArray();
        }
    }
}
