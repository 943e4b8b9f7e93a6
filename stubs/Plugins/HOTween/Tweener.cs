// Stand-in for HOTween's Tweener and Sequence: a Tweener moves named fields or properties of its target by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
    public class Tweener : ABSTweenComponent
    {
        internal readonly object target;
        internal readonly List<TweenProp> props;
        private readonly bool isFrom;
        private readonly bool speedBased;
        private readonly float easeOvershootOrAmplitude;
        private readonly float easePeriod;
        private readonly EaseType easeType;

        internal Tweener(object target, float duration, TweenParms parms, bool isFrom, List<TweenProp> props)
        {
            this.target = target;
            this.props = props;
            this.isFrom = isFrom;
            this.duration = duration;
            speedBased = parms.speedBased;
            easeType = parms.easeType ?? HOTween.defEaseType;
            easeOvershootOrAmplitude = parms.easeOvershootOrAmplitude ?? HOTween.defEaseOvershootOrAmplitude;
            easePeriod = parms.easePeriod ?? HOTween.defEasePeriod;
            id = parms.id;
            intId = parms.intId;
            autoKillOnComplete = parms.autoKillOnComplete;
            updateType = parms.updateType ?? HOTween.defUpdateType;
            timeScale = parms.timeScale ?? HOTween.defTimeScale;
            loops = parms.loops == 0 ? 1 : parms.loops;
            loopType = parms.loopType ?? HOTween.defLoopType;
            delay = parms.delay;
            isPaused = parms.isPaused;
            onStart = parms.onStart;
            onUpdate = parms.onUpdate;
            onPause = parms.onPause;
            onPlay = parms.onPlay;
            onRewinded = parms.onRewinded;
            onStepComplete = parms.onStepComplete;
            onComplete = parms.onComplete;
            onPluginOverwritten = parms.onPluginOverwritten;
            // A From tween jumps to its start values at once.
            if (isFrom)
            {
                EnsureStarted();
                RenderAt(0f);
            }
        }

        internal override void Startup()
        {
            float distance = 0f;
            foreach (TweenProp prop in props)
            {
                prop.Startup(target, isFrom);
                distance = Math.Max(distance, prop.Distance());
            }
            // A speed-based tween was given units per second instead of seconds.
            if (speedBased)
            {
                duration = duration > 0f ? distance / duration : 0f;
            }
            HOTween.OnTweenStarted(this);
        }

        internal override void Render(float position, int loopIndex)
        {
            float factor = EaseCurves.Evaluate(easeType, position, easeOvershootOrAmplitude, easePeriod);
            int offset = loopType == LoopType.Incremental ? loopIndex : 0;
            foreach (TweenProp prop in props)
            {
                prop.Apply(target, factor, offset);
            }
        }

        internal override bool IsLinkedTo(object p_target)
        {
            return ReferenceEquals(target, p_target) || target != null && !(target is UnityEngine.Object) && target.Equals(p_target);
        }

        internal override bool HasLiveTarget()
        {
            UnityEngine.Object unityObject = target as UnityEngine.Object;
            return target != null && (ReferenceEquals(unityObject, null) || (bool)unityObject);
        }
    }

    // Never built by the project's code; it exists because the wraps name it.
    public class Sequence : ABSTweenComponent
    {
        internal Sequence()
        {
        }

        internal override void Startup()
        {
        }

        internal override void Render(float position, int loopIndex)
        {
        }

        internal override bool IsLinkedTo(object p_target)
        {
            return false;
        }

        internal override bool HasLiveTarget()
        {
            return true;
        }
    }
}

namespace Holoville.HOTween.Core
{
    // One tweened field or property: a number, a struct of float fields (Vector2/3/4, Color) or a Quaternion.
    internal sealed class TweenProp
    {
        internal readonly string name;
        private readonly FieldInfo field;
        private readonly PropertyInfo property;
        private readonly Type valueType;
        private readonly FieldInfo[] floatFields;
        private readonly double[] endValue;
        private readonly bool isRelative;
        private double[] start;
        private double[] change;

        private TweenProp(string name, FieldInfo field, PropertyInfo property, Type valueType, FieldInfo[] floatFields, double[] endValue, bool isRelative)
        {
            this.name = name;
            this.field = field;
            this.property = property;
            this.valueType = valueType;
            this.floatFields = floatFields;
            this.endValue = endValue;
            this.isRelative = isRelative;
        }

