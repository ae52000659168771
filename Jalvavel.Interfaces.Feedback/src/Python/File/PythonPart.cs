/*
 * Holds what was gathered for one part between its Start and End records; the reader fills in
 * names, length, move count and profile data, and IsValid stores the records and timestamps and
 * decides whether the part is kept.
 */
using System;
using System.Diagnostics;

namespace Jalvavel.Interfaces.Feedback.Python.File
{
    [DebuggerDisplay("[{Start}] - [{End}] Project:{ProjectName}, Drawing:{DrawingName}, Part:{PartName} MoveCount:{MoveCount} Length:{Length}")]
    public class PythonPart
    {
        public PythonRaw[] Raws { get; private set; }
        public int StartRawIndex { get; private set; }
        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }

        public string ProjectName { get; set; }
        public string DrawingName { get; set; }
        public string PartName { get; set; }
        public double? Length { get; set; }
        public int MoveCount { get; set; }

        public string ProfileName { get; set; }
        public ValvoNia.Base.Enums.Profile_Category ProfileCategory { get; set; }
        public string MaterialName { get; set; }
        public PythonPart(DateTime start,int startRawIndex) 
        {
            this.Start = start;
            this.StartRawIndex = startRawIndex;
        }

        public bool IsValid(PythonRaw[] raws)
        {

            // Fewer than two records also raises ArgumentNullException, since a part needs at
            // least its Start and End records.
            if (raws == null || raws.Length < 2)
                throw new ArgumentNullException(nameof(raws));

            // Start, Raws and End are set from the given records even when the part is then
            // rejected.
            this.Start = raws[0].TimeStamp;
            this.Raws = raws;
            this.End = raws[raws.Length - 1].TimeStamp;
            if (!string.IsNullOrEmpty(this.ProjectName) && !string.IsNullOrEmpty(this.DrawingName))
                return !string.IsNullOrEmpty(this.PartName);

            return false;

        }
    }
}
