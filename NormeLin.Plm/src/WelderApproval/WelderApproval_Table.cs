/*
 * Typed table over WELDER_APPROVAL rows. SetDescription declares the table name, id field, columns
 * and key, and GoFactorySave routes saving to WelderApproval_Factory.Save. It can also carry a
 * table of detail rows for its approvals.
 */
using NormeLin.Plm.WelderApprovalDet;

namespace NormeLin.Plm.WelderApproval
{
    public class WelderApproval_Table : Table<WelderApproval_Row>
    {
        /// <summary>
        /// Stays null until a caller assigns it; this class never loads it.
        /// </summary>
        private WelderApprovalDet_Table _tblWelderApprovalDetTable = null;



        public WelderApproval_Table( SP_DataTable dt) : base(dt)
        {


        }

        public WelderApproval_Table()
        {
        }


        /// <summary>
        /// Retourne les enregistrements de critères attaché à cette Approval
        /// </summary>
        public WelderApprovalDet_Table WelderApprovalDetTable
        {
            get
            {
                return this._tblWelderApprovalDetTable;
            }
            set
            {
                this._tblWelderApprovalDetTable = value;
            }
        }

        protected override void SetDescription()
        {
            nomTable = "WELDER_APPROVAL";
            // The id field name matches the column that CreateKey sets as the key below.
            sChampId = "WAPP_ID";

            this.CreateColumn("WAPP_EMPID", "WAPP_CPY_ID", "CPOI_ID", "WAPP_DST_ID", "MATR", "COD_DEST","DES_DEST","SPEC_ID","DES_SPEC", "WAPP_REM", "WAPP_LEVEL",
                "WAPP_EXPIRATION", "QIMP", "NINC", "QMET");

            this.CreateKey("WAPP_ID");

            this.CreateStandardColumn("WAPP_RESULT", "WAPP_TS", "WAPP_COD");
        }

        protected override void GoFactorySave()
        {
            // Saves with the default connection and the adapter from the factory's last load.
            WelderApproval_Factory.Save(this);
        }
    }
}
