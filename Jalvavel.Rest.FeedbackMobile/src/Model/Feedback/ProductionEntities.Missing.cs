using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    /// <summary>
    /// The customer code (SB_ID) that TimeTrackingRepository matches a not terminated job by when the entities
    /// are not unitary parts; no piece of this version declares it.
    /// </summary>
    public partial class ProductionEntities
    {
        [DataMember(Name = "CustomerCodeId")]
        public int CustomerCodeId { get; set; }
    }
}
