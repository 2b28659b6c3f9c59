// Stand-in for Unity's prefabs and scenes: builds objects from the view files (Resources/*.xml and
// the start's scene files). A GameObject element is an object, any other element a component named
// by its type; attributes set public fields, and an object field no attribute sets takes the object
// of the same file named like the field (the inspector's wiring).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace UnityEngine
{
    public static class View
    {
        static Dictionary<string, Type> types;

        static Type TypeNamed(string name)
        {
            types ??= AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a == typeof(View).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == typeof(View).Assembly.GetName().Name))
                .SelectMany(a => a.GetTypes()).Where(t => t.IsSubclassOf(typeof(Component)))
                .GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());
            return types[name];
        }

        /// <summary>Builds the top-level objects of one file; a scene's objects join the scene and wake.</summary>
        public static List<GameObject> Build(IEnumerable<XElement> elements, bool asset)
        {
            var all = new List<GameObject>();
            var made = new List<(Component, XElement)>();
            var roots = elements.Select(e => Make(e, null, asset, all, made)).ToList();
            foreach (var (c, e) in made) Wire(c, e, n => all.FirstOrDefault(g => g.name == n));
            if (!asset)
                foreach (var r in roots) Engine.Awake(r);
            return roots;
        }

        public static void LoadScene(string file) => Build(XElement.Load(file).Elements(), false);

        static GameObject Make(XElement x, Transform parent, bool asset, List<GameObject> all, List<(Component, XElement)> made)
        {
            var go = new GameObject((string)x.Attribute("name")) { tag = (string)x.Attribute("tag") ?? "Untagged", asset = asset, view = x };
            go.activeSelf = (string)x.Attribute("active") != "false";
            go.transform.Attach(parent);
            all.Add(go);
            foreach (var e in x.Elements())
                if (e.Name == "GameObject") Make(e, go.transform, asset, all, made);
                else made.Add((e.Name == "Transform" ? go.transform : go.AddComponent(TypeNamed(e.Name.LocalName)), e));
            return go;
        }

        static void Wire(Component c, XElement e, Func<string, GameObject> find)
        {
            foreach (var f in c.GetType().GetFields())
            {
                var a = e.Attribute(f.Name);
                if (a != null) f.SetValue(c, Convert(a.Value, f.FieldType, find));
                else if (typeof(GameObject) == f.FieldType || typeof(Component).IsAssignableFrom(f.FieldType))
                {
                    var v = Convert(f.Name, f.FieldType, find);
                    if (v != null) f.SetValue(c, v);
                }
            }
        }

        /// <summary>A written value as the given type: numbers, bools, strings, enums, "x,y,z" vectors and
        /// colours, assets by Resources path, objects and components by name, lists of names.</summary>
        public static object Convert(string s, Type t, Func<string, GameObject> find)
        {
            if (t.IsGenericType)
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var part in s.Split(',')) list.Add(Convert(part.Trim(), t.GetGenericArguments()[0], find));
                return list;
            }
            if (t == typeof(GameObject)) return find(s);
            if (typeof(Component).IsAssignableFrom(t)) return find(s)?.GetComponent(t);
            if (typeof(Object).IsAssignableFrom(t)) return Resources.Load(s, t);
            if (t.IsEnum) return Enum.Parse(t, s);
            if (t == typeof(Vector3) || t == typeof(Color))
            {
                object v = Activator.CreateInstance(t);
                var parts = s.Split(',');
                var fields = t.GetFields();
                for (int i = 0; i < parts.Length; i++) fields[i].SetValue(v, float.Parse(parts[i], CultureInfo.InvariantCulture));
                return v;
            }
            return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var copy = Build(new[] { source.view }, true)[0];
            copy.name = source.name + "(Clone)";
            foreach (var g in copy.Tree()) g.asset = false;
            copy.transform.Attach(null);
            if (position.HasValue) copy.transform.localPosition = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            Engine.Awake(copy);
            return original is GameObject ? copy : copy.GetComponent(original.GetType());
        }
    }
}
