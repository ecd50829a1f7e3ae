/*
 * Adds and removes triggerable targets and reports their count.
 */
using strange.framework.api;

namespace strange.extensions.dispatcher.api
{
    public interface ITriggerProvider
    {
        void AddTriggerable(ITriggerable target);

        void RemoveTriggerable(ITriggerable target);
        
        int Triggerables { get; }
    }
}
