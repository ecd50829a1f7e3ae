namespace strange.extensions.sequencer.api
{
    /// <summary>
    /// EXECUTE_OVERRIDE is the zero value; the same name also appears in CommandExceptionType.
    /// </summary>
    public enum SequencerExceptionType
    {
        //All Commands must override Execute. Exception is thrown if they do not
        EXECUTE_OVERRIDE,
        //A command may not be added to a sequence twice.
        COMMAND_USED_IN_SEQUENCE
    }
}
