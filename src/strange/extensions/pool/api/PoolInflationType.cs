/*
 * Pool growth modes: increment or double.
 */
namespace strange.extensions.pool.api
{
    public enum PoolInflationType
    {
        INCREMENT,
        DOUBLE
    }
}
