/*
 * Groups ten values into a mutable object whose properties each wrap one private field: four
 * strings, three integers, two DateTime values and one nullable DateTime. Setters store whatever
 * they receive, so any range, length or null checks fall to the code that fills or reads the
 * object. The TEN_ID property has the same name and int type as the TEN_ID property on TENANT,
 * LICENCE_HISTORY, PARTNER_TENANT and WS.
 */
using System;

namespace Jalvavel.Az.Model
{
    public class SOFTWARE
    {
        private int _TEN_ID;
        private int _PLM_SFT_ID;
        private string _PLM_SFT_LICENCE_COD;
        private string _PLM_SFT_SOFT_NAM;
        private string _PLM_SFT_EXE_VERSION;
        private string _PLM_SFT_COMPUTER_NAM;
        /// <summary>
        /// Being nullable, this can hold null as distinct from any date, so a reader must check
        /// HasValue before using Value, which throws InvalidOperationException when there is no
        /// value.
        /// </summary>
        private DateTime? _PLM_SFT_END_DATE;
        /// <summary>
        /// A plain int with no lower bound, so zero and negative counts are stored as given.
        /// </summary>
        private int _PLM_SFT_NB_SEATS;
        /// <summary>
        /// Unlike PLM_SFT_END_DATE, these two are non-nullable, so an unset one reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _PLM_DATC;
        private DateTime _PLM_DATM;

        public SOFTWARE()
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

        public int PLM_SFT_ID
        {
            set
            {
                _PLM_SFT_ID = value;
            }
            get
            {
                return _PLM_SFT_ID;
            }
        }

        public string PLM_SFT_LICENCE_COD
        {
            set
            {
                _PLM_SFT_LICENCE_COD = value;
            }
            get
            {
                return _PLM_SFT_LICENCE_COD;
            }
        }

        public string PLM_SFT_SOFT_NAM
        {
            set
            {
                _PLM_SFT_SOFT_NAM = value;
            }
            get
            {
                return _PLM_SFT_SOFT_NAM;
            }
        }

        public string PLM_SFT_EXE_VERSION
        {
            set
            {
                _PLM_SFT_EXE_VERSION = value;
            }
            get
            {
                return _PLM_SFT_EXE_VERSION;
            }
        }

        public string PLM_SFT_COMPUTER_NAM
        {
            set
            {
                _PLM_SFT_COMPUTER_NAM = value;
            }
            get
            {
                return _PLM_SFT_COMPUTER_NAM;
            }
        }

        public DateTime? PLM_SFT_END_DATE
        {
            set
            {
                _PLM_SFT_END_DATE = value;
            }
            get
            {
                return _PLM_SFT_END_DATE;
            }
        }

        public int PLM_SFT_NB_SEATS
        {
            set
            {
                _PLM_SFT_NB_SEATS = value;
            }
            get
            {
                return _PLM_SFT_NB_SEATS;
            }
        }

        public DateTime PLM_DATC
        {
            set
            {
                _PLM_DATC = value;
            }
            get
            {
                return _PLM_DATC;
            }
        }

        public DateTime PLM_DATM
        {
            set
            {
                _PLM_DATM = value;
            }
            get
            {
                return _PLM_DATM;
            }
        }
    }
}
