/*
 * Serializable export options that hold the id of the last exported feedback, starting at 0 and
 * advanced by Run.
 */
using System;

namespace Jalvavel.Interfaces.Lorbevia.FeedbackExport
{
    [Serializable()]
    public class ExportOptions : BaseOptions
    {
        private int lastProcessedFeedbackId = 0;
        public int LastProcessedFeedbackId { get => lastProcessedFeedbackId; set => lastProcessedFeedbackId = value; }

        public ExportOptions() : base()
        {

        }
    }
}
