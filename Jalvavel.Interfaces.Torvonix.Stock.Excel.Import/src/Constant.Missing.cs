using System;

namespace Jalvavel.Interfaces.Torvonix.Stock.Excel.Import
{
    // The constant Import reads and no part holds.
    internal static class Constant
    {
        /// <summary>
        /// The mark stripped from a profile name before its second look-up in the profile table; nothing in the commit shows its text.
        /// </summary>
        public static string XlsBoundary => throw new NotSupportedException("Constant.XlsBoundary: its text did not come with the commit");
    }
}
