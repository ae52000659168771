/*
 * Row type for Nestdet_Rev_Table. It builds on Nestdet_Base_Row and adds the NED_REV_DEB and
 * NED_REV_FIN cells as untyped object properties.
 */
using NormeLin.Plm.Nestdet;
using System.Data;

namespace NormeLin.Plm.Nestdet_Rev
{
    public class Nestdet_Rev_Row : Plm.Nestdet.Nestdet_Base_Row
    {
        /// <summary>
        /// Overrides the base NED_QTY so that it reads and writes the NED_QTY cell directly through
        /// the row indexer.
        /// </summary>
        public override object NED_QTY { get { return this["NED_QTY"]; } set { this["NED_QTY"] = value; } }


        public object NED_REV_DEB { get { return this["NED_REV_DEB"]; } set { this["NED_REV_DEB"] = value; } }
        public object NED_REV_FIN { get { return this["NED_REV_FIN"]; } set { this["NED_REV_FIN"] = value; } }


        public Nestdet_Rev_Row(DataRow dtRow) : base(dtRow) { }
        public Nestdet_Rev_Row(DataTable dt) : base(dt) { }
        public Nestdet_Rev_Row(DataTable dt, DataRow nestdetrow) : base(dt, nestdetrow) { }
    }
}
