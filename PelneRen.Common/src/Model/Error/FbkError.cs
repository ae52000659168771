/*
 * Extends CompanyError with an FbkId and a WorkstationId that may be null when no workstation
 * applies.
 */
namespace PelneRen.Common.Model.Error
{
    using System.Runtime.Serialization;

    [DataContract(Namespace = "FeedbackCloud")]
    public class FbkError : CompanyError
    {
        [DataMember]
        public int? WorkstationId { get; set; }

        [DataMember]
        public int FbkId { get; set; }
    }
}
