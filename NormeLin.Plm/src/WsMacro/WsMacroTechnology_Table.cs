/*
 * Typed table over WS_MACRO_TECHNOLOGY rows: SetDescription declares the table name, the WSMACT_ID
 * id field and key, and the column list, and GoFactorySave hands the whole table to
 * WsMacroTechnology_Factory to persist it. Both constructors allow new rows.
 */
using System.Data.Common;

using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.WsMacro
{
    public class WsMacroTechnology_Table : Table<WsMacroTechnology_Row>
    {
        #region Constants zzz

        /// <summary>
        /// Table and column names for callers; SetDescription repeats these values as literals
        /// rather than using the constants.
        /// </summary>
        public const string TABLE_NAME = "WS_MACRO_TECHNOLOGY";
        public const string WSMACT_ID = "WSMACT_ID";
        public const string WSMACD_ID = "WSMACD_ID";
        public const string WSMACT_TECHNO = "WSMACT_TECHNO";
        public const string WSMACT_DEFAULT = "WSMACT_DEFAULT";
        public const string WSMACT_PARAMS = "WSMACT_PARAMS";
        public const string WSMACT_IMG = "WSMACT_IMG";
        public const string WSMACT_ENABLED = "WSMACT_ENABLED";
        public const string WSMACT_DELTA = "WSMACT_DELTA";
        public const string WSMACT_MCW1 = "WSMACT_MCW1";
        #endregion

        #region Constructor zzz

        public WsMacroTechnology_Table(SP_DataTable dt)
            : base(dt)
        {
            // Set after the base constructor has run, so new rows are allowed whether the table
            // wraps an existing SP_DataTable or starts empty.
            this.AllowNew = true;
        }

        public WsMacroTechnology_Table()
            : base()
        {
            this.AllowNew = true;
        }
        #endregion

        #region SetDescription zzz
        /// <summary>
        /// Define the characteristic of the table.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "WS_MACRO_TECHNOLOGY";
            sChampId = "WSMACT_ID";
            // Every column with a constant above, WSMACT_DELTA and WSMACT_MCW1 included.
            base.CreateColumn(new string[] { "WSMACT_ID", "WSMACD_ID", "WSMACT_TECHNO", "WSMACT_DEFAULT", "WSMACT_PARAMS", "WSMACT_IMG", "WSMACT_ENABLED", "WSMACT_DELTA", "WSMACT_MCW1" });
            base.CreateKey(new string[] { "WSMACT_ID" });
            base.CreateStandardColumn(true, true, true, true);
        }

        #endregion

        #region Save zzz
        protected override void GoFactorySave()
        {
            // Override through which the base table's save passes this whole table to the factory.
            WsMacroTechnology_Factory.Save(this);
        }
        #endregion

    }
}
