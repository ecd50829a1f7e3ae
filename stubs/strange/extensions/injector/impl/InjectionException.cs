// Stand-in for StrangeIoC's InjectionException: thrown when a type asked for has no binding.

using System;

namespace strange.extensions.injector.impl
{
    public class InjectionException : Exception
    {
        public InjectionException(string message) : base(message)
        {
        }
    }
}
