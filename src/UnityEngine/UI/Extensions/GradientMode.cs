/*
 * Two gradient modes: global or local.
 */
namespace UnityEngine.UI.Extensions
{
    public enum GradientMode
    {
        Global,
        Local
    }
}
