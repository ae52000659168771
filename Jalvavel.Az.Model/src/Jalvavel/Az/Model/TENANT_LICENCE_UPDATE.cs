/*
 * Holds eight values in a mutable object with plain get and set properties. Five of them (VERSION,
 * TEN_NAM, ERP_ID, LDK_FLAG and DATM) share their names and types with TENANT, and the other three
 * are STATUS, MESSAGE and DETAILS. Unlike TENANT, it has no TEN_ID.
 */
using System;

namespace Jalvavel.Az.Model
{
    public class TENANT_LICENCE_UPDATE
    {
        private int _VERSION;
        private string _TEN_NAM;
        private int _ERP_ID;
        private int _LDK_FLAG;
        private DateTime? _DATM;
        /// <summary>
        /// STATUS is a plain int with no enumeration behind it here, so the meaning of each number
        /// is decided by whichever code writes it.
        /// </summary>
        private int _STATUS;
        private string _MESSAGE;
        private string _DETAILS;

        public int VERSION
        {
            get { return _VERSION; }
            set { _VERSION = value; }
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
        public DateTime? DATM
        {
            get { return _DATM; }
            set { _DATM = value; }
        }
        public int STATUS
        {
            get { return _STATUS; }
            set { _STATUS = value; }
        }
        public string MESSAGE
        {
            get { return _MESSAGE; }
            set { _MESSAGE = value; }
        }
        public string DETAILS
        {
            get { return _DETAILS; }
            set { _DETAILS = value; }
        }
    }

}
