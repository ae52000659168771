// The hidden-string lookup the nesting and path-finder requests (SolrozoCam.UI.cs) call as "key".vs(); no part holds it; written from its callers.
using System;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// The runtime of the hidden strings read as "key".vs(): its table did not come with the commit and it decodes nothing;
    /// every read throws.
    /// </summary>
    internal static class HiddenStrings
    {
        internal static string vs(this string key) => throw new NotSupportedException("vs(\"" + key + "\"): the hidden-string table did not come with the commit");
    }
}
