/*
 * Wraps one data row of the checking-production-info table, exposing its columns as untyped
 * properties keyed by the table's column-name constants. SetDefaultValue fills the creator, add
 * date, supplier and date columns for new rows.
 */
namespace NormeLin.Plm.Feedback {
    using System.Data;

    /// <summary>
    /// Shows the row id, parent checking production id and tracking value in the debugger.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay ("CPI_ID={this.CPI_ID}, CHP_ID={this.CHP_ID}, CPI_TRA={this.CPI_TRA}")]
    public class CheckingProductionInfos_Row: Row {
        /// <summary>
        /// All properties are typed object, so callers must cast and may receive DBNull for empty
        /// columns.
        /// </summary>
        public object CPI_TRA {
            get {
                return this[CheckingProductionInfos_Table.c_kCPI_TRA];
            }
            set {
                this[CheckingProductionInfos_Table.c_kCPI_TRA]=value;
            }
        }

        public object CHP_ID {
            get {
                return this[CheckingProductionInfos_Table.c_kCHP_ID];
            }
            set {
                this[CheckingProductionInfos_Table.c_kCHP_ID] = value;
            }
        }

        public object CPI_ID {
            get {
                return this[CheckingProductionInfos_Table.c_kCPI_ID];
            }
            set {
                this[CheckingProductionInfos_Table.c_kCPI_ID]=value;
            }
        }

        public object CPI_SUPPLIER {
            get {
                return this[CheckingProductionInfos_Table.c_kCPI_SUPPLIER];
            }
            set {
                this[CheckingProductionInfos_Table.c_kCPI_SUPPLIER]=value;
            }
        }

        /// <summary>
        /// Wraps an existing data row.
        /// </summary>
        public CheckingProductionInfos_Row (System.Data.DataRow dtRow): base (dtRow) {
        }

        /// <summary>
        /// Builds the row from a data table and leaves the rows handling to the base class.
        /// </summary>
        public CheckingProductionInfos_Row (System.Data.DataTable dt): base (dt) {
        }

        /// <summary>
        /// Records the current user as creator and the current time as date; the supplier starts as
        /// an empty string rather than null.
        /// </summary>
        public override void SetDefaultValue () {
            this[CheckingProductionInfos_Table.c_kCreatorUserID] = ValvoNia.Base.CurrentUser.ID;
            this[CheckingProductionInfos_Table.c_ksys_AddDate] = 0;
            this[CheckingProductionInfos_Table.c_kCPI_SUPPLIER] = string.Empty;
            this[CheckingProductionInfos_Table.c_kCPI_DATE] = System.DateTime.Now;
        }   
    }
}
