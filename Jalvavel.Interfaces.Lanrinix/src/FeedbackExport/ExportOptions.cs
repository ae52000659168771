/*
 * Holds the date of the last successful feedback export. The default, DateTime.MinValue, means
 * none yet; Run then starts from the day after it.
 */
using Jalvavel.Processes.Api.Model.Link;
using System;

namespace Jalvavel.Interfaces.Lanrinix.FeedbackExport
{
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        DateTime latestSuccessfulExportDate = DateTime.MinValue;

        public DateTime LatestSuccessfulExportDate
        {
            get
            {
                return latestSuccessfulExportDate;
            }
            set
            {
                latestSuccessfulExportDate = value;
            }
        }
    }
}
