/*
 * Plain holder for a partner tenant record: its own ID, the ID of the tenant it belongs to, a
 * name, an application GUID and a validity flag, each a get/set property over a private field.
 */
using System;

namespace PelneRen.Common.Model
{
    /// <summary>
    /// Unlike the other model classes here, it has no DataContract, DataMember or Serializable
    /// attributes.
    /// </summary>
    public class PARTNER_TENANT
    {
        private int _PART_TEN_ID;
        private int _TEN_ID;
        private string _PART_TEN_NAME;

        /// <summary>
        /// The GUID is not nullable, so an unassigned record holds Guid.Empty rather than null.
        /// </summary>
        private Guid _APP_ID;
        /// <summary>
        /// The flag is a byte, so any value from 0 to 255 can be stored; nothing here limits it to
        /// 0 or 1.
        /// </summary>
        private byte _PART_TEN_VALID;

        public int PART_TEN_ID
        {
            get { return _PART_TEN_ID; }
            set { _PART_TEN_ID = value; }
        }

        public int TEN_ID
        {
            get { return _TEN_ID; }
            set { _TEN_ID = value; }
        }

        public string PART_TEN_NAME
        {
            get { return _PART_TEN_NAME; }
            set { _PART_TEN_NAME = value; }
        }

        public Guid APP_ID
        {
            get { return _APP_ID; }
            set { _APP_ID = value; }
        }

        public byte PART_TEN_VALID
        {
            get { return _PART_TEN_VALID; }
            set { _PART_TEN_VALID = value; }
        }

    }
}
