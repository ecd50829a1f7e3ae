/*
 * Produces an object from an injection binding, with or without arguments.
 */
namespace strange.extensions.injector.api
{
    public interface IInjectorFactory
    {
        object Get(IInjectionBinding binding);
        object Get(IInjectionBinding binding, object[] args);
    }
}
