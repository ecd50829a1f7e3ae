/*
 * The only reflection error: an interface cannot be reflected.
 */
namespace strange.extensions.reflector.api
{
    public enum ReflectionExceptionType
    {
        CANNOT_REFLECT_INTERFACE
    }
}
