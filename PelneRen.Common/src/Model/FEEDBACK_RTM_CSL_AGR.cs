/*
 * Defines a FeedbackCloud data contract keyed by three int identifiers and a DateTime, holding
 * twenty numbered doubles and two more DateTime members. Unlike FEEDBACK_RTM_CSL it is not marked
 * Serializable, and every numeric member is non-nullable. Absent data therefore deserializes to 0
 * rather than null and cannot be told apart from a real zero.
 */
using System;
using System.Runtime.Serialization;

namespace PelneRen.Common.Model
{
    [DataContract(Namespace = "FeedbackCloud")]
    public class FEEDBACK_RTM_CSL_AGR
    {
        [DataMember]
        public int TEN_ID { get; set; }

        [DataMember]
        public int PLM_CPY_ID { get; set; }

        [DataMember]
        public int PLM_WS_ID { get; set; }

        [DataMember]
        public DateTime RTM_DAT { get; set; }

        /// <summary>
        /// Wire element names equal the property names, so the twenty values serialize as RTM_RTM1
        /// and then RTM_RMT2 through RTM_RMT20.
        /// </summary>
        [DataMember]
        public double RTM_RTM1 { get; set; }

        [DataMember]
        public double RTM_RMT2 { get; set; }

        [DataMember]
        public double RTM_RMT3 { get; set; }

        [DataMember]
        public double RTM_RMT4 { get; set; }

        [DataMember]
        public double RTM_RMT5 { get; set; }

        [DataMember]
        public double RTM_RMT6 { get; set; }

        [DataMember]
        public double RTM_RMT7 { get; set; }

        [DataMember]
        public double RTM_RMT8 { get; set; }

        [DataMember]
        public double RTM_RMT9 { get; set; }

        [DataMember]
        public double RTM_RMT10 { get; set; }

        [DataMember]
        public double RTM_RMT11 { get; set; }

        [DataMember]
        public double RTM_RMT12 { get; set; }

        [DataMember]
        public double RTM_RMT13 { get; set; }

        [DataMember]
        public double RTM_RMT14 { get; set; }

        [DataMember]
        public double RTM_RMT15 { get; set; }

        [DataMember]
        public double RTM_RMT16 { get; set; }

        [DataMember]
        public double RTM_RMT17 { get; set; }

        [DataMember]
        public double RTM_RMT18 { get; set; }

        [DataMember]
        public double RTM_RMT19 { get; set; }

        [DataMember]
        public double RTM_RMT20 { get; set; }

        /// <summary>
        /// DATC and DATM are non-nullable, so they deserialize to DateTime.MinValue when absent.
        /// </summary>
        [DataMember]
        public DateTime DATC { get; set; }

        [DataMember]
        public DateTime DATM { get; set; }
    }
}
