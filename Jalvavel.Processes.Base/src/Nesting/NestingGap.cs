/*
 * Holds the gap values used for one material thickness when nesting.
 */
using System;
using System.Diagnostics;

namespace Jalvavel.Processes.Base.Nesting
{
    [Serializable]
    [DebuggerDisplay("Thickness={this.Thickness}, CommonCutGap={this.CommonCutGap}, PartGap={this.PartGap}")]
    public class NestingGap
    {
        public double Thickness { get; set; }
        public double CommonCutGap { get; set; }
        public double PartGap { get; set; }

        public NestingGap()
        {

        }

        public bool IsValid()
        {
            // Valid needs a positive thickness and at least one positive gap; for example, a part
            // gap of 0 with a common-cut gap of 2 still passes.
            return (PartGap > 0 || CommonCutGap > 0) && Thickness > 0;
        }
    }
}
