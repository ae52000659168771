/*
 * Extends Bundle with the lists of next and previous workstations that offline use carries.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    [DataContract(Namespace = "FeedbackMobile", Name = "BundleOffline")]
    [Description("BundleOffline")]
    public class BundleOffline : Bundle
    {
        /// <summary>
        /// Both lists start null; nothing creates them, so readers must handle the null case.
        /// </summary>
        [DataMember]
        [Description("NextWorkstations")]
        public List<WsNextPrev> NextWorkstations { get; set; }

        [DataMember]
        [Description("PreviousWorkstations")]
        public List<WsNextPrev> PreviousWorkstations { get; set; }
    }
}
