// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour: enabled state, messages, coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // The components of this object and of those below it, depth first; inactive ones only with includeInactive.
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            void Collect(GameObject go)
            {
                if (!includeInactive && !go.activeInHierarchy) return;
                found.AddRange(go.components.OfType<T>());
                foreach (var child in go.transform.children) Collect(child.gameObject);
            }
            Collect(gameObject);
            return found.ToArray();
        }

        internal override void DestroyNow()
        {
            if (destroyed || gameObject.destroyed) return;
            (this as Behaviour)?.Deactivate();
            DestroyComponent();
            gameObject.components.Remove(this);
        }

        internal virtual void DestroyComponent() => destroyed = true;
    }

    public class Behaviour : Component
    {
        private bool enabledValue = true;
        internal bool awoken, enableSent, started;

        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (value == enabledValue) return;
                enabledValue = value;
                if (destroyed || !gameObject.activeInHierarchy) return;
                if (value) Activate();
                else Disable();
            }
        }

        public bool isActiveAndEnabled => enableSent;

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                PlayerLoop.Send(this, "Awake");
            }
            if (enabledValue && !enableSent && !destroyed && gameObject.activeInHierarchy)
            {
                enableSent = true;
                PlayerLoop.Send(this, "OnEnable");
            }
        }

        private void Disable()
        {
            if (!enableSent) return;
            enableSent = false;
            PlayerLoop.Send(this, "OnDisable");
        }

        // The object leaves the active hierarchy (or is destroyed): OnDisable, and its coroutines stop.
        internal void Deactivate()
        {
            Disable();
            PlayerLoop.StopCoroutines(this);
        }

        internal override void DestroyComponent()
        {
            if (awoken && !destroyed) PlayerLoop.Send(this, "OnDestroy");
            destroyed = true;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);

        public void StopAllCoroutines() => PlayerLoop.StopCoroutines(this);
    }
}
