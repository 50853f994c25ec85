// Stand-in for Unity's renderers, Camera, RenderSettings and Canvas-side components: they keep their values, draw nothing.
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1 }
    public enum ReflectionProbeUsage { Off = 0 }
}

namespace UnityEngine
{
    public enum FogMode { Exponential = 2, ExponentialSquared = 3 }
    public enum CameraClearFlags { Skybox = 1, Color = 2, Depth = 3 }

    public class Renderer : Component
    {
        Material[] m_Shared = new Material[0];
        bool m_InstanceMade;
        public Material sharedMaterial { get { return m_Shared.Length > 0 ? m_Shared[0] : null; } set { if (m_Shared.Length == 0) m_Shared = new Material[1]; m_Shared[0] = value; m_InstanceMade = false; } }
        public Material[] sharedMaterials { get { return (Material[])m_Shared.Clone(); } set { m_Shared = value == null ? new Material[0] : (Material[])value.Clone(); m_InstanceMade = false; } }
        // Like Unity: the first read of material(s) gives this renderer its own copies.
        public Material material { get { MakeInstances(); return sharedMaterial; } set { sharedMaterial = value; m_InstanceMade = true; } }
        void MakeInstances()
        {
            if (m_InstanceMade) return;
            m_InstanceMade = true;
            if (m_Shared.Length == 0) m_Shared = new[] { new Material(Shader.Find("Standard")) { name = "Default-Material" } };
            for (int i = 0; i < m_Shared.Length; i++) if (m_Shared[i] != null) { var m = new Material(m_Shared[i]); m.name = m_Shared[i].name + " (Instance)"; m_Shared[i] = m; }
        }
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public bool useLightProbes { get; set; }
        public ReflectionProbeUsage reflectionProbeUsage { get; set; }
    }

    public class MeshRenderer : Renderer { }
    public class MeshFilter : Component
    {
        Mesh m_Shared;
        bool m_Own;
        public Mesh sharedMesh { get { return m_Shared; } set { m_Shared = value; m_Own = false; } }
        public Mesh mesh
        {
            get
            {
                // The instance copies only vertices, uv, triangles and name, while Unity's mesh
                // instance duplicates all of the shared mesh's data.
                if (!m_Own) { m_Own = true; var m = new Mesh(); if (m_Shared != null) { m.vertices = m_Shared.vertices; m.uv = m_Shared.uv; m.triangles = m_Shared.triangles; m.name = m_Shared.name + " Instance"; } m_Shared = m; }
                return m_Shared;
            }
            set { m_Shared = value; m_Own = true; }
        }
    }
    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
    }

    public class Camera : Behaviour
    {
        internal static Camera s_Current;
        public static Camera main { get { foreach (var g in Engine.LiveObjects()) if (g.m_Tag == "MainCamera" && g.activeInHierarchy) { var c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; } return null; } }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public int cullingMask { get; set; } = -1;
        public float fieldOfView { get; set; } = 60f;
        public float farClipPlane { get; set; } = 1000f;
        public RenderTexture targetTexture { get; set; }
    }

    public sealed class RenderSettings
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogDensity { get; set; } = 0.01f;
        public static Color fogColor { get; set; } = Color.gray;
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour { }
    public sealed class CanvasGroup : Behaviour
    {
        public bool interactable { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }
    public sealed class CanvasRenderer : Component
    {
        Color m_Color = Color.white;
        public void SetAlpha(float alpha) { m_Color.a = alpha; }
    }

}
