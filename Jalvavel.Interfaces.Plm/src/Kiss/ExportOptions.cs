/*
 * Serializable option set for the KISS directory export, saved and restored through
 * Export.SerializeOptions and DeserializeOptions. The drawing-prefix separator defaults to "-".
 */
using System;

using Jalvavel.Processes.Api.Model.Link;


namespace Jalvavel.Interfaces.Plm.Kiss
{
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        #region Variables

        private GroupType groupType;

        private bool drawingPrefixEnabled;

        private string drawingPrefixSeparator = "-";
        #endregion

        #region Properties

        /// <summary>
        /// Stores a GroupType but exposes it as an int; the value is cast with no range check, so
        /// any integer round-trips unchanged.
        /// </summary>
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
        #endregion
    }
}
