namespace strange.extensions.dispatcher.eventdispatcher.api
{
    /// <summary>
    /// NO_ARGUMENTS is the zero value, so an unset field reads as it.
    /// </summary>
    public enum EventCallbackType
    {
        //Listener with no arguments
        NO_ARGUMENTS,
        //Listener looking for the event signature
        ONE_ARGUMENT,
        //Will return this when no listener is found
        NOT_FOUND
    }
}
