/*
 * Wraps one report and user-group record with REP_ID, UGR_ID, RUG_ALLOWED and UGR_NAM, each
 * read/write through the base Row indexer; SetDefaultValue sets nothing.
 */
using System.Data;

namespace NormeLin.Base.ReportUgr
{
    public partial class ReportUgr_Row : Row
    {
        public object REP_ID
        {
            get { return this[ed.azm(175912)]; }
            set { this[ed.azm(175923)] = value; }
        }

        public object UGR_ID
        {
            get { return this[ed.azm(175930)]; }
            set { this[ed.azm(175933)] = value; }
        }

        public object RUG_ALLOWED
        {
            get { return this[ed.azm(175876)]; }
            set { this[ed.azm(175888)] = value; }
        }

        public object UGR_NAM
        {
            get { return this[ed.azm(175900)]; }
            set { this[ed.azm(175332)] = value; }
        }
        #region Fonction générique

        public ReportUgr_Row(DataRow dtRow) : base(dtRow) { } 
        public ReportUgr_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// Empty, so no defaults are applied to new rows.
        /// </summary>
        public override void SetDefaultValue()
        {
        }

        #endregion
    }
}
