// Stand-in for Unity's instantiation: copies an object tree and its serialized fields, re-pointing inner references.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static Object Clone(Object original, Transform parent)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (!(original is GameObject) && !(original is Component))
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var root = original as GameObject ?? ((Component)original).gameObject;
            var pairs = new List<(Component, Component)>();
            var clone = CloneTree(root, map, pairs);
            foreach (var (from, to) in pairs) CopyFields(from, to, map, 0);
            clone.name = root.name + "(Clone)";
            clone.transform.SetParent(parent, false);
            clone.SetActive(root.activeSelf);
            return (Object)map[original];
        }

        // The copy is built inactive, so no message runs before its fields are set.
        private static GameObject CloneTree(GameObject go, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var copy = new GameObject(go.name) { hideFlags = go.hideFlags };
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

        // Stand-in types (this assembly) keep their state in plain fields, so all of theirs are copied;
        // game types copy what Unity serializes: public or [SerializeField], not [NonSerialized], not readonly.
        private static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
        {
            for (var t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                 && t != typeof(Component) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
            {
                bool stub = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(Fields))
                {
                    if (f.IsNotSerialized || !Copyable(f.FieldType)) continue;
                    if (!stub && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
                }
            }
        }

        private static bool Copyable(Type t)
        {
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Copyable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(t.GetGenericArguments()[0]);
            return !t.IsAbstract && !t.IsInterface && t.IsDefined(typeof(SerializableAttribute), false)
                   && !(t.Namespace ?? "").StartsWith("System");
        }

        private static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            switch (v)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _:
                    return v;
                case Array a:
                    var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) array.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                    return array;
                case IList list:
                    var copyList = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in list) copyList.Add(CopyValue(e, map, depth));
                    return copyList;
            }
            var type = v.GetType();
            if (type.IsPrimitive || type.IsEnum || !type.IsDefined(typeof(SerializableAttribute), false)) return v;
            if (depth >= 10) return type.IsValueType ? v : null;
            var copy = type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }
    }
}
