// Stand-in for Unity's UnityEngine.Events: UnityAction delegates and UnityEvent with runtime listeners only
// (listeners are not serialized, so a cloned event starts with none).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public class UnityEvent
    {
        [NonSerialized] private List<UnityAction> listeners = new List<UnityAction>();

        private List<UnityAction> Listeners => listeners ?? (listeners = new List<UnityAction>());

        public void AddListener(UnityAction call) => Listeners.Add(call);

        public void RemoveListener(UnityAction call) => Listeners.RemoveAll(l => l == call);

        public void RemoveAllListeners() => Listeners.Clear();

        public void Invoke()
        {
            foreach (var listener in Listeners.ToArray())
                listener();
        }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        [NonSerialized] private List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        private List<UnityAction<T0>> Listeners => listeners ?? (listeners = new List<UnityAction<T0>>());

        public void AddListener(UnityAction<T0> call) => Listeners.Add(call);

        public void RemoveListener(UnityAction<T0> call) => Listeners.RemoveAll(l => l == call);

        public void RemoveAllListeners() => Listeners.Clear();

        public void Invoke(T0 arg0)
        {
            foreach (var listener in Listeners.ToArray())
                listener(arg0);
        }
    }
}
