// Stand-in for Unity's asset types (Sprite, Texture, Material, Shader, Mesh, AudioClip, TextAsset, ScriptableObject ...):
// plain holders of their values; nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object
    {
        internal int m_Width = 64, m_Height = 64;
    }

    public class Texture2D : Texture
    {
        Color[] m_Pixels;
        public Texture2D(int width, int height) { m_Width = width; m_Height = height; m_Pixels = new Color[width * height]; }
        internal Texture2D() : this(64, 64) { }
    }

    public class RenderTexture : Texture
    {
        internal RenderTexture() { }
    }


    public sealed class Sprite : Object
    {
        internal Texture2D m_Texture;
        internal Rect m_Rect = new Rect(0, 0, 64, 64);
        internal float m_Ppu = 100f;
        internal Sprite() { }
        public Rect rect { get { return m_Rect; } }
        public float pixelsPerUnit { get { return m_Ppu; } }
    }

    public class Shader : Object
    {
        internal Shader() { }
        /// <summary>
        /// Any name gives a new shader here, whereas Unity's Shader.Find returns null when no
        /// shader has that name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    // Holds the values set on it by property name.
    public class Material : Object
    {
        internal Dictionary<string, object> m_Props = new Dictionary<string, object>();
        internal HashSet<string> m_Keywords = new HashSet<string>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { CopyPropertiesFromMaterial(source); shader = source.shader; name = source.name; renderQueue = source.renderQueue; }
        internal Material() { }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        T Get<T>(string n, T def) { object v; return m_Props.TryGetValue(n, out v) && v is T ? (T)v : def; }
        public void SetFloat(string name, float value) { m_Props[name] = value; }
        public void SetColor(string name, Color value) { m_Props[name] = value; }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public void SetVector(string name, Vector4 value) { m_Props[name] = value; }
        public void SetTexture(string name, Texture value) { m_Props[name] = value; }
        public void CopyPropertiesFromMaterial(Material mat) { m_Props = new Dictionary<string, object>(mat.m_Props); m_Keywords = new HashSet<string>(mat.m_Keywords); }
        internal override Object CloneAsset() { var m = (Material)base.CloneAsset(); m.m_Props = new Dictionary<string, object>(m_Props); m.m_Keywords = new HashSet<string>(m_Keywords); return m; }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0], m_Normals = new Vector3[0];
        Vector2[] m_Uv = new Vector2[0];
        List<int[]> m_Sub = new List<int[]> { new int[0] };
        public Mesh() { }
        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = value ?? new Vector3[0]; } }
        public Vector2[] uv { get { return (Vector2[])m_Uv.Clone(); } set { m_Uv = value ?? new Vector2[0]; } }
        public int[] triangles { get { var l = new List<int>(); foreach (var s in m_Sub) l.AddRange(s); return l.ToArray(); } set { m_Sub = new List<int[]> { value ?? new int[0] }; } }
        public Bounds bounds { get; set; }
        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(m_Vertices[0], Vector3.zero); foreach (var v in m_Vertices) b.Encapsulate(v); bounds = b;
        }
        /// <summary>
        /// Does nothing here, whereas Unity's Optimize reorders the mesh's vertex and triangle
        /// data.
        /// </summary>
        public void Optimize() { }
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
            // Normals are left zeroed and only positions, the first UV set and triangles are
            // combined, whereas Unity also merges normals and the other vertex channels.
            m_Vertices = verts.ToArray(); m_Uv = uvs.ToArray(); m_Normals = new Vector3[m_Vertices.Length];
            m_Sub = mergeSubMeshes ? new List<int[]> { merged.ToArray() } : (subs.Count > 0 ? subs : new List<int[]> { new int[0] });
            RecalculateBounds();
        }
    }

    public sealed class AudioClip : Object
    {
        internal AudioClip() { }
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
        public int samples { get; private set; }
        public int frequency { get; private set; } = 44100;
    }

    public class TextAsset : Object
    {
        internal byte[] m_Bytes = new byte[0];
        public TextAsset() { }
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

    public class ScriptableObject : Object { }
}
