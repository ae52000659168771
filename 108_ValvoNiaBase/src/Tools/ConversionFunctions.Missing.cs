using System;

namespace ValvoNia.Base.Tools
{
    public static partial class ConversionFunctions
    {
        /// <summary>
        /// A duration as text. Its callers (NormeLin.Plm's planning and indicators; ElnoRa's time cells) pass whether days,
        /// seconds and an empty text under one second are shown and whether the value is exact, but no part shows the
        /// text it makes.
        /// </summary>
        public static string TimeSpanToString(TimeSpan value, bool includeDays = false, bool editSecond = true, bool lt1sShowEmpty = false, string text = null, bool exactValue = false)
        {
            throw new NotSupportedException("ConversionFunctions.TimeSpanToString: its body did not come with the commit");
        }
    }
}
