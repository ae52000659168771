using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    /// <summary>
    /// Where the stop request comes from, as TimeTrackingRepository.StopPartialTrackingForParts hands it to
    /// StopTracking ("AUTO" for an automatic stop); no piece of this version declares it.
    /// </summary>
    public partial class Parts
    {
        [DataMember(Name = "FilterType")]
        public string FilterType { get; set; }
    }
}
