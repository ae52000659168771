/*
 * Error record for an ALR, published in the FeedbackCloud data-contract namespace. It adds AlrId
 * to the tenant, company and workstation identifiers and error text that it inherits, and writes
 * them all into one log-style string.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace PelneRen.Common.Model.Error
{
    [DataContract(Namespace = "FeedbackCloud")]
    public class AlrError : WorkstationError
    {

        private int _AlrId;

        /// <summary>
        /// AlrId goes into the data contract under its property name and reads 0 until it is
        /// assigned.
        /// </summary>
        [DataMember]
        public int AlrId
        {
            get { return _AlrId; }
            set { _AlrId = value; }
        }

        public override string ToString()
        {
            // Appends the identifiers from tenant down to ALR, then the error. For TenantId 1,
            // CompanyId 2, WorkstationId 3 and AlrId 4 the text begins "Tenant[1] - Company[2] -
            // Workstation[3] - ALR[4] - Error[".
            StringBuilder sb = new StringBuilder();
            sb.Append("Tenant[");
            sb.Append(TenantId);
            sb.Append("] - Company[");
            sb.Append(CompanyId);
            sb.Append("] - Workstation[");
            sb.Append(WorkstationId);
            sb.Append("] - ALR[");
            sb.Append(AlrId);
            sb.Append("] - Error[");
            sb.Append(Error);

            return sb.ToString();
        }
    }
}
