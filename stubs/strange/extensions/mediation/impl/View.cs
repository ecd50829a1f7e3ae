// Stand-in for StrangeIoC's View: a MonoBehaviour that registers with the context on Awake (which injects it
// and makes its mediators, unless a parent view's registration did) and unregisters on OnDestroy.

using strange.extensions.context.impl;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour, IView
    {
        public bool requiresContext { get; set; }

        public bool registeredWithContext { get; set; }

        public bool autoRegisterWithContext => true;

        protected virtual void Awake()
        {
            if (!registeredWithContext && Context.firstContext != null)
            {
                Context.firstContext.AddView(this);
            }
        }

        protected virtual void OnDestroy()
        {
            if (registeredWithContext && Context.firstContext != null)
            {
                Context.firstContext.RemoveView(this);
                registeredWithContext = false;
            }
        }
    }
}
