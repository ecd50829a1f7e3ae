/*
 * Pool error kinds: overflow, type mismatch, and missing instance provider.
 */
namespace strange.extensions.pool.api
{
    public enum PoolExceptionType
    {
        OVERFLOW,
        TYPE_MISMATCH,
        NO_INSTANCE_PROVIDER
    }
}
