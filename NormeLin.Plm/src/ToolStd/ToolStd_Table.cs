/*
 * Wraps an SP_DataTable as a table of ToolStd_Row, declaring its name, TOS_CODE identifier and
 * key, and columns, and routing saves to ToolStd_Factory.
 */
using NormeLin;

namespace NormeLin.Plm.ToolStd {
	public class ToolStd_Table : Table<ToolStd_Row>
    {
		/// <summary>
		/// Reads the TOS_DES column's maximum length from the wrapped table at each access.
		/// </summary>
		public int TOS_DES_LENGTH => GetTable().Columns["TOS_DES"].MaxLength;
        public ToolStd_Table(SP_DataTable dt) : base(dt) { }
		protected override void SetDescription()
        {
			nomTable = "ToolStd";
            sChampId = "TOS_CODE";
			CreateColumn("TOS_CODE", "TOS_DEF1", "TOS_DEF2", "TOS_SYMBOL", "TOS_SPEED", "TOS_FEED", "TOS_DIAMETER", "TOS_DES", "TOS_LAST", "TOS_NBDIAM", "TOS_FAMID");
			CreateKey("TOS_CODE");
            CreateStandardColumn("TOS_CODE", "TOS_DEF1", "TOS_DEF2", "TOS_SYMBOL");
        }

        protected override void GoFactorySave()
        {
            ToolStd_Factory.Save(this);
        }
    }
}
