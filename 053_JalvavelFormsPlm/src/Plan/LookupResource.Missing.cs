// The text table LookupResource (in no part), declared from its caller FormAutoSchedulingResource, which names it under its
// using of Jalvavel.Resources: its texts did not come with the commit, so each read throws.
using System;

namespace Jalvavel.Resources
{
    internal static class LookupResource
    {
        internal static string Ok => throw new NotImplementedException("LookupResource.Ok: the text table LookupResource is in no part");
        internal static string Cancel => throw new NotImplementedException("LookupResource.Cancel: the text table LookupResource is in no part");
        internal static string Nesting => throw new NotImplementedException("LookupResource.Nesting: the text table LookupResource is in no part");
    }
}
