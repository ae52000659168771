// Stand-in for DlhSoft.Windows.Data.TimeInterval of the DlhSoft Gantt chart library (not served by any registry): a
// span of working time from Start to Finish.
using System;

namespace DlhSoft.Windows.Data
{
    public class TimeInterval
    {
        public TimeInterval(DateTime start, DateTime finish)
        {
            Start = start;
            Finish = finish;
        }

        public DateTime Start { get; set; }

        public DateTime Finish { get; set; }

        public TimeSpan Duration { get { return Finish - Start; } }

        public override string ToString() { return Start + " - " + Finish; }
    }
}
