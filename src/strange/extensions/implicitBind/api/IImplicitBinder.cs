/*
 * Scans the given namespaces for annotated classes.
 */
namespace strange.extensions.implicitBind.api
{
    public interface IImplicitBinder
    {
        void ScanForAnnotatedClasses(string[] usingNamespaces);
    }
}
