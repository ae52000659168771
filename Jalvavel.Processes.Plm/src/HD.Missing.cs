using System;

namespace SpMain
{
    /// <summary>
    /// Written piece (no part holds it): the hidden strings that AffectToolingsProcess, AffectToolingsByShortCodeProcess and ProjectArchiving read by bare field name.
    /// The ids these fields are read from are not in the tree, so each throws when reached; nothing is decoded here.
    /// </summary>
    internal static class HD
    {
        internal static string _10077 => throw new NotSupportedException("HD._10077: a hidden string whose id did not come with the commit");
        internal static string _10012 => throw new NotSupportedException("HD._10012: a hidden string whose id did not come with the commit");
        internal static string _10018 => throw new NotSupportedException("HD._10018: a hidden string whose id did not come with the commit");
        internal static string _10052 => throw new NotSupportedException("HD._10052: a hidden string whose id did not come with the commit");
        internal static string _10092 => throw new NotSupportedException("HD._10092: a hidden string whose id did not come with the commit");
        internal static string _10098 => throw new NotSupportedException("HD._10098: a hidden string whose id did not come with the commit");
        internal static string _10099 => throw new NotSupportedException("HD._10099: a hidden string whose id did not come with the commit");
        internal static string _10101 => throw new NotSupportedException("HD._10101: a hidden string whose id did not come with the commit");
        internal static string _10102 => throw new NotSupportedException("HD._10102: a hidden string whose id did not come with the commit");
    }
}
