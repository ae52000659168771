/*
 * Aggregate contract grouping the parts, bars and bundles for a workstation together with its
 * feedback configuration, so they are serialized as one object.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    [DataContract(Namespace = "FeedbackMobile", Name = "Processings")]
    [Description("Processings")]
    public class Processings
    {
        [DataMember]
        public List<Part> Parts { get; set; }

        [DataMember]
        public List<Bar> Bars { get; set; }

        [DataMember]
        public List<Bundle> Bundles { get; set; }

        [DataMember]
        public ConfigurationFbk ConfigFbk { get; set; }

        [DataMember]
        public Workstation Workstation { get; set; }

        /// <summary>
        /// ConfigFbk is left null. DataContractSerializer does not call this constructor when
        /// deserializing, so any member missing from the payload ends up null, not an empty list.
        /// </summary>
        public Processings()
        {
            Parts = new List<Part>();
            Workstation = new Workstation();
            Bars = new List<Bar>();
            Bundles = new List<Bundle>();
        }
    }
}
