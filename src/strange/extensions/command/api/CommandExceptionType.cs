namespace strange.extensions.command.api
{
    /// <summary>
    /// EXECUTE_OVERRIDE is the zero value, so a default-initialised value reads as that error.
    /// </summary>
    public enum CommandExceptionType
    {
        //All Commands must override Execute
        EXECUTE_OVERRIDE,
        //Command Binding is null
        NULL_BINDING,
        //Commands must either have no constructor, or an EMPTY constructor
        BAD_CONSTRUCTOR
    }
}
