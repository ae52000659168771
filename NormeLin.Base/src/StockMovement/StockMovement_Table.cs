/*
 * Describes the STOCK_MVT table to the base Table class: its name, its id field, sixteen data
 * columns, the key and the standard columns. Saving goes through StockMovement_Factory.Save. New
 * rows added through the AddingNew event are built here with default values. The nested
 * Description class exposes the same table and field names as constants, so other code can refer
 * to columns without retyping literals.
 */
namespace NormeLin.Base.StockMovement
{
    using System.ComponentModel;
    using System.Data.Common;

    public class StockMovement_Table : Table<StockMovement_Row>
    {
        public StockMovement_Table(SP_DataTable dt) : base(dt)
        {
        }

        public StockMovement_Table()
        {
        }

        protected override void SetDescription()
        {
            this.nomTable = "STOCK_MVT";
            this.sChampId = "STM_ID";
            // STM_ID is not in this list. It is declared only as the key below, which matches
            // sChampId.
            this.CreateColumn(new string[] { 
                "CPY_ID", "STR_ID", "LOC_ID", "TRK_ID", "PLO_ID", "STA_ID", "STM_DAT", "STM_TYP", "STM_ORI", "STM_LEN", "STM_WDT", "STM_QTY", "STM_CLE_ORI", "STM_PRICE_UNIT", "STM_WGT", 
                "STM_PRICE_FIX"
             });
            // The key is the single STM_ID column, so each movement row is identified by that one
            // value.
            base.CreateKey(new string[] { "STM_ID" });
            base.CreateAllStandardColumn();
        }

        protected override void GoFactorySave()
        {
            // Null is passed for the connection, so the connection choice is left to the factory.
            StockMovement_Factory.Save(this, null);
        }

        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            // The row is built against the underlying table so that it has every column declared
            // in SetDescription.
            StockMovement_Row row = new StockMovement_Row(base.GetTable());
            // In the AddingNew pattern, a handler that sets NewObject supplies the object that
            // gets added. Setting it before the base call hands over this prepared row instead of
            // a default-constructed one.
            e.NewObject = row;
            // Defaults are written before the base handler and NewRow run, so both already see the
            // filled values.
            row.SetDefaultValue();
            base.OnAddingNew(e);
            NewRow(row, false);
        }

        /// <summary>
        /// These constants repeat the literals used in SetDescription, so a renamed column has to
        /// be changed in both places.
        /// </summary>
        public static class Description
        {
            public const string Name = "STOCK_MVT";

            public static class Fields
            {
                public const string CPY_ID = "CPY_ID";
                public const string LOC_ID = "LOC_ID";
                public const string PLO_ID = "PLO_ID";
                public const string STA_ID = "STA_ID";
                public const string STM_CLE_ORI = "STM_CLE_ORI";
                public const string STM_DAT = "STM_DAT";
                public const string STM_ID = "STM_ID";
                public const string STM_LEN = "STM_LEN";
                public const string STM_ORI = "STM_ORI";
                public const string STM_PRICE_FIX = "STM_PRICE_FIX";
                public const string STM_PRICE_UNIT = "STM_PRICE_UNIT";
                public const string STM_QTY = "STM_QTY";
                public const string STM_TYP = "STM_TYP";
                public const string STM_WDT = "STM_WDT";
                public const string STM_WGT = "STM_WGT";
                public const string STR_ID = "STR_ID";
                public const string TRK_ID = "TRK_ID";
            }
        }
    }
}
