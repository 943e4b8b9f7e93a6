// Stand-in for HOTween's Tweener and Sequence: a Tweener moves named fields or properties of its target by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Holoville.HOTween
{
    public class Tweener : IHOTweenComponent
    {
        internal readonly object target;
        internal readonly TweenParms parms;
        internal readonly bool independent;
        internal bool isPaused;
        internal bool isReversed;
        internal bool isComplete;
        private readonly List<Prop> props = new List<Prop>();
        private readonly bool isFrom;
        private float duration;
        private float delayLeft;
        private float elapsed;
        private bool started;

        internal Tweener(object target, float duration, TweenParms parms, bool isFrom)
        {
            this.target = target;
            this.duration = duration;
            this.parms = parms.Copy();
            this.isFrom = isFrom;
            foreach (TweenParms.PropParms p in parms.props)
            {
                props.Add(new Prop(target, p));
            }
            independent = parms.updateType == UpdateType.TimeScaleIndependentUpdate;
            delayLeft = parms.delay;
            isPaused = parms.isPaused;
            // A From tween jumps to its start values at once.
            if (isFrom)
            {
                Render();
            }
        }

        private int Loops
        {
            get { return parms.loops == 0 ? 1 : parms.loops; }
        }

        // -1 loops forever.
        private float FullDuration
        {
            get { return Loops < 0 ? float.PositiveInfinity : duration * Loops; }
        }

        private int CompletedLoops
        {
            get { return isComplete ? Loops : duration > 0f ? (int)(elapsed / duration) : 0; }
        }

        // Advances by one frame's time; returns true when the tween completed and is to be killed.
        internal bool Advance(float deltaTime)
        {
            if (isPaused || isComplete && !isReversed)
            {
                return false;
            }
            float dt = deltaTime * parms.timeScale;
            if (isReversed)
            {
                isComplete = false;
                elapsed = Math.Max(0f, elapsed - dt);
                Render();
                Fire(parms.onUpdate);
                if (elapsed <= 0f)
                {
                    isPaused = true;
                    Fire(parms.onRewinded);
                }
                return false;
            }
            delayLeft -= dt;
            if (delayLeft > 0f)
            {
                return false;
            }
            dt = -delayLeft;
            delayLeft = 0f;
            if (!started)
            {
                Startup();
                Fire(parms.onStart);
            }
            int loopsBefore = CompletedLoops;
            elapsed = Math.Min(elapsed + dt, FullDuration);
            isComplete = elapsed >= FullDuration;
            Render();
            Fire(parms.onUpdate);
            for (int i = loopsBefore; i < CompletedLoops; i++)
            {
                Fire(parms.onStepComplete);
            }
            if (isComplete)
            {
                Fire(parms.onComplete);
                return parms.autoKill;
            }
            return false;
        }

        // Reads the start values; a speed-based tween was given units per second instead of seconds.
        private void Startup()
        {
            started = true;
            float distance = 0f;
            foreach (Prop prop in props)
            {
                distance = Math.Max(distance, prop.Startup(target, isFrom));
            }
            if (parms.speedBased)
            {
                duration = duration > 0f ? distance / duration : 0f;
            }
        }

        // Sets the values for the current time: 0..1 inside the current loop, backwards in odd Yoyo loops.
        private void Render()
        {
            if (!started)
            {
                Startup();
            }
            float t = duration > 0f ? elapsed / duration : isComplete ? Loops : 0f;
            int loop = (int)t;
            if (Loops > 0 && loop >= Loops)
            {
                loop = Loops - 1;
            }
            float position = t - loop;
            // Only Yoyo is handled here, so HOTween's Incremental loop type, which adds the change
            // again on each loop, runs as Restart in this stub.
            if (parms.loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                position = 1f - position;
            }
            float factor = Ease(parms.easeType, position);
            foreach (Prop prop in props)
            {
                prop.Apply(target, factor);
            }
        }

        // Lua passes HOTween's ease numbers: 0 Linear, then In, Out and InOut of Sine, Quad, Cubic, Quart,
        // Quint, Expo, Circ, Elastic, Back and Bounce. Quad to Quint use their power; the others ease as
        // Quad; Linear, AnimationCurve and unknown numbers run linear.
        private static float Ease(EaseType type, float t)
        {
            int n = (int)type - 1;
            if (n < 0 || n >= 30)
            {
                return t;
            }
            int family = n / 3;
            double power = family >= 1 && family <= 4 ? family + 1 : 2;
            switch (n % 3)
            {
                case 0:
                    return (float)Math.Pow(t, power);
                case 1:
                    return (float)(1.0 - Math.Pow(1.0 - t, power));
                default:
                    return (float)(t < 0.5f ? Math.Pow(2.0 * t, power) / 2.0 : 1.0 - Math.Pow(2.0 - 2.0 * t, power) / 2.0);
            }
        }

        private static void Fire(Action callback)
        {
            if (callback != null)
            {
                callback();
            }
        }

        internal void Pause()
        {
            if (!isPaused)
            {
                isPaused = true;
                Fire(parms.onPause);
            }
        }

        internal void Play(bool skipDelay, bool reversed)
        {
            isReversed = reversed;
            Play(skipDelay);
        }

        internal void Play(bool skipDelay)
        {
            if (skipDelay)
            {
                delayLeft = 0f;
            }
            if (isPaused)
            {
                isPaused = false;
                Fire(parms.onPlay);
            }
        }

        internal void Rewind(bool playDelay)
        {
            elapsed = 0f;
            delayLeft = playDelay ? parms.delay : 0f;
            isComplete = false;
            isReversed = false;
            isPaused = true;
            if (started)
            {
                Render();
            }
            Fire(parms.onRewinded);
        }

        internal void Restart(bool playDelay)
        {
            Rewind(playDelay);
            Play(false);
        }

        // Returns true when the completed tween is to be killed; an endless tween cannot complete.
        internal bool Complete()
        {
            if (Loops < 0)
            {
                return false;
            }
            bool wasComplete = isComplete;
            delayLeft = 0f;
            elapsed = FullDuration;
            isReversed = false;
            isComplete = true;
            Render();
            if (!wasComplete)
            {
                Fire(parms.onComplete);
            }
            return parms.autoKill;
        }

        // One tweened field or property: a number, or a struct of float fields (Vector2/3/4, Color).
        private sealed class Prop
        {
            private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            private readonly TweenParms.PropParms given;
            private readonly FieldInfo field;
            private readonly PropertyInfo property;
            private double[] start;
            private double[] change;

            internal Prop(object target, TweenParms.PropParms given)
            {
                this.given = given;
                for (Type t = target.GetType(); field == null && property == null; t = t.BaseType)
                {
                    property = t.GetProperty(given.name, Flags);
                    field = property == null ? t.GetField(given.name, Flags) : null;
                }
            }

            private Type ValueType
            {
                get { return field != null ? field.FieldType : property.PropertyType; }
            }

            // Returns the distance to go.
            internal float Startup(object target, bool isFrom)
            {
                double[] current = Parts(field != null ? field.GetValue(target) : property.GetValue(target));
                double[] other = Parts(given.value);
                change = new double[current.Length];
                double distance = 0.0;
                for (int i = 0; i < current.Length; i++)
                {
                    if (given.isRelative)
                    {
                        other[i] += current[i];
                    }
                    change[i] = isFrom ? current[i] - other[i] : other[i] - current[i];
                    distance += change[i] * change[i];
                }
                start = isFrom ? other : current;
                return (float)Math.Sqrt(distance);
            }

            internal void Apply(object target, float factor)
            {
                Type type = ValueType;
                object value;
                if (start.Length == 1 && type.IsPrimitive)
                {
                    value = Convert.ChangeType(start[0] + change[0] * factor, type);
                }
                else
                {
                    value = Activator.CreateInstance(type);
                    FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
                    for (int i = 0; i < fields.Length; i++)
                    {
                        fields[i].SetValue(value, (float)(start[i] + change[i] * factor));
                    }
                }
                if (field != null)
                {
                    field.SetValue(target, value);
                }
                else
                {
                    property.SetValue(target, value);
                }
            }

            private static double[] Parts(object value)
            {
                if (value is IConvertible)
                {
                    return new double[] { Convert.ToDouble(value) };
                }
                return Array.ConvertAll(value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public), f => (double)(float)f.GetValue(value));
            }
        }
    }

    // Never built by the project's code; it exists because the wraps name it.
    public class Sequence : IHOTweenComponent
    {
    }
}
