/*
 * Defines four plain data contracts for jobs, locations, phases and projects, exchanged under the
 * FeedbackMobile namespace with fixed contract names. They hold no logic and link to each other
 * only through integer ids: Job and Phase each carry the other's id plus ProjectId, and Location
 * and Project carry company keys. DebuggerDisplay attributes show each record's key fields while
 * debugging.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;

namespace Jalvavel.Rest.FeedbackMobile.Model
{
    /// <summary>
    /// Job records its phase both by PhaseId and by PhaseName, and the two are stored separately,
    /// so nothing here keeps them in agreement.
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "Job")]
    [Description("Job")]
    [DebuggerDisplay("JobId={this.JobId}, JobName={this.JobName}, ProjectId={this.ProjectId}")]
    public class Job
    {
        [DataMember]
        public int JobId { get; set; }

        [DataMember]
        public string JobName { get; set; }

        [DataMember]
        public string JobDescription { get; set; }

        [DataMember]
        public int PhaseId { get; set; }

        [DataMember]
        public string PhaseName { get; set; }

        [DataMember]
        public int ProjectId { get; set; }
    }

    /// <summary>
    /// A location pairs its own id and name with those of a storage. StorageName is a value set by
    /// the caller, not looked up from StorageId.
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "Location")]
    [Description("Location")]
    [DebuggerDisplay("LocationId={this.LocationId}, LocationName={this.LocationName}, StorageId={this.StorageId}")]
    public class Location
    {
        [DataMember]
        public int LocationId { get; set; }

        [DataMember]
        public string LocationName { get; set; }

        /// <summary>
        /// Lieu par défaut ? (non si aucun lieu par défaut, 0)
        /// </summary>
        [DataMember]
        public int LocationDefault { get; set; }
        
        [DataMember]
        public int StorageId { get; set; }

        [DataMember]
        public string StorageName { get; set; }

        [DataMember]
        public int CompanyId { get; set; }
    }

    [DataContract(Namespace = "FeedbackMobile", Name = "Phase")]
    [Description("Phase")]
    [DebuggerDisplay("PhaseId={this.PhaseId}, PhaseName={this.PhaseName}, ProjectId={this.ProjectId}, JobId={this.JobId}")]
    public class Phase
    {
        [DataMember]
        public int PhaseId { get; set; }

        [DataMember]
        public string PhaseName { get; set; }

        [DataMember]
        public string PhaseDescription { get; set; }

        [DataMember]
        public int JobId { get; set; }

        [DataMember]
        public int ProjectId { get; set; }
    }

    /// <summary>
    /// Project uses CpyId for its company key where Location uses CompanyId. Both are plain ints
    /// that default to 0, and only CompanyName carries a Description label.
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "Project")]
    [Description("Project")]
    [DebuggerDisplay("ProjectId={this.ProjectId}, ProjectName={this.ProjectName}, CpyId={this.CpyId}, CompanyName={this.CompanyName}")]
    public class Project
    {
        [DataMember]
        public int ProjectId { get; set; }

        [DataMember]
        public string ProjectName { get; set; }

        [DataMember]
        public int ClientId { get; set; }

        [DataMember]
        public string ClientName { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public int CpyId { get; set; }

        [DataMember]
        [Description("Company Name")]
        public string CompanyName { get; set; }
    }
}
