// Stand-in for Unity's UnityEngine.GameObject: components, activation (Awake/OnEnable/OnDisable) and Find.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool activeSelfValue = true;
        internal bool keptOnLoad;

        public GameObject(string name)
        {
            this.name = name;
            // The object gets a RectTransform, where Unity's new GameObject gets a plain
            // Transform.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf => activeSelfValue;

        public bool activeInHierarchy =>
            !destroyed && activeSelfValue && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (destroyed || value == activeSelfValue) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was != activeInHierarchy) Propagate(!was);
        }

        // Sends Awake/OnEnable or OnDisable over the tree, pre-order, components in order.
        internal void Propagate(bool active)
        {
            foreach (var c in components.ToArray())
            {
                if (activeInHierarchy != active) return;
                if (c is Behaviour b && !b.destroyed)
                {
                    if (active) b.Activate();
                    else b.Deactivate();
                }
            }
            foreach (var child in transform.children.ToArray())
            {
                if (activeInHierarchy != active) return;
                if (child.gameObject.activeSelfValue && !child.destroyed) child.gameObject.Propagate(active);
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            }
            var c = Attach(type);
            if (c is Behaviour b && activeInHierarchy) b.Activate();
            return c;
        }

        internal Component Attach(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b) PlayerLoop.behaviours.Add(b);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Matches the whole name only, while Unity's Find also reads a '/' in the name as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy)
            {
                activeSelfValue = false;
                Propagate(false);
            }
            DestroyTree();
            transform.SetParent(null);
        }

        private void DestroyTree()
        {
            foreach (var c in components.ToArray()) c.DestroyComponent();
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyTree();
            destroyed = true;
            all.Remove(this);
        }
    }
}
