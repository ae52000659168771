/*
 * Base row for key-GUID associations. It exposes the KEYRI_ID, KEYDI_ID and external and internal
 * GUID columns as untyped objects through the Row indexer. It can also build a new row in another
 * table that copies those four columns from an existing row.
 */
using System.Data;

namespace NormeLin.Plm.KeyAss_Guid
{
    public abstract partial class KeyAss_Guid_Base_Row : Row
    {
        public object KEYRI_ID
        {
            get { return this[KEYRI_ID_col]; }
            set { this[KEYRI_ID_col] = value; }
        }
        public object KEYDI_ID
        {
            get { return this[KEYDI_ID_col]; }
            set { this[KEYDI_ID_col] = value; }
        }
        public object KEYRG_GUID_EXT
        {
            get { return this[KEYRG_GUID_EXT_col]; }
            set { this[KEYRG_GUID_EXT_col] = value; }
        }
        public object KEYRG_GUID_INT
        {
            get { return this[KEYRG_GUID_INT_col]; }
            set { this[KEYRG_GUID_INT_col] = value; }
        }

        public KeyAss_Guid_Base_Row(DataRow dtRow) : base(dtRow) { }

        public KeyAss_Guid_Base_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// Copies the Original version of each column, so the new row takes the loaded or last
        /// accepted values and ignores any pending edits on obj. ADO.NET throws if obj's row has no
        /// Original version, as with a newly added row.
        /// </summary>
        public KeyAss_Guid_Base_Row(DataTable dt, KeyAss_Guid_Base_Row obj)
            : base(dt)
        {
            this.KEYRI_ID = obj.DataRow[KEYRI_ID_col, DataRowVersion.Original];
            this.KEYDI_ID = obj.DataRow[KEYDI_ID_col, DataRowVersion.Original];
            this.KEYRG_GUID_EXT = obj.DataRow[KEYRG_GUID_EXT_col, DataRowVersion.Original];
            this.KEYRG_GUID_INT = obj.DataRow[KEYRG_GUID_INT_col, DataRowVersion.Original];
        }
    }
}
