// Stand-in for Boo.Lang, which no registry here serves: the scripts only import its namespace.
namespace Boo.Lang.Runtime
{
    internal static class Placeholder { }
}
