// Stand-in for StrangeIoC's View: a MonoBehaviour that registers with its context on Awake (which injects it
// and makes its mediators) and unregisters on OnDestroy.

using strange.extensions.context.impl;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour, IView
    {
        private Context registeredContext;

        public bool requiresContext { get; set; }

        public bool registeredWithContext { get; set; }

        public bool autoRegisterWithContext => true;

        protected virtual void Awake()
        {
            if (registeredWithContext)
            {
                return;
            }
            registeredContext = FindContext();
            if (registeredContext != null)
            {
                registeredWithContext = true;
                registeredContext.AddView(this);
            }
        }

        protected virtual void OnDestroy()
        {
            if (registeredContext != null)
            {
                registeredContext.RemoveView(this);
                registeredContext = null;
                registeredWithContext = false;
            }
        }

        // The context of the nearest ContextView up the parents, else the first context.
        private Context FindContext()
        {
            for (var parent = transform.parent; parent != null; parent = parent.parent)
            {
                var contextView = parent.GetComponent<ContextView>();
                if (contextView != null && contextView.context is Context context)
                {
                    return context;
                }
            }
            return Context.firstContext;
        }
    }
}
