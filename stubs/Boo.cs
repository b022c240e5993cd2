// Stand-in for the Boo runtime's namespace, which some scripts name and none use: the namespace
// only exists for another assembly while it holds a type, so it holds this empty one.
namespace Boo.Lang.Runtime
{
    internal static class Empty
    {
    }
}
