/*
 * Defines a data contract in the FeedbackCloud namespace that carries int identifiers, a DateTime,
 * a string, twenty numbered nullable doubles and a byte. It is marked both Serializable and
 * DataContract. DataContractSerializer uses only the DataMember attributes, while serializers that
 * honour Serializable work from the fields. No Order is set on any member, so
 * DataContractSerializer writes them in alphabetical order rather than declaration order.
 */
using System;
using System.Runtime.Serialization;

namespace PelneRen.Common.Model
{
    [Serializable]
    [DataContract(Namespace = "FeedbackCloud")]
    public class FEEDBACK_RTM_CSL
    {
        [DataMember]
        public int TEN_ID { get; set; }

        [DataMember]
        public int PLM_CPY_ID { get; set; }

        /// <summary>
        /// Nullable here, whereas FEEDBACK_RTM_CSL_AGR declares PLM_WS_ID as a plain int, so a null
        /// value has no direct counterpart in that contract.
        /// </summary>
        [DataMember]
        public Nullable<int> PLM_WS_ID { get; set; }

        [DataMember]
        public int PLM_FRC_ID { get; set; }

        [DataMember]
        public DateTime PLM_FRC_DAT_DEB { get; set; }

        [DataMember]
        public Nullable<int> PLM_FRC_DAT { get; set; }

        [DataMember]
        public Nullable<int> PLM_FRC_TIM { get; set; }

        [DataMember]
        public string PLM_FRC_CNC { get; set; }

        /// <summary>
        /// Each of the twenty numbered values may be null. By default DataContractSerializer writes
        /// a null member as a nil element, and a missing element leaves the property null.
        /// </summary>
        [DataMember]
        public Nullable<double> PLM_FRC_RMT1 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT2 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT3 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT4 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT5 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT6 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT7 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT8 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT9 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RTM10 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT11 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT12 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT13 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT14 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT15 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT16 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT17 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT18 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT19 { get; set; }

        [DataMember]
        public Nullable<double> PLM_FRC_RMT20 { get; set; }

        /// <summary>
        /// A plain byte, so it reads as 0 when the data does not supply it.
        /// </summary>
        [DataMember]
        public byte DATA_AGR { get; set; }
    }
}
