/*
 * Typed row wrapper for the drawing-key GUID columns, which reads and writes KEYDI_ID,
 * KEYDG_GUID_EXT and KEYDG_GUID_INT through the inherited indexer. It can wrap an existing
 * DataRow, create a row for a table, or build a new row for a table from another row's values.
 */
using ValvoNia.Base;
using System.Data;

namespace NormeLin.Plm.KeyDwg_Guid
{
    public abstract class KeyDwg_Guid_Base_Row : Row
    {
        public object KEYDI_ID
        {
            get { return this["KEYDI_ID"]; }
            set { this["KEYDI_ID"] = value; }
        }

        public object KEYDG_GUID_EXT
        {
            get { return this["KEYDG_GUID_EXT"]; }
            set { this["KEYDG_GUID_EXT"] = value; }
        }

        public object KEYDG_GUID_INT
        {
            get { return this["KEYDG_GUID_INT"]; }
            set { this["KEYDG_GUID_INT"] = value; }
        }

        public KeyDwg_Guid_Base_Row(DataRow dtRow)
            : base(dtRow) { }

        public KeyDwg_Guid_Base_Row(DataTable dt)
            : base(dt) { }

        public KeyDwg_Guid_Base_Row(DataTable dt, KeyDwg_Guid_Base_Row obj)
           : base(dt)
        {
            // Reads the source's Original version, so the copy holds the values as last loaded or
            // accepted rather than pending edits; ADO.NET throws if the source row has no original
            // version, as with a freshly added row.
            KEYDI_ID = obj.DataRow["KEYDI_ID", DataRowVersion.Original];
            KEYDG_GUID_EXT = obj.DataRow["KEYDG_GUID_EXT", DataRowVersion.Original];
            KEYDG_GUID_INT = obj.DataRow["KEYDG_GUID_INT", DataRowVersion.Original];
        }
    }
}
