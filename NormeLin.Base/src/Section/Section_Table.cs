/*
 * Describes the SECTION table: the data columns SEC_NAM and SEC_DES, the standard columns USR_IDC,
 * USR_IDM, DATC and DATM, and SEC_ID as key. Saving goes through Section_Factory.Save. Description
 * holds constant names for the table and its fields, so callers can refer to them without
 * literals.
 */
namespace NormeLin.Base.Section
{
    public class Section_Table : Table<Section_Row>
    {
        public Section_Table(SP_DataTable dt) : base(dt)
        {
            this.sChampId = "SEC_ID";
        }

        public Section_Table()
        {
            this.sChampId = "SLO_ID";
        }

        protected override void SetDescription()
        {
            nomTable = "SECTION";

            CreateColumn(new[]
            {
                "SEC_NAM",
                "SEC_DES"
            });
            CreateStandardColumn(new[]
            {
                "USR_IDC",
                "USR_IDM",
                "DATC",
                "DATM"
            });
            this.sChampId = "SEC_ID";
            CreateKey("SEC_ID");
        }

        protected override void GoFactorySave()
        {
            Section_Factory.Save(this);
        }

        /// <summary>
        /// These names must match those used in SetDescription and Section_Row, and nothing ties
        /// them together at compile time.
        /// </summary>
        public static class Description
        {
            public const string Name = "SECTION";

            public static class Fields
            {
                public const string SEC_ID = "SEC_ID";
                public const string SEC_NAM = "SEC_NAM";
                public const string SEC_DES = "SEC_DES";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
            }
        }
    }
}
