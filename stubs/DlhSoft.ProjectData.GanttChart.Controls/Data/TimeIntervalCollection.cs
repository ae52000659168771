// Stand-in for DlhSoft.Windows.Data.TimeIntervalCollection of the DlhSoft Gantt chart library (not served by any
// registry): the working intervals of one day.
using System;
using System.Collections.ObjectModel;

namespace DlhSoft.Windows.Data
{
    public class TimeIntervalCollection : Collection<TimeInterval>
    {
        /// <summary>The start of the first interval.</summary>
        public DateTime Start { get { return Count == 0 ? DateTime.MinValue : this[0].Start; } }

        /// <summary>The finish of the last interval.</summary>
        public DateTime Finish { get { return Count == 0 ? DateTime.MinValue : this[Count - 1].Finish; } }
    }
}
