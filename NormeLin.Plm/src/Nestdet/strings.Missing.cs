using System;

namespace NormeLin.Plm.Nestdet
{
    /// <summary>
    /// Texts and workstation parameter names the break and notch tooling of Nestdet_Row reads (another version's string
    /// resource). The resource did not come with the commit: reading a text throws.
    /// </summary>
    internal static class strings
    {
        internal static string BREAK_MILL_MACRO_1 => throw new NotSupportedException("strings.BREAK_MILL_MACRO_1: its body did not come with the commit");
        internal static string BREAK_MILL_MACRO_2 => throw new NotSupportedException("strings.BREAK_MILL_MACRO_2: its body did not come with the commit");
        internal static string BREAK_MILL_MACRO_3 => throw new NotSupportedException("strings.BREAK_MILL_MACRO_3: its body did not come with the commit");
        internal static string BREAK_MILL_MACRO_4 => throw new NotSupportedException("strings.BREAK_MILL_MACRO_4: its body did not come with the commit");
        internal static string C_PARAMETER => throw new NotSupportedException("strings.C_PARAMETER: its body did not come with the commit");
        internal static string WSPARAM_WPT_ID_BREAK_MILL => throw new NotSupportedException("strings.WSPARAM_WPT_ID_BREAK_MILL: its body did not come with the commit");
        internal static string WSPARAM_WPT_ID_BREAK_SAW => throw new NotSupportedException("strings.WSPARAM_WPT_ID_BREAK_SAW: its body did not come with the commit");
        internal static string WSPARAM_WPT_ID_NOTCH1 => throw new NotSupportedException("strings.WSPARAM_WPT_ID_NOTCH1: its body did not come with the commit");
        internal static string WSPARAM_WPT_ID_NOTCH2 => throw new NotSupportedException("strings.WSPARAM_WPT_ID_NOTCH2: its body did not come with the commit");
        internal static string WSPARAM_WPT_ID_NOTCH_Z => throw new NotSupportedException("strings.WSPARAM_WPT_ID_NOTCH_Z: its body did not come with the commit");
        internal static string WSPARAM_WPT_ID_OPEN_BORDER => throw new NotSupportedException("strings.WSPARAM_WPT_ID_OPEN_BORDER: its body did not come with the commit");
        internal static string WS_COULD_NOT_DETERMINE_PART_FOR_PROGRAM => throw new NotSupportedException("strings.WS_COULD_NOT_DETERMINE_PART_FOR_PROGRAM: its body did not come with the commit");
        internal static string X_PARAMETER => throw new NotSupportedException("strings.X_PARAMETER: its body did not come with the commit");
        internal static string X_POSITION_PARAMETER => throw new NotSupportedException("strings.X_POSITION_PARAMETER: its body did not come with the commit");
    }
}
