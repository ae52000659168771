/*
 * Describes the CHECKING_PRODUCTION_BREAK table for the Table base class. The key is CHB_NUM and
 * CHP_ID together, and saves go to CheckingProductionBreak_Factory. Rows added through the list
 * get their default values before they are returned.
 */
using System.ComponentModel;
using System.Windows.Forms;
using static NormeLin.Plm.Feedback.CheckingProductionBreak_Table;



namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// CHB_NUM
    /// CHB_DAT_DEB
    /// CHB_DAT_FIN
    /// </summary>
    public class CheckingProductionBreak_Table : Table<CheckingProductionBreak_Row>
    {
        public const string TABLE_NAME = "CHECKING_PRODUCTION_BREAK";
        public const string CHP_ID = "CHP_ID";
        /// <summary>
        /// Alias of CHP_ID, so either name yields the same column string.
        /// </summary>
        public const string ChpId = CHP_ID;

        public const string CHB_NUM = "CHB_NUM";
        public const string CHB_DAT_DEB = "CHB_DAT_DEB";
        public const string CHB_DAT_FIN = "CHB_DAT_FIN";
        public const string FBR_ID = "FBR_ID";

        public CheckingProductionBreak_Table(SP_DataTable dt) : base(dt)
        {
        }
        public CheckingProductionBreak_Table()
        {
        }

        protected override void SetDescription()
        {
            nomTable = TABLE_NAME;
            // Left empty because the key is the composite pair below rather than a single id
            // column.
            sChampId = string.Empty;

            this.CreateKey(CHB_NUM, CHP_ID);
            this.CreateAllStandardColumn();
            this.CreateColumn(CHB_DAT_DEB, CHB_DAT_FIN, FBR_ID);
        }

        protected override void GoFactorySave()
        {
            CheckingProductionBreak_Factory.Save(this);
        }

        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            CheckingProductionBreak_Row row = new CheckingProductionBreak_Row(GetTable());
            row.SetDefaultValue();
            NewRow(row);
            // NewObject is set before the base call, so the base receives args that already carry
            // the prepared row.
            e.NewObject = row;
            base.OnAddingNew(e);
            return;
        }
    }
}
