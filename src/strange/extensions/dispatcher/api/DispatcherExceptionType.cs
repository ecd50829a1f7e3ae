namespace strange.extensions.dispatcher.api
{
    public enum DispatcherExceptionType
    {
        /// <summary>
        /// NULL_FACTORY is the zero value, so an unset field reads as it.
        /// </summary>
        NULL_FACTORY,
        //Can't register targets that implement no recognized callback interface
        ILLEGAL_CALLBACK_HANDLER
    }
}
