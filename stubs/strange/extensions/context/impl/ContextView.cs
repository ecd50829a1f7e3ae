// Stand-in for StrangeIoC's ContextView: the MonoBehaviour at the root of a context's objects.

using strange.extensions.context.api;
using strange.extensions.mediation.impl;

namespace strange.extensions.context.impl
{
    public class ContextView : View, IContextView
    {
        public IContext context { get; set; }

        // The context view is the root, not a view of its own context.
        protected override void Awake()
        {
        }

        protected override void OnDestroy()
        {
            if (Context.firstContext == context)
            {
                Context.firstContext = null;
            }
        }
    }
}
