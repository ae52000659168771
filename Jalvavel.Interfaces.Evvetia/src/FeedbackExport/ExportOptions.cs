/*
 * Holds the settings kept between feedback exports: the highest feedback id already written, which
 * Export.Run passes to its query and then advances, and the field separator, which defaults to a
 * semicolon.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Evvetia.FeedbackExport
{
    [System.Serializable]
    public class ExportOptions : LinkOptions
    {
        private int lastProcessedFeedbackId;

        public int LastProcessedFeedbackId
        {
            get { return this.lastProcessedFeedbackId; }
            set { this.lastProcessedFeedbackId = value; }
        }

        private string separator;

        public string Separator
        {
            get { return this.separator; }
            set { this.separator = value; }
        }

        public ExportOptions()
        {
            this.Separator = ";";
        }
    }
}
