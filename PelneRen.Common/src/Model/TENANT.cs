/*
 * Serializable root record for a tenant, published in the FeedbackCloud namespace under the
 * contract name "tenant", so payloads use that element name instead of the class name. It holds
 * scalar settings: a name, an optional application GUID, flags stored as bytes, server, database
 * and path strings, and two optional timestamps. It also holds COMPANY, LICENCE and SOFTWARE lists
 * and single EXECUTE_HIST and DOWNLOAD_HIST objects. Nothing is initialized, so every list and
 * child object is null until a caller or deserializer assigns it. Every property except TEN_PWD is
 * a DataMember.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelneRen.Common.Model
{
    [DataContract(Namespace = "FeedbackCloud", Name = "tenant")]
    [Serializable]
    public class TENANT : ISummarizable
    {
        private int _VERSION;
        private int _TEN_ID;
        private string _TEN_NAM;
        private int _PROGRAM_SOURCE;
        /// <summary>
        /// Nullable here, unlike the Guid in PARTNER_TENANT, so a tenant can exist with no
        /// application GUID.
        /// </summary>
        private Guid? _APP_ID;
        private string _TEN_PWD;
        private byte _TEN_VALID;
        private byte _TEN_PARTNER;
        private byte _TEN_USE_METRIC;
        private byte[] _TEN_CRYPT;
        private DateTime? _DATC;
        private DateTime? _DATM;
        private string _TEN_PROTECTION_KEY_SERVER_NAME;
        private string _TEN_SQL_SERVER_NAME;
        private string _TEN_SQL_DB_NAME;
        private string _TEN_BASE_PATH;
        // Classes
        private List<COMPANY> _COMPANY;
        private List<LICENCE> _LICENCE;
        private List<SOFTWARE> _SOFTWARE;
        private EXECUTE_HIST _EXECUTE_HIST;
        private DOWNLOAD_HIST _DOWNLOAD_HIST;

        [DataMember]
        public int VERSION
        {
            get { return _VERSION; }
            set { _VERSION = value; }
        }

        [DataMember]
        public int TEN_ID
        {
            get { return _TEN_ID; }
            set { _TEN_ID = value; }
        }

        [DataMember]
        public string TEN_NAM
        {
            get { return _TEN_NAM; }
            set { _TEN_NAM = value; }
        }

        [DataMember]
        public int PROGRAM_SOURCE
        {
            get { return _PROGRAM_SOURCE; }
            set { _PROGRAM_SOURCE = value; }
        }

        [DataMember]
        public Guid? APP_ID
        {
            get { return _APP_ID; }
            set { _APP_ID = value; }
        }

        /// <summary>
        /// Left out of the data contract, so a tenant received through a data-contract serializer
        /// arrives with TEN_PWD null.
        /// </summary>
        [IgnoreDataMember]
        public string TEN_PWD
        {
            get { return _TEN_PWD; }
            set { _TEN_PWD = value; }
        }

        [DataMember]
        public byte TEN_VALID
        {
            get { return _TEN_VALID; }
            set { _TEN_VALID = value; }
        }

        [DataMember]
        public byte TEN_PARTNER
        {
            get { return _TEN_PARTNER; }
            set { _TEN_PARTNER = value; }
        }

        [DataMember]
        public byte TEN_USE_METRIC
        {
            get { return _TEN_USE_METRIC; }
            set { _TEN_USE_METRIC = value; }
        }

        [DataMember]
        public byte[] TEN_CRYPT
        {
            // The array reference is handed out and stored as is, so changing its elements through
            // the getter changes this tenant's data.
            get { return _TEN_CRYPT; }
            set { _TEN_CRYPT = value; }
        }

		/// <summary>
		/// Both timestamps are nullable here, whereas the PLM_DATC and PLM_DATM timestamps in
		/// SOFTWARE are not.
		/// </summary>
		[DataMember]
		public DateTime? DATC
		{
			get { return _DATC; }
			set { _DATC = value; }
		}

		[DataMember]
		public DateTime? DATM
		{
			get { return _DATM; }
			set { _DATM = value; }
		}

        [DataMember]
        public string TEN_PROTECTION_KEY_SERVER_NAME
        {
            get { return _TEN_PROTECTION_KEY_SERVER_NAME; }
            set { _TEN_PROTECTION_KEY_SERVER_NAME = value; }
        }

        [DataMember]
        public string TEN_SQL_SERVER_NAME
        {
            get { return _TEN_SQL_SERVER_NAME; }
            set { _TEN_SQL_SERVER_NAME = value; }
        }

        [DataMember]
        public string TEN_SQL_DB_NAME
        {
            get { return _TEN_SQL_DB_NAME; }
            set { _TEN_SQL_DB_NAME = value; }
        }

        [DataMember]
        public string TEN_BASE_PATH
        {
            get { return _TEN_BASE_PATH; }
            set { _TEN_BASE_PATH = value; }
        }

        // Get or set the list of child company
        [DataMember]
        public List<COMPANY> COMPANY
        {
            // Returns the stored list itself, so adding or removing items through it changes the
            // tenant in place. It is null until assigned.
            get { return _COMPANY; }
            set { _COMPANY = value; }
        }



        // Get or set the list of licence
        [DataMember]
        public List<LICENCE> LICENCE
        {
            get { return _LICENCE; }
            set { _LICENCE = value; }
        }

        // Get or set the list of software
        [DataMember]
        public List<SOFTWARE> SOFTWARE
        {
            // Inside this class, a bare SOFTWARE in an expression binds to this property. In type
            // positions such as List<SOFTWARE> it still means the class.
            get { return _SOFTWARE; }
            set { _SOFTWARE = value; }
        }

        // Get or set the execute history
        [DataMember]
        public EXECUTE_HIST EXECUTE_HIST
        {
            // A single object rather than a list, null until set.
            get { return _EXECUTE_HIST; }
            set { _EXECUTE_HIST = value; }
        }

        // Get or set the download history
        [DataMember]
        public DOWNLOAD_HIST DOWNLOAD_HIST
        {
            get { return _DOWNLOAD_HIST; }
            set { _DOWNLOAD_HIST = value; }
        }
    }
}
