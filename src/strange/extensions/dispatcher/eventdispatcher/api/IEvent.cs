namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public interface IEvent
    {
        //This is the EventKey for this evet
        object type { get; set; }
        
        //The target - where did the event originate?
        IEventDispatcher target { get; set; }
        
        //Event data
        object data { get; set; }
    }
    
    /// <summary>
    /// Signatures line up with the ONE_ARGUMENT and NO_ARGUMENTS kinds in EventCallbackType.
    /// </summary>
    public delegate void EventCallback(IEvent payload);
    public delegate void EmptyCallback();
}
