// Stand-in for Unity's renderers, Camera, Light, RenderSettings and Canvas-side components: they keep their values, draw nothing.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
    public enum ReflectionProbeUsage { Off = 0, BlendProbes = 1, BlendProbesAndSkybox = 2, Simple = 3 }
    public enum LightProbeUsage { Off = 0, BlendProbes = 1, UseProxyVolume = 2 }
    public enum BlendMode { Zero = 0, One = 1, DstColor = 2, SrcColor = 3, OneMinusDstColor = 4, SrcAlpha = 5, OneMinusSrcColor = 6, DstAlpha = 7, OneMinusDstAlpha = 8, SrcAlphaSaturate = 9, OneMinusSrcAlpha = 10 }
    public enum CompareFunction { Disabled, Never, Less, Equal, LessEqual, Greater, NotEqual, GreaterEqual, Always }
    public enum AmbientMode { Skybox = 0, Trilight = 1, Flat = 3, Custom = 4 }
}

namespace UnityEngine
{
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1, DeferredLighting = 2, DeferredShading = 3 }
    [Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }
    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
    public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
    public enum LightRenderMode { Auto, ForcePixel, ForceVertex }
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }
    public enum LineAlignment { View, Local }

    public class Renderer : Component
    {
        Material[] m_Shared = new Material[0];
        bool m_InstanceMade;
        public bool enabled { get; set; } = true;
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public Material sharedMaterial { get { return m_Shared.Length > 0 ? m_Shared[0] : null; } set { if (m_Shared.Length == 0) m_Shared = new Material[1]; m_Shared[0] = value; m_InstanceMade = false; } }
        public Material[] sharedMaterials { get { return (Material[])m_Shared.Clone(); } set { m_Shared = value == null ? new Material[0] : (Material[])value.Clone(); m_InstanceMade = false; } }
        // Like Unity: the first read of material(s) gives this renderer its own copies.
        public Material material { get { MakeInstances(); return sharedMaterial; } set { sharedMaterial = value; m_InstanceMade = true; } }
        public Material[] materials { get { MakeInstances(); return sharedMaterials; } set { sharedMaterials = value; m_InstanceMade = true; } }
        void MakeInstances()
        {
            if (m_InstanceMade) return;
            m_InstanceMade = true;
            if (m_Shared.Length == 0) m_Shared = new[] { new Material(Shader.Find("Standard")) { name = "Default-Material" } };
            for (int i = 0; i < m_Shared.Length; i++) if (m_Shared[i] != null) { var m = new Material(m_Shared[i]); m.name = m_Shared[i].name + " (Instance)"; m_Shared[i] = m; }
        }
        public Bounds bounds { get { var t = transform; return new Bounds(t.position, Abs(t.lossyScale)); } }
        static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool castShadows { get { return shadowCastingMode != ShadowCastingMode.Off; } set { shadowCastingMode = value ? ShadowCastingMode.On : ShadowCastingMode.Off; } }
        public bool receiveShadows { get; set; } = true;
        public bool useLightProbes { get; set; }
        public LightProbeUsage lightProbeUsage { get; set; }
        public ReflectionProbeUsage reflectionProbeUsage { get; set; }
        public Transform probeAnchor { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; }
    }

    public class MeshRenderer : Renderer { public Mesh additionalVertexStreams { get; set; } }
    public class MeshFilter : Component
    {
        Mesh m_Shared;
        bool m_Own;
        public Mesh sharedMesh { get { return m_Shared; } set { m_Shared = value; m_Own = false; } }
        public Mesh mesh
        {
            get
            {
                if (!m_Own) { m_Own = true; var m = new Mesh(); if (m_Shared != null) { m.vertices = m_Shared.vertices; m.uv = m_Shared.uv; m.triangles = m_Shared.triangles; m.name = m_Shared.name + " Instance"; } m_Shared = m; }
                return m_Shared;
            }
            set { m_Shared = value; m_Own = true; }
        }
    }
    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[2];
        public int positionCount { get { return m_Positions.Length; } set { Array.Resize(ref m_Positions, Math.Max(0, value)); } }
        public int numPositions { get { return positionCount; } set { positionCount = value; } }
        public void SetVertexCount(int count) { positionCount = count; }
        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
        public void SetPositions(Vector3[] positions) { m_Positions = (Vector3[])positions.Clone(); }
        public int GetPositions(Vector3[] positions) { Array.Copy(m_Positions, positions, Math.Min(positions.Length, m_Positions.Length)); return m_Positions.Length; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public float startWidth { get; set; } = 1; public float endWidth { get; set; } = 1; public float widthMultiplier { get; set; } = 1;
        public Color startColor { get; set; } = Color.white; public Color endColor { get; set; } = Color.white;
        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public AnimationCurve widthCurve { get; set; }
        public int numCapVertices { get; set; }
        public int numCornerVertices { get; set; }
        public LineAlignment alignment { get; set; }
    }

    public class Camera : Behaviour
    {
        internal static Camera s_Current;
        public static Camera main { get { foreach (var g in Engine.LiveObjects()) if (g.m_Tag == "MainCamera" && g.activeInHierarchy) { var c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; } return null; } }
        public static Camera current { get { return s_Current; } }
        public static Camera[] allCameras { get { var l = new List<Camera>(); foreach (Camera c in Object.FindObjectsOfType(typeof(Camera))) if (c.enabled) l.Add(c); return l.ToArray(); } }
        public static int allCamerasCount { get { return allCameras.Length; } }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0);
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public float depth { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } set { } }
        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }
        public float aspect { get { return pixelHeight == 0 ? 1 : (float)pixelWidth / pixelHeight; } set { } }
        public RenderTexture targetTexture { get; set; }
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
        public DepthTextureMode depthTextureMode { get; set; }
        public bool useOcclusionCulling { get; set; } = true;
        public bool hdr { get; set; }
        public bool allowHDR { get; set; }
        public bool allowMSAA { get; set; }
        public Matrix4x4 worldToCameraMatrix { get { return transform.worldToLocalMatrix; } }
        public void Render() { }
        public void ResetAspect() { }
        public void CopyFrom(Camera other) { fieldOfView = other.fieldOfView; orthographic = other.orthographic; orthographicSize = other.orthographicSize; nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane; }

        // Pinhole projection from the camera's transform (z forward), enough for screen <-> world conversions.
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            if (orthographic) return new Vector3(l.x / (2 * orthographicSize * aspect) + 0.5f, l.y / (2 * orthographicSize) + 0.5f, l.z);
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), z = Math.Abs(l.z) < 1e-6f ? 1e-6f : l.z;
            return new Vector3(l.x / (z * h * aspect) * 0.5f + 0.5f, l.y / (z * h) * 0.5f + 0.5f, l.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 l;
            if (orthographic) l = new Vector3((v.x - 0.5f) * 2 * orthographicSize * aspect, (v.y - 0.5f) * 2 * orthographicSize, v.z);
            else { float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); l = new Vector3((v.x - 0.5f) * 2 * v.z * h * aspect, (v.y - 0.5f) * 2 * v.z * h, v.z); }
            return transform.position + transform.rotation * l;
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { var v = WorldToViewportPoint(p); return ViewportToScreenPoint(v); }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
        public Vector3 ViewportToScreenPoint(Vector3 v) { var r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        public Vector3 ScreenToViewportPoint(Vector3 s) { var r = pixelRect; return new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z); }
        public Ray ViewportPointToRay(Vector3 v)
        {
            Vector3 a = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), b = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane + 1));
            return new Ray(a, b - a);
        }
        public Ray ScreenPointToRay(Vector3 s) { return ViewportPointToRay(ScreenToViewportPoint(s)); }
    }

    public class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1;
        public float bounceIntensity { get; set; } = 1;
        public float range { get; set; } = 10;
        public float spotAngle { get; set; } = 30;
        public LightShadows shadows { get; set; }
        public float shadowStrength { get; set; } = 1;
        public int cullingMask { get; set; } = -1;
        public LightRenderMode renderMode { get; set; }
    }

    public sealed class RenderSettings
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogDensity { get; set; } = 0.01f;
        public static Color fogColor { get; set; } = Color.gray;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300;
        public static Color ambientLight { get; set; } = Color.gray;
        public static Color ambientSkyColor { get; set; } = Color.gray;
        public static Color ambientEquatorColor { get; set; } = Color.gray;
        public static Color ambientGroundColor { get; set; } = Color.gray;
        public static float ambientIntensity { get; set; } = 1;
        public static AmbientMode ambientMode { get; set; }
        public static Material skybox { get; set; }
        public static float haloStrength { get; set; }
        public static float flareStrength { get; set; }
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; } = 100;
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool overrideSorting { get; set; }
        public bool pixelPerfect { get; set; }
        public float scaleFactor { get; set; } = 1;
        public float referencePixelsPerUnit { get; set; } = 100;
        public bool isRootCanvas { get { var p = transform.parent; return p == null || p.GetComponentInParent<Canvas>() == null; } }
        public Canvas rootCanvas { get { Canvas r = this; for (var t = transform.parent; t != null; t = t.parent) { var c = t.GetComponent<Canvas>(); if (c != null) r = c; } return r; } }
        public int renderOrder { get { return sortingOrder; } }
        public static void ForceUpdateCanvases() { }
    }
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }
    public sealed class CanvasRenderer : Component
    {
        Color m_Color = Color.white;
        public void SetColor(Color color) { m_Color = color; }
        public Color GetColor() { return m_Color; }
        public void SetAlpha(float alpha) { m_Color.a = alpha; }
        public float GetAlpha() { return m_Color.a; }
        public bool cull { get; set; }
        public void Clear() { }
        public void SetMaterial(Material material, Texture texture) { }
        public void SetTexture(Texture texture) { }
    }

}
