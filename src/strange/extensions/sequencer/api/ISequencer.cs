/*
 * Command binder whose Bind calls return sequence bindings and which releases sequence commands.
 */
using strange.extensions.command.api;
using strange.framework.api;

namespace strange.extensions.sequencer.api
{
    public interface ISequencer : ICommandBinder, IBinder
    {
        void ReleaseCommand(ISequenceCommand command);

        ISequenceBinding Bind<T>();

        ISequenceBinding Bind(object value);
    }
}
