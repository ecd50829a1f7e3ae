// Stand-in for StrangeIoC's (MVCS) Context: owns the injection, command and mediation binders,
// maps bindings and launches on Start, and hands views to the mediation binder.

using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.impl
{
    public class Context : IContext
    {
        public static Context firstContext;

        public InjectionBinder injectionBinder { get; }

        public CommandBinder commandBinder { get; }

        public MediationBinder mediationBinder { get; }

        /// <summary>
        /// Does not call Start itself, unlike StrangeIoC's Context, which by default maps and
        /// launches from its constructor, so the caller must call Start.
        /// </summary>
        public Context(MonoBehaviour contextView)
        {
            injectionBinder = new InjectionBinder();
            commandBinder = new CommandBinder(injectionBinder);
            mediationBinder = new MediationBinder(injectionBinder);
            injectionBinder.Bind<InjectionBinder>().ToValue(injectionBinder);
            injectionBinder.Bind<CommandBinder>().ToValue(commandBinder);
            injectionBinder.Bind<IMediationBinder>().ToValue(mediationBinder);
            if (contextView is IContextView view)
            {
                view.context = this;
            }
            if (firstContext == null)
            {
                firstContext = this;
            }
        }

        public Context Start()
        {
            mapBindings();
            Launch();
            return this;
        }

        protected virtual void mapBindings()
        {
        }

        protected virtual void Launch()
        {
        }

        public void AddView(View view)
        {
            mediationBinder.Trigger(MediationEvent.AWAKE, view);
        }

        public void RemoveView(View view)
        {
            mediationBinder.Trigger(MediationEvent.DESTROYED, view);
        }
    }
}
