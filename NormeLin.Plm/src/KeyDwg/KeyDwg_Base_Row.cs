/*
 * Exposes the DWG_ID, ASS_ID and KEYD_QTY columns as untyped properties that read and write
 * through the inherited string indexer; rows can wrap a DataRow, start from a DataTable, or copy
 * another row.
 */
using System.Diagnostics;
using System.Data;

namespace NormeLin.Plm.KeyDwg
{
    [DebuggerDisplay("DWG_ID={this.DWG_ID}, ASS_ID={this.ASS_ID}")]
    public abstract class KeyDwg_Base_Row : Row
    {
        public object DWG_ID
        {
            get { return this["DWG_ID"]; }
            set { this["DWG_ID"] = value; }
        }
        public object ASS_ID
        {
            get { return this["ASS_ID"]; }
            set { this["ASS_ID"] = value; }
        }
        public object KEYD_QTY
        {
            get { return this["KEYD_QTY"]; }
            set { this["KEYD_QTY"] = value; }
        }

        public KeyDwg_Base_Row(DataRow dtRow) : base(dtRow) { }
        public KeyDwg_Base_Row(DataTable dt) : base(dt) { }

        public KeyDwg_Base_Row(DataTable dt, KeyDwg_Base_Row obj) : base(dt) 
        {
            // Original-version values are copied, so the source row's uncommitted edits are
            // skipped, and a source row with no original version, such as a newly added one,
            // throws.
            DWG_ID = obj.DataRow["DWG_ID", System.Data.DataRowVersion.Original];
            KEYD_QTY = obj.DataRow["KEYD_QTY", System.Data.DataRowVersion.Original];
            ASS_ID = obj.DataRow["ASS_ID", System.Data.DataRowVersion.Original];
        }
        
    }
}
