/*
 * Data contract describing a running time-tracked job: its status, workstation, the employees on
 * it, traceability entries and job details, keyed by job and operation ids.
 */
using Jalvavel.Processes.Api.Model;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking
{
    [DataContract(Namespace = "FeedbackMobile")]
    public class TimeTrackingRunningJob
    {
        /// <summary>
        /// Starts all three lists empty so a newly built instance can be added to at once; a
        /// serializer that skips constructors, as DataContractSerializer does, can still leave them
        /// null.
        /// </summary>
        public TimeTrackingRunningJob()
        {
            this.Employees = new List<Employee>();
            TraceabilityInfosList =  new List<AssemblyTrackingInfo>();
            JobDetails =  new List<TimeTrackingJobDetail>();
        }
        [DataMember]
        public string TimeTrackingStatus { get; set; }
        [DataMember]
        public int PdeTyp { get; set; }
        [DataMember]
        public Workstation Workstation { get; set; }
        [DataMember]
        public List<Employee> Employees { get; set; }
        [DataMember]
        public List<AssemblyTrackingInfo> TraceabilityInfosList { get; set; }
        [DataMember]
        public List<TimeTrackingJobDetail> JobDetails { get; set; }
        [DataMember]
        public int JobId { get; set; }
        [DataMember]
        public int OpId { get; set; }
    }
}
