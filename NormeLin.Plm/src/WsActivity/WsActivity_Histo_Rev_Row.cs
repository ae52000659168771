/*
 * History row for workstation activity that exposes the workstation id and its in and out dates
 * read-only, on top of Tbl_Histo_Rev_Row.
 */
using System.Data;

namespace NormeLin.Plm.WsActivity
{
    public class WsActivity_Histo_Rev_Row : Tbl_Histo_Rev.Tbl_Histo_Rev_Row
    {
        #region  get/set
        public object WS_ID
        {
            get { return this["WS_ID"]; }
        }
        public object WSA_DAT_IN
        {
            get { return this["WSA_DAT_IN"]; }
        }
        public object WSA_DAT_OUT
        {
            get { return this["WSA_DAT_OUT"]; }
        }
        #endregion get/set

        public WsActivity_Histo_Rev_Row(DataRow dataRow) : base(dataRow)
        { }
        public WsActivity_Histo_Rev_Row(DataTable dtTable):base(dtTable)
        { }
    }
}
