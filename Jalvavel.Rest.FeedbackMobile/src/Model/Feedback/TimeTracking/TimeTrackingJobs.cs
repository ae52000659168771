/*
 * Returns the jobs currently running for time tracking, together with whether a new tracking
 * session may start.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking {
	[DataContract(Namespace = nameof(FeedbackMobile))]
	public class TimeTrackingJobs {
		/// <summary>
		/// RunningJobs has no initializer and stays null until it is set.
		/// </summary>
		[DataMember]
		public List<TimeTrackingRunningJob> RunningJobs { get; set; }
		[DataMember]
		public bool CanStartTracking { get; set; }
	}
}
