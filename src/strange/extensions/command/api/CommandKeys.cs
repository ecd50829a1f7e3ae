namespace strange.extensions.command.api
{
    /// API-side support for CommandBinder flags and other mapping flags.
    public enum CommandKeys
    {
        //Set/get the pooled flag
        COMMAND_POOL
    }
}
