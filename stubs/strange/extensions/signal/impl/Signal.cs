// Stand-in for StrangeIoC's Signal, Signal<T> and Signal<T, U>: typed AddListener, RemoveListener, Dispatch.

using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    public class Signal : BaseSignal
    {
        public void AddListener(Action callback) => Add(callback, false);

        public void RemoveListener(Action callback) => Remove(callback);

        public void Dispatch() => Dispatch(new object[0]);

        protected override void Invoke(Delegate listener, object[] args) => ((Action)listener)();
    }

    public class Signal<T> : BaseSignal
    {
        public void AddListener(Action<T> callback) => Add(callback, false);

        public void RemoveListener(Action<T> callback) => Remove(callback);

        public void Dispatch(T a) => Dispatch(new object[] { a });

        public override List<Type> GetTypes() => new List<Type> { typeof(T) };

        protected override void Invoke(Delegate listener, object[] args) => ((Action<T>)listener)((T)args[0]);
    }

    public class Signal<T, U> : BaseSignal
    {
        public void AddListener(Action<T, U> callback) => Add(callback, false);

        public void RemoveListener(Action<T, U> callback) => Remove(callback);

        public void Dispatch(T a, U b) => Dispatch(new object[] { a, b });

        public override List<Type> GetTypes() => new List<Type> { typeof(T), typeof(U) };

        protected override void Invoke(Delegate listener, object[] args) => ((Action<T, U>)listener)((T)args[0], (U)args[1]);
    }
}
