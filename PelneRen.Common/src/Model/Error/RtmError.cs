/*
 * Extends CompanyError with an RtmId and a WorkstationId that may be null when no workstation
 * applies.
 */
namespace PelneRen.Common.Model.Error
{
    using System.Runtime.Serialization;

    [DataContract(Namespace = "FeedbackCloud")]
    public class RtmError : CompanyError
    {
        [DataMember]
        public int? WorkstationId { get; set; }

        [DataMember]
        public int RtmId { get; set; }
    }
}
