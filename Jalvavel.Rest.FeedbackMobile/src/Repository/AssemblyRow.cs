/*
 * Wraps a data row, or a table, so that each named property reads one column through the base Row
 * indexer, keyed by the matching Cols constant. Both constructors pass their argument straight to
 * the base class.
 */
using NormeLin;
using System.Data;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class AssemblyRow : Row
    {
        public AssemblyRow(DataRow dtRow) : base(dtRow)
        { }

        public AssemblyRow(DataTable dt) : base(dt)
        { }

        /// <summary>
        /// Every getter returns the raw cell as object, so callers must cast or convert the value
        /// themselves.
        /// </summary>
        public object ASS_ID { get { return this[Cols.ASS_ID]; } }

        /// <summary>
        /// The piece properties all follow the same pattern. Adding a column needs both a Cols
        /// entry and a getter here.
        /// </summary>
        public object PCE_ID { get { return this[Cols.PCE_ID]; } }
        public object PCE_NAM { get { return this[Cols.PCE_NAM]; } }
        public object KEYR_QTY { get { return this[Cols.KEYR_QTY]; } }
        public object PRF_NAM { get { return this[Cols.PRF_NAM]; } }
        public object PCE_LEN { get { return this[Cols.PCE_LEN]; } }
        public object PCE_WDT { get { return this[Cols.PCE_WDT]; } }
        public object MAT_NAM { get { return this[Cols.MAT_NAM]; } }
        public object PNT_NOM { get { return this[Cols.PNT_NOM]; } }
        public object TRT_NOM { get { return this[Cols.TRT_NOM]; } }
        public object GRP_NAM { get { return this[Cols.GRP_NAM]; } }
        public object PCE_DES { get { return this[Cols.PCE_DES]; } }
        public object PCE_CMT1 { get { return this[Cols.PCE_CMT1]; } }
        public object PCE_CMT2 { get { return this[Cols.PCE_CMT2]; } }
        public object PCE_CMT3 { get { return this[Cols.PCE_CMT3]; } }
        public object PCE_APP { get { return this[Cols.PCE_APP]; } }
     
    }
}
