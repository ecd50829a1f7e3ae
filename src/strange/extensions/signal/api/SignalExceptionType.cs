using strange.extensions.signal.impl;

namespace strange.extensions.signal.api
{
    /// <summary>
    /// COMMAND_VALUE_CONFLICT is the zero value, so an unset field reads as it.
    /// </summary>
    public enum SignalExceptionType
    {
        //Commands may not bind trigger values of the same Type to more than one Class
        COMMAND_VALUE_CONFLICT,
        //This Signal was dispatched without the proper values defined.
        COMMAND_VALUE_NOT_FOUND,
        //Field value null so could not inject. Check that Command is implemented correctly.
        COMMAND_NULL_INJECTION
    }
}
