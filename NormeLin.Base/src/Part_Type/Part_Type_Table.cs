/*
 * Describes PART_TYPE for the generic Table base, declares the key, data and audit columns in
 * SetDescription, and saves through Part_Type_Factory. FindName looks up a row by name among the
 * rows this table holds and is limited to type 0.
 */
namespace NormeLin.Base.Part_Type
{
    public class Part_Type_Table : Table<Part_Type_Row>
    {
        /// <summary>
        /// Field names used by SetDescription; they must match the strings in Part_Type_Row's
        /// accessors.
        /// </summary>
        public static class Description
        {
            public const string Name = "PART_TYPE";
            public static class Fields
            {
                public const string PCE_TYP_NAM = "PCE_TYP_NAM";
                public const string PCE_TYP_ID = "PCE_TYP_ID";
                public const string PCE_TYP_DES = "PCE_TYP_DES";
                public const string PCE_TYP_TYP = "PCE_TYP_TYP";
								public const string PCE_TYP_SYS = "PCE_TYP_SYS";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
            }
        }

        #region CONSTRUCTORS
        public Part_Type_Table(SP_DataTable dt)
            : base(dt)
        {
            // Set in both constructors and again in SetDescription, so PCE_TYP_ID is the id field
            // on every construction path.
            sChampId = Description.Fields.PCE_TYP_ID;
        }
        public Part_Type_Table()
            : base()
        {
            this.sChampId = Description.Fields.PCE_TYP_ID;
        }
        #endregion CONSTRUCTORS

        protected override void SetDescription()
        {
            this.nomTable = Description.Name;
            CreateKey(new string[] { Description.Fields.PCE_TYP_ID });
            this.sChampId = Description.Fields.PCE_TYP_ID;
            // PCE_TYP_TYP and PCE_TYP_SYS are declared here because FindName filters on the first
            // and IsSystem reads the second.
            this.CreateColumn(new string[] { Description.Fields.PCE_TYP_NAM, Description.Fields.PCE_TYP_DES, Description.Fields.PCE_TYP_TYP, Description.Fields.PCE_TYP_SYS });
            this.CreateStandardColumn(new string[] { Description.Fields.DATC, Description.Fields.DATM, Description.Fields.USR_IDC, Description.Fields.USR_IDM });
        }

        protected override void GoFactorySave()
        {
            Part_Type_Factory.Save(this);
        }

        public Part_Type_Row FindName(string name)
        {
            // Matches on name and only rows with PCE_TYP_TYP equal to 0, the value new rows get by
            // default; the name is quoted in the filter.
            System.Data.DataRow[] rows = this.SelectDataRows("PCE_TYP_NAM = '" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(name) + "' AND PCE_TYP_TYP = 0");
            // When several rows match, only the first is returned. No match returns null, and so
            // does a row that the as cast cannot turn into a Part_Type_Row.
            if (rows.Length > 0)
            {
                return rows[0].ToSpRow() as Part_Type_Row;
            }

            return null;
        }
    }
}
