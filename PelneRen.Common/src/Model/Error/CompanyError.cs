/*
 * Error record scoped to a company within a tenant, published in the FeedbackCloud namespace. It
 * adds CompanyId to the inherited tenant identifier and error text and formats them for display.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace PelneRen.Common.Model.Error
{
    [DataContract(Namespace = "FeedbackCloud")]
    public class CompanyError : TenantError
    {

        private int _CompanyId;

        [DataMember]
        public int CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }

        public override string ToString()
        {
            // For TenantId 5 and CompanyId 7 the built text begins "Tenant[5] - Company[7] -
            // Error[" followed by the error value.
            StringBuilder sb = new StringBuilder();
            sb.Append("Tenant[");
            sb.Append(TenantId);
            sb.Append("] - Company[");
            sb.Append(CompanyId);
            sb.Append("] - Error[");
            sb.Append(Error);

            return sb.ToString();
        }
    }
}
