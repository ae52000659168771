using System;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// The engine's field names that the user interface reads (a part's material, a sheet's gaps); no part holds their values:
    /// reading one throws.
    /// </summary>
    internal static class WpmImplementNames
    {
        internal static string Material => throw new NotSupportedException("WpmImplementNames.Material: its value did not come with the commit");
        internal static string GapLeft => throw new NotSupportedException("WpmImplementNames.GapLeft: its value did not come with the commit");
        internal static string GapRight => throw new NotSupportedException("WpmImplementNames.GapRight: its value did not come with the commit");
        internal static string GapTop => throw new NotSupportedException("WpmImplementNames.GapTop: its value did not come with the commit");
        internal static string GapBottom => throw new NotSupportedException("WpmImplementNames.GapBottom: its value did not come with the commit");
    }
}
