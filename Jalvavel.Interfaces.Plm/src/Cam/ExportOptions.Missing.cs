using System;
using System.Xml.Serialization;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Cam
{
    /// <summary>
    /// The 3DCUT export's stored options (in no part; written from the export, its options screen and manager, the plate
    /// section nesting export that fills them, and the Kiss export's sibling ExportOptions): the grouping of the output files
    /// (a GroupType stored as an int), the drawing prefix and its separator, and the WinCN 6 compatibility.
    /// </summary>
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        private GroupType groupType;

        private bool drawingPrefixEnabled;

        private string drawingPrefixSeparator = "-";

        private bool oldWinCN;

        /// <summary>Stored as an int and cast back to GroupType by the export.</summary>
        public int DataGrouping
        {
            get { return (int)groupType; }
            set { groupType = (GroupType)value; }
        }

        public bool DrawingPrefixEnabled
        {
            get { return drawingPrefixEnabled; }
            set { drawingPrefixEnabled = value; }
        }

        public string DrawingPrefixSeparator
        {
            get { return drawingPrefixSeparator; }
            set { drawingPrefixSeparator = value; }
        }

        public bool OldWinCN
        {
            get { return oldWinCN; }
            set { oldWinCN = value; }
        }

        /// <summary>
        /// The grouping as the options screen binds it (its grouping panel; the manager locks the drawing prefix when it is 3,
        /// the DataGrouping value of a cutting-sheet grouping).
        /// </summary>
        [XmlIgnore]
        public int ExportTo
        {
            get { return DataGrouping; }
            set { DataGrouping = value; }
        }

        /// <summary>The drawing prefix as the options screen binds it (its check box; the manager clears it when locked).</summary>
        [XmlIgnore]
        public bool DrawingPrefix
        {
            get { return DrawingPrefixEnabled; }
            set { DrawingPrefixEnabled = value; }
        }
    }
}
