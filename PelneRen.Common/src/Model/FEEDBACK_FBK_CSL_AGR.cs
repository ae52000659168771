/*
 * Defines a flat data contract in the FeedbackCloud namespace whose properties are all
 * DataMembers, each serialized under its own property name, so renaming a property changes its
 * wire name. Every member is a non-nullable value type, so a member missing from incoming data
 * deserializes to zero or DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace PelneRen.Common.Model
{
    [DataContract(Namespace = "FeedbackCloud")]
    public class FEEDBACK_FBK_CSL_AGR
    {
        [DataMember]
        public int TEN_ID { get; set; }

        [DataMember]
        public int PLM_CPY_ID { get; set; }

        [DataMember]
        public int PLM_WS_ID { get; set; }

        [DataMember]
        public DateTime CSL_DAT { get; set; }

        [DataMember]
        public int CSL_BAR { get; set; }

        [DataMember]
        public double CSL_WEIGHT { get; set; }

        [DataMember]
        public double CSL_TOTALTIME { get; set; }

        [DataMember]
        public double CSL_TIMEPROD { get; set; }

        [DataMember]
        public double CSL_SCRBING { get; set; }

        [DataMember]
        public double CSL_ALARM_MSG { get; set; }

        [DataMember]
        public double CSL_WAIT { get; set; }

        [DataMember]
        public DateTime DATC { get; set; }

        [DataMember]
        public DateTime DATM { get; set; }
    }
}
