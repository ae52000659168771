/*
 * Describes PROJECT_CATEGORY for the generic Table base. SetDescription declares the data, audit
 * and key columns from the Description constants. GoFactorySave sends saving to
 * Project_Category_Factory.Save, which uses that factory's shared adapter.
 */
namespace NormeLin.Base.Project_Category
{
    public class Project_Category_Table : Table<Project_Category_Row>
    {
        public static class Description
        {
            public const string Name = "PROJECT_CATEGORY";
            public static class Fields
            {
                public const string COM_CAT_ID = "COM_CAT_ID";
                public const string COM_CAT_NAM = "COM_CAT_NAM";
                public const string COM_CAT_DES = "COM_CAT_DES";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
            }
        }

        #region CONSTRUCTORS
        public Project_Category_Table(SP_DataTable dt)
            : base(dt)
        {
            // The id field is set in both constructors and in SetDescription, so it is COM_CAT_ID
            // on every construction path.
            sChampId = Description.Fields.COM_CAT_ID;
        }
        public Project_Category_Table()
            : base()
        {
            sChampId = Description.Fields.COM_CAT_ID;
        }
        #endregion CONSTRUCTORS

        /// <summary>
        /// Here the data and audit columns are declared before the key, the reverse of the order
        /// used by the other tables in this set.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = Description.Name;
            CreateColumn(new string[] { Description.Fields.COM_CAT_NAM, Description.Fields.COM_CAT_DES });
            CreateStandardColumn(new string[] { Description.Fields.DATC, Description.Fields.DATM, Description.Fields.USR_IDC, Description.Fields.USR_IDM });
            CreateKey(new string[] { Description.Fields.COM_CAT_ID });
            sChampId = Description.Fields.COM_CAT_ID;
        }

        #region ABSTRACT OVERRIDE
        protected override void GoFactorySave()
        {
            Project_Category_Factory.Save(this);
        }
        #endregion ABSTRACT OVERRIDE
    }
}
