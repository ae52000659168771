/*
 * Describes the PALLET_NESTING table for the generic Table base. SetDescription lists its key,
 * data columns and audit columns, and saves are sent to Pallet_Nesting_Factory.Save.
 * Description.Fields holds the column names as constants, including PAN_GRP.
 */
namespace NormeLin.Base.Pallet_Nesting
{
    public class Pallet_Nesting_Table : Table<Pallet_Nesting_Row>
    {
        public Pallet_Nesting_Table(SP_DataTable dt)
            : base(dt)
        {
        }
        public Pallet_Nesting_Table()
            : base()
        {
        }
        protected override void SetDescription()
        {
            nomTable = "PALLET_NESTING";

            // Here the key is declared before the columns, in the reverse order from Pallet_Table.
            this.CreateKey("PAN_ID");
            this.CreateColumn("PAN_ID", "PAN_IDT_EXT", "NES_ID", "PAL_ID");
            this.CreateStandardColumn("USR_IDC", "USR_IDM", "DATC", "DATM");
            // PAN_ID serves both as the key and as the id field.
            sChampId = "PAN_ID";
        }

        public static class Description
        {
            public static class Fields
            {
                public const string PAN_ID = "PAN_ID";
                public const string PAN_IDT_EXT = "PAN_IDT_EXT";
                public const string NES_ID = "NES_ID";
                public const string PAL_ID = "PAL_ID";
                public const string PAN_GRP = "PAN_GRP";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
            }
            public const string Name = "PALLET_NESTING";
        }
        /// <summary>
        /// Saves use the adapter stored by the factory's most recent load.
        /// </summary>
        protected override void GoFactorySave()
        {
            Pallet_Nesting_Factory.Save(this);
        }


    }
}
