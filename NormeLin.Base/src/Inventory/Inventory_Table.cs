/*
 * Describes the INVENTORY table for the Table<Inventory_Row> base: the nested Description
 * constants name the table and its columns, and Inventory_Row uses the same constants as indexer
 * keys. SetDescription registers the columns, the standard columns and INV_ID as key and id field,
 * and GoFactorySave hands saving to Inventory_Factory.Save on the default connection.
 */
using NormeLin;
using ValvoNia.Base;
using System.Data.Common;



namespace NormeLin.Base.Inventory
{
    public class Inventory_Table : Table<Inventory_Row>
    {
		//---------------------------------------------------------------------
        // declaration du nom des champs de la base de données
		//---------------------------------------------------------------------
        public static class Description
        {
            public const string Name = "INVENTORY";

            public static class Fields
            {
                public const string INV_ID = "INV_ID";
                public const string CPY_ID = "CPY_ID";
                public const string STA_ID = "STA_ID";
                public const string TRK_ID = "TRK_ID";
                    public const string PLO_ID = "PLO_ID";
                    public const string STR_ID = "STR_ID";
                public const string LOC_ID = "LOC_ID";
                    public const string SUP_ID = "SUP_ID";
                public const string INV_DAT = "INV_DAT";
                public const string INV_QTY = "INV_QTY";
                public const string INV_LEN = "INV_LEN";
                public const string INV_WDT = "INV_WDT";
                public const string INV_ERROR = "INV_ERROR";
                public const string INV_PRICE = "INV_PRICE";
                public const string INV_CRT_NUMBER = "INV_CRT_NUMBER";
                public const string INV_HEA_NUMBER = "INV_HEA_NUMBER";
            }
        }

        /// <summary>
        /// Wraps a table the factory has already filled, such as the SP_DataTable from
        /// GetByCompanyId.
        /// </summary>
        public Inventory_Table(SP_DataTable dt) : base(dt)
        {
		}

		public Inventory_Table()
			: base()
		{
		}

		protected override void SetDescription()
        {
            nomTable = Description.Name;

            // Registers every Fields constant except PLO_ID as a column.
            CreateColumn(
                Description.Fields.INV_ID, Description.Fields.CPY_ID,
                Description.Fields.STA_ID, Description.Fields.TRK_ID,
                Description.Fields.LOC_ID, Description.Fields.INV_DAT,
                Description.Fields.INV_QTY, Description.Fields.INV_LEN,
                Description.Fields.INV_WDT, Description.Fields.INV_ERROR,
                Description.Fields.INV_PRICE, Description.Fields.INV_CRT_NUMBER,
                Description.Fields.INV_HEA_NUMBER,
                Description.Fields.STR_ID,
                Description.Fields.SUP_ID
            );
            CreateAllStandardColumn();

            // INV_ID serves both as the key and, through sChampId below, as the table's id field.
            CreateKey(Description.Fields.INV_ID);

            sChampId = Description.Fields.INV_ID;
        }

        protected override void GoFactorySave()
        {
            // No connection is passed, so the save runs on ConnexionManager.Default with the
            // factory's shared adapter from the latest read.
            Inventory_Factory.Save(this);
        }
    }
}
