// Stand-in for Unity's instantiation: copies an object tree and its serialized fields, re-pointing inner references.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Cloner
    {
        public static Component Clone(Component original, Transform parent)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = original.gameObject;
            var pairs = new List<(Component, Component)>();
            var clone = CloneTree(root, map, pairs);
            foreach (var (from, to) in pairs) CopyFields(from, to, map);
            clone.name = root.name + "(Clone)";
            clone.transform.SetParent(parent, false);
            clone.SetActive(root.activeSelf);
            return (Component)map[original];
        }

        // The copy is built inactive, so no message runs before its fields are set.
        private static GameObject CloneTree(GameObject go, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var copy = new GameObject(go.name);
            copy.SetActive(false);
            Transform t = go.transform, ct = copy.transform;
            map[go] = copy;
            map[t] = ct;
            ct.localPosition = t.localPosition;
            ct.localRotation = t.localRotation;
            ct.localScale = t.localScale;
            foreach (var c in go.components)
            {
                if (c is Transform) continue;
                var cc = copy.Attach(c.GetType());
                if (c is Behaviour b) ((Behaviour)cc).enabled = b.enabled;
                map[c] = cc;
                pairs.Add((c, cc));
            }
            foreach (var child in t.children)
            {
                var childCopy = CloneTree(child.gameObject, map, pairs);
                childCopy.transform.SetParent(ct, false);
                childCopy.SetActive(child.gameObject.activeSelf);
            }
            return copy;
        }

        // What Unity serializes (JsonUtility.SerializedFields), for stand-in and game types alike.
        private static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (var f in JsonUtility.SerializedFields(from.GetType()))
            {
                if (Copyable(f.FieldType)) f.SetValue(to, CopyValue(f.GetValue(from), map));
            }
        }

        private static bool Copyable(Type t)
        {
            if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Copyable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(t.GetGenericArguments()[0]);
            return !t.IsAbstract && !t.IsInterface && t.IsDefined(typeof(SerializableAttribute), false)
                   && !(t.Namespace ?? "").StartsWith("System");
        }

        private static object CopyValue(object v, Dictionary<object, object> map)
        {
            switch (v)
            {
                // A null field stays null in the copy, while Unity's serializer gives a null field
                // of a [Serializable] class (not a UnityEngine.Object) a new instance.
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _:
                    return v;
                case Array a:
                    var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) array.SetValue(CopyValue(a.GetValue(i), map), i);
                    return array;
                case IList list:
                    var copyList = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in list) copyList.Add(CopyValue(e, map));
                    return copyList;
            }
            var type = v.GetType();
            if (type.IsPrimitive || type.IsEnum || !type.IsDefined(typeof(SerializableAttribute), false)) return v;
            var copy = Activator.CreateInstance(type, true);
            CopyFields(v, copy, map);
            return copy;
        }
    }
}
