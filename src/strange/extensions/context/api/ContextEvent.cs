namespace strange.extensions.context.api
{
    /// Context lifecycle events.
    /// 
    /// These callbacks are invoked during the various stages of Context creation.
    /// They can be useful for setting up initial or changing default bindings once a Context has been initialized.
    public enum ContextEvent
    {
        //A Context that is maps itself starts all extensions with this callback.
        START
    }
}
