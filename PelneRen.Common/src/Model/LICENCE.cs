/*
 * Defines a record that DataContractSerializer writes under the contract name licence in the
 * FeedbackCloud namespace. The class is also marked Serializable and implements ISummarizable.
 */
using System;
using System.Runtime.Serialization;

namespace PelneRen.Common.Model
{
    [Serializable]
    [DataContract(Namespace = "FeedbackCloud", Name = "licence")]
    public class LICENCE : ISummarizable
    {
        [DataMember]
        public int TEN_ID { get; set; }

        [DataMember]
        public string PLM_FEATURE_ID { get; set; }

        [DataMember]
        public string PLM_FEATURE_NAME { get; set; }

        [DataMember]
        public int PLM_OLD_ID { get; set; }

        [DataMember]
        public int PLM_SEAT_NUMBER { get; set; }

        /// <summary>
        /// Only this member is nullable. PLM_STATUS, by contrast, reads as false when it is absent.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> PLM_EXPIRY_DATE { get; set; }

        [DataMember]
        public bool PLM_STATUS { get; set; }
    }
}
