using System;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Grp_Ws_Way
{
    public partial class WayValid_Row
    {
        // Written (in no piece): columns of another version that 082's legacy production tree (ProductionTreeHelperV1) filters
        // the ways by. WayValid_Factory's queries select none of them: read when the table holds them, otherwise DBNull (the
        // marks tested with ToInt32) or 0 (the kinds compared as numbers: no other use, no buffer, no wait).
        public object WAY_INC => Has("WAY_INC") ? this["WAY_INC"] : DBNull.Value;

        public object WS_KT => Has("WS_KT") ? this["WS_KT"] : DBNull.Value;

        public object GWW_ID => Has("GWW_ID") ? this["GWW_ID"] : DBNull.Value;

        public int W_OTH => Has("W_OTH") ? this["W_OTH"].ToInt32(0) : 0;

        public int WBB_BUF1 => Has("WBB_BUF1") ? this["WBB_BUF1"].ToInt32(0) : 0;

        public int WS_KW => Has("WS_KW") ? this["WS_KW"].ToInt32(0) : 0;

        private bool Has(string column) => this.DataRow.Table.Columns.Contains(column);
    }
}
