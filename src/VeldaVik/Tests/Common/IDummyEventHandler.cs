/*
 * Test event handler contracts for zero to four parameters. Every parameter is contravariant, so a
 * handler that accepts a base type also fits where a derived type is expected.
 */
namespace VeldaVik.Tests.Common
{
    public interface IDummyEventHandler
    {
        void HandleEvent();
    }

    public interface IDummyEventHandler<in TParam>
    {
        void HandleEvent(TParam param);
    }

    public interface IDummyEventHandler<in TParam1, in TParam2>
    {
        void HandleEvent(TParam1 param1, TParam2 param2);
    }

    public interface IDummyEventHandler<in TParam1, in TParam2, in TParam3>
    {
        void HandleEvent(TParam1 param1, TParam2 param2, TParam3 param3);
    }

    public interface IDummyEventHandler<in TParam1, in TParam2, in TParam3, in TParam4>
    {
        void HandleEvent(TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4);
    }
}
