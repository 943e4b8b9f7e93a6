// Stand-in for UnityEngine's Transform: a real local/world hierarchy with vector, quaternion and matrix maths.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Vector3 m_Pos;
        Quaternion m_Rot = Quaternion.identity;
        Vector3 m_Scale = Vector3.one;
        internal Transform parentRaw;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentRaw != null)
                {
                    t = t.parentRaw;
                }
                return t;
            }
        }

        internal void SetLocal(Vector3 pos, Quaternion rot, Vector3 scale)
        {
            m_Pos = pos;
            m_Rot = rot;
            m_Scale = scale;
        }

        // Links into the hierarchy without keeping the world transform and without activation messages.
        internal void AttachTo(Transform p)
        {
            if (parentRaw != null)
            {
                parentRaw.children.Remove(this);
            }
            parentRaw = p;
            if (p != null)
            {
                p.children.Add(this);
            }
        }

        public Vector3 localPosition { get { return m_Pos; } set { m_Pos = value; } }
        public Quaternion localRotation { get { return m_Rot; } set { m_Rot = value.Normalized(); } }
        public Vector3 localScale { get { return m_Scale; } set { m_Scale = value; } }

        /// <summary>
        /// Write-only in this stub; Unity's localEulerAngles can also be read.
        /// </summary>
        public Vector3 localEulerAngles
        {
            set { m_Rot = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 position
        {
            get { return parentRaw == null ? m_Pos : parentRaw.localToWorldMatrix.MultiplyPoint3x4(m_Pos); }
            set { m_Pos = parentRaw == null ? value : parentRaw.worldToLocalMatrix.MultiplyPoint3x4(value); }
        }

        public Quaternion rotation
        {
            get { return parentRaw == null ? m_Rot : parentRaw.rotation * m_Rot; }
            set { m_Rot = (parentRaw == null ? value : Quaternion.Inverse(parentRaw.rotation) * value).Normalized(); }
        }

        public Vector3 lossyScale
        {
            get { return parentRaw == null ? m_Scale : Vector3.Scale(parentRaw.lossyScale, m_Scale); }
        }

        /// <summary>
        /// Read-only in this stub, unlike Unity, where forward, right and up also have setters that
        /// turn the transform.
        /// </summary>
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(m_Pos, m_Rot, m_Scale);
                return parentRaw == null ? local : parentRaw.localToWorldMatrix * local;
            }
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get { return Matrix4x4.Inverse(localToWorldMatrix); }
        }

        // Like Unity's setter, a new parent keeps the world position, rotation and (approximately) scale.
        public Transform parent
        {
            get { return parentRaw; }
            set
            {
                if (value == parentRaw)
                {
                    return;
                }
                Vector3 wp = position;
                Quaternion wr = rotation;
                Vector3 ws = lossyScale;
                bool was = go.activeInHierarchy;
                AttachTo(value);
                position = wp;
                rotation = wr;
                if (value != null)
                {
                    Vector3 ps = value.lossyScale;
                    m_Scale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
                }
                else
                {
                    m_Scale = ws;
                }
                if (go.live)
                {
                    bool now = go.activeInHierarchy;
                    if (!was && now)
                    {
                        PlayerLoop.ActivateTree(go);
                    }
                    else if (was && !now)
                    {
                        PlayerLoop.DeactivateTree(go);
                    }
                }
            }
        }

        static float Div(float a, float b)
        {
            return Math.Abs(b) < 1e-12f ? a : a / b;
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // Relative path "a/b/c" below this transform; inactive children included.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t.children.Find(c => c.go.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public Vector3 TransformPoint(Vector3 position)
        {
            return localToWorldMatrix.MultiplyPoint3x4(position);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            return worldToLocalMatrix.MultiplyPoint3x4(position);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 1e-12f)
            {
                rotation = Quaternion.LookRotation(dir, Vector3.up);
            }
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = m_Rot * Quaternion.AngleAxis(angle, axis);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = m_Rot * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }
    }
}
