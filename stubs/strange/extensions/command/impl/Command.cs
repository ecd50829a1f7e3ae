// Stand-in for StrangeIoC's Command: a unit of work, made, injected and executed by the CommandBinder.

using System;

namespace strange.extensions.command.impl
{
    public abstract class Command
    {
        public virtual void Execute()
        {
            throw new InvalidOperationException(GetType().FullName + " must override Execute");
        }
    }
}
