/*
 * Untyped signal contract. Dispatch takes an object array, listeners receive the signal together
 * with those arguments, AddOnce registers a listener, and GetTypes returns a list of types.
 */
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.api
{
    public interface IBaseSignal
    {
        void Dispatch(object[] args);

        void AddListener(Action<IBaseSignal, object[]> callback);

        void AddOnce(Action<IBaseSignal, object[]> callback);

        void RemoveListener(Action<IBaseSignal, object[]> callback);

        List<Type> GetTypes();
    }
}
