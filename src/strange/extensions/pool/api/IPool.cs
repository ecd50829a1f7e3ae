/*
 * Typed pool that is also an untyped IPool and a managed list.
 */
namespace strange.extensions.pool.api
{
    public interface IPool<T> : IPool, strange.framework.api.IManagedList
    {
        T GetInstance();
    }
}
