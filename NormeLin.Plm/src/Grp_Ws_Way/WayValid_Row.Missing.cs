using System;

namespace NormeLin.Plm.Grp_Ws_Way
{
    public partial class WayValid_Row
    {
        // Written (in no piece): the included/excluded workstation marks of another version that 082's NewProductionTreeHelper
        // reads to keep the ways starting at a workstation. WayValid_Factory's queries select no such columns: read when the
        // table holds them, DBNull otherwise (as Fabdet_Row.TOL_CODS reads its optional column).
        public object WS_INC => this.DataRow.Table.Columns.Contains("WS_INC") ? this["WS_INC"] : DBNull.Value;

        public object WS_EXC => this.DataRow.Table.Columns.Contains("WS_EXC") ? this["WS_EXC"] : DBNull.Value;
    }
}
