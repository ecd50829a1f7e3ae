/*
 * Holds one binding constant, NULLOID.
 */
namespace strange.framework.api
{
    public enum BindingConst
    {
        NULLOID
    }
}
