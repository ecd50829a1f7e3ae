// Stand-in for StrangeIoC's InjectionBinder: binds types to instances and fills [Inject] fields and properties.

using System;
using System.Collections.Generic;
using System.Reflection;

namespace strange.extensions.injector.impl
{
    public class InjectionBinder
    {
        /// <summary>
        /// Takes non-public members too, while StrangeIoC fills only public ones, so a private
        /// [Inject] field is filled here but not there.
        /// </summary>
        private const BindingFlags Members =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private readonly Dictionary<Type, List<MemberInfo>> injectMembers = new Dictionary<Type, List<MemberInfo>>();

        private readonly Dictionary<Type, InjectionBinding> bindings = new Dictionary<Type, InjectionBinding>();

        public InjectionBinding Bind<T>()
        {
            return Bind(typeof(T));
        }

        // Binding a type again returns its existing binding.
        public InjectionBinding Bind(Type type)
        {
            if (!bindings.TryGetValue(type, out var binding))
            {
                binding = new InjectionBinding(type);
                bindings[type] = binding;
            }
            return binding;
        }

        public InjectionBinding GetBinding<T>()
        {
            return GetBinding(typeof(T));
        }

        internal InjectionBinding GetBinding(Type type)
        {
            bindings.TryGetValue(type, out var binding);
            return binding;
        }

        public void Unbind(Type type)
        {
            bindings.Remove(type);
        }

        public T GetInstance<T>()
        {
            return (T)GetInstance(typeof(T));
        }

        public object GetInstance(Type type)
        {
            var binding = GetBinding(type);
            if (binding == null)
            {
                throw new InjectionException("No binding for " + type.FullName);
            }
            if (binding.hasValue)
            {
                return binding.value;
            }
            var instance = Activator.CreateInstance(binding.concrete, true);
            if (binding.singleton)
            {
                binding.ToValue(instance);
            }
            Inject(instance);
            return instance;
        }

        /// <summary>
        /// Fills members only: it neither injects constructor parameters nor calls [PostConstruct]
        /// methods, both of which StrangeIoC does.
        /// </summary>
        public void Inject(object target)
        {
            foreach (var member in GetInjectMembers(target.GetType()))
            {
                var field = member as FieldInfo;
                var property = member as PropertyInfo;
                var type = field != null ? field.FieldType : property.PropertyType;
                var value = GetInstance(type);
                if (field != null)
                {
                    field.SetValue(target, value);
                }
                else
                {
                    property.SetValue(target, value);
                }
            }
        }

        private List<MemberInfo> GetInjectMembers(Type type)
        {
            if (!injectMembers.TryGetValue(type, out var list))
            {
                list = new List<MemberInfo>();
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    list.AddRange(t.GetFields(Members));
                    list.AddRange(t.GetProperties(Members));
                }
                list.RemoveAll(m => !m.IsDefined(typeof(InjectAttribute), false));
                injectMembers[type] = list;
            }
            return list;
        }
    }
}
