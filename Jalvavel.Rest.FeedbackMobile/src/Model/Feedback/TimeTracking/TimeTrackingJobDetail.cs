/*
 * Holds job details for time tracking as two separate text lists, one of labels and one of values.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking {
	[DataContract(Namespace = nameof(FeedbackMobile))]
	public class TimeTrackingJobDetail {
		/// <summary>
		/// Both lists start empty instead of null when built through this constructor. Nothing here
		/// keeps the two lists the same length.
		/// </summary>
		public TimeTrackingJobDetail() {
			JobDetailLabels = new List<string>();
			JobDetailValues = new List<string>();
		}


		[DataMember]
		public List<string> JobDetailLabels { get; set; }
		[DataMember]
		public List<string> JobDetailValues { get; set; }
	}
}
