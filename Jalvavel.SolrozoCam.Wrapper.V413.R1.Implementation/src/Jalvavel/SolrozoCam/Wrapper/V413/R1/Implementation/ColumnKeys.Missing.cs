using System;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>The nesting field the user interface writes a needed count to; no part holds its value: reading it throws.</summary>
    internal static class ColumnKeys
    {
        internal static string NECESSARY_COUNT => throw new NotSupportedException("ColumnKeys.NECESSARY_COUNT: its value did not come with the commit");
    }
}
