/*
 * Serializable settings for the feedback export: the resume point, the unit, the output format and
 * the CSV separator. These are the fields Export reads and updates.
 */
using ValvoNia.Base.Xls;
using ValvoNia.Base;
using System;

namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb1.Excel
{
    [Serializable]
    public class ExportOptions : Processes.Api.Model.Link.LinkOptions
    {
        /// <summary>
        /// Starts at 0, which is the value passed to the query on a first run.
        /// </summary>
        int lastProcessedFeedbackId;
        public int LastProcessedFeedbackId { get { return lastProcessedFeedbackId; } set { lastProcessedFeedbackId = value; } }
        /// <summary>
        /// Captured from Param.Unite when the instance is created.
        /// </summary>
        ValvoNia.Base.Enums.Unite unit = Param.Unite;
        public ValvoNia.Base.Enums.Unite Unit 
        {
            get { return unit; }
            set { unit = value; }
        }

        ValvoNia.Base.InterfaceFileFormat format;
        public ValvoNia.Base.InterfaceFileFormat Format
        {
            get{ return format; }
            set{ format = value; }
        }

        /// <summary>
        /// Must stay a single character, because Export converts it with char.Parse when writing
        /// CSV.
        /// </summary>
        string csvSeparator = ",";
        public string CSVSeparator
        {
            get { return csvSeparator; }
            set { csvSeparator = value;  }
        }
    }
}
