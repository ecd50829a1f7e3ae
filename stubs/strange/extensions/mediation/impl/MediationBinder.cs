// Stand-in for StrangeIoC's MediationBinder: when a view wakes, injects it and adds, injects and registers
// the mediators bound to its type, after doing the same for its child views not yet registered (inactive
// ones included); when it is destroyed, calls OnRemove on them.

using System;
using System.Collections.Generic;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.framework.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class MediationBinder : IMediationBinder
    {
        private readonly InjectionBinder injectionBinder;
        private readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();
        private readonly Dictionary<IView, List<IMediator>> mediated =
            new Dictionary<IView, List<IMediator>>(ReferenceEqualityComparer.Instance);

        public MediationBinder(InjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        // Binding a view type again returns its existing binding.
        public IMediationBinding BindView<T>() where T : MonoBehaviour
        {
            if (!bindings.TryGetValue(typeof(T), out var binding))
            {
                binding = new MediationBinding();
                bindings[typeof(T)] = binding;
            }
            return binding;
        }

        public IBinding GetBinding<T>()
        {
            bindings.TryGetValue(typeof(T), out var binding);
            return binding;
        }

        public void Trigger(MediationEvent evt, IView view)
        {
            if (evt == MediationEvent.AWAKE)
            {
                view.registeredWithContext = true;
                foreach (var child in ((MonoBehaviour)view).GetComponentsInChildren<View>(true))
                {
                    if (!child.registeredWithContext)
                    {
                        Trigger(evt, child);
                    }
                }
                injectionBinder.Inject(view);
                if (!bindings.TryGetValue(view.GetType(), out var binding))
                {
                    return;
                }
                var list = new List<IMediator>();
                mediated[view] = list;
                foreach (var type in binding.mediators.ToArray())
                {
                    var mediator = (IMediator)((MonoBehaviour)view).gameObject.AddComponent(type);
                    list.Add(mediator);
                    injectionBinder.Inject(mediator);
                    mediator.PreRegister();
                    mediator.OnRegister();
                }
            }
            else if (evt == MediationEvent.DESTROYED && mediated.Remove(view, out var list))
            {
                list.ForEach(m => m.OnRemove());
            }
        }
    }
}
