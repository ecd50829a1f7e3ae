// Stand-in for StrangeIoC: a declaration for the vendored api's references (src/strange/**/api).

namespace strange.extensions.reflector.api
{
    public class MemberInfoWrapper
    {
    }
}
