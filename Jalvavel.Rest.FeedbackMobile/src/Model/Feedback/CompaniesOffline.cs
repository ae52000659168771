/*
 * CompaniesOffline is a serializable container for a list of CompanyOffline entries, serialized
 * under the name "CompaniesOffline". Each CompanyOffline extends Company with the data a client
 * needs to work offline: workstations, operation types, operations, projects, phases, jobs,
 * storages, locations and a feedback configuration. None of these members has an initializer, so
 * each stays null until it is set. The container's only constructor takes the list, and the
 * CompaniesList property reads and replaces that same list.
 */
namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Jalvavel.Rest.FeedbackMobile;
    using NormeLin.Plm;
    using Jalvavel.Processes.Api.Model;
    using System.Collections.Generic;

    /// <summary>
    /// CompaniesOffline
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = nameof(CompaniesOffline))]
    [Description(nameof(CompaniesOffline))]
    public class CompaniesOffline
    {
        /// <summary>
        /// _companies
        /// </summary>
        private List<CompanyOffline> companies = new List<CompanyOffline>();

        /// <summary>
        /// Constructor
        /// </summary>
        public CompaniesOffline(List<CompanyOffline> companies)
        {
            // This overwrites the field's initial empty list, so passing null leaves CompaniesList
            // null; the caller's list is stored by reference, not copied.
            this.companies = companies;
        }

        /// <summary>
        /// CompaniesList
        /// </summary>
        [DataMember(Name = nameof(CompaniesOffline))]
        [Description(nameof(CompaniesOffline))]
        public List<CompanyOffline> CompaniesList
        {
            // Returns the stored list itself, so callers that add or remove companies change this
            // container's contents directly.
            get
            {
                return this.companies;
            }

            // Replaces the whole list; the old list is no longer referenced by this container.
            set
            {
                this.companies = value;
            }
        }
    }

    /// <summary>
    /// CompanyOffline
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = nameof(CompanyOffline))]
    [Description(nameof(CompanyOffline))]
    public class CompanyOffline : Jalvavel.Processes.Api.Model.Company
    {
        /// <summary>
        /// Workstations
        /// </summary>
        [DataMember]
        [Description(nameof(WorkstationOffline))]
        public List<WorkstationOffline> Workstations { get; set; }

        /// <summary>
        /// Gets or sets the OperationTypes
        /// </summary>
        [DataMember]
        [Description(nameof(OperationTypes))]
        public List<OperationType> OperationTypes { get; set; }

        /// <summary>
        /// Operation List
        /// </summary>
        [DataMember]
        [Description(nameof(Operations))]
        public List<Operation> Operations { get; set; }

        /// <summary>
        /// Confiuration
        /// </summary>
        [DataMember]
        [Description("configurationFbk")]
        public ConfigurationFbk ConfigurationFbk { get; set; }

        /// <summary>
        /// ProjectList
        /// </summary>
        [DataMember]
        [Description(nameof(Projects))]
        public List<Project> Projects { get; set; }

        /// <summary>
        /// PhaseList
        /// </summary>
        [DataMember]
        [Description(nameof(Phases))]
        public List<Phase> Phases { get; set; }

        /// <summary>
        /// JobList
        /// </summary>
        [DataMember]
        [Description(nameof(Jobs))]
        public List<Job> Jobs { get; set; }

        /// <summary>
        /// StorageList
        /// </summary>
        [DataMember]
        [Description(nameof(Storages))]
        public List<Storage> Storages { get; set; }

        /// <summary>
        /// LocationList
        /// </summary>
        [DataMember]
        [Description(nameof(Locations))]
        public List<Location> Locations { get; set; }
    }
}
