/*
 * Overflow responses: exception, warning, or ignore.
 */
namespace strange.extensions.pool.api
{
    public enum PoolOverflowBehavior
    {
        EXCEPTION,
        WARNING,
        IGNORE
    }
}
