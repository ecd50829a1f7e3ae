// Stand-in for StrangeIoC's MediationBinding: the mediator types made for one view type, in order.

using System;
using System.Collections.Generic;
using strange.extensions.mediation.api;

namespace strange.extensions.mediation.impl
{
    public class MediationBinding : IMediationBinding
    {
        internal readonly List<Type> mediators = new List<Type>();

        public IMediationBinding ToMediator<T>()
        {
            mediators.Add(typeof(T));
            return this;
        }
    }
}
