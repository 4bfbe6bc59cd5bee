// Stand-in for Unity's engine (UnityEngine): Resources.Load / LoadAll, reading plain files under
// EngineHost.resourcesPath (src/Resources copied to the output). Not the real engine: its own plain formats.
//
// Paths have no extension and are matched without regard to case. What a file gives:
//   <path>.txt .xml .json .csv .bytes  a TextAsset (text, bytes, name)
//   <path>.sprites                     a sprite sheet: one sprite name a line (blank lines ignored); gives a Texture2D
//                                      named after the file, then one Sprite per name (LoadAll<Sprite> returns them,
//                                      Load<Sprite> the first)
//   <path>.prefab                      a GameObject hierarchy, JSON in this stand-in's own format:
//     { "name": "X", "active": true, "layer": 0, "tag": "Untagged",
//       "position": [x,y,z], "scale": [x,y,z],
//       "components": [ { "type": "SpriteRenderer", "fields": { "fieldName": value, ... } }, ... ],
//       "children": [ ...same shape... ] }
//   "type" is a type name: a game type ("LyokoGuide"), a stand-in type by simple name ("Text", "AIPath"...), or a
//   full name. "Transform" sets fields of the object's Transform. All objects and components are made first,
//   then fields are set in order, so references may point anywhere in the prefab. Fields and settable properties,
//   public or not, may be set. Values:
//     number / string / bool          to int, float, double, bool, string, enum (by name or number)
//     [r,g,b] or [r,g,b,a]            Color;  [x,y,z] Vector3;  [x,y] Vector2
//     "@"  "@a/b"  "@a/b:TypeName"    the root, the object at that child path from the root, or the component of
//                                     that type on it; a Component-typed field takes the component of its type
//     "sprite:<sheetPath>/<name>"     that Sprite of the sheet;  "material:<name>" a new Material (colour white)
//     "audio:<name>"                  a new AudioClip;  other strings: Resources.Load(path, field type)
//     [ ... ]                         List<T> or T[];   { ... } a plain [Serializable] class, field by field
//   Loaded prefabs are assets: outside every scene, no messages; Instantiate makes the scene copy.
// A missing asset gives null (LoadAll: an empty array). Results are cached until EngineHost.Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine;

public static class Resources
{
    static readonly string[] exts = { ".prefab", ".txt", ".xml", ".json", ".csv", ".bytes", ".sprites" };
    static readonly Dictionary<string, Object[]> cache = new();
    internal static void ClearCache() => cache.Clear();

    public static Object Load(string path) => Load(path, typeof(Object));
    public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
    public static Object Load(string path, Type systemTypeInstance)
    {
        foreach (var file in FilesFor(path))
            foreach (var a in AssetsOf(file)) if (systemTypeInstance.IsInstanceOfType(a)) return a;
        return null;
    }
    public static T[] LoadAll<T>(string path) where T : Object
    {
        var all = LoadAll(path, typeof(T));
        var r = new T[all.Length];
        for (int i = 0; i < r.Length; i++) r[i] = (T)all[i];
        return r;
    }
    public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
    // The assets of the file at path, or of every file in the folder at path (subfolders too).
    public static Object[] LoadAll(string path, Type systemTypeInstance)
    {
        var r = new List<Object>();
        var files = FilesFor(path);
        var dir = ResolveDir(path);
        if (files.Count == 0 && dir != null)
        {
            var all = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
            all.Sort(StringComparer.Ordinal);
            foreach (var f in all) if (Array.IndexOf(exts, Path.GetExtension(f).ToLowerInvariant()) >= 0) files.Add(f);
        }
        foreach (var f in files) foreach (var a in AssetsOf(f)) if (systemTypeInstance.IsInstanceOfType(a)) r.Add(a);
        return r.ToArray();
    }

