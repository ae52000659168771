/*
 * Describes STOCK_MVT_PROJECT to the base Table class and saves through
 * StockMovementProject_Factory.Save. The factory passes the null connection on to
 * ConnexionManager.Default and uses its shared adapter. The public constants give the table and
 * column names to callers.
 */
namespace NormeLin.Base.StockMovementProject
{
    using System.Data.Common;

    public class StockMovementProject_Table : Table<StockMovementProject_Row>
    {
        public const string TABLE_NAME = "STOCK_MVT_PROJECT";
        public const string STM_ID = "STM_ID";
        public const string SCP_ORD = "SCP_ORD";
        public const string COM_ID = "COM_ID";
        public const string SCP_TYP = "SCP_TYP";
        public const string SCP_PDS = "SCP_PDS";

        public StockMovementProject_Table(SP_DataTable dt) : base(dt)
        {
        }

        public StockMovementProject_Table()
        {
        }

        protected override void SetDescription()
        {
            this.nomTable = "STOCK_MVT_PROJECT";
            // STM_ID is declared through CreateStandardColumn, while the other columns go through
            // CreateColumn.
            this.CreateStandardColumn(new string[] { "STM_ID" });
            this.CreateColumn(new string[] { "SCP_ORD", "COM_ID", "SCP_TYP" });
            // The key is composite, so one STM_ID may occur many times, once per SCP_ORD value.
            this.CreateKey(new string[] { "STM_ID", "SCP_ORD" });
        }

        protected override void GoFactorySave()
        {
            StockMovementProject_Factory.Save(this, null);
        }
    }
}
