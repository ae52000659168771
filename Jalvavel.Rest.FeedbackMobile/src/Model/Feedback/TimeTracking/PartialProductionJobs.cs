/*
 * These classes describe partial production for one piece: PartialProductionJobs carries the PcsId
 * and a PdeTyp value, with one PartialProductionJobDetail per job. Each detail gives the job's
 * number, employees, quantity and duration.
 */
using Jalvavel.Processes.Api.Model;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking {
	[DataContract(Namespace = nameof(FeedbackMobile))]
	public class PartialProductionJobDetail {
		[DataMember]
		public int JobId { get; set; }
		[DataMember]
		public int JobNumber { get; set; }
		/// <summary>
		/// The type is fully qualified so that it always refers to the Employee type from
		/// Processes.Api.Model.
		/// </summary>
		[DataMember]
		public List<Jalvavel.Processes.Api.Model.Employee> Employees { get; set; }
		[DataMember]
		public int Quantity { get; set; }
		[DataMember]
		public double Duration { get; set; }

		/// <summary>
		/// These three ids are double here but int on Part, so values copied between the two types
		/// need a conversion.
		/// </summary>
		[DataMember]
		public double KeyriId { get; set; }
		[DataMember]
		public double KeydiId { get; set; }
		[DataMember]
		public double PreAssiId { get; set; }
	}

	[DataContract(Namespace = nameof(FeedbackMobile))]
	public class PartialProductionJobs {
		[DataMember]
		public int PcsId { get; set; }

		[DataMember]
		public int PdeTyp { get; set; }

		[DataMember]
		public List<PartialProductionJobDetail> JobDetails { get; set; }
	}
}
