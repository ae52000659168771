/*
 * Gathers errors from six categories into one serializable report. ToString joins every entry's
 * text line by line, and IsNotEmpty tells whether any category holds an entry. Both methods read
 * all six lists, so each must be set, even if empty, before either is called. HasAction is
 * serialized with the lists but is read by neither method.
 */
namespace PelneRen.Common.Model.Error
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "FeedbackCloud")]
    public class DataError
    {
        [DataMember]
        public List<TenantError> TenantErrors { get; set; }

        [DataMember]
        public List<CompanyError> CompanyErrors { get; set; }

        /// <summary>
        /// The singular name is also the serialized member name, since DataMember sets no Name
        /// here.
        /// </summary>
        [DataMember]
        public List<WorkstationError> WorkstationError { get; set; }

        [DataMember]
        public List<AlrError> AlrErrors { get; set; }

        [DataMember]
        public List<RtmError> RtmErrors { get; set; }

        [DataMember]
        public List<FbkError> FbkErrors { get; set; }

        [DataMember]
        public bool HasAction { get; set; }

        /// <summary>
        /// Writes one line per entry, in the order the lists are declared. For example, one tenant
        /// error and two workstation errors give three lines, each ending in a newline. All-empty
        /// lists give an empty string, and a null list throws.
        /// </summary>
        public override string ToString()
        {
            var stringBuilder = new System.Text.StringBuilder();
            foreach (var tenantError in this.TenantErrors)
            {
                stringBuilder.AppendLine(tenantError.ToString());
            }

            foreach (var companyError in this.CompanyErrors)
            {
                stringBuilder.AppendLine(companyError.ToString());
            }

            foreach (var workstationError in this.WorkstationError)
            {
                stringBuilder.AppendLine(workstationError.ToString());
            }

            foreach (var alrError in this.AlrErrors)
            {
                stringBuilder.AppendLine(alrError.ToString());
            }

            foreach (var rtmError in this.RtmErrors)
            {
                stringBuilder.AppendLine(rtmError.ToString());
            }

            foreach (var fbkError in this.FbkErrors)
            {
                stringBuilder.AppendLine(fbkError.ToString());
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Stops at the first list that has an entry; a null list reached before that throws.
        /// </summary>
        public bool IsNotEmpty()
        {
            return this.TenantErrors.Any()
                   || this.CompanyErrors.Any()
                   || this.WorkstationError.Any()
                   || this.AlrErrors.Any()
                   || this.RtmErrors.Any()
                   || this.FbkErrors.Any();
        }
    }
}
