/*
 * Describes the EMP_WS table to the generic Table base: SetDescription names the table and its
 * columns and keys, and GoFactorySave sends saving to EmpWs_Factory.Save.
 */
using System.Data.Common;

namespace NormeLin.Plm.EmpWs
{
    public class EmpWs_Table : Table<EmpWs_Row>
    {
        public const string FK_EMP_WS_IT_WS = "FK_EMP_WS_IT_WS";
        public const string FK_EMP_WS_IT_EMPLOYEE = "FK_EMP_WS_IT_EMPLOYEE";
        public EmpWs_Table(SP_DataTable dt) : base(dt) { }

        public EmpWs_Table() : base() { }

        protected override void SetDescription()
        {
            this.nomTable = "EMP_WS";
            this.sChampId = "";
            base.CreateColumn("WS_CPY_ID", "WS_LB_CODE", "WS_LB_NAME");
            // A row is identified by EMP_ID and WS_ID together, not by either one alone.
            base.CreateKey("EMP_ID", "WS_ID");
            base.CreateStandardColumn("EMP_ID", "WS_ID");
        }

        protected override void GoFactorySave()
        {
            EmpWs_Factory.Save(this);
        }
    }
}
