/*
 * Company error narrowed to one workstation. Its own ToString lists the inherited tenant and
 * company ids, then the workstation id, then the message.
 */
namespace PelneRen.Common.Model.Error
{
    using System.Runtime.Serialization;
    using System.Text;

    [DataContract(Namespace = "FeedbackCloud")]
    public class WorkstationError : CompanyError
    {
        [DataMember]
        public int WorkstationId { get; set; }

        /// <summary>
        /// For tenant 7, company 3, workstation 12 and error "x" this gives "Fehler bei Mieter: 7 |
        /// Buchungskreis: 3 | Arbeitsplatz: 12 | Fehler: x", which DataError puts on a line of its
        /// own.
        /// </summary>
        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("Fehler bei Mieter: ");
            stringBuilder.Append(this.TenantId);
            stringBuilder.Append(" | Buchungskreis: ");
            stringBuilder.Append(this.CompanyId);
            stringBuilder.Append(" | Arbeitsplatz: ");
            stringBuilder.Append(this.WorkstationId);
            stringBuilder.Append(" | Fehler: ");
            stringBuilder.Append(this.Error);

            return stringBuilder.ToString();
        }
    }
}
