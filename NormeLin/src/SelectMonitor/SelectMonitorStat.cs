/*
 * Accumulates a call count and a total duration in milliseconds. AddDuration rejects negative
 * values, then updates both totals under a private lock so concurrent calls do not lose updates.
 */
namespace NormeLin.SelectMonitor
{
    using System;
    using System.Diagnostics;

    [DebuggerDisplay("Count={this.Count}, Duration={this.Duration}")]
    public class SelectMonitorStat
    {
        #region Members

        private Int32 count;
        private Double duration;
        private readonly Object syncRoot = new Object();

        #endregion Members

        #region Properties

        public Int32 Count => this.count;

        public Double Duration => this.duration;

        #endregion Properties

        internal void AddDuration(Double duration)
        {
            if (duration < 0)
                throw new ArgumentOutOfRangeException(nameof(duration));

            lock (this.syncRoot)
            {
                // Two calls with 12.5 and 7.5 give Count 2 and Duration 20.
                ++this.count;
                this.duration += duration;
            }
        }
    }
}
