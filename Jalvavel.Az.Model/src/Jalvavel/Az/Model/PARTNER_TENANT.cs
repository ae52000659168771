/*
 * Carries five values in a mutable object: two integers, a string, a Guid and a byte. Each
 * property reads and writes one backing field with no checks, so any value the caller sets is kept
 * as given, including null for the string.
 */
using System;

namespace Jalvavel.Az.Model
{
    public class PARTNER_TENANT
    {
        private int _PART_TEN_ID;
        private int _TEN_ID;
        private string _PART_TEN_NAME;
        /// <summary>
        /// This Guid is non-nullable and so can never be null, unlike TENANT.APP_ID, which is
        /// declared Guid?.
        /// </summary>
        private System.Guid _APP_ID;
        /// <summary>
        /// As a byte it holds 0 to 255, and nothing here limits it to a smaller set of values.
        /// </summary>
        private byte _PART_TEN_VALID;

        public int PART_TEN_ID
        {
            set
            {
                _PART_TEN_ID = value;
            }
            get
            {
                return _PART_TEN_ID;
            }
        }

        public int TEN_ID
        {
            set
            {
                _TEN_ID = value;
            }
            get
            {
                return _TEN_ID;
            }
        }

        public string PART_TEN_NAME
        {
            set
            {
                _PART_TEN_NAME = value;
            }
            get
            {
                return _PART_TEN_NAME;
            }
        }

        public System.Guid APP_ID
        {
            set
            {
                _APP_ID = value;
            }
            get
            {
                return _APP_ID;
            }
        }

        public byte PART_TEN_VALID
        {
            set
            {
                _PART_TEN_VALID = value;
            }
            get
            {
                return _PART_TEN_VALID;
            }
        }
    }
}
