// Stand-in for Unity's UnityEngine.Transform and RectTransform: hierarchy, sibling order, local position/rotation/scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentValue;

        internal Transform()
        {
        }

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent => parentValue;

        public void SetParent(Transform p) => SetParent(p, true);

        // No world space here (nothing reads world positions; the callers parent fresh objects at the origin),
        // so worldPositionStays changes nothing: the local values are kept.
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentValue)) return;
            for (var a = p; a != null; a = a.parentValue)
            {
                if (a == this) return;
            }
            bool was = gameObject.activeInHierarchy;
            parentValue?.children.Remove(this);
            parentValue = p;
            p?.children.Add(this);
            if (was != gameObject.activeInHierarchy) gameObject.Propagate(!was);
        }

        public Transform GetChild(int index) => children[index];

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        // Direct children by name.
        public Transform Find(string n) => children.Find(c => c.name == n);

        public void SetSiblingIndex(int index)
        {
            if (parentValue == null) return;
            var list = parentValue.children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        // No layout here: every rect is 100 x 100 around its pivot.
        public Rect rect => new Rect(-50f, -50f, 100f, 100f);
    }
}
