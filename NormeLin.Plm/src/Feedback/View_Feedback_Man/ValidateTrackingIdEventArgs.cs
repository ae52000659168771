using System;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    /// <summary>
    /// Argument of View_Feedback_Man_Table.ValidateTrackingId: the tracking id entered on a
    /// feedback row, which the handler validates against the stock.
    /// </summary>
    public class ValidateTrackingIdEventArgs : EventArgs
    {
        public ValidateTrackingIdEventArgs(View_Feedback_Man_Row row, string trackingId)
        {
            View_Feedback_Man_Row = row;
            TrackingId = trackingId;
        }

        public View_Feedback_Man_Row View_Feedback_Man_Row { get; }

        public string TrackingId { get; }
    }
}
