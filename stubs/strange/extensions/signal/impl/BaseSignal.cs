// Stand-in for StrangeIoC's BaseSignal: keeps listeners and calls them on Dispatch; listeners taking
// (IBaseSignal, object[]) get every dispatch with its arguments, after the typed listeners.

using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.signal.api;

namespace strange.extensions.signal.impl
{
    public class BaseSignal : IBaseSignal
    {
        private readonly List<(Delegate action, bool once)> listeners = new List<(Delegate, bool)>();

        /// <summary>
        /// Here Dispatch(object[]) also calls the typed listeners through Invoke, unlike
        /// StrangeIoC, whose BaseSignal.Dispatch calls only the base listeners and leaves typed
        /// listeners to the subclass Dispatch.
        /// </summary>
        public void Dispatch(object[] args)
        {
            foreach (var listener in listeners.OrderBy(l => l.action is Action<IBaseSignal, object[]>).ToArray())
            {
                if (listener.once)
                {
                    Remove(listener.action);
                }
                if (listener.action is Action<IBaseSignal, object[]> baseListener)
                {
                    baseListener(this, args);
                }
                else
                {
                    Invoke(listener.action, args);
                }
            }
        }

        public void AddListener(Action<IBaseSignal, object[]> callback)
        {
            Add(callback, false);
        }

        public void AddOnce(Action<IBaseSignal, object[]> callback)
        {
            Add(callback, true);
        }

        public void RemoveListener(Action<IBaseSignal, object[]> callback)
        {
            Remove(callback);
        }

        public virtual List<Type> GetTypes()
        {
            return new List<Type>();
        }

        // Calls a typed listener (added by a subclass) with the dispatch's arguments.
        protected virtual void Invoke(Delegate listener, object[] args)
        {
        }

        protected void Add(Delegate listener, bool once)
        {
            if (listener != null && !listeners.Exists(l => l.action == listener))
            {
                listeners.Add((listener, once));
            }
        }

        protected void Remove(Delegate listener)
        {
            listeners.RemoveAll(l => l.action == listener);
        }
    }
}
