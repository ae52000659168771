using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Jalvavel.Processes.Api.Model
{
    /// <summary>
    /// The workstations on which an employee may create feedback or operations (in no part; written
    /// from 082's employee reader, which fills both lists).
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "EmployeeAuthorisations")]
    [Description("EmployeeAuthorisations")]
    public class EmployeeAuthorisations
    {
        public EmployeeAuthorisations()
        {
            CreateFeedbackOnWs = new List<int>();
            CreateOperationOnWs = new List<int>();
        }

        [DataMember]
        public List<int> CreateFeedbackOnWs { get; set; }

        [DataMember]
        public List<int> CreateOperationOnWs { get; set; }
    }
}
