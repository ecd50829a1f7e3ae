/*
 * Binding constraint kinds: one, many, or pool.
 */
namespace strange.framework.api
{
    public enum BindingConstraintType
    {
        ONE,
        MANY,
        POOL
    }
}
