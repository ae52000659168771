/*
 * Serializable error tied to one tenant id, whose ToString gives a one-line German message.
 */
namespace PelneRen.Common.Model.Error
{
    using System.Runtime.Serialization;

    [DataContract(Namespace = "FeedbackCloud")]
    public class TenantError
    {
        [DataMember]
        public int TenantId { get; set; }

        [DataMember]
        public string Error { get; set; }

        /// <summary>
        /// For TenantId 7 and Error "timeout" this gives "Fehler bei Mieter: 7 | Fehler: timeout".
        /// A null Error leaves the text after "Fehler: " empty.
        /// </summary>
        public override string ToString()
        {
            var stringBuilder = new System.Text.StringBuilder();

            stringBuilder.Append("Fehler bei Mieter: ");
            stringBuilder.Append(this.TenantId);
            stringBuilder.Append(" | Fehler: ");
            stringBuilder.Append(this.Error);

            return stringBuilder.ToString();
        }
    }
}
