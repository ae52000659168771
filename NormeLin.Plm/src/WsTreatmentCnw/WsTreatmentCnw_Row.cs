/*
 * Wraps one data row that links a workstation to a treatment with a WTC_CNW value. It reads and
 * writes each column through the WsTreatmentCnw_Table name constants, and flags a row with no
 * treatment through IDataErrorInfo.
 */
using System.ComponentModel;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.WsTreatmentCnw
{
    public class WsTreatmentCnw_Row : Row, IDataErrorInfo
    {
        #region properties
        public object WS_ID { 
             get { return this[WsTreatmentCnw_Table.WS_ID]; }
             set { this[WsTreatmentCnw_Table.WS_ID] = value; }
        }
        public object TRT_ID { 
            get { return this[WsTreatmentCnw_Table.TRT_ID]; }
            set { this[WsTreatmentCnw_Table.TRT_ID] = value; }
        }
        public object WTC_CNW { 
            get { return this[WsTreatmentCnw_Table.WTC_CNW]; }
            set { this[WsTreatmentCnw_Table.WTC_CNW] = value; }
        }
        #endregion 
        #region Contructeurs
        public WsTreatmentCnw_Row(DataRow dtRow) : base(dtRow) {}
        /// <summary>
        /// A row built against a table starts with WS_ID and WTC_CNW at 0 and TRT_ID empty, so
        /// Error reports the missing treatment until one is set.
        /// </summary>
        public WsTreatmentCnw_Row(DataTable dt) : base(dt) => SetDefaultValue();

        #endregion
        #region methods public
        public override void SetDefaultValue()
        {
            WS_ID = 0;
            TRT_ID = System.DBNull.Value;
            WTC_CNW = 0;
        }
        #endregion
        #region Interfaces
        #region Interface IDataErrorInfo
        string IDataErrorInfo.Error => TRT_ID.IsNullOrDbNull() ? Traduction.TradWord("Traitement manquant") : null;
        /// <summary>
        /// There are no per-column messages; the row-level Error above is the only check.
        /// </summary>
        string IDataErrorInfo.this[string columnName] => null;
        #endregion
        #endregion
    }
}
