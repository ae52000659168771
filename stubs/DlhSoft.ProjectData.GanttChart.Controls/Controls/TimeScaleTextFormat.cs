// Stand-in for DlhSoft.Windows.Controls.TimeScaleTextFormat of the DlhSoft Gantt chart library (not served by any
// registry): how the header cells of a time scale are written.
using System;

namespace DlhSoft.Windows.Controls
{
    public class TimeScaleTextFormat
    {
        private readonly TimeScaleTextFormatProvider provider;

        public TimeScaleTextFormat(TimeScaleTextFormatProvider provider)
        {
            this.provider = provider;
        }

        public static TimeScaleTextFormat YearMonth { get { return new TimeScaleTextFormat(d => d.ToString("MMMM yyyy")); } }

        public static TimeScaleTextFormat Day { get { return new TimeScaleTextFormat(d => d.Day.ToString()); } }

        public static TimeScaleTextFormat Hour { get { return new TimeScaleTextFormat(d => d.Hour.ToString()); } }

        public string Format(DateTime dateTime)
        {
            return provider(dateTime);
        }
    }
}
