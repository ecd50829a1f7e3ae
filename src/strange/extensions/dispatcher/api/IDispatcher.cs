/*
 * Dispatches an event type, with or without a data object.
 */
using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.dispatcher.api
{
    public interface IDispatcher
    {	
        void Dispatch(object eventType);

        void Dispatch(object eventType, object data);
    }
}
