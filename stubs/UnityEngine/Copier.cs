// Stands in for Unity's serializer as the scripts meet it: which fields are serialized, Instantiate's copy of a whole
// tree, and the values a blank object's components get (what a scene or prefab would have filled in).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    static class Serialized
    {
        static readonly Dictionary<(Type, bool), FieldInfo[]> cache = new Dictionary<(Type, bool), FieldInfo[]>();
        static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(object) };

        // Unity's rule: public or [SerializeField] instance fields of a type Unity can serialize. With allOfStandIns, fields that the
        // other stand-ins (UI, TMPro, ...) declare count too, as they hold what Unity's own components serialize natively.
        internal static FieldInfo[] Fields(Type type, bool allOfStandIns = false)
        {
            if (cache.TryGetValue((type, allOfStandIns), out var found)) return found;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && !engineBases.Contains(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && CanSerialize(f.FieldType, false)
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || (allOfStandIns && t.Assembly == typeof(Object).Assembly && t.Namespace != "UnityEngine")))
                        list.Add(f);
            return cache[(type, allOfStandIns)] = list.ToArray();
        }

        internal static bool CanSerialize(Type t, bool inCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (ListElement(t) is Type e) return !inCollection && CanSerialize(e, true);
            if (t.IsAbstract || t.IsInterface || t.ContainsGenericParameters || typeof(Delegate).IsAssignableFrom(t) || (t.Namespace ?? "").StartsWith("System")) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) || (t.IsValueType && t.Namespace == "UnityEngine");
        }

        internal static Type ListElement(Type t) => t.IsArray && t.GetArrayRank() == 1 ? t.GetElementType()
            : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

        internal static object New(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
            ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);

        internal static IList NewList(Type t, int count) => t.IsArray ? Array.CreateInstance(t.GetElementType(), count) : (IList)Activator.CreateInstance(t);
    }

    static class Copier
    {
        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            if (original is null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return original.Clone();
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = CopyTree(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component from)
                {
                    var to = (Component)pair.Value;
                    foreach (var f in Serialized.Fields(from.GetType(), true)) f.SetValue(to, Value(f.GetValue(from), map, 0));
                    if (from is Behaviour b) ((Behaviour)to).isEnabled = b.isEnabled;
                }
            if (parent != null)
            {
                var world = source.transform.position;
                root.transform.parentTransform = parent;
                parent.children.Add(root.transform);
                if (worldPositionStays) root.transform.position = world;
            }
            bool asset = parent != null && parent.gameObject.asset;
            foreach (GameObject g in map.Values.OfType<GameObject>()) { g.asset = asset; if (!asset) PlayerLoop.liveObjects.Add(g); }
            if (root.activeInHierarchy) PlayerLoop.ActivationChanged(root, true);
            return (Object)map[original];
        }

        // Copies the objects and components (not yet in the scene); field values follow once every copy exists.
        static GameObject CopyTree(GameObject from, Dictionary<object, object> map)
        {
            var to = new GameObject(from.name, true, from.blank) { active = from.active };
            map[from] = to;
            map[from.transform] = to.transform;
            foreach (var c in from.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.go = to;
                to.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in from.transform.children)
            {
                var t = CopyTree(child.gameObject, map).transform;
                t.parentTransform = to.transform;
                to.transform.children.Add(t);
            }
            return to;
        }

        // A field's value in the copy: references into the copied tree point at the copies; containers and [Serializable] classes are new.
        static object Value(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var copy) ? copy : o;
            var t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (depth > 10) return null;
            if (v is IList list && Serialized.ListElement(t) != null)
            {
                var result = Serialized.NewList(t, list.Count);
                for (int i = 0; i < list.Count; i++)
                    if (t.IsArray) result[i] = Value(list[i], map, depth + 1); else result.Add(Value(list[i], map, depth + 1));
                return result;
            }
            var instance = Serialized.New(t);
            foreach (var f in Serialized.Fields(t, true)) f.SetValue(instance, Value(f.GetValue(v), map, depth + 1));
            return instance;
        }
    }

    // Fills a component added to a blank object as Unity's serializer would leave it (see DESIGN.md).
    static class Blank
    {
        static readonly List<Type> filling = new List<Type>();   // the component types being filled, outermost first
        const int MaxDepth = 5;
        // The scripts a prefab's part carries that no field names (what the prefab files would say), by the part's name.
        static readonly Dictionary<string, string> partScripts = new Dictionary<string, string> { { "legalInfo", "OpenHyperlink" } };

        internal static void Fill(Component c)
        {
            if (filling.Count >= MaxDepth) return;
            filling.Add(c.GetType());
            try { FillFields(c, c.gameObject, 0); }
            finally { filling.RemoveAt(filling.Count - 1); }
        }

        static void FillFields(object target, GameObject owner, int depth)
        {
            foreach (var f in Serialized.Fields(target.GetType()))
            {
                var v = f.GetValue(target);
                if (v == null) f.SetValue(target, Make(f.FieldType, f.Name, owner, depth));
                else if (!(v is Object) && !(v is string) && !(v is IList) && !f.FieldType.IsValueType && depth < MaxDepth) FillFields(v, owner, depth + 1);
            }
        }

        static object Make(Type t, string name, GameObject owner, int depth)
        {
            if (t == typeof(string)) return "";
            if (t == typeof(GameObject)) return Child(owner, name);
            if (typeof(Component).IsAssignableFrom(t))
                return t.IsAbstract || filling.Contains(t) || filling.Count >= MaxDepth ? null : Child(owner, name).GetComponent(t);
            if (typeof(Object).IsAssignableFrom(t))
            {
                if (t.IsAbstract) return null;
                var asset = (Object)Serialized.New(t);
                asset.name = name;
                return asset;
            }
            if (Serialized.ListElement(t) is Type e)
            {
                bool refs = e == typeof(GameObject) || (typeof(Component).IsAssignableFrom(e) && !e.IsAbstract);
                var list = Serialized.NewList(t, t.IsArray && refs ? 5 : 0);
                if (refs)
                    for (int i = 0; i < 5; i++) { var item = Make(e, name + " (" + i + ")", owner, depth); if (t.IsArray) list[i] = item; else list.Add(item); }
                return list;
            }
            if (t.IsValueType || depth >= MaxDepth) return null;
            var instance = Serialized.New(t);
            FillFields(instance, owner, depth + 1);
            return instance;
        }

        // In a scene a referenced object sits in a container of its own, which the scripts show and hide
        // through transform.parent: so the blank child gets a blank holder between it and the owner.
        static GameObject Child(GameObject owner, string name, bool holder = true)
        {
            var parent = holder ? Child(owner, name, false) : owner;
            var child = new GameObject(name, owner.asset, true);
            child.transform.parentTransform = parent.transform;
            parent.transform.children.Add(child.transform);
            if (holder && partScripts.TryGetValue(name, out var script)) child.AddComponent(Resources.ScriptType(script));
            return child;
        }
    }
}
