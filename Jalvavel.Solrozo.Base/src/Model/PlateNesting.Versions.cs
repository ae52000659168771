using System;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.Base.Model
{
    // Members of a plate nesting that other versions of the CAM libraries name. First the laser settings that the 3.7
    // library (058) logs before it writes a nesting file (another version's fields: nothing in the tree fills them).
    public partial class PlateNesting
    {
        public double Time_Heat { get; set; }
        public double BdJumpLen { get; set; }
        public double BdJumpUpEle { get; set; }
        public double BdJumpDnEle { get; set; }
        public double BdJumpUpFreq { get; set; }
        public double BdJumpDnFreq { get; set; }
        public double BdJumpUpPulse { get; set; }
        public double BdJumpDnPulse { get; set; }
        public double BdJumpTime { get; set; }
        public double BdCoolTime { get; set; }
        public double UpperFreq { get; set; }
        public double LowerFreq { get; set; }
        public double UpperDuty { get; set; }
        public double LowerDuty { get; set; }
        public double Upelec { get; set; }
        public double UpelecA { get; set; }
        public double UpPulse { get; set; }
        public double LowElec { get; set; }
        public double LowElecB { get; set; }
        public double LowPulse { get; set; }

        // The 3.9 library (148) clears a nesting's marked contours and keeps each file date it was written with, once
        // its nesting file is written.
        public List<object> MarkedContours { get; set; } = new List<object>();
        public List<DateTime> AgiFileDates { get; set; } = new List<DateTime>();

        // The 3.6 library (027) marks the nestings it has written a nesting file for.
        public bool HasAgiFile { get; set; }

        // The 3.8 library (180): whether the nesting succeeded, the arrangements it confirms again against a new nesting
        // when the workshop changes, and the piece type it matches earlier nestings on (another version's fields: nothing
        // in the tree fills them).
        public PlateNestingStatus Status { get; set; }
        public List<PlateNestingRin> PlateNestingRins { get; set; }
        /// <summary>The nesting's name before it was renamed (the 4.1.3 CAM wrapper (042) finds a stock's nesting by either).</summary>
        public string InitialNestName { get; set; }
        /// <summary>The bar identifier and supervising name the 4.1.2 CAM wrapper (178) stores on a nesting record by these names.</summary>
        public string BarIdt { get; set; }
        public string SuperviseName { get; set; }

        /// <summary>The plate nesting's id, by which the 4.1.1 CAM wrapper (040) finds the plate that resulted in it.</summary>
        public long Id { get; set; }
        public string TipoPIsta { get; set; }
    }

    // The outcome of a nesting, as the 3.8 library (180) reads it; values of their own (chosen).
    public enum PlateNestingStatus
    {
        Unknown = 0,
        Succeeded = 1,
        Failed = 2
    }

    // One arrangement of a plate nesting in the 3.8 library (180): the values it hands to the CAM program's arrangement
    // model when it confirms a nesting.
    public class PlateNestingRin
    {
        public string NestId { get; set; }
        public int IsHorse { get; set; }
        public int BIsInner { get; set; }
        public int DipValue { get; set; }
        public double TotalX { get; set; }
        public double TotalY { get; set; }
        public int RinCount { get; set; }
        public string Rin { get; set; }
        public int ColorIdx { get; set; }
        public string NestList { get; set; }
    }
}
