using System;

namespace Jalvavel.Fnc.PartBlock
{
    /// <summary>
    /// The keywords and formats of the saw macro lines that MSawBlock reads and writes. The class
    /// did not come with the commit, so reading or writing a saw macro fails here.
    /// </summary>
    internal static class WsMacro
    {
        public static string BF => throw new NotSupportedException("WsMacro.BF: its value did not come with the commit");
        public static string BT => throw new NotSupportedException("WsMacro.BT: its value did not come with the commit");
        public static string MSAW => throw new NotSupportedException("WsMacro.MSAW: its value did not come with the commit");
        public static string MSAW_BF => throw new NotSupportedException("WsMacro.MSAW_BF: its value did not come with the commit");
        public static string VXF => throw new NotSupportedException("WsMacro.VXF: its value did not come with the commit");
        public static string VXI => throw new NotSupportedException("WsMacro.VXI: its value did not come with the commit");
    }
}
