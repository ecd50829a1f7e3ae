namespace strange.extensions.injector.api
{
    public enum InjectionBindingType
    {
        /// <summary>
        /// DEFAULT is the zero value, so an unset field reads as DEFAULT.
        /// </summary>
        DEFAULT,
        //If it is defined as a singleton
        SINGLETON,
        //If it has a fixed, predetermined value (like an F-spec MonoBehaviour)
        VALUE
    }
}
