/*
 * Row type for Nesting_Revision tables, built on the generic Row. It exposes NES_ID, NRV_NUM,
 * NRV_DAT and NRV_DES as untyped object properties over the row indexer.
 */
using System.Data;

namespace NormeLin.Plm.Nesting_Revision
{
    public class Nesting_Revision_Row : Row
    {
        public object NES_ID { get { return this["NES_ID"]; } set { this["NES_ID"] = value; } }
        public object NRV_NUM { get { return this["NRV_NUM"]; } set { this["NRV_NUM"] = value; } }
        public object NRV_DAT { get { return this["NRV_DAT"]; } set { this["NRV_DAT"] = value; } }
        public object NRV_DES { get { return this["NRV_DES"]; } set { this["NRV_DES"] = value; } }



        public Nesting_Revision_Row(DataRow dtRow) : base(dtRow) { }
        public Nesting_Revision_Row(DataTable dt) : base(dt) { }
    }
}
