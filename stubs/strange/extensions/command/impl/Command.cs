// Stand-in for StrangeIoC's Command: a unit of work, made, injected and executed by the CommandBinder.

namespace strange.extensions.command.impl
{
    public abstract class Command
    {
        public abstract void Execute();
    }
}
