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

        /// <summary>The span both intervals cover, or null when they do not overlap.</summary>
        public TimeInterval Intersect(TimeInterval other)
        {
            DateTime start = Start > other.Start ? Start : other.Start;
            DateTime finish = Finish < other.Finish ? Finish : other.Finish;
            return start < finish ? new TimeInterval(start, finish) : null;
        }

        /// <summary>The span from the earlier start to the later finish of the two intervals.</summary>
        public TimeInterval Union(TimeInterval other)
        {
            return new TimeInterval(Start < other.Start ? Start : other.Start, Finish > other.Finish ? Finish : other.Finish);
        }

        public override string ToString() { return Start + " - " + Finish; }
    }
}
