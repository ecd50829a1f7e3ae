// Stand-in for StrangeIoC's InjectionBinding: what a bound type resolves to (a type, a singleton or a value).

using System;

namespace strange.extensions.injector.impl
{
    public class InjectionBinding
    {
        internal Type concrete;
        internal bool singleton;
        internal bool hasValue;
        internal object value;

        internal InjectionBinding(Type key)
        {
            concrete = key;
        }

        public InjectionBinding To<T>()
        {
            concrete = typeof(T);
            return this;
        }

        public InjectionBinding ToSingleton()
        {
            singleton = true;
            return this;
        }

        public InjectionBinding ToValue(object o)
        {
            value = o;
            hasValue = true;
            return this;
        }

        // One context only: every binding is already seen everywhere.
        public InjectionBinding CrossContext()
        {
            return this;
        }
    }
}
