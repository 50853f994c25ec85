// Stand-in for Unity's Resources and level loading, with the loader of the description files
// (*.prefab.json under Assets/Resources, *.scene.json under Assets/Scenes) that take the place of Unity's prefabs and scenes.
//
// A file holds one object (a prefab), or an array of root objects / {"objects": [...]} (a scene). Each object:
//   {"name": "Panel", "active": true, "tag": "Player", "layer": 5 or "UI", "position": [x,y,z], "rotation": [ex,ey,ez],
//    "scale": [x,y,z] or s, "prefab": "<Resources path>" (start from a copy of that prefab, then apply the rest),
//    "components": {"TypeName": {"member": value, ...}, ...}  (or [{"type": "TypeName", "member": value}, ...]),
//    "children": [ ... ]}
// Type names are simple or full names of any loaded assembly ("Text", "lanrivio.AudioController").
// A member is a field (any visibility) or a settable property. Values: JSON literals and arrays (arrays also for
// Vector2/3/4, Quaternion (euler or xyzw), Color ([r,g,b(,a)] or "#RRGGBB(AA)"), Rect); JSON objects for serializable classes;
// for GameObject/Transform/component/interface members a path inside the file ("." = this object, "Panel/CloseBtn" from this
// object, else from the file's root, "../x" goes up), or "prefab:<Resources path>"; for assets (Sprite, AudioClip, TextAsset,
// Material ...) a Resources path; for UnityEvents (onClick ...) a list of {"target": path, "method": name, "arg": value,
// "component": type} calls, run before the listeners added by code, as Unity's persistent calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine
{
    public static partial class Engine
    {
        // ---------------------------------------------------------------- type lookup across loaded assemblies
        static readonly Dictionary<string, Type> s_TypeCache = new Dictionary<string, Type>();
        static bool s_RefsLoaded;

        internal static Type FindType(string name)
        {
            Type t;
            if (s_TypeCache.TryGetValue(name, out t)) return t;
            t = Search(name);
            if (t == null && !s_RefsLoaded) { LoadReferences(); t = Search(name); }
            if (t != null) s_TypeCache[name] = t;
            return t;
        }

        static Type Search(string name)
        {
            Type byShort = null;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic) continue;
                var t = a.GetType(name, false);
                if (t != null) return t;
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, x => x != null); }
                foreach (var x in types)
                    if (x.Name == name || (x.FullName != null && x.FullName.Replace('+', '.') == name))
                        if (byShort == null || (typeof(Component).IsAssignableFrom(x) && !typeof(Component).IsAssignableFrom(byShort))) byShort = x;
            }
            return byShort;
        }

        // The game's assembly may not be loaded yet when the host only touched the stand-in: load what the loaded assemblies reference.
        static void LoadReferences()
        {
            s_RefsLoaded = true;
            var seen = new HashSet<string>();
            var queue = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            // a project reference whose types the program never names is not in its metadata: take the assemblies beside it too
            foreach (var dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                var n = Path.GetFileNameWithoutExtension(dll);
                if (n.StartsWith("System") || n.StartsWith("Microsoft") || n.StartsWith("xunit") || n.StartsWith("testhost")) continue;
                try { queue.Enqueue(Assembly.Load(new AssemblyName(n))); } catch (Exception) { }
            }
            while (queue.Count > 0)
            {
                var a = queue.Dequeue();
                if (a.IsDynamic || !seen.Add(a.FullName)) continue;
                foreach (var r in a.GetReferencedAssemblies())
                {
                    if (r.Name.StartsWith("System") || r.Name.StartsWith("Microsoft") || r.Name == "netstandard" || r.Name == "mscorlib" || seen.Contains(r.FullName)) continue;
                    try { queue.Enqueue(Assembly.Load(r)); } catch (Exception) { }
                }
            }
        }

        // ---------------------------------------------------------------- levels
        // The game's Application.LoadLevel takes effect at the end of the (next) frame, as in Unity; the host's LoadScene at once.
        internal static void LoadLevel(string name, int? index, AsyncOperation op = null, bool additive = false, bool now = false)
        {
            Action load = () =>
            {
                try
                {
                    if (name == null)
                    {
                        var dir = Path.Combine(Application.dataPath, "Scenes");
                        var files = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.scene.json") : new string[0];
                        // Build indices here are the positions of the scene files in ordinal name
                        // order, where Unity uses the order of the build settings.
                        Array.Sort(files, StringComparer.Ordinal);
                        int i = index ?? 0;
                        if (i < 0 || i >= files.Length) { Debug.LogError("Level " + i + " couldn't be loaded because it has not been added to the build settings."); return; }
                        name = Path.GetFileName(files[i]).Replace(".scene.json", "");
                    }
                    var file = Path.Combine(Application.dataPath, "Scenes", name + ".scene.json");
                    if (!File.Exists(file)) { Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings."); return; }
                    LoadSceneFile(file, additive);
                    Application.loadedLevelName = name;
                    // A load by name records level 0 here, whereas Unity's Application.loadedLevel
                    // gives the scene's build index.
                    Application.loadedLevel = index ?? 0;
                    LevelLoaded(index ?? 0);
                }
                finally { if (op != null) op.m_Done = true; }
            };
            if (now) load(); else s_PendingLoad = load;
        }

        /// <summary>Stand-in only: loads Assets/Scenes/&lt;name&gt;.scene.json now (what Application.LoadLevel does at the end of a frame).</summary>
        public static void LoadScene(string name)
        {
            if (s_InTick) throw new InvalidOperationException("Engine.LoadScene is for the host; the game uses Application.LoadLevel");
            LoadLevel(name, null, null, false, true);
        }

        /// <summary>Stand-in only: loads a scene description file from any path (destroying what is not kept unless additive),
        /// runs Awake/OnEnable of its active objects and returns its roots.</summary>
        public static GameObject[] LoadSceneFile(string path, bool additive = false)
        {
            if (!additive) DestroySceneObjects();
            var roots = LoadDescription(path, false);
            Time.LevelLoaded();
            foreach (var r in roots) if (!r.m_Destroyed && r.activeInHierarchy) ActivateTree(r);
            return roots.ToArray();
        }

        // ---------------------------------------------------------------- description files
        class Pending { public object Target; public MemberInfo Member; public JsonElement Value; public GameObject Owner; }
        class LoadContext { public string File; public readonly List<GameObject> Roots = new List<GameObject>(); public readonly List<Pending> Pending = new List<Pending>(); }

        internal static List<GameObject> LoadDescription(string file, bool asAsset)
        {
            JsonDocument doc;
            try { doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }); }
            catch (Exception e) { Debug.LogError("Cannot read " + file + ": " + e.Message); return new List<GameObject>(); }
            var ctx = new LoadContext { File = file };
            bool prevAsset = s_BuildingAsset;
            s_BuildingAsset = asAsset; s_Suspend++;
            try
            {
                var root = doc.RootElement;
                JsonElement objs;
                if (root.ValueKind == JsonValueKind.Array) foreach (var e in root.EnumerateArray()) ctx.Roots.Add(Build(e, null, ctx));
                else if (root.TryGetProperty("objects", out objs)) foreach (var e in objs.EnumerateArray()) ctx.Roots.Add(Build(e, null, ctx));
                else ctx.Roots.Add(Build(root, null, ctx));
                s_BuildingAsset = asAsset;
                foreach (var p in ctx.Pending) Assign(p, ctx);
            }
            finally { s_Suspend--; s_BuildingAsset = prevAsset; }
            return ctx.Roots;
        }

        static GameObject Build(JsonElement e, Transform parent, LoadContext ctx)
        {
            GameObject go = null;
            JsonElement v;
            bool fromPrefab = false;
            if (e.TryGetProperty("prefab", out v))
            {
                bool keep = s_BuildingAsset;
                var tpl = Resources.LoadTemplate(v.GetString());
                s_BuildingAsset = keep;
                if (tpl == null) Debug.LogError(ctx.File + ": no prefab " + v.GetString());
                else
                {
                    var map = new Dictionary<Object, Object>();
                    go = CopyTree(tpl, map);
                    foreach (var kv in new List<KeyValuePair<Object, Object>>(map))
                    {
                        var sc = kv.Key as Component;
                        if (sc == null || sc is Transform) continue;
                        CopyFields(sc, kv.Value, map, 0);
                        var sb = sc as Behaviour; if (sb != null) ((Behaviour)kv.Value).m_Enabled = sb.m_Enabled;
                    }
                    fromPrefab = true;
                }
            }
            if (go == null) go = new GameObject("GameObject", parent is RectTransform);
            if (e.TryGetProperty("name", out v)) go.m_Name = v.GetString();
            if (e.TryGetProperty("active", out v)) go.m_ActiveSelf = v.GetBoolean();
            if (e.TryGetProperty("tag", out v)) go.m_Tag = v.GetString();
            if (e.TryGetProperty("layer", out v)) go.m_Layer = v.ValueKind == JsonValueKind.String ? Math.Max(0, LayerMask.NameToLayer(v.GetString())) : v.GetInt32();
            var t = go.m_Transform;
            if (parent != null) { t.m_Parent = parent; parent.m_Children.Add(t); }
            if (e.TryGetProperty("position", out v) || e.TryGetProperty("localPosition", out v)) t.m_LocalPosition = (Vector3)Convert(v, typeof(Vector3), go, ctx);
            if (e.TryGetProperty("rotation", out v) || e.TryGetProperty("localEulerAngles", out v)) t.m_LocalRotation = Quaternion.Euler((Vector3)Convert(v, typeof(Vector3), go, ctx));
            if (e.TryGetProperty("scale", out v) || e.TryGetProperty("localScale", out v))
                t.m_LocalScale = v.ValueKind == JsonValueKind.Number ? Vector3.one * v.GetSingle() : (Vector3)Convert(v, typeof(Vector3), go, ctx);
            if (e.TryGetProperty("components", out v))
            {
                if (v.ValueKind == JsonValueKind.Object)
                    foreach (var p in v.EnumerateObject()) AddDescribed(go, p.Name, p.Value, fromPrefab, ctx);
                else
                    foreach (var c in v.EnumerateArray()) AddDescribed(go, c.GetProperty("type").GetString(), c, fromPrefab, ctx);
            }
            if (e.TryGetProperty("children", out v))
                foreach (var c in v.EnumerateArray()) Build(c, go.m_Transform, ctx);
            return go;
        }

        static void AddDescribed(GameObject go, string typeName, JsonElement fields, bool fromPrefab, LoadContext ctx)
        {
            var type = FindType(typeName);
            if (type == null || !typeof(Component).IsAssignableFrom(type)) { Debug.LogError(ctx.File + ": unknown component type " + typeName + " on " + go.name); return; }
            Component c = fromPrefab || typeof(Transform).IsAssignableFrom(type) ? go.GetComponent(type) : null;
            if (c == null) { c = AddComponent(go, type); if (c != null) SerializedDefaults(c, 0); }
            if (c == null || fields.ValueKind != JsonValueKind.Object) return;
            foreach (var f in fields.EnumerateObject())
            {
                if (f.Name == "type" && f.Value.ValueKind == JsonValueKind.String && f.Value.GetString() == typeName) continue; // the array form's type name
                var m = FindMember(c.GetType(), f.Name);
                if (m == null) { Debug.LogWarning(ctx.File + ": " + typeName + " has no member " + f.Name); continue; }
                ctx.Pending.Add(new Pending { Target = c, Member = m, Value = f.Value.Clone(), Owner = go });
            }
        }

        // As Unity's deserialization: a serialized field of the game's own scripts is never null in a scene or prefab
        // (string "", empty array or list, a new instance of a [Serializable] class) unless the file sets it.
        static void SerializedDefaults(object o, int depth)
        {
            if (o.GetType().Assembly == typeof(Engine).Assembly || depth > 3) return;
            foreach (var f in SerializedFields(o.GetType()))
            {
                var t = f.FieldType;
                if (f.GetValue(o) != null || typeof(Object).IsAssignableFrom(t) || !IsSerializableType(t)) continue;
                if (t == typeof(string)) f.SetValue(o, "");
                else if (t.IsArray) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(t));
                else if (t.IsClass && !t.IsAbstract && t.GetConstructor(System.Type.EmptyTypes) != null) { var v = Activator.CreateInstance(t); SerializedDefaults(v, depth + 1); f.SetValue(o, v); }
            }
        }

        static MemberInfo FindMember(Type type, string name)
        {
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                var f = t.GetField(name, AllInstance);
                if (f != null && !f.IsInitOnly) return f;
                var p = t.GetProperty(name, AllInstance);
                if (p != null && (p.CanWrite || typeof(UnityEventBase).IsAssignableFrom(p.PropertyType))) return p;
            }
            return null;
        }

        static Type MemberType(MemberInfo m) { return m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType; }
        static object GetMember(MemberInfo m, object o) { return m is FieldInfo ? ((FieldInfo)m).GetValue(o) : ((PropertyInfo)m).GetValue(o); }
        static void SetMember(MemberInfo m, object o, object v) { if (m is FieldInfo) ((FieldInfo)m).SetValue(o, v); else ((PropertyInfo)m).SetValue(o, v); }

        static void Assign(Pending p, LoadContext ctx)
        {
            try
            {
                var type = MemberType(p.Member);
                if (typeof(UnityEventBase).IsAssignableFrom(type))
                {
                    var ev = GetMember(p.Member, p.Target) as UnityEventBase;
                    if (ev == null) { ev = (UnityEventBase)Activator.CreateInstance(type, true); SetMember(p.Member, p.Target, ev); }
                    foreach (var call in p.Value.EnumerateArray()) AddCall(ev, call, p.Owner, ctx);
                    return;
                }
                SetMember(p.Member, p.Target, Convert(p.Value, type, p.Owner, ctx));
            }
            catch (Exception e)
            {
                Debug.LogError(ctx.File + ": cannot set " + p.Member.DeclaringType.Name + "." + p.Member.Name + " on " + p.Owner.name + ": " + (e.InnerException ?? e).Message);
            }
        }

        static void AddCall(UnityEventBase ev, JsonElement call, GameObject owner, LoadContext ctx)
        {
            JsonElement v;
            var go = call.TryGetProperty("target", out v) ? Resolve(v.GetString(), owner, ctx) : owner;
            if (go == null) { Debug.LogError(ctx.File + ": no call target " + v.GetString()); return; }
            string method = call.GetProperty("method").GetString();
            bool hasArg = call.TryGetProperty("arg", out v);
            JsonElement arg = v;
            Object target = null;
            MethodInfo mi = null;
            if (call.TryGetProperty("component", out v))
            {
                var ct = FindType(v.GetString());
                target = ct == null ? null : go.GetComponent(ct);
                if (target != null) mi = FindCallable(target.GetType(), method, hasArg);
            }
            else
            {
                foreach (var c in go.m_Components) { mi = FindCallable(c.GetType(), method, hasArg); if (mi != null) { target = c; break; } }
                if (mi == null) { mi = FindCallable(typeof(GameObject), method, hasArg); if (mi != null) target = go; }
            }
            if (mi == null) { Debug.LogError(ctx.File + ": no method " + method + " on " + go.name); return; }
            object a = null;
            var ps = mi.GetParameters();
            if (hasArg && ps.Length == 1) a = Convert(arg, ps[0].ParameterType, owner, ctx);
            ev.AddPersistentCall(target, method, hasArg, a);
        }

        internal static MethodInfo FindCallable(Type type, string name, bool oneArg)
        {
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var m in t.GetMethods(AllInstance))
                    if (m.Name == name && !m.IsGenericMethodDefinition && (oneArg ? m.GetParameters().Length == 1 : m.GetParameters().Length <= 1)) return m;
            return null;
        }

        static GameObject Walk(Transform from, string path)
        {
            var t = from;
            foreach (var part in path.Split('/'))
            {
                if (part == "" || part == ".") continue;
                if (part == "..") { t = t.m_Parent; if (t == null) return null; continue; }
                Transform next = null;
                foreach (var c in t.m_Children) if (c.m_GameObject.m_Name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t.m_GameObject;
        }

        static GameObject Resolve(string path, GameObject owner, LoadContext ctx)
        {
            if (path == null) return null;
            if (!path.StartsWith("/"))
            {
                var g = Walk(owner.m_Transform, path);
                if (g != null) return g;
            }
            var p = path.TrimStart('/');
            int slash = p.IndexOf('/');
            string first = slash < 0 ? p : p.Substring(0, slash), rest = slash < 0 ? "" : p.Substring(slash + 1);
            foreach (var r in ctx.Roots) if (r.m_Name == first) { var g = Walk(r.m_Transform, rest); if (g != null) return g; }
            if (ctx.Roots.Count == 1) return Walk(ctx.Roots[0].m_Transform, p);
            // roots are added once built: while building the first root, ctx.Roots is still empty
            var top = owner.m_Transform.root;
            if (top.m_GameObject.m_Name == first) { var g = Walk(top, rest); if (g != null) return g; }
            return Walk(top, p);
        }

        static object ToType(GameObject go, Type t)
        {
            if (go == null) return null;
            if (t == typeof(GameObject) || t == typeof(Object)) return go;
            if (t.IsAssignableFrom(go.m_Transform.GetType())) return go.m_Transform;
            var c = go.GetComponent(t);
            if (c == null) Debug.LogError("Object " + go.name + " has no " + t.Name);
            return c;
        }

        static float[] Floats(JsonElement v)
        {
            if (v.ValueKind == JsonValueKind.Object)
            {
                var l = new List<float>();
                foreach (var k in new[] { "x", "y", "z", "w" }) { JsonElement x; if (v.TryGetProperty(k, out x)) l.Add(x.GetSingle()); }
                if (l.Count == 0) foreach (var k in new[] { "r", "g", "b", "a" }) { JsonElement x; if (v.TryGetProperty(k, out x)) l.Add(x.GetSingle()); }
                return l.ToArray();
            }
            if (v.ValueKind == JsonValueKind.Number) return new[] { v.GetSingle() };
            var a = new List<float>(); foreach (var x in v.EnumerateArray()) a.Add(x.GetSingle()); return a.ToArray();
        }
        static float At(float[] a, int i, float def) { return i < a.Length ? a[i] : def; }

        static object Convert(JsonElement v, Type t, GameObject owner, LoadContext ctx)
        {
            if (v.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            var nt = Nullable.GetUnderlyingType(t);
            if (nt != null) t = nt;
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(object)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.ValueKind == JsonValueKind.Number ? (object)v.GetDouble() : v.ValueKind == JsonValueKind.True ? true : v.ValueKind == JsonValueKind.False ? (object)false : v.GetRawText();
            if (t.IsEnum)
                return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString().Replace('|', ','), true) : Enum.ToObject(t, v.GetInt64());
            if (t == typeof(bool)) return v.ValueKind == JsonValueKind.Number ? v.GetDouble() != 0 : v.GetBoolean();
            if (t == typeof(char)) return v.GetString()[0];
            if (t.IsPrimitive || t == typeof(decimal))
            {
                if (v.ValueKind == JsonValueKind.String) return System.Convert.ChangeType(v.GetString(), t, CultureInfo.InvariantCulture);
                long l;
                if (v.TryGetInt64(out l)) return System.Convert.ChangeType(l, t, CultureInfo.InvariantCulture);
                return System.Convert.ChangeType(v.GetDouble(), t, CultureInfo.InvariantCulture);
            }
            if (t == typeof(Vector2)) { var a = Floats(v); return new Vector2(At(a, 0, 0), At(a, 1, 0)); }
            if (t == typeof(Vector3)) { var a = Floats(v); return new Vector3(At(a, 0, 0), At(a, 1, 0), At(a, 2, 0)); }
            if (t == typeof(Vector4)) { var a = Floats(v); return new Vector4(At(a, 0, 0), At(a, 1, 0), At(a, 2, 0), At(a, 3, 0)); }
            if (t == typeof(Quaternion)) { var a = Floats(v); return a.Length == 4 ? new Quaternion(a[0], a[1], a[2], a[3]) : Quaternion.Euler(At(a, 0, 0), At(a, 1, 0), At(a, 2, 0)); }
            if (t == typeof(Rect)) { var a = Floats(v); return new Rect(At(a, 0, 0), At(a, 1, 0), At(a, 2, 0), At(a, 3, 0)); }
            if (t == typeof(Color) || t == typeof(Color32))
            {
                Color c;
                if (v.ValueKind == JsonValueKind.String)
                {
                    var s = v.GetString().TrimStart('#');
                    Func<int, float> h = i => i + 2 <= s.Length ? int.Parse(s.Substring(i, 2), NumberStyles.HexNumber) / 255f : 1f;
                    c = new Color(h(0), h(2), h(4), s.Length >= 8 ? h(6) : 1f);
                }
                else { var a = Floats(v); c = new Color(At(a, 0, 0), At(a, 1, 0), At(a, 2, 0), At(a, 3, 1)); }
                if (t == typeof(Color32)) return (Color32)c;
                return c;
            }
            if (t == typeof(LayerMask))
            {
                if (v.ValueKind == JsonValueKind.Number) return (LayerMask)v.GetInt32();
                var names = new List<string>();
                if (v.ValueKind == JsonValueKind.String) names.Add(v.GetString()); else foreach (var x in v.EnumerateArray()) names.Add(x.GetString());
                return (LayerMask)LayerMask.GetMask(names.ToArray());
            }
            if (typeof(Object).IsAssignableFrom(t) || t.IsInterface)
            {
                var s = v.GetString();
                if (s.StartsWith("prefab:"))
                {
                    bool keep = s_BuildingAsset;
                    var tpl = Resources.LoadTemplate(s.Substring(7));
                    s_BuildingAsset = keep;
                    if (tpl == null) { Debug.LogError(ctx.File + ": no prefab " + s.Substring(7)); return null; }
                    return ToType(tpl, t);
                }
                if (t.IsInterface || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
                {
                    var g = Resolve(s, owner, ctx);
                    if (g == null) { Debug.LogError(ctx.File + ": no object at path '" + s + "' from " + owner.name); return null; }
                    return ToType(g, t);
                }
                return Resources.Load(s, t);
            }
            if (t.IsArray)
            {
                var et = t.GetElementType(); var items = new List<object>();
                foreach (var x in v.EnumerateArray()) items.Add(Convert(x, et, owner, ctx));
                var arr = Array.CreateInstance(et, items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                return arr;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = t.GetGenericArguments()[0]; var list = (IList)Activator.CreateInstance(t);
                foreach (var x in v.EnumerateArray()) list.Add(Convert(x, et, owner, ctx));
                return list;
            }
            if (v.ValueKind == JsonValueKind.Object)
            {
                object o = Activator.CreateInstance(t, true);
                foreach (var f in v.EnumerateObject())
                {
                    var m = FindMember(t, f.Name);
                    if (m == null) { Debug.LogWarning(ctx.File + ": " + t.Name + " has no member " + f.Name); continue; }
                    SetMember(m, o, Convert(f.Value, MemberType(m), owner, ctx));
                }
                return o;
            }
            throw new FormatException("cannot make a " + t.Name + " from " + v.GetRawText());
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static readonly string[] TextExtensions = { ".bytes", ".txt", ".xml", ".json", ".csv", ".html", ".htm", ".yaml", ".fnt" };

        static string Root { get { return Path.Combine(Application.dataPath, "Resources"); } }
        static string Norm(string path) { return (path ?? "").Replace('\\', '/').Trim().Trim('/'); }
        static string Leaf(string path) { int i = path.LastIndexOf('/'); return i < 0 ? path : path.Substring(i + 1); }

        internal static GameObject LoadTemplate(string path)
        {
            path = Norm(path);
            Object o;
            if (s_Cache.TryGetValue("prefab:" + path, out o)) return (GameObject)o;
            var file = Path.Combine(Root, path + ".prefab.json");
            GameObject go = null;
            if (File.Exists(file))
            {
                var roots = Engine.LoadDescription(file, true);
                if (roots.Count > 0) go = roots[0];
            }
            s_Cache["prefab:" + path] = go;
            return go;
        }

        static TextAsset LoadText(string path)
        {
            Object o;
            if (s_Cache.TryGetValue("text:" + path, out o)) return (TextAsset)o;
            TextAsset ta = null;
            foreach (var ext in TextExtensions)
            {
                var file = Path.Combine(Root, path + ext);
                if (File.Exists(file)) { ta = new TextAsset { m_Bytes = File.ReadAllBytes(file), m_Name = Leaf(path), m_IsAsset = true }; break; }
            }
            s_Cache["text:" + path] = ta;
            return ta;
        }

        // Art is not shipped: a blank placeholder of the asked type, named after the path's last part.
        static Object Placeholder(string path, Type type)
        {
            if (type.IsAbstract || type == typeof(Object) || typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject) || typeof(ScriptableObject).IsAssignableFrom(type)) return null;
            var key = "art:" + type.FullName + ":" + path;
            Object o;
            if (s_Cache.TryGetValue(key, out o)) return o;
            try { o = (Object)Activator.CreateInstance(type, true); }
            catch (Exception) { return null; }
            o.m_Name = Leaf(path); o.m_IsAsset = true;
            var sp = o as Sprite;
            if (sp != null) sp.m_Texture = new Texture2D(64, 64) { name = o.m_Name };
            s_Cache[key] = o;
            return o;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        /// <summary>
        /// Unlike Unity, which returns null when no asset exists at the path, a request for a
        /// concrete art type that is neither a prefab nor a component can come back as a blank
        /// placeholder from Placeholder, so a missing Sprite or AudioClip is still non-null; a
        /// placeholder Sprite carries a new 64 by 64 Texture2D.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            var type = systemTypeInstance ?? typeof(Object);
            path = Norm(path);
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var tpl = LoadTemplate(path);
                if (tpl != null) return type == typeof(Object) || type == typeof(GameObject) ? (Object)tpl : tpl.GetComponent(type);
                if (type != typeof(Object)) return null;
            }
            // A plain Object request finds only prefab descriptions and text files here, so art
            // that Unity's Resources.Load(path) would return comes back null.
            if (type == typeof(Object) || type == typeof(TextAsset)) return LoadText(path);
            return Placeholder(path, type);
        }

        // Everything under the folder: prefab descriptions, text files, and for art types a placeholder per file of any other kind.
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            // With the plain Object type, art files yield nothing here because Placeholder gives
            // null for it, so where Unity returns every asset in the folder this returns only
            // prefabs and text files.
            var type = systemTypeInstance ?? typeof(Object);
            path = Norm(path);
            var dir = Path.Combine(Root, path);
            var result = new List<Object>();
            if (!Directory.Exists(dir)) { var one = Load(path, type); if (one != null && (type != typeof(Object) || File.Exists(dir + ".prefab.json"))) result.Add(one); return result.ToArray(); }
            var files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (var f in files)
            {
                if (f.EndsWith(".meta")) continue;
                var rel = Path.GetRelativePath(Root, f).Replace('\\', '/');
                Object o = null;
                if (rel.EndsWith(".prefab.json")) { if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) o = Load(rel.Substring(0, rel.Length - 12), type); }
                else if (Array.IndexOf(TextExtensions, Path.GetExtension(f).ToLowerInvariant()) >= 0) { if (type == typeof(Object) || type == typeof(TextAsset)) o = LoadText(rel.Substring(0, rel.Length - Path.GetExtension(f).Length)); }
                else o = Placeholder(rel.Substring(0, rel.Length - Path.GetExtension(f).Length), type);
                if (o != null && type.IsInstanceOfType(o)) result.Add(o);
            }
            return result.ToArray();
        }
        /// <summary>
        /// Nothing is released here and the operation is already done, where Unity unloads the
        /// assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_Done = true }; }
        internal static void ClearCache() { s_Cache.Clear(); }
    }
}
