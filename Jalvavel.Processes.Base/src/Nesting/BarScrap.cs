/*
 * Carries the data of one scrap piece as plain settable properties: the strings bsPrfNam,
 * bsMatNam, bsTrtNam and bsPloNam, the ints bsBarId and bsPloQty, the bool bsPloReusable and the
 * doubles bsPloLen, bsPloWdt and bsPloPds. Nothing is computed or validated, so any value is kept
 * as assigned. BarEntity keeps a list of these in BarsScap, and that list starts empty for each
 * new bar.
 */
namespace Jalvavel.Processes.Base.Nesting
{
    public class BarScrap
    {
        private string _bsPrfNam;
        private string _bsMatNam;
        private string _bsTrtNam;
        private int _bsBarId;
        private bool _bsPloReusable;
        private double _bsPloLen;
        private double _bsPloWdt;
        private int _bsPloQty;
        private double _bsPloPds;
        private string _bsPloNam;
        public string bsPrfNam
        {
            get
            {
                return _bsPrfNam;
            }

            set
            {
                _bsPrfNam = value;
            }
        }
        public string bsMatNam
        {
            get
            {
                return _bsMatNam;
            }

            set
            {
                _bsMatNam = value;
            }
        }
        public string bsTrtNam
        {
            get
            {
                return _bsTrtNam;
            }

            set
            {
                _bsTrtNam = value;
            }
        }

        public int bsBarId
        {
            get
            {
                return _bsBarId;
            }

            set
            {
                _bsBarId = value;
            }
        }

        public bool bsPloReusable
        {
            get
            {
                return _bsPloReusable;
            }

            set
            {
                _bsPloReusable = value;
            }
        }

        public double bsPloLen
        {
            get
            {
                return _bsPloLen;
            }

            set
            {
                _bsPloLen = value;
            }
        }

        public double bsPloWdt
        {
            get
            {
                return _bsPloWdt;
            }

            set
            {
                _bsPloWdt = value;
            }
        }
        public int bsPloQty
        {
            get
            {
                return _bsPloQty;
            }

            set
            {
                _bsPloQty = value;
            }
        }

        public double bsPloPds
        {
            get
            {
                return _bsPloPds;
            }

            set
            {
                _bsPloPds = value;
            }
        }
        public string bsPloNam
        {
            get
            {
                return _bsPloNam;
            }

            set
            {
                _bsPloNam = value;
            }
        }
        /// <summary>
        /// Each property gets its type's default of null, 0 or false, except bsBarId, which starts
        /// at -1 so that a scrap built here does not have bsBarId 0. Code testing for an unassigned
        /// bsBarId must compare with -1, not 0.
        /// </summary>
        public BarScrap()
        {
            // Strings are left null, not empty, unlike the strings that BarEntity's constructor
            // sets, so readers must handle null.
            bsPrfNam = null;
            bsMatNam=null;

            bsPloQty = 0;
            bsTrtNam = null;
            bsPloLen = 0;
            bsBarId = -1;
            bsPloWdt = 0;
            bsPloPds = 0;
            bsPloNam = null;
            bsPloReusable = false;
        }

    }
}
