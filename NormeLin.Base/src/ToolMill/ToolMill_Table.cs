/*
 * Describes the tool-mill table: its composite key, the standard audit columns and a fixed set of
 * tool columns, plus string constants naming those columns. Saving goes through ToolMill_Factory
 * with its default connection.
 */
using ValvoNia.Base;

namespace NormeLin.Base.ToolMill
{
    public class ToolMill_Table : Table<ToolMill_Row>
    {
        /// <summary>
        /// These constants are for callers; SetDescription below takes its column names from DB,
        /// not from these.
        /// </summary>
        public const string TABLE_NAME = "TOOL_MILL";
        public const string TOM_NAM = "TOM_NAM";
        public const string TOM_CAT = "TOM_CAT";
        public const string CPY_ID = "CPY_ID";
        public const string TOM_TOOL1 = "TOM_TOOL1";
        public const string TOM_DIA1 = "TOM_DIA1";
        public const string TOM_COD1 = "TOM_COD1";
        public const string TOM_TOOL2 = "TOM_TOOL2";
        public const string TOM_DIA2 = "TOM_DIA2";
        public const string TOM_COD2 = "TOM_COD2";
        public const string TOM_TOOL3 = "TOM_TOOL3";
        public const string TOM_DIA3 = "TOM_DIA3";
        public const string TOM_COD3 = "TOM_COD3";
        public const string TOM_TOOL4 = "TOM_TOOL4";
        public const string TOM_DIA4 = "TOM_DIA4";
        public const string TOM_COD4 = "TOM_COD4";
        public const string TOM_TOOL_PRE = "TOM_TOOL_PRE";
        public const string TOM_DIA_PRE = "TOM_DIA_PRE";
        public const string TOM_COD_PRE = "TOM_COD_PRE";
        public const string TOM_TOOL5 = "TOM_TOOL5";
        public const string TOM_DIA5 = "TOM_DIA5";
        public const string TOM_COD5 = "TOM_COD5";
        public const string TOM_TOOL6 = "TOM_TOOL6";
        public const string TOM_DIA6 = "TOM_DIA6";
        public const string TOM_COD6 = "TOM_COD6";

        /// <summary>
        /// Constructeur à partir d'un datatable.
        /// </summary>
        /// <param name="dt"></param>
        public ToolMill_Table(SP_DataTable dt) : base(dt)
        {
            // Both constructors set AllowNew, so tables loaded from a data table and tables built
            // empty alike accept new rows.
            base.AllowNew = true;
        }

        /// <summary>
        /// Constructeur depuis zéro.
        /// </summary>
        public ToolMill_Table()
        {
            base.AllowNew = true;
        }

        protected override void SetDescription()
        {
            this.nomTable = DB.TABLE_TOOLMILL;
            // A row is identified by category, name and company together, so the same tool name
            // may appear under two categories or two companies.
            base.CreateKey(new string[]
            {
                DB.TOM_CAT,
                DB.TOM_NAM,
                DB.CPY_ID
            });
            base.CreateAllStandardColumn();
            this.sChampId = string.Empty;
            // Seven tool slots of three columns each (tool, diameter, code): slots 1 to 4, then
            // PRE, then 5 and 6, giving 21 columns in that order.
            base.CreateColumn(new string[]
            {
               DB.TOM_TOOL1,
                DB.TOM_DIA1,
                DB.TOM_COD1,
                DB.TOM_TOOL2,
                DB.TOM_DIA2,
                DB.TOM_COD2,
                DB.TOM_TOOL3,
                DB.TOM_DIA3,
                DB.TOM_COD3,
                DB.TOM_TOOL4,
                DB.TOM_DIA4,
                DB.TOM_COD4,
                DB.TOM_TOOL_PRE,
                DB.TOM_DIA_PRE,
                DB.TOM_COD_PRE,
                DB.TOM_TOOL5,
                DB.TOM_DIA5,
                DB.TOM_COD5,
                DB.TOM_TOOL6,
                DB.TOM_DIA6,
                DB.TOM_COD6
            });
        }

        protected override void GoFactorySave()
        {
            // Passing null makes ToolMill_Factory.Save fall back to ConnexionManager.Default and
            // write through the factory's shared adapter.
            ToolMill_Factory.Save(this, null);
        }
    }
}
