/*
 * Serializable record of one licensed software entry for a tenant. It holds a licence code,
 * software name, executable version, computer name, an optional end date, a seat count and the
 * timestamps PLM_DATC and PLM_DATM. Every property is a DataMember in the FeedbackCloud namespace.
 * The class is also marked Serializable, so it works both with data-contract serializers, which
 * use the properties, and with field-based serializers, which use the private fields.
 */
using System;
using System.Runtime.Serialization;

namespace PelneRen.Common.Model
{
    [DataContract(Namespace = "FeedbackCloud")]
    [Serializable]
    public class SOFTWARE : ISummarizable
    {

        private int _TEN_ID;
        private int _PLM_SFT_ID;
        private string _PLM_SFT_LICENCE_COD;
        private string _PLM_SFT_SOFT_NAM;
        private string _PLM_SFT_EXE_VERSION;
        private string _PLM_SFT_COMPUTER_NAM;
        /// <summary>
        /// The end date is nullable, so an entry can have none. PLM_DATC and PLM_DATM are not
        /// nullable and hold DateTime.MinValue until set.
        /// </summary>
        private DateTime? _PLM_SFT_END_DATE;
        /// <summary>
        /// No range check is applied, so a seat count of zero or a negative value is stored as
        /// given.
        /// </summary>
        private int _PLM_SFT_NB_SEATS;
        private DateTime _PLM_DATC;
        private DateTime _PLM_DATM;


        [DataMember]
        public int TEN_ID
        {
            get { return _TEN_ID; }
            set { _TEN_ID = value; }
        }

        [DataMember]
        public int PLM_SFT_ID
        {
            get { return _PLM_SFT_ID; }
            set { _PLM_SFT_ID = value; }
        }

        [DataMember]
        public string PLM_SFT_LICENCE_COD
        {
            get { return _PLM_SFT_LICENCE_COD; }
            set { _PLM_SFT_LICENCE_COD = value; }
        }

        [DataMember]
        public string PLM_SFT_SOFT_NAM
        {
            get { return _PLM_SFT_SOFT_NAM; }
            set { _PLM_SFT_SOFT_NAM = value; }
        }

        [DataMember]
        public string PLM_SFT_EXE_VERSION
        {
            get { return _PLM_SFT_EXE_VERSION; }
            set { _PLM_SFT_EXE_VERSION = value; }
        }

        [DataMember]
        public string PLM_SFT_COMPUTER_NAM
        {
            get { return _PLM_SFT_COMPUTER_NAM; }
            set { _PLM_SFT_COMPUTER_NAM = value; }
        }

        [DataMember]
        public DateTime? PLM_SFT_END_DATE
        {
            get { return _PLM_SFT_END_DATE; }
            set { _PLM_SFT_END_DATE = value; }
        }

        [DataMember]
        public int PLM_SFT_NB_SEATS
        {
            get { return _PLM_SFT_NB_SEATS; }
            set { _PLM_SFT_NB_SEATS = value; }
        }

        [DataMember]
        public DateTime PLM_DATC
        {
            get { return _PLM_DATC; }
            set { _PLM_DATC = value; }
        }

        [DataMember]
        public DateTime PLM_DATM
        {
            get { return _PLM_DATM; }
            set { _PLM_DATM = value; }
        }

    }
}