    static string ResolveDir(string path)
    {
        var dir = EngineHost.resourcesPath;
        if (!Directory.Exists(dir)) return null;
        foreach (var part in path.Replace('\\', '/').Split('/'))
        {
            if (part.Length == 0 || part == ".") continue;
            string next = null;
            foreach (var d in Directory.GetDirectories(dir))
            {
                var n = Path.GetFileName(d);
                if (n == part) { next = d; break; }
                if (next == null && string.Equals(n, part, StringComparison.OrdinalIgnoreCase)) next = d;
            }
            if (next == null) return null;
            dir = next;
        }
        return dir;
    }
    static List<string> FilesFor(string path)
    {
        var r = new List<string>();
        path = path.Replace('\\', '/').Trim('/');
        int cut = path.LastIndexOf('/');
        var dir = ResolveDir(cut < 0 ? "" : path.Substring(0, cut));
        if (dir == null) return r;
        var leaf = path.Substring(cut + 1);
        foreach (var ext in exts)
            foreach (var f in Directory.GetFiles(dir))
                if (string.Equals(Path.GetExtension(f), ext, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(Path.GetFileNameWithoutExtension(f), leaf, StringComparison.OrdinalIgnoreCase)) { r.Add(f); break; }
        return r;
    }
    static Object[] AssetsOf(string file)
    {
        Object[] r;
        if (cache.TryGetValue(file, out r)) return r;
        var name = Path.GetFileNameWithoutExtension(file);
        switch (Path.GetExtension(file).ToLowerInvariant())
        {
            case ".prefab": r = new Object[] { PrefabLoader.Load(file) }; break;
            case ".sprites":
                var sheet = new Texture2D { name = name };
                var list = new List<Object> { sheet };
                foreach (var line in File.ReadAllLines(file))
                    if (line.Trim().Length > 0) list.Add(new Sprite { name = line.Trim(), texture = sheet });
                r = list.ToArray();
                break;
            default: r = new Object[] { new TextAsset(File.ReadAllBytes(file)) { name = name } }; break;
        }
        cache[file] = r;
        return r;
    }
}

// Reads the .prefab JSON format described at the top of this file into an asset hierarchy.
static class PrefabLoader
{
    class Ctx { public string file; public GameObject root; public List<KeyValuePair<Component, JsonElement>> pending = new(); }
    static readonly string[] namespaces = { "UnityEngine", "UnityEngine.UI", "UnityEngine.EventSystems", "Pathfinding", "Pathfinding.RVO", "DG.Tweening", "UnityStandardAssets.ImageEffects" };
    static readonly Dictionary<string, Type> types = new();
    static bool referencesLoaded;

    internal static GameObject Load(string file)
    {
        var ctx = new Ctx { file = file };
        using (var doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
        {
            EngineHost.assetMode++;
            try
            {
                ctx.root = Build(doc.RootElement, null, ctx, Path.GetFileNameWithoutExtension(file));
                foreach (var p in ctx.pending)
                    foreach (var f in p.Value.EnumerateObject()) SetMember(p.Key, f.Name, f.Value, ctx);
            }
            finally { EngineHost.assetMode--; }
        }
        return ctx.root;
    }

    static GameObject Build(JsonElement e, Transform parent, Ctx ctx, string defaultName)
    {
        JsonElement v;
        var go = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : defaultName);
        if (parent != null) go.transform.SetParent(parent, false);
        if (e.TryGetProperty("active", out v)) go.activeSelfField = v.GetBoolean();
        if (e.TryGetProperty("layer", out v)) go.layer = v.GetInt32();
        if (e.TryGetProperty("tag", out v)) go.tag = v.GetString();
        if (e.TryGetProperty("position", out v)) go.transform.localPosition = (Vector3)Convert(v, typeof(Vector3), ctx);
        if (e.TryGetProperty("scale", out v)) go.transform.localScale = (Vector3)Convert(v, typeof(Vector3), ctx);
        if (e.TryGetProperty("components", out v))
        {
            var auto = new List<Component>();
            foreach (var ce in v.EnumerateArray())
            {
                var tn = ce.GetProperty("type").GetString();
                var t = FindType(tn);
                if (t == null || !typeof(Component).IsAssignableFrom(t)) throw Error(ctx, "unknown component type '" + tn + "'");
                Component c = null;
                if (t == typeof(Transform)) c = go.transform;
                else foreach (var a in auto) if (a.GetType() == t) { c = a; break; }   // added by [RequireComponent]
                if (c != null) auto.Remove(c);
                else
                {
                    int before = go.components.Count;
                    c = go.AddComponent(t);
                    for (int i = before; i < go.components.Count; i++) if (go.components[i] != c) auto.Add(go.components[i]);
                }
                JsonElement fields;
                if (ce.TryGetProperty("fields", out fields)) ctx.pending.Add(new KeyValuePair<Component, JsonElement>(c, fields));
            }
        }
        if (e.TryGetProperty("children", out v))
            foreach (var ch in v.EnumerateArray()) Build(ch, go.transform, ctx, "GameObject");
        return go;
    }

    static Exception Error(Ctx ctx, string message) => new InvalidDataException("Prefab " + ctx.file + ": " + message);

    internal static Type FindType(string name)
    {
        Type t;
        if (types.TryGetValue(name, out t)) return t;
        for (int pass = 0; pass < 2 && t == null; pass++)
        {
            if (pass == 1) LoadReferences();
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = asm.GetType(name);
                for (int i = 0; t == null && i < namespaces.Length; i++) t = asm.GetType(namespaces[i] + "." + name);
                if (t != null) break;
            }
        }
        if (t != null) types[name] = t;
        return t;
    }
    static void LoadReferences()
    {
        if (referencesLoaded) return;
        referencesLoaded = true;
        foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            foreach (var r in asm.GetReferencedAssemblies())
                try { Assembly.Load(r); } catch (Exception) { }
    }

