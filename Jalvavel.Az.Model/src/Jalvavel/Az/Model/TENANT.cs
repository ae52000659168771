/*
 * Aggregates one record's scalar values with the collections and single child objects attached to
 * it: lists of COMPANY, LICENCE and SOFTWARE, plus one EXECUTE_HIST, one DOWNLOAD_HIST and one
 * TENANT_LOCATION. Each property simply gets or sets its private field, so the object applies no
 * rules of its own and creates none of its child references. A caller that builds a TENANT must
 * assign every list and child object it intends to use, because reading one that was never set
 * yields null.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Az.Model
{
    public class TENANT
    {
        private int _VERSION;
        private int _TEN_ID;
        private string _TEN_NAM;
        private int _ERP_ID;
        private int _LDK_FLAG;
        private int _PROGRAM_SOURCE;
        /// <summary>
        /// This is nullable, so a TENANT can have no APP_ID at all, whereas PARTNER_TENANT.APP_ID
        /// is a non-nullable Guid.
        /// </summary>
        private Guid? _APP_ID;
        private string _TEN_PWD;
        /// <summary>
        /// These three flags are bytes rather than bool, so values other than 0 and 1 fit and are
        /// kept exactly as given.
        /// </summary>
        private byte _TEN_VALID;
        private byte _TEN_PARTNER;
        private byte _TEN_USE_METRIC;
        /// <summary>
        /// The getter returns the stored array itself rather than a copy, so changing its elements
        /// changes this object's data.
        /// </summary>
        private byte[] _TEN_CRYPT;
        /// <summary>
        /// Both timestamps are nullable and start as null, whereas the non-nullable
        /// SOFTWARE.PLM_DATC and PLM_DATM default to DateTime.MinValue.
        /// </summary>
        private DateTime? _DATC;
        private DateTime? _DATM;
        private string _TEN_PROTECTION_KEY_SERVER_NAME;
        private string _TEN_SQL_SERVER_NAME;
        private string _TEN_SQL_DB_NAME;
        private string _TEN_BASE_PATH;
        /// <summary>
        /// No constructor or initializer creates these list fields, so they start as null, and
        /// calling Add on COMPANY, LICENCE or SOFTWARE before a list is assigned throws
        /// NullReferenceException.
        /// </summary>
        private List<COMPANY> _COMPANY;
        private List<LICENCE> _LICENCE;
        private List<SOFTWARE> _SOFTWARE;
        /// <summary>
        /// These are single references rather than lists, so a TENANT holds at most one of each.
        /// </summary>
        private EXECUTE_HIST _EXECUTE_HIST;
        private DOWNLOAD_HIST _DOWNLOAD_HIST;
        private TENANT_LOCATION _TENANT_LOCATION;

        public int VERSION
        {
            get { return _VERSION; }
            set { _VERSION = value; }
        }
        public int TEN_ID
        {
            get { return _TEN_ID; }
            set { _TEN_ID = value; }
        }
        public string TEN_NAM
        {
            get { return _TEN_NAM; }
            set { _TEN_NAM = value; }
        }
        public int ERP_ID
        {
            get { return _ERP_ID; }
            set { _ERP_ID = value; }
        }
        public int LDK_FLAG
        {
            get { return _LDK_FLAG; }
            set { _LDK_FLAG = value; }
        }
        public int PROGRAM_SOURCE
        {
            get { return _PROGRAM_SOURCE; }
            set { _PROGRAM_SOURCE = value; }
        }
        public Guid? APP_ID
        {
            get { return _APP_ID; }
            set { _APP_ID = value; }
        }
        public string TEN_PWD
        {
            get { return _TEN_PWD; }
            set { _TEN_PWD = value; }
        }
        public byte TEN_VALID
        {
            get { return _TEN_VALID; }
            set { _TEN_VALID = value; }
        }
        public byte TEN_PARTNER
        {
            get { return _TEN_PARTNER; }
            set { _TEN_PARTNER = value; }
        }
        public byte TEN_USE_METRIC
        {
            get { return _TEN_USE_METRIC; }
            set { _TEN_USE_METRIC = value; }
        }
        public byte[] TEN_CRYPT
        {
            get { return _TEN_CRYPT; }
            set { _TEN_CRYPT = value; }
        }
        public DateTime? DATC
        {
            get { return _DATC; }
            set { _DATC = value; }
        }
        public DateTime? DATM
        {
            get { return _DATM; }
            set { _DATM = value; }
        }
        public string TEN_PROTECTION_KEY_SERVER_NAME
        {
            get { return _TEN_PROTECTION_KEY_SERVER_NAME; }
            set { _TEN_PROTECTION_KEY_SERVER_NAME = value; }
        }
        public string TEN_SQL_SERVER_NAME
        {
            get { return _TEN_SQL_SERVER_NAME; }
            set { _TEN_SQL_SERVER_NAME = value; }
        }
        public string TEN_SQL_DB_NAME
        {
            get { return _TEN_SQL_DB_NAME; }
            set { _TEN_SQL_DB_NAME = value; }
        }
        public string TEN_BASE_PATH
        {
            get { return _TEN_BASE_PATH; }
            set { _TEN_BASE_PATH = value; }
        }
        public List<COMPANY> COMPANY
        {
            get { return _COMPANY; }
            set { _COMPANY = value; }
        }
        public List<LICENCE> LICENCE
        {
            get { return _LICENCE; }
            set { _LICENCE = value; }
        }
        public List<SOFTWARE> SOFTWARE
        {
            get { return _SOFTWARE; }
            set { _SOFTWARE = value; }
        }
        public EXECUTE_HIST EXECUTE_HIST
        {
            get { return _EXECUTE_HIST; }
            set { _EXECUTE_HIST = value; }
        }
        public DOWNLOAD_HIST DOWNLOAD_HIST
        {
            get { return _DOWNLOAD_HIST; }
            set { _DOWNLOAD_HIST = value; }
        }
        public TENANT_LOCATION TENANT_LOCATION
        {
            get { return _TENANT_LOCATION; }
            set { _TENANT_LOCATION = value; }
        }
    }
    
}
