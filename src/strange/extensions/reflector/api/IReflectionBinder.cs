using System;

namespace strange.extensions.reflector.api
{
    /// Functions for retrieving a cached reflection of a class.
    /// 
    /// IReflectionBinder is used by the framework to reflect objects and return a reflection of them.
    /// Client code must never create new reflections. It must, in fact, never request a reflection based on
    /// the IReflectedClass internal constructor because it will unnecessarily over-write the cached reflection.
    public interface IReflectionBinder
    {
        /// <summary>
        /// Get&lt;T&gt;() is the generic counterpart of Get(Type), taking the type as T.
        /// </summary>
        IReflectedClass Get(Type type);

        IReflectedClass Get<T>();
    }
}
