using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model.Enums;

namespace Jalvavel.Processes.Api.Model
{
    /// <summary>
    /// Model Employee (in no part; written from its callers: 082's employee reader and mappers, the
    /// mobile REST service's sessions and sign-in).
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "Employee")]
    [Description("Employee")]
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}, Badge={this.Badge}")]
    public class Employee
    {
        [DataMember]
        [Description("Employee Id")]
        public int Id { get; set; }

        [DataMember]
        [Description("Employee Name")]
        public string Name { get; set; }

        [DataMember]
        [Description("Employee First Name")]
        public string FirstName { get; set; }

        [DataMember]
        [Description("Registration number")]
        public string Matricule { get; set; }

        [DataMember]
        [Description("Badge number")]
        public string Badge { get; set; }

        [DataMember]
        [Description("User Id")]
        public int UserId { get; set; }

        [DataMember]
        public bool IsSupervisor { get; set; }

        [DataMember]
        public bool IsShipper { get; set; }

        [DataMember]
        public bool IsStocker { get; set; }

        [DataMember]
        public MoodStatus TodayMoodParam { get; set; }

        [DataMember]
        public EmployeeMood TodayMoodValue { get; set; }

        [DataMember]
        public string PlmVersion { get; set; }

        [DataMember]
        public List<Company> Companies { get; set; }

        [DataMember]
        public List<Workstation> Workstations { get; set; }

        [DataMember]
        public EmployeeAuthorisations Authorisations { get; set; }

        [DataMember]
        public bool HasCheckingProductionEnabled { get; set; }

        [DataMember]
        public bool AllowPhaseAndJobForTimeAttendanceOperations { get; set; }

        [DataMember]
        public bool HasStockerLicence { get; set; }

        [DataMember]
        public bool HasCheckinLicence { get; set; }

        [DataMember]
        public bool HasFeedbackLicence { get; set; }

        [DataMember]
        public bool HasMonitoringLicence { get; set; }

        /// <summary>
        /// First name then name, as the operation lists and labels show an employee.
        /// </summary>
        public string GetFullName()
        {
            return string.Join(" ", new[] { FirstName, Name }).Trim();
        }

        /// <summary>
        /// Whether the employee belongs to the company: one of its companies has that id (the test the mobile
        /// service's feedback repository makes in its place; its shipping repository asks this before it takes the
        /// company's parameters).
        /// </summary>
        public bool HasCompany(int cpyId)
        {
            return Companies.Exists(c => c.Id == cpyId);
        }
    }
}
