using System;

namespace ValvoNia.Base.Tools
{
    public static partial class ConversionFunctions
    {
        /// <summary>
        /// A duration as "hh:mm:ss" (or "hh:mm" without seconds), the text that ElnoRa's LongTimeSpanEdit and
        /// 053's EditTimeSpanInput read back through LongTimeStringToTimeSpan. Worked out from its callers:
        /// includeDays counts whole days into the hours (durations over a day, as LongTimeSpanEdit's "###" hours
        /// hold), else only the hours of the day are shown; editSecond shows the seconds; lt1sShowEmpty gives an
        /// empty text under one second; exactValue shows the value as it is, where otherwise a value under the
        /// smallest unit shown reads "&lt; 1s" or "&lt; 1mn" (ElnoRa's LongTimeSpanEditColumn.ExactValue); text,
        /// which every caller leaves null or empty, is the text shown in place of those two.
        /// </summary>
        public static string TimeSpanToString(TimeSpan value, bool includeDays = false, bool editSecond = true, bool lt1sShowEmpty = false, string text = null, bool exactValue = false)
        {
            string sign = value < TimeSpan.Zero ? "-" : string.Empty;
            if (value < TimeSpan.Zero)
                value = value.Negate();
            if (lt1sShowEmpty && value < TimeSpan.FromSeconds(1))
                return string.Empty;
            if (!exactValue && value > TimeSpan.Zero && value < (editSecond ? TimeSpan.FromSeconds(1) : TimeSpan.FromMinutes(1)))
                return string.IsNullOrEmpty(text) ? (editSecond ? "< 1s" : "< 1mn") : text;
            long hours = includeDays ? (long)value.TotalHours : value.Hours;
            string res = sign + hours.ToString("00") + ":" + value.Minutes.ToString("00");
            if (editSecond)
                res += ":" + value.Seconds.ToString("00");
            return res;
        }
    }
}
