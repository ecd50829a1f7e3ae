/*
 * Pooled object lifecycle calls plus a read-only retain flag.
 */
namespace strange.extensions.pool.api
{
    public interface IPoolable
    {
        void Restore();
        void Retain();
        void Release();

        bool retain { get; }
    }
}
