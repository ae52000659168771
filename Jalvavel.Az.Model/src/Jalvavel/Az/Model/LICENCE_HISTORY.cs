/*
 * Holds three values in a plain mutable object, two integers and a DateTime. Each setter stores
 * its value without checks, and each getter returns it unchanged.
 */
using System;

namespace Jalvavel.Az.Model
{
    public class LICENCE_HISTORY
    {
        private int _TEN_ID;
        private int _CL_LIH_IDX;
        /// <summary>
        /// If never set, this stays at DateTime.MinValue, since DateTime is a non-nullable struct.
        /// </summary>
        private DateTime _CL_LIH_DATE;

        public LICENCE_HISTORY()
        {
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

        public int CL_LIH_IDX
        {
            set
            {
                _CL_LIH_IDX = value;
            }
            get
            {
                return _CL_LIH_IDX;
            }
        }

        public DateTime CL_LIH_DATE
        {
            set
            {
                _CL_LIH_DATE = value;
            }
            get
            {
                return _CL_LIH_DATE;
            }
        }
    }
}