        // Returns null (and why, in error) when the member is missing or the value cannot be tweened.
        internal static TweenProp Create(object target, string name, object value, bool isRelative, out string error)
        {
            error = null;
            FieldInfo field = null;
            PropertyInfo property = null;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = target.GetType(); t != null && field == null && property == null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(name, flags);
                if (p != null && p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                {
                    property = p;
                }
                else
                {
                    field = t.GetField(name, flags);
                }
            }
            if (field == null && property == null)
            {
                error = "no writable field or property \"" + name + "\" on " + target.GetType().Name;
                return null;
            }
            Type valueType = field != null ? field.FieldType : property.PropertyType;
            FieldInfo[] floatFields = null;
            if (!IsNumber(valueType))
            {
                floatFields = FloatFields(valueType);
                if (floatFields == null)
                {
                    error = "\"" + name + "\" is a " + valueType.Name + ", which cannot be tweened";
                    return null;
                }
            }
            double[] end = ToComponents(value, valueType, floatFields);
            if (end == null)
            {
                error = "the value for \"" + name + "\" is not a " + valueType.Name;
                return null;
            }
            return new TweenProp(name, field, property, valueType, floatFields, end, isRelative);
        }

        internal void Startup(object target, bool isFrom)
        {
            double[] current = ToComponents(Read(target), valueType, floatFields);
            double[] given = (double[])endValue.Clone();
            if (isRelative)
            {
                for (int i = 0; i < given.Length; i++)
                {
                    given[i] += current[i];
                }
            }
            start = isFrom ? given : current;
            double[] end = isFrom ? current : given;
            if (valueType == typeof(Quaternion) && Dot(start, end) < 0.0)
            {
                for (int i = 0; i < end.Length; i++)
                {
                    end[i] = -end[i];
                }
            }
            change = new double[start.Length];
            for (int i = 0; i < start.Length; i++)
            {
                change[i] = end[i] - start[i];
            }
        }

        internal float Distance()
        {
            return (float)Math.Sqrt(Dot(change, change));
        }

        internal void Apply(object target, float factor, int loopOffset)
        {
            double[] value = new double[start.Length];
            for (int i = 0; i < value.Length; i++)
            {
                value[i] = start[i] + change[i] * (factor + loopOffset);
            }
            if (valueType == typeof(Quaternion))
            {
                double length = Math.Sqrt(Dot(value, value));
                for (int i = 0; i < value.Length && length > 0.0; i++)
                {
                    value[i] /= length;
                }
            }
            object boxed;
            if (floatFields == null)
            {
                bool integral = valueType != typeof(float) && valueType != typeof(double) && valueType != typeof(decimal);
                boxed = Convert.ChangeType(integral ? Math.Round(value[0]) : value[0], valueType);
            }
            else
            {
                boxed = Activator.CreateInstance(valueType);
                for (int i = 0; i < floatFields.Length; i++)
                {
                    floatFields[i].SetValue(boxed, (float)value[i]);
                }
            }
            if (field != null)
            {
                field.SetValue(target, boxed);
            }
            else
            {
                property.SetValue(target, boxed);
            }
        }

        private object Read(object target)
        {
            return field != null ? field.GetValue(target) : property.GetValue(target);
        }

        private static bool IsNumber(Type type)
        {
            return type.IsPrimitive && type != typeof(bool) && type != typeof(char) && type != typeof(IntPtr) && type != typeof(UIntPtr) || type == typeof(decimal);
        }

        // The public instance fields of a value type, when there are some and all are floats.
        private static FieldInfo[] FloatFields(Type type)
        {
            if (!type.IsValueType || type.IsPrimitive || type.IsEnum)
            {
                return null;
            }
            FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
            if (fields.Length == 0)
            {
                return null;
            }
            foreach (FieldInfo f in fields)
            {
                if (f.FieldType != typeof(float))
                {
                    return null;
                }
            }
            return fields;
        }

        private static double[] ToComponents(object value, Type valueType, FieldInfo[] floatFields)
        {
            if (value == null)
            {
                return null;
            }
            if (floatFields == null)
            {
                if (!IsNumber(value.GetType()))
                {
                    return null;
                }
                return new double[] { Convert.ToDouble(value) };
            }
            if (value.GetType() != valueType)
            {
                return null;
            }
            double[] result = new double[floatFields.Length];
            for (int i = 0; i < floatFields.Length; i++)
            {
                result[i] = (float)floatFields[i].GetValue(value);
            }
            return result;
        }

        private static double Dot(double[] a, double[] b)
        {
            double sum = 0.0;
            for (int i = 0; i < a.Length; i++)
            {
                sum += a[i] * b[i];
            }
            return sum;
        }
    }
}
