// Stand-in for StrangeIoC: a declaration for the vendored api's references (src/strange/**/api).

namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public interface IEventDispatcher
    {
    }
}
