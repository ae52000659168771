using System;
using ZalneBex.Enums.LinkWebData;

namespace Jalvavel.Logic.Services.Base
{
    /// <summary>
    /// The configuration string of a web-data action that ExportDataService puts at the head of the files it sends
    /// ("{action}_{number}"); another version's extension that no piece holds, and nothing in the tree shows the
    /// strings: reading one throws.
    /// </summary>
    internal static class LinkWDataActionConfigStrings
    {
        internal static string ConfigString(this LinkWDataAction action) =>
            throw new NotSupportedException("LinkWDataAction.ConfigString (" + action + "): its strings did not come with the commit");
    }
}
