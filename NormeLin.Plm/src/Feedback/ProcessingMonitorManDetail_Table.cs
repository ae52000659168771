/*
 * Typed table for PROCESSING_MONITOR_MAN_DET, exposing its column names as constants.
 * SetDescription declares the composite key, the column list and the standard columns. Saving is
 * handed to ProcessingMonitorManDetail_Factory, and rows added through binding are created with
 * their defaults already set.
 */
using System.ComponentModel;
using System.Data;
using ValvoNia.Cn;

namespace NormeLin.Plm.Feedback {
    public class ProcessingMonitorManDetail_Table : Table<ProcessingMonitorManDetail_Row> {

        public const string TABLE_NAME = "PROCESSING_MONITOR_MAN_DET";

        public const string CHJ_ID = "CHJ_ID";
        public const string EMP_ID = "EMP_ID";
        public const string PMP_DAT_STA = "PMP_DAT_STA";
        public const string PMP_DAT_END = "PMP_DAT_END";
        public const string PMP_DUR = "PMP_DUR";
        public const string PMP_TYP = "PMP_TYP";
        public const string FBR_ID = "FBR_ID";

        public ProcessingMonitorManDetail_Table(SP_DataTable dt) : base(dt) { }

        public ProcessingMonitorManDetail_Table() { }

        protected override void SetDescription() {
            this.nomTable = "PROCESSING_MONITOR_MAN_DET";
            // Left empty because rows are identified by the three-column key created next, not by
            // one id field.
            this.sChampId = string.Empty;
            base.CreateKey(
                "FBR_ID",
                "EMP_ID",
                "PMP_DAT_STA"
            );
            base.CreateColumn(
                "FBR_ID",
                "EMP_ID",
                "PMP_DAT_STA",
                "PMP_DAT_END",
                "PMP_DUR",
                "PMP_TYP",
                "CHJ_ID"
            );
            base.CreateAllStandardColumn();
        }

        /// <summary>
        /// The null connection makes the factory use ConnexionManager.Default together with its
        /// shared adapter from the last load.
        /// </summary>
        protected override void GoFactorySave() {
            ProcessingMonitorManDetail_Factory.Save(this, null);
        }

        /// <summary>
        /// The row is built on the underlying table and given defaults before being registered with
        /// NewRow. Assigning e.NewObject then makes binding use this row instead of creating its
        /// own.
        /// </summary>
        protected override void OnAddingNew(AddingNewEventArgs e) {
            ProcessingMonitorManDetail_Row row = new ProcessingMonitorManDetail_Row((System.Data.DataTable)this.GetTable());
            row.SetDefaultValue();
            base.OnAddingNew(e);
            this.NewRow((Row)row, false);
            e.NewObject = (object)row;
        }
    }
}
