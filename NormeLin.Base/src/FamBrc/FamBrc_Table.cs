/*
 * Typed collection of FamBrc_Row that describes the #__FAM_BRC layout and saves through
 * FamBrc_Factory, which uses its shared adapter from the last load.
 */
namespace NormeLin.Base.FamBrc
{
    using ValvoNia.Base.Collections;
    using System.Data;
    using System.Runtime.CompilerServices;

    public class FamBrc_Table : Table<FamBrc_Row>
    {
        public FamBrc_Table(SP_DataTable dt) : base(dt)
        {
        }

        public FamBrc_Table() : base()
        {
        }

        public FamBrc_Row FindFamId(int famId)
        {
            // Filters on FAM_ID and returns only the first match, or null when there is none; if
            // FAM_ID values repeat, the row returned depends on the select order.
            DataRow[] dataRowArray = this.SelectDataRows($"FAM_ID= {famId}");
            if (dataRowArray.Length > 0)
            {
                return ((dataRowArray[0] as SP_DataRow).Row as FamBrc_Row);
            }
            return null;
        }

        protected override void SetDescription()
        {
            nomTable = "#__FAM_BRC";
            sChampId = "FAM_BRC_ID";
            base.CreateKey(new string[] { "FAM_BRC_ID" });
            base.CreateColumn(new string[] { "FAM_BRC_PID", "FAM_ID", "FAM_BRC_TYP", "CPY_ID" });
            base.CreateStandardColumn(new string[] { "SP_RECORD_USER", "SP_RECORD_DATE", "SP_UPDATE_DATE", "SP_UPDATE_USER" });
        }

        protected override void GoFactorySave()
        {
            FamBrc_Factory.Save(this);
        }
    }
}
