/*
 * Processing bundles one Part, Bar, Bundle and feedback configuration into a single serialized
 * object. Every member is null until it is assigned.
 */
using NormeLin;
using NormeLin.Base;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    [DataContract(Namespace = nameof(FeedbackMobile), Name = nameof(Processing))]
    [Description(nameof(Processing))]
    public class Processing
    {
        [DataMember]
        public Part Part { get; set; }

        [DataMember]
        public Bar Bar { get; set; }

        [DataMember]
        public Bundle Bundle { get; set; }

        [DataMember]
        public ConfigurationFbk ConfigFbk { get; set; }
    }
}
