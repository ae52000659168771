// Stand-in for DlhSoft.Windows.Data.TimeIntervalCollection of the DlhSoft Gantt chart library (not served by any
// registry): the working intervals of one day.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DlhSoft.Windows.Data
{
    public class TimeIntervalCollection : Collection<TimeInterval>
    {
        public TimeIntervalCollection()
        {
        }

        public TimeIntervalCollection(IEnumerable<TimeInterval> intervals) : base(new List<TimeInterval>(intervals))
        {
        }

        /// <summary>The intervals in order of their starts.</summary>
        public IEnumerable<TimeInterval> Ascending { get { return this.OrderBy(interval => interval.Start).ToList(); } }

        /// <summary>The start of the first interval.</summary>
        public DateTime Start { get { return Count == 0 ? DateTime.MinValue : this[0].Start; } }

        /// <summary>The finish of the last interval.</summary>
        public DateTime Finish { get { return Count == 0 ? DateTime.MinValue : this[Count - 1].Finish; } }
    }
}
