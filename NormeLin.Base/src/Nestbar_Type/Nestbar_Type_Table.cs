/*
 * Describes the NESTBAR_TYPE table for the generic Table base. The Description constants name the
 * table and its fields, and SetDescription declares the key, data and standard audit columns from
 * them. GoFactorySave routes saving to Nestbar_Type_Factory.Save.
 */
namespace NormeLin.Base.Nestbar_Type
{
    public class Nestbar_Type_Table : Table<Nestbar_Type_Row>
    {
        /// <summary>
        /// These names must match the strings used in Nestbar_Type_Row's indexer calls, since both
        /// address the same columns by text.
        /// </summary>
        public static class Description
        {
            public const string Name = "NESTBAR_TYPE";
            public static class Fields
            {
                public const string BAR_TYP_NAM = "BAR_TYP_NAM";
                public const string CPY_ID = "CPY_ID";
                public const string BAR_TYP_ID = "BAR_TYP_ID";
                public const string BAR_TYP_DES = "BAR_TYP_DES";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
            }
        }

        #region CONSTRUCTORS
        public Nestbar_Type_Table(SP_DataTable dt)
            : base(dt)
        {
            // Set in both constructors as well as in SetDescription, so the id field is BAR_TYP_ID
            // whichever path builds the table.
            sChampId = Description.Fields.BAR_TYP_ID;
        }
        public Nestbar_Type_Table()
            : base()
        {
            sChampId = Description.Fields.BAR_TYP_ID;
        }
        #endregion CONSTRUCTORS

        protected override void SetDescription()
        {
            nomTable = Description.Name;
            CreateKey(new string[] { Description.Fields.BAR_TYP_ID });
            sChampId = Description.Fields.BAR_TYP_ID;
            CreateColumn(new string[] { Description.Fields.BAR_TYP_NAM, Description.Fields.CPY_ID, Description.Fields.BAR_TYP_DES });
            CreateStandardColumn(new string[] { Description.Fields.DATC, Description.Fields.DATM, Description.Fields.USR_IDC, Description.Fields.USR_IDM });
        }

        /// <summary>
        /// Saving uses whatever adapter the factory's last Get call left in its static field.
        /// </summary>
        protected override void GoFactorySave()
        {
            Nestbar_Type_Factory.Save(this);
        }
    }
}
