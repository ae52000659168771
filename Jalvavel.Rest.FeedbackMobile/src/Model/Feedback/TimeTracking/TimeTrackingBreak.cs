/*
 * Describes a break that can be chosen during time tracking, with a flag saying whether it is
 * valid.
 */
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking {
	[DataContract(Namespace = nameof(FeedbackMobile))]
	public class TimeTrackingBreak {
		[DataMember]
		public int BreakId { get; set; }
		[DataMember]
		public string BreakName { get; set; }
		[DataMember]
		public bool IsBreakValid { get; set; }
	}
}
