using strange.extensions.command.impl;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;

namespace CalsaLio.Strange
{
    /// <summary>
    /// A command that adds a module's bindings to the context.
    /// </summary>
    public abstract class HBindCommand : HCommand
    {
        [Inject] public InjectionBinder injectionBinder;
        [Inject] public CommandBinder commandBinder;
        [Inject] public IMediationBinder mediationBinder;
    }
}
