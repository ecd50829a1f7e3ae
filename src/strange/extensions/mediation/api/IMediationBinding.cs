/*
 * Binding that maps to a mediator type and returns a binding, so calls can chain.
 */
using strange.framework.api;

namespace strange.extensions.mediation.api
{
    public interface IMediationBinding : IBinding
    {
        IMediationBinding ToMediator<T>();
    }
}
