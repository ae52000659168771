/*
 * Pairs a date with a double weight and a double time in a mutable holder. Nothing checks or links
 * the three values, and a new instance starts at DateTime.MinValue, 0.0 and 0.0.
 */
using System;
using System.Diagnostics;

namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    /// <summary>
    /// The debugger shows date, weight and time in that order.
    /// </summary>
    [DebuggerDisplay("{this.Date}, {this.Weight}, {this.Time}")]
    internal class TonnageInfo
    {
        private DateTime date;

        private double weight;

        private double time;

        public DateTime Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
            }
        }

        public double Weight
        {
            get
            {
                return this.weight;
            }
            set
            {
                this.weight = value;
            }
        }

        public double Time
        {
            get
            {
                return this.time;
            }
            set
            {
                this.time = value;
            }
        }
    }
}
