/*
 * Holds the record for one sawn part. The DSTV name and start row index are fixed at construction,
 * while timings and drawing metadata are assigned afterwards through setters. IsValid stores the
 * part's rows, takes End from the last row's timestamp, and accepts the part only when the
 * project, drawing and part names are all non-empty.
 */
using System;
using System.Diagnostics;
using ValvoNia.Base.Enums;

namespace Jalvavel.Interfaces.Feedback.Ixnolio.File.CsvFile
{
    [DebuggerDisplay("{DstvName} [{End}] -> [{TotalTime}] Project:{ProjectName}, Drawing:{DrawingName}, Assembly:{AssemblyName}, Part:{PartName}")]
    public class Part
    {
        /// <summary>
        /// link to original raws
        /// </summary>
        public Raw[] Raws { get; private set; }

        public int StartRawIndex { get; private set; }

        public TimeSpan TotalTime { get; set; }

        public TimeSpan CutTime { get; set; }

        public TimeSpan MeasurementTime { get; set; }

        public DateTime End { get; private set; }

        public string ProjectName { get; set; }
        public string DrawingName { get; set; }
        public string AssemblyName { get; set; }
        public string PartName { get; set; }
        public string ProfileName { get; set; }
        public Profile_Category ProfileCategory { get; set; }
        public string MaterialName { get; set; }
        public string DstvName { get; private set; }
        public double Length { get; set; }

        public Part(string dstvName, int startRawIndex)
        {
            this.DstvName = dstvName;
            this.StartRawIndex = startRawIndex;
        }

        /// <summary>
        /// Throws ArgumentNullException when raws is null or has fewer than two entries. Otherwise
        /// it stores raws and End even when it then returns false, so a rejected part still carries
        /// them.
        /// </summary>
        public bool IsValid(Raw[] raws)
        {
            if (raws is null || raws.Length < 2)
            {
                throw new ArgumentNullException(nameof(raws));
            }

            this.End = raws[raws.Length - 1].TimeStamp;
            this.Raws = raws;

            return !string.IsNullOrEmpty(this.ProjectName) && !string.IsNullOrEmpty(this.DrawingName) && !string.IsNullOrEmpty(this.PartName);
        }
    }
}
