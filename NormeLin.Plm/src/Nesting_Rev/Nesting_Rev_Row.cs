/*
 * Row type for Nesting_Rev_Table. It extends Nesting_Base_Row with NES_REV_DEB and NES_REV_FIN as
 * untyped properties over the row indexer.
 */
using NormeLin.Plm.Nesting;
using System.Data;

namespace NormeLin.Plm.Nesting_Rev
{
    public class Nesting_Rev_Row : Nesting_Base_Row
    {
        public object NES_REV_DEB { get { return this["NES_REV_DEB"]; } set { this["NES_REV_DEB"] = value; } }
        public object NES_REV_FIN { get { return this["NES_REV_FIN"]; } set { this["NES_REV_FIN"] = value; } }


        public Nesting_Rev_Row(DataRow dtRow) : base(dtRow) { }
        public Nesting_Rev_Row(DataTable dt) : base(dt) { }
        /// <summary>
        /// Takes a typed Nesting_Row rather than a raw DataRow and hands it to the base
        /// constructor.
        /// </summary>
        public Nesting_Rev_Row(DataTable dt, Nesting_Row nestingrow) : base(dt, nestingrow) { }
    }
}
