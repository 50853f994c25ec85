// Stand-in for Unity's asset types (Sprite, Texture, Material, Shader, Mesh, AudioClip, TextAsset, Font, ScriptableObject ...):
// plain holders of their values; nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, ETC_RGB4 = 34, ETC2_RGBA8 = 47 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7 }
    public enum SpriteMeshType { FullRect, Tight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class Texture : Object
    {
        internal int m_Width = 64, m_Height = 64;
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; }
        public float mipMapBias { get; set; }
        public Vector2 texelSize { get { return new Vector2(1f / m_Width, 1f / m_Height); } }
    }

    public class Texture2D : Texture
    {
        Color[] m_Pixels;
        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
        public int mipmapCount { get { return 1; } }
        public Texture2D(int width, int height) { m_Width = width; m_Height = height; m_Pixels = new Color[width * height]; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height) { this.format = format; }
        internal Texture2D() : this(64, 64) { }
        public Color GetPixel(int x, int y) { return x >= 0 && y >= 0 && x < m_Width && y < m_Height ? m_Pixels[y * m_Width + x] : Color.clear; }
        public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * m_Width), (int)(v * m_Height)); }
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < m_Width && y < m_Height) m_Pixels[y * m_Width + x] = color; }
        public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }
        public void SetPixels(Color[] colors) { Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length)); }
        public Color32[] GetPixels32() { var a = new Color32[m_Pixels.Length]; for (int i = 0; i < a.Length; i++) a[i] = m_Pixels[i]; return a; }
        public void SetPixels32(Color32[] colors) { for (int i = 0; i < Math.Min(colors.Length, m_Pixels.Length); i++) m_Pixels[i] = colors[i]; }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public bool Resize(int width, int height) { m_Width = width; m_Height = height; m_Pixels = new Color[width * height]; return true; }
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
        public byte[] EncodeToPNG() { return new byte[0]; }
        public byte[] EncodeToJPG() { return new byte[0]; }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4); for (int i = 0; i < 16; i++) t.m_Pixels[i] = Color.white; return t; } }
        public static Texture2D blackTexture { get { var t = new Texture2D(4, 4); for (int i = 0; i < 16; i++) t.m_Pixels[i] = Color.black; return t; } }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; this.depth = depth; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }
        internal RenderTexture() { }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool Create() { return true; }
        public void Release() { }
        public bool IsCreated() { return true; }
        public static RenderTexture active { get; set; }
        public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
        public static void ReleaseTemporary(RenderTexture temp) { }
    }


    public sealed class Sprite : Object
    {
        internal Texture2D m_Texture;
        internal Rect m_Rect = new Rect(0, 0, 64, 64);
        internal Vector2 m_Pivot = new Vector2(32, 32);
        internal Vector4 m_Border;
        internal float m_Ppu = 100f;
        internal Sprite() { }
        public Texture2D texture { get { return m_Texture; } }
        public Rect rect { get { return m_Rect; } }
        public Rect textureRect { get { return m_Rect; } }
        public Vector2 pivot { get { return m_Pivot; } }
        public Vector4 border { get { return m_Border; } }
        public float pixelsPerUnit { get { return m_Ppu; } }
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(m_Rect.width / m_Ppu, m_Rect.height / m_Ppu, 0)); } }
        public Vector2[] uv { get { return new[] { Vector2.zero, Vector2.up, Vector2.one, Vector2.right }; } }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { m_Texture = texture, m_Rect = rect, m_Pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), m_Ppu = pixelsPerUnit, name = texture != null ? texture.name : "" };
        }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            var s = Create(texture, rect, pivot, pixelsPerUnit); s.m_Border = border; return s;
        }
    }

    public class Shader : Object
    {
        internal Shader() { }
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        public static Shader Find(string name) { return new Shader { name = name }; }
        public static int PropertyToID(string name) { int id; lock (s_Ids) { if (!s_Ids.TryGetValue(name, out id)) s_Ids[name] = id = s_Ids.Count + 1; } return id; }
        public bool isSupported { get { return true; } }
        public int renderQueue { get { return 2000; } }
        public static void SetGlobalFloat(string name, float value) { }
        public static void SetGlobalColor(string name, Color value) { }
        public static void SetGlobalVector(string name, Vector4 value) { }
        public static void SetGlobalTexture(string name, Texture value) { }
        public static int globalMaximumLOD { get; set; }
        public int maximumLOD { get; set; }
    }

    // Holds the values set on it by property name.
    public class Material : Object
    {
        internal Dictionary<string, object> m_Props = new Dictionary<string, object>();
        internal HashSet<string> m_Keywords = new HashSet<string>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { CopyPropertiesFromMaterial(source); shader = source.shader; name = source.name; renderQueue = source.renderQueue; }
        public Material(string contents) { }
        internal Material() { }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        public string[] shaderKeywords { get { return new List<string>(m_Keywords).ToArray(); } set { m_Keywords = new HashSet<string>(value); } }
        T Get<T>(string n, T def) { object v; return m_Props.TryGetValue(n, out v) && v is T ? (T)v : def; }
        static string N(int id) { return "#" + id; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
        public bool HasProperty(string name) { return m_Props.ContainsKey(name) || name == "_Color" || name == "_MainTex"; }
        public bool HasProperty(int nameID) { return m_Props.ContainsKey(N(nameID)); }
        public void SetFloat(string name, float value) { m_Props[name] = value; }
        public void SetFloat(int nameID, float value) { m_Props[N(nameID)] = value; }
        public float GetFloat(string name) { return Get(name, 0f); }
        public float GetFloat(int nameID) { return Get(N(nameID), 0f); }
        public void SetInt(string name, int value) { m_Props[name] = (float)value; }
        public int GetInt(string name) { return (int)Get(name, 0f); }
        public void SetColor(string name, Color value) { m_Props[name] = value; }
        public void SetColor(int nameID, Color value) { m_Props[N(nameID)] = value; }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public Color GetColor(int nameID) { return Get(N(nameID), Color.white); }
        public void SetVector(string name, Vector4 value) { m_Props[name] = value; }
        public void SetVector(int nameID, Vector4 value) { m_Props[N(nameID)] = value; }
        public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
        public Vector4 GetVector(int nameID) { return Get(N(nameID), Vector4.zero); }
        public void SetTexture(string name, Texture value) { m_Props[name] = value; }
        public void SetTexture(int nameID, Texture value) { m_Props[N(nameID)] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public Texture GetTexture(int nameID) { return Get<Texture>(N(nameID), null); }
        public void SetTextureOffset(string name, Vector2 value) { m_Props[name + "_ST_o"] = value; }
        public Vector2 GetTextureOffset(string name) { return Get(name + "_ST_o", Vector2.zero); }
        public void SetTextureScale(string name, Vector2 value) { m_Props[name + "_ST_s"] = value; }
        public Vector2 GetTextureScale(string name) { return Get(name + "_ST_s", Vector2.one); }
        public void SetFloatArray(string name, float[] values) { m_Props[name] = values; }
        public void SetMatrix(string name, Matrix4x4 value) { m_Props[name] = value; }
        public void EnableKeyword(string keyword) { m_Keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return m_Keywords.Contains(keyword); }
        public void SetPass(int pass) { }
        public void CopyPropertiesFromMaterial(Material mat) { m_Props = new Dictionary<string, object>(mat.m_Props); m_Keywords = new HashSet<string>(mat.m_Keywords); }
        internal override Object CloneAsset() { var m = (Material)base.CloneAsset(); m.m_Props = new Dictionary<string, object>(m_Props); m.m_Keywords = new HashSet<string>(m_Keywords); return m; }
    }

    public class PhysicMaterial : Object { public float bounciness { get; set; } public float dynamicFriction { get; set; } public float staticFriction { get; set; } }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }

    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0], m_Normals = new Vector3[0];
        Vector2[] m_Uv = new Vector2[0], m_Uv2 = new Vector2[0];
        Color[] m_Colors = new Color[0];
        Vector4[] m_Tangents = new Vector4[0];
        List<int[]> m_Sub = new List<int[]> { new int[0] };
        public Mesh() { }
        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = value ?? new Vector3[0]; } }
        public Vector3[] normals { get { return (Vector3[])m_Normals.Clone(); } set { m_Normals = value ?? new Vector3[0]; } }
        public Vector2[] uv { get { return (Vector2[])m_Uv.Clone(); } set { m_Uv = value ?? new Vector2[0]; } }
        public Vector2[] uv2 { get { return (Vector2[])m_Uv2.Clone(); } set { m_Uv2 = value ?? new Vector2[0]; } }
        public Color[] colors { get { return (Color[])m_Colors.Clone(); } set { m_Colors = value ?? new Color[0]; } }
        public Color32[] colors32 { get { var a = new Color32[m_Colors.Length]; for (int i = 0; i < a.Length; i++) a[i] = m_Colors[i]; return a; } set { m_Colors = new Color[value.Length]; for (int i = 0; i < value.Length; i++) m_Colors[i] = value[i]; } }
        public Vector4[] tangents { get { return (Vector4[])m_Tangents.Clone(); } set { m_Tangents = value ?? new Vector4[0]; } }
        public int[] triangles { get { var l = new List<int>(); foreach (var s in m_Sub) l.AddRange(s); return l.ToArray(); } set { m_Sub = new List<int[]> { value ?? new int[0] }; } }
        public int vertexCount { get { return m_Vertices.Length; } }
        public int subMeshCount { get { return m_Sub.Count; } set { while (m_Sub.Count < value) m_Sub.Add(new int[0]); while (m_Sub.Count > Math.Max(1, value)) m_Sub.RemoveAt(m_Sub.Count - 1); } }
        public Bounds bounds { get; set; }
        public bool isReadable { get { return true; } }
        public int[] GetTriangles(int submesh) { return (int[])m_Sub[submesh].Clone(); }
        public int[] GetIndices(int submesh) { return GetTriangles(submesh); }
        public void SetTriangles(int[] triangles, int submesh) { subMeshCount = Math.Max(subMeshCount, submesh + 1); m_Sub[submesh] = triangles; }
        public void SetTriangles(List<int> triangles, int submesh) { SetTriangles(triangles.ToArray(), submesh); }
        public void SetIndices(int[] indices, MeshTopology topology, int submesh) { SetTriangles(indices, submesh); }
        public void SetVertices(List<Vector3> inVertices) { m_Vertices = inVertices.ToArray(); }
        public void SetNormals(List<Vector3> inNormals) { m_Normals = inNormals.ToArray(); }
        public void SetUVs(int channel, List<Vector2> uvs) { if (channel == 0) m_Uv = uvs.ToArray(); else m_Uv2 = uvs.ToArray(); }
        public void SetColors(List<Color> inColors) { m_Colors = inColors.ToArray(); }
        public void Clear() { Clear(true); }
        public void Clear(bool keepVertexLayout) { m_Vertices = new Vector3[0]; m_Normals = new Vector3[0]; m_Uv = new Vector2[0]; m_Uv2 = new Vector2[0]; m_Colors = new Color[0]; m_Tangents = new Vector4[0]; m_Sub = new List<int[]> { new int[0] }; }
        public void RecalculateNormals() { m_Normals = new Vector3[m_Vertices.Length]; }
        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(m_Vertices[0], Vector3.zero); foreach (var v in m_Vertices) b.Encapsulate(v); bounds = b;
        }
        public void RecalculateTangents() { }
        public void Optimize() { }
        public void MarkDynamic() { }
        public void UploadMeshData(bool markNoLogerReadable) { }
        public void CombineMeshes(CombineInstance[] combine) { CombineMeshes(combine, true, true); }
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) { CombineMeshes(combine, mergeSubMeshes, true); }
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var verts = new List<Vector3>(); var uvs = new List<Vector2>(); var subs = new List<int[]>(); var merged = new List<int>();
            foreach (var ci in combine)
            {
                if (ci.mesh == null) continue;
                int off = verts.Count;
                foreach (var v in ci.mesh.m_Vertices) verts.Add(useMatrices ? ci.transform.MultiplyPoint3x4(v) : v);
                var src = ci.mesh.m_Uv; for (int i = 0; i < ci.mesh.m_Vertices.Length; i++) uvs.Add(i < src.Length ? src[i] : Vector2.zero);
                var tris = ci.mesh.m_Sub[Math.Min(ci.subMeshIndex, ci.mesh.m_Sub.Count - 1)];
                var shifted = new int[tris.Length]; for (int i = 0; i < tris.Length; i++) shifted[i] = tris[i] + off;
                if (mergeSubMeshes) merged.AddRange(shifted); else subs.Add(shifted);
            }
            m_Vertices = verts.ToArray(); m_Uv = uvs.ToArray(); m_Normals = new Vector3[m_Vertices.Length];
            m_Sub = mergeSubMeshes ? new List<int[]> { merged.ToArray() } : (subs.Count > 0 ? subs : new List<int[]> { new int[0] });
            RecalculateBounds();
        }
    }

    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }
    public sealed class AudioClip : Object
    {
        internal AudioClip() { }
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public AudioDataLoadState loadState { get { return AudioDataLoadState.Loaded; } }
        public bool LoadAudioData() { return true; }
        public bool UnloadAudioData() { return true; }
        public bool GetData(float[] data, int offsetSamples) { return true; }
        public bool SetData(float[] data, int offsetSamples) { return true; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
        }
    }

    public class TextAsset : Object
    {
        internal byte[] m_Bytes = new byte[0];
        public TextAsset() { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }
        public byte[] bytes { get { return m_Bytes; } }
        public override string ToString() { return text; }
    }

    public sealed class Font : Object
    {
        public Font() { } public Font(string name) { this.name = name; }
        public Material material { get; set; }
        public bool dynamic { get { return true; } }
        public int fontSize { get { return 14; } }
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return new Font(fontname); }
        public void RequestCharactersInTexture(string characters) { }
        public void RequestCharactersInTexture(string characters, int size) { }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(string className) { var t = Engine.FindType(className); return t == null ? null : CreateInstance(t); }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            var m = Engine.FindMethod(type, "Awake", 0); if (m != null) Engine.Safe(() => m.Invoke(so, null));
            m = Engine.FindMethod(type, "OnEnable", 0); if (m != null) Engine.Safe(() => m.Invoke(so, null));
            return so;
        }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
    }
}
