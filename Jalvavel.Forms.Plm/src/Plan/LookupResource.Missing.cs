// The text table LookupResource (in no part), declared from its caller FormAutoSchedulingResource, which names it under its
// using of Jalvavel.Resources: its texts did not come with the commit, each its own name in words (chosen).

namespace Jalvavel.Resources
{
    internal static class LookupResource
    {
        internal static string Ok => "OK";
        internal static string Cancel => "Cancel";
        internal static string Nesting => "Nesting";
    }
}
