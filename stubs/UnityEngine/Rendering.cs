// Stand-in for UnityEngine's Camera, renderers, materials, shaders, textures and meshes: nothing is drawn; state is kept and camera projections are real.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // A perspective camera (60 degree field of view, clip planes 0.3..1000) over the Screen size.
    public class Camera : Behaviour
    {
        /// <summary>
        /// Field of view and clip planes are constants in this stub, unlike Unity, where
        /// fieldOfView, nearClipPlane and farClipPlane are settable properties of each camera.
        /// </summary>
        const float FieldOfView = 60f, Near = 0.3f, Far = 1000f;
        bool m_CustomView;
        Matrix4x4 m_View;

        /// <summary>
        /// Only stored here: every projection below is perspective, unlike Unity, which uses this
        /// size when the camera is orthographic.
        /// </summary>
        public float orthographicSize { get; set; } = 5f;
        public int cullingMask { get; set; } = -1;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in PlayerLoop.SceneSnapshot())
                {
                    if (!go.destroyed && go.tag == "MainCamera" && go.activeInHierarchy)
                    {
                        Camera c = go.GetComponent<Camera>();
                        if (c != null && c.enabled)
                        {
                            return c;
                        }
                    }
                }
                return null;
            }
        }

        // Camera space looks down -z (Unity's convention).
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                if (m_CustomView)
                {
                    return m_View;
                }
                return Matrix4x4.Inverse(Matrix4x4.TRS(transform.position, transform.rotation, new Vector3(1f, 1f, -1f)));
            }
            set
            {
                m_View = value;
                m_CustomView = true;
            }
        }

        public void ResetWorldToCameraMatrix()
        {
            m_CustomView = false;
        }

        static float Aspect { get { return (float)Screen.width / Screen.height; } }
        static float TanHalf { get { return (float)Math.Tan(FieldOfView * Math.PI / 360.0); } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = worldToCameraMatrix.MultiplyPoint3x4(position);
            float depth = -c.z;
            float nx = c.x / (depth * TanHalf * Aspect), ny = c.y / (depth * TanHalf);
            return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, depth);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float depth = position.z;
            Vector3 c = new Vector3((position.x * 2f - 1f) * depth * TanHalf * Aspect, (position.y * 2f - 1f) * depth * TanHalf, -depth);
            return Matrix4x4.Inverse(worldToCameraMatrix).MultiplyPoint3x4(c);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, Near));
            Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, Far));
            return new Ray(near, far - near);
        }
    }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];

        public bool enabled { get; set; } = true;

        // A unit cube around the transform (meshes are not simulated).
        public Bounds bounds
        {
            get { return Bounds.Transformed(transform.localToWorldMatrix, Vector3.zero, Vector3.one); }
        }

        // As the engine does, the first read of material(s) gives this renderer its own copies;
        // sharedMaterials then hold them too.
        public Material material
        {
            get
            {
                if (m_Materials.Length == 0)
                {
                    m_Materials = new[] { new Material { name = "Default-Material" } };
                }
                return Own(0);
            }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_Materials.Length; i++)
                {
                    Own(i);
                }
                return (Material[])m_Materials.Clone();
            }
        }

        Material Own(int i)
        {
            Material m = m_Materials[i];
            if (m != null && m.owner != this)
            {
                m = (Material)m.CloneAsset();
                m.name += " (Instance)";
                m.owner = this;
                m_Materials[i] = m;
            }
            return m;
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = (Material[])value.Clone(); }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float time { get; set; } = 5f;
    }

    public class ParticleSystemRenderer : Renderer
    {
        public float lengthScale { get; set; } = 2f;
        public float velocityScale { get; set; }
    }

    public class Material : Object
    {
        Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        internal Renderer owner;

        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Shader shader { get; set; }

        public float GetFloat(string propertyName)
        {
            float v;
            return m_Floats.TryGetValue(propertyName, out v) ? v : 0f;
        }

        public void SetFloat(string propertyName, float value)
        {
            m_Floats[propertyName] = value;
        }

        internal override Object CloneAsset()
        {
            Material m = (Material)base.CloneAsset();
            m.m_Floats = new Dictionary<string, float>(m_Floats);
            return m;
        }
    }

    // Find gives one shader object per name (there are no shader files).
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        public static int globalMaximumLOD;

        /// <summary>
        /// Any name gives a shader in this stub, unlike Unity, where Find returns null when no
        /// shader has that name.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader s;
            if (!shaders.TryGetValue(name, out s))
            {
                s = new Shader { name = name };
                shaders[name] = s;
            }
            return s;
        }
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        internal Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Empty in this stub, so no pixels are kept, unlike Unity, where SetPixels fills the
        /// texture and Apply uploads it.
        /// </summary>
        public void SetPixels(Color[] colors)
        {
        }

        public void Apply()
        {
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles { get; set; } = new int[0];
    }

    // Reading mesh gives the filter a mesh of its own, made on first use.
    public class MeshFilter : Component
    {
        Mesh m_Mesh;

        public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } }
    }
}
