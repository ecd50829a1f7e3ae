namespace strange.framework.api
{
    /// <summary>
    /// Single member, so it is also this enum's zero value.
    /// </summary>
    public enum BinderExceptionType
    {
        //This is a one-shot strict binding and you've tried to put in a duplicate when you left out ToName
        CONFLICT_IN_BINDER
    }
}