    static void SetMember(object target, string name, JsonElement value, Ctx ctx)
    {
        const BindingFlags f = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var fi = t.GetField(name, f);
            if (fi != null) { fi.SetValue(target, Convert(value, fi.FieldType, ctx)); return; }
            var pi = t.GetProperty(name, f);
            if (pi != null && pi.SetMethod != null) { pi.SetValue(target, Convert(value, pi.PropertyType, ctx)); return; }
        }
        throw Error(ctx, target.GetType().Name + " has no field or settable property '" + name + "'");
    }

    static float[] Floats(JsonElement e)
    {
        var r = new List<float>();
        foreach (var x in e.EnumerateArray()) r.Add(x.GetSingle());
        return r.ToArray();
    }

    static object Convert(JsonElement e, Type t, Ctx ctx)
    {
        if (e.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
        if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
        if (t.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString(), true) : Enum.ToObject(t, e.GetInt64());
        if (t == typeof(bool)) return e.GetBoolean();
        if (t.IsPrimitive || t == typeof(decimal)) return System.Convert.ChangeType(e.GetDouble(), t, CultureInfo.InvariantCulture);
        if (t == typeof(Color)) { var c = Floats(e); return new Color(c[0], c[1], c[2], c.Length > 3 ? c[3] : 1f); }
        if (t == typeof(Vector3)) { var c = Floats(e); return new Vector3(c[0], c[1], c.Length > 2 ? c[2] : 0f); }
        if (t == typeof(Vector2)) { var c = Floats(e); return new Vector2(c[0], c[1]); }
        if (t.IsArray)
        {
            var et = t.GetElementType();
            var a = Array.CreateInstance(et, e.GetArrayLength());
            int i = 0;
            foreach (var x in e.EnumerateArray()) a.SetValue(Convert(x, et, ctx), i++);
            return a;
        }
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
        {
            var l = (IList)Activator.CreateInstance(t);
            foreach (var x in e.EnumerateArray()) l.Add(Convert(x, t.GetGenericArguments()[0], ctx));
            return l;
        }
        if (e.ValueKind == JsonValueKind.String && (typeof(Object).IsAssignableFrom(t) || t.IsInterface))
            return ObjectFrom(e.GetString(), t, ctx);
        if (e.ValueKind == JsonValueKind.Object && !typeof(Object).IsAssignableFrom(t))
        {
            var o = Activator.CreateInstance(t, true);
            foreach (var f in e.EnumerateObject()) SetMember(o, f.Name, f.Value, ctx);
            return o;
        }
        throw Error(ctx, "can't read " + e.GetRawText() + " as " + t.Name);
    }

    static object ObjectFrom(string s, Type t, Ctx ctx)
    {
        if (s.StartsWith("@"))
        {
            var path = s.Substring(1);
            string typeName = null;
            int colon = path.IndexOf(':');
            if (colon >= 0) { typeName = path.Substring(colon + 1); path = path.Substring(0, colon); }
            var tr = path.Length == 0 ? ctx.root.transform : ctx.root.transform.Find(path);
            if (tr == null) throw Error(ctx, "no object at '" + s + "'");
            if (typeName != null)
            {
                foreach (var c in tr.go.components)
                    if (c.GetType().Name == typeName || c.GetType().FullName == typeName)
                        return t == typeof(GameObject) ? (object)c.go : c;
                throw Error(ctx, "no " + typeName + " on '" + s + "'");
            }
            if (t.IsAssignableFrom(typeof(GameObject))) return tr.go;
            var comp = tr.go.GetComponent(t);
            if (comp == null) throw Error(ctx, "no " + t.Name + " on '" + s + "'");
            return comp;
        }
        int k = s.IndexOf(':');
        var kind = k > 0 ? s.Substring(0, k) : "";
        var rest = k > 0 ? s.Substring(k + 1) : s;
        Object r;
        switch (kind)
        {
            case "sprite":
                int cut = rest.LastIndexOf('/');
                var spriteName = rest.Substring(cut + 1);
                r = null;
                if (cut > 0) foreach (var sp in Resources.LoadAll<Sprite>(rest.Substring(0, cut))) if (sp.name == spriteName) { r = sp; break; }
                if (r == null) throw Error(ctx, "no sprite '" + s + "'");
                return r;
            case "material": var m = new Material(rest); m.SetColor("_Color", Color.white); return m;
            case "audio": return new AudioClip { name = rest };
        }
        r = Resources.Load(s, t);
        if (r == null) throw Error(ctx, "no asset '" + s + "' of type " + t.Name);
        return r;
    }
}
