/*
 * Describes the processing-tooling table, keyed on the pair of processing source and tool, and
 * looks up one row by that pair. SetDescription gives the table its name, key and columns, and
 * saving is handed to Processing_Tooling_Factory. FindById uses the primary-key lookup when the
 * key matches those two columns and a filter expression otherwise.
 */
using ZalneBex.Enums;

namespace NormeLin.Plm.Production
{
    public class Processing_Tooling_Table : Table<Processing_Tooling_Row>
    {
        // Columns the production entities (other-version pieces) read tooling rows by: the tool (TOL_ID, as the
        // sub-assembly tooling list holds tool ids) and the workstation type (WST_TYP: named after itself, chosen).
        public const string IDX_PTG_ID = "TOL_ID";
        public const string cWST_TYP = "WST_TYP";
        public Processing_Tooling_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        protected override void SetDescription()
        {
            nomTable = PTO_ProcessingTooling.TABLE_NAME;
            CreateKey(new string[] { PCS_ProcessingSrc.PCS_ID, TOL_Tool_Description.TOL_ID });
            CreateColumn(new string[] { PTO_ProcessingTooling.PCS_ID, PTO_ProcessingTooling.TOL_ID, PTO_ProcessingTooling.PTO_QTY });
            CreateStandardColumn(new string[] { PTO_ProcessingTooling.PTO_COMPLETE, PTO_ProcessingTooling.PTO_CHECKED, PTO_ProcessingTooling.PTO_OLDOFFSET, PTO_ProcessingTooling.PTO_NEWOFFSET });
            // Left empty, since rows in this table are keyed on two columns rather than one.
            this.sChampId = string.Empty;
        }

        protected override void GoFactorySave()
        {
            Processing_Tooling_Factory.Save(this);
        }

        public Processing_Tooling_Row FindById(int pcsId, int tolId)
        {
            if (IsPrimaryKey(new string[] { SchedulingTableDesc.PCS_ID, SchedulingTableDesc.TOL_ID }))
                return FindPrimaryKey(pcsId, tolId);
            // For pcsId 5 and tolId 12 the filter reads "<PCS_ID column> = 5 and <TOL_ID column> =
            // 12", and SelectFirst returns the first matching row.
            return SelectFirst(string.Format(SchedulingTableDesc.PCS_ID + " = {0} and " + SchedulingTableDesc.TOL_ID + " = {1}", pcsId, tolId));
        }
    }
}
