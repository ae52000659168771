/*
 * Wraps one data row that links a workstation to a painting with a WPC_CNW value. It reads and
 * writes each column through the name constants of WsPaintingCnw_Table, and reports a row with no
 * painting through IDataErrorInfo.
 */
using System.ComponentModel;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.WsPaintingCnw
{
    public class WsPaintingCnw_Row : Row,  IDataErrorInfo
    {
        #region properties
        public object WS_ID { 
            get { return this[WsPaintingCnw_Table.WS_ID]; }
            set { this[WsPaintingCnw_Table.WS_ID] = value; }
        }
        public object PNT_ID { 
            get { return this[WsPaintingCnw_Table.PNT_ID]; }
            set { this[WsPaintingCnw_Table.PNT_ID] = value; }
        }
        public object WPC_CNW { 
            get { return this[WsPaintingCnw_Table.WPC_CNW]; }
            set { this[WsPaintingCnw_Table.WPC_CNW] = value; }
        }
        #endregion 
        #region Contructeurs
        public WsPaintingCnw_Row(DataRow dtRow) : base(dtRow) {}
        /// <summary>
        /// A row built against a table, not around an existing DataRow, starts with WS_ID and
        /// WPC_CNW at 0 and PNT_ID empty, so Error reports the missing painting until one is set.
        /// </summary>
        public WsPaintingCnw_Row(DataTable dt) : base(dt) => SetDefaultValue();

        #endregion
        #region methods public
        public override void SetDefaultValue()
        {
            WS_ID = 0;
            PNT_ID = System.DBNull.Value;
            WPC_CNW = 0;
        }
        #endregion
        #region Interfaces
        #region Interface IDataErrorInfo
        string IDataErrorInfo.Error => PNT_ID.IsNullOrDbNull() ? Traduction.TradWord("Peinture manquant") : null;
        /// <summary>
        /// There are no per-column messages; the row-level Error above is the only check.
        /// </summary>
        string IDataErrorInfo.this[string columnName] => null;
        #endregion
        #endregion
    }
}
