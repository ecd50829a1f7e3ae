/*
 * Injection binder that is also an instance provider and holds a settable cross-context binder.
 */
using strange.framework.api;

namespace strange.extensions.injector.api
{
    public interface ICrossContextInjectionBinder : IInjectionBinder, IInstanceProvider
    {
        IInjectionBinder CrossContextBinder { get; set; }
    }
}
