namespace strange.extensions.context.api
{
    /// <summary>
    /// CONTEXT is the zero value, so an unset key reads as CONTEXT.
    /// </summary>
    public enum ContextKeys
    {
        //Set/get the Context Class
        CONTEXT,
        //Set/get the View for the Context, by reference or GameObject
        CONTEXT_VIEW,
        //Set/get the ContextDispatcher strategy
        CONTEXT_DISPATCHER,
        //Set/get the CrossContextBridge
        CROSS_CONTEXT_DISPATCHER
    }
}
