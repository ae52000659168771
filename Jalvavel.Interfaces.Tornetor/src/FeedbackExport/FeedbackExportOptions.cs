/*
 * Carries feedback-export settings on top of LinkOptions: a prefix, the id of the last processed
 * feedback record and an ODBC connection name. A read-only copy of the connection name is taken
 * once at construction, so later assignments to OdbcConnection leave that copy unchanged.
 */
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Tornetor.FeedbackExport
{
    public class FeedbackExportOptions : LinkOptions
    {
        private string prefix = string.Empty;
        private int lastProcessedFeedbackId = 0;
        private string odbcConnection = "Default";
        private string odbcConnectionOriginal = string.Empty;
        public string Prefixe
        {
            get { return prefix; }
            set { prefix = value; }
        }

        public int LastProcessedFeedbackId
        {
            get { return lastProcessedFeedbackId; }
            set { lastProcessedFeedbackId = value; }
        }
        public string OdbcConnection
        {
            get { return odbcConnection; }
            set { odbcConnection = value; }
        }
        public string OdbcConnectionOriginal
        {
            get { return odbcConnectionOriginal; }
        }
        /// <summary>
        /// Field initializers have already run here, so the copy holds the initial Default.
        /// </summary>
        public FeedbackExportOptions() : base()
        {
            odbcConnectionOriginal = odbcConnection;
        }

    }
}
