// Stand-in for UnityEngine's Quaternion, Matrix4x4, Mathf and geometry structs: real maths (Unity's left-handed, ZXY Euler order).
using System;
using System.Collections.Generic;
using SN = System.Numerics;

namespace UnityEngine
{
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        internal Quaternion(SN.Quaternion q)
        {
            x = q.X;
            y = q.Y;
            z = q.Z;
            w = q.W;
        }

        internal SN.Quaternion Sys { get { return new SN.Quaternion(x, y, z, w); } }

        public static Quaternion identity { get { return new Quaternion(SN.Quaternion.Identity); } }

        public float this[int index]
        {
            // Any index other than 0, 1 or 2 reads or writes w here, while Unity throws for an
            // index outside 0 to 3.
            get { return index == 0 ? x : index == 1 ? y : index == 2 ? z : w; }
            set
            {
                if (index == 0) x = value;
                else if (index == 1) y = value;
                else if (index == 2) z = value;
                else w = value;
            }
        }

        const double Deg2Rad = Math.PI / 180.0;

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            return new Quaternion(SN.Quaternion.CreateFromAxisAngle(axis.normalized.Sys, (float)(angle * Deg2Rad)));
        }

        // Unity applies z, then x, then y, as System.Numerics' yaw (y), pitch (x), roll (z) does.
        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion(SN.Quaternion.CreateFromYawPitchRoll((float)(y * Deg2Rad), (float)(x * Deg2Rad), (float)(z * Deg2Rad)));
        }

        // Public: JsonExprotExtend writes it by reflection.
        public Vector3 eulerAngles
        {
            // Only a getter here, while Unity's eulerAngles can also be assigned to set the
            // rotation.
            get
            {
                double sx = -2f * (y * z - w * x);
                double ex, ey, ez;
                if (Math.Abs(sx) < 0.99999f)
                {
                    ex = Math.Asin(sx);
                    ey = Math.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
                    ez = Math.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
                }
                else
                {
                    ex = Math.Sign(sx) * Math.PI / 2;
                    ey = Math.Atan2(-2f * (x * z - w * y), 1f - 2f * (y * y + z * z));
                    ez = 0;
                }
                return new Vector3(Wrap360(ex), Wrap360(ey), Wrap360(ez));
            }
        }

        static float Wrap360(double rad)
        {
            double d = rad / Deg2Rad % 360.0;
            return (float)(d < 0 ? d + 360.0 : d);
        }

        /// <summary>
        /// Public in Unity; internal here, so game code cannot call it.
        /// </summary>
        internal static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(SN.Quaternion.Inverse(q.Sys));
        }

        internal Quaternion Normalized()
        {
            return new Quaternion(SN.Quaternion.Normalize(Sys));
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(SN.Quaternion.Lerp(a.Sys, b.Sys, Mathf.Clamp01(t)));
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            return LookRotation(forward, Vector3.up);
        }

        // The rotation that turns +z to forward and +y towards upwards.
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            Vector3 f = forward.normalized;
            // Unity also gives identity for a zero forward vector but logs a message about it;
            // this stub stays silent.
            if (f.sqrMagnitude < 1e-12f)
            {
                return identity;
            }
            Vector3 r = Vector3.Cross(upwards, f).normalized;
            if (r.sqrMagnitude < 1e-12f)
            {
                r = Vector3.Cross(Math.Abs(f.y) < 0.9f ? Vector3.up : Vector3.forward, f).normalized;
            }
            Vector3 u = Vector3.Cross(f, r);
            return new Quaternion(SN.Quaternion.CreateFromRotationMatrix(new SN.Matrix4x4(
                r.x, r.y, r.z, 0f, u.x, u.y, u.z, 0f, f.x, f.y, f.z, 0f, 0f, 0f, 0f, 1f)));
        }

        public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
        {
            return new Quaternion(lhs.Sys * rhs.Sys);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            return new Vector3(SN.Vector3.Transform(point.Sys, rotation.Sys));
        }
    }

    // Kept as the System.Numerics matrix, which is the transpose (row vectors) of Unity's.
    public struct Matrix4x4
    {
        internal SN.Matrix4x4 sys;

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            return new Matrix4x4 { sys = SN.Matrix4x4.CreateScale(s.Sys) * SN.Matrix4x4.CreateFromQuaternion(q.Sys) * SN.Matrix4x4.CreateTranslation(pos.Sys) };
        }

        // OpenGL-style projection (z to -1..1), as Unity's.
        public static Matrix4x4 Ortho(float left, float right, float bottom, float top, float zNear, float zFar)
        {
            return new Matrix4x4 { sys = new SN.Matrix4x4(
                2f / (right - left), 0f, 0f, 0f,
                0f, 2f / (top - bottom), 0f, 0f,
                0f, 0f, -2f / (zFar - zNear), 0f,
                -(right + left) / (right - left), -(top + bottom) / (top - bottom), -(zFar + zNear) / (zFar - zNear), 1f) };
        }

        // A singular matrix (a zero scale) gives the zero matrix.
        public static Matrix4x4 Inverse(Matrix4x4 m)
        {
            SN.Matrix4x4 inv;
            return new Matrix4x4 { sys = SN.Matrix4x4.Invert(m.sys, out inv) ? inv : default(SN.Matrix4x4) };
        }

        public Vector3 MultiplyPoint3x4(Vector3 v)
        {
            return new Vector3(SN.Vector3.Transform(v.Sys, sys));
        }

        public static Matrix4x4 operator *(Matrix4x4 lhs, Matrix4x4 rhs)
        {
            return new Matrix4x4 { sys = rhs.sys * lhs.sys };
        }

        public static Vector4 operator *(Matrix4x4 lhs, Vector4 v)
        {
            SN.Vector4 r = SN.Vector4.Transform(new SN.Vector4(v.x, v.y, v.z, v.w), lhs.sys);
            return new Vector4(r.X, r.Y, r.Z, r.W);
        }
    }

    public struct Mathf
    {
        public const float PI = 3.14159274F;

        public static float Abs(float f) { return Math.Abs(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int Max(int a, int b) { return a > b ? a : b; }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static int Min(int a, int b) { return a < b ? a : b; }
        public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : (value > max ? max : value);
        }

        public static float Clamp01(float value)
        {
            return value < 0f ? 0f : (value > 1f ? 1f : value);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }

        // Critically damped spring (the usual game-programming formulation), stepped by Time.deltaTime.
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            float dt = Time.deltaTime;
            smoothTime = Max(0.0001f, smoothTime);
            float omega = 2f / smoothTime;
            float x = omega * dt;
            float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            float change = current - target;
            float temp = (currentVelocity + omega * change) * dt;
            currentVelocity = (currentVelocity - omega * temp) * exp;
            float output = target + (change + temp) * exp;
            if ((target - current > 0f) == (output > target))
            {
                output = target;
                currentVelocity = dt > 0f ? (output - target) / dt : 0f;
            }
            return output;
        }
    }

    public struct Rect
    {
        float m_X, m_Y, m_W, m_H;

        public Rect(float x, float y, float width, float height)
        {
            m_X = x;
            m_Y = y;
            m_W = width;
            m_H = height;
        }

        public float xMin { get { return m_X; } }
        public float yMin { get { return m_Y; } }
        public float xMax { get { return m_X + m_W; } }
        public float yMax { get { return m_Y + m_H; } }
    }

    public struct Bounds
    {
        public Vector3 min;
        public Vector3 max;

        public Vector3 size { get { return max - min; } }

        // Axis-aligned box around the eight corners of a local box moved by a matrix.
        internal static Bounds Transformed(Matrix4x4 m, Vector3 localCenter, Vector3 localSize)
        {
            Vector3 e = localSize * 0.5f;
            Bounds b = new Bounds();
            for (int i = 0; i < 8; i++)
            {
                Vector3 p = m.MultiplyPoint3x4(localCenter + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z));
                b.min = i == 0 ? p : new Vector3(SN.Vector3.Min(b.min.Sys, p.Sys));
                b.max = i == 0 ? p : new Vector3(SN.Vector3.Max(b.max.Sys, p.Sys));
            }
            return b;
        }
    }

    public struct Ray
    {
        Vector3 m_Direction;

        internal Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            m_Direction = direction.normalized;
        }

        public Vector3 origin { get; set; }
        public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
    }

    public struct RaycastHit
    {
        internal Collider collider;

        public Vector3 point { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public struct LayerMask
    {
        int m_Mask;

        public int value { get { return m_Mask; } }

        public static implicit operator LayerMask(int intVal)
        {
            return new LayerMask { m_Mask = intVal };
        }

        // Unity's built-in layers; any other name gets the next free user layer (8, 9, ...), kept for the whole process.
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
        };

        public static int NameToLayer(string layerName)
        {
            int layer;
            // Unity returns -1 for a name missing from its layer settings; here such a name always
            // gets a layer, with no cap at Unity's last layer, 31.
            if (!layers.TryGetValue(layerName, out layer))
            {
                layer = layers.Count - 5 + 8;
                layers[layerName] = layer;
            }
            return layer;
        }
    }

    // Curves are kept by the callers but never evaluated.
    public struct Keyframe
    {
        /// <summary>
        /// All four arguments are dropped, while Unity's Keyframe keeps them as its time, value and
        /// tangents.
        /// </summary>
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
        }
    }

    public class AnimationCurve
    {
        /// <summary>
        /// The keys are dropped, while Unity's AnimationCurve keeps them and can evaluate them.
        /// </summary>
        public AnimationCurve(params Keyframe[] keys)
        {
        }
    }
}
