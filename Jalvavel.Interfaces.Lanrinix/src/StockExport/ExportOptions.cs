/*
 * Holds the resume point for the stock export. The end date defaults to DateTime.MinValue, which
 * Run replaces with the current week start, and the last id defaults to 0. Both are passed to the
 * stored query on the next run.
 */
using Jalvavel.Processes.Api.Model.Link;
using System;

namespace Jalvavel.Interfaces.Lanrinix.StockExport
{
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        DateTime latestSuccessfulExportEndDate;
        int latestSuccessfulExportLastId = 0;

        public DateTime LatestSuccessfulExportEndDate
        {
            get
            {
                return latestSuccessfulExportEndDate;
            }
            set
            {
                latestSuccessfulExportEndDate = value;
            }
        }
        public int LatestSuccessfulExportLastId
        {
            get
            {
                return latestSuccessfulExportLastId;
            }
            set
            {
                latestSuccessfulExportLastId = value;
            }
        }
      
    }
}
