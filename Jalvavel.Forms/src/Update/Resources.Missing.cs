using System;

namespace Jalvavel.Forms.Update
{
    /// <summary>
    /// The updater's message texts (Updater's errors and its "no version" labels) of another version's resource; no part
    /// holds the entries: reading a text throws.
    /// </summary>
    internal static class Resources
    {
        internal static string SP0005 => throw new NotImplementedException("Resources.SP0005: the updater's text did not come with the commit");
        internal static string SP0006 => throw new NotImplementedException("Resources.SP0006: the updater's text did not come with the commit");
        internal static string SP0020 => throw new NotImplementedException("Resources.SP0020: the updater's text did not come with the commit");
        internal static string SP0022 => throw new NotImplementedException("Resources.SP0022: the updater's text did not come with the commit");
        internal static string SP0025 => throw new NotImplementedException("Resources.SP0025: the updater's text did not come with the commit");
        internal static string SP0029 => throw new NotImplementedException("Resources.SP0029: the updater's text did not come with the commit");
        internal static string SP0041 => throw new NotImplementedException("Resources.SP0041: the updater's text did not come with the commit");
        internal static string SP0042 => throw new NotImplementedException("Resources.SP0042: the updater's text did not come with the commit");
        internal static string SP0043 => throw new NotImplementedException("Resources.SP0043: the updater's text did not come with the commit");
        internal static string SP0045 => throw new NotImplementedException("Resources.SP0045: the updater's text did not come with the commit");
        internal static string SP0048 => throw new NotImplementedException("Resources.SP0048: the updater's text did not come with the commit");
        internal static string SP0067 => throw new NotImplementedException("Resources.SP0067: the updater's text did not come with the commit");
    }
}
