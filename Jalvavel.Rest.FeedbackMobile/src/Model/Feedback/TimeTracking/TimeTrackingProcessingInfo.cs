/*
 * Data contract carrying one time-tracking action: a status string, a quantity, optional job and
 * product ids, other job ids, and a date and duration stored as longs.
 */
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using System;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking
{
    [DataContract(Namespace = "FeedbackMobile")]
    public class TimeTrackingProcessingInfo
    {
        public enum TrackingStatus {Start, Cancel, Break, Valid, PartialStop}

        [DataMember]
        public string TimeTrackingStatus { get; set; }
        [DataMember]
        public bool IsMultiple { get; set; }
        [DataMember]
        public int[] OtherJobIds { get; set; }
        [DataMember]
        public bool HasOtherTrackingInProgress { get; set; }
        [DataMember]
        public int TimeTrackingQty { get; set; }
        [DataMember]
        public int? TimeTrackingJobId { get; set; }
        [DataMember]
        public int? TimeTrackingProdId { get;set; }
        [DataMember]
        public long TimeTrackingDate { get; set; }
        [DataMember]
        public long TimeTrackingDuration { get; set; }
        /// <summary>
        /// Computed on every read and not marked DataMember, so it stays out of the serialized
        /// contract; it passes the stored long to Utils.ConvertLongToDateTime with true and returns
        /// that helper's nullable result.
        /// </summary>
        public DateTime? TimeTrackingDateDt => this.ConvertLongToDateTime(this.TimeTrackingDate);

        private DateTime? ConvertLongToDateTime(long dateLong)
        {
            return Utils.ConvertLongToDateTime(dateLong, true);
        }
    }
}
