namespace strange.extensions.context.api
{
    /// <summary>
    /// NO_CONTEXT_VIEW is the zero value, so an unset field reads as it.
    /// </summary>
    public enum ContextExceptionType
    {
        //No ContextView was defined or it is not in the scene
        NO_CONTEXT_VIEW,
        NO_MEDIATION_BINDER
    }
}
