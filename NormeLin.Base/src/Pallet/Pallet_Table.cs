/*
 * Describes the PALLET table for the generic Table base. SetDescription names the table, its data
 * columns, key, audit columns and id field. GoFactorySave routes saving to Pallet_Factory.Save.
 * Description.Fields gives the column names as constants, so callers need not type string
 * literals.
 */
namespace NormeLin.Base.Pallet
{
    public class Pallet_Table : Table<Pallet_Row>
    {
        /// <summary>
        /// These are instance fields, not constants, so each table carries its own copy and callers
        /// may change them.
        /// </summary>
        public int PAL_NAM_LENGTH = 31;
        public int PAL_DES_LENGTH = 31;

        public Pallet_Table(SP_DataTable dt)
            : base(dt)
        {
        }
        public Pallet_Table()
            : base()
        {
        }
        protected override void SetDescription()
        {
            nomTable = "PALLET";
            // These names must match the Row properties and the loaded data, because rows are read
            // and written by column name.
            this.CreateColumn("PAL_ID", "PAL_NAM", "PAL_DES", "PAL_LEN", "PAL_WDT", "PAL_HEI", "PAL_WEI_MAX", "PAL_HEI_MAX");
            this.CreateKey("PAL_ID");
            this.CreateStandardColumn("USR_IDC", "USR_IDM", "DATC", "DATM");
            sChampId = "PAL_ID";
        }

        public static class Description
        {
            public static class Fields
            {
                public const string PAL_ID = "PAL_ID";
                public const string PAL_NAM = "PAL_NAM";
                public const string PAL_DES = "PAL_DES";
                public const string PAL_LEN = "PAL_LEN";
                public const string PAL_WDT = "PAL_WDT";
                public const string PAL_HEI = "PAL_HEI";
                public const string PAL_WEI_MAX = "PAL_WEI_MAX";
                public const string PAL_HEI_MAX = "PAL_HEI_MAX";
                public const string PAL_ID_EXT = "PAL_ID_EXT";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
            }
            public const string Name = "PALLET";
        }
        /// <summary>
        /// Saving goes through the factory's shared adapter, so it depends on an earlier factory
        /// load.
        /// </summary>
        protected override void GoFactorySave()
        {
            Pallet_Factory.Save(this);
        }


    }
}
