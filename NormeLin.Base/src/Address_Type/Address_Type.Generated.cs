namespace NormeLin.Base.Address_Type
{
    #region Références
    using System.Data.Common;
    #endregion Références

    /// <summary>
    /// Classe fortement typée représentant une Address_Type_Table d'un SP_Table.
    /// </summary>
    public class Address_Type_Table : Table<Address_Type_Table_Row>
    {
        #region Classes internes
        /// <summary>
        /// Names of the ADDRESS_TYPE table and its columns, used by SetDescription.
        /// </summary>
        public static class Description
        {
            /// <summary>
            /// Nom du tableau
            /// </summary>
            public const string Name = "ADDRESS_TYPE";

            /// <summary>
            /// Each constant's value equals its name; both must change together.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Identifiant du type d'adresse
                /// </summary>
                public const string ADR_TYP_ID = "ADR_TYP_ID";

                /// <summary>
                /// Nom du type d'adresse
                /// </summary>
                public const string ADR_TYP_NAM = "ADR_TYP_NAM";

                /// <summary>
                /// DATC
                /// </summary>
                public const string DATC = "DATC";

                /// <summary>
                /// DATM
                /// </summary>
                public const string DATM = "DATM";

                /// <summary>
                /// Identifiant du créateur
                /// </summary>
                public const string USR_IDC = "USR_IDC";

                /// <summary>
                /// Identifiant du modificateur
                /// </summary>
                public const string USR_IDM = "USR_IDM";

            }
        }
        #endregion Classes internes

        #region Longueur

        /// <summary>
        /// Maximum length of ADR_TYP_NAM, for checking input before saving.
        /// </summary>
        public static int ADR_TYP_NAM_LENGTH
        {
            get { return 64; }
        }
        #endregion Longueur

        #region Constructeurs

        /// <summary>
        /// Construit un nouvel objet à partir d'un SP_DataTable.
        /// </summary>
        /// <param name="dt"></param>
        public Address_Type_Table(SP_DataTable dt) :base(dt)
        {
        }

        /// <summary>
        /// Construit un nouvel objet vide.
        /// </summary>
        public Address_Type_Table() 
        {
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Declares the table layout: ordinary columns, then the key, then the audit columns shared
        /// by all tables.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = Description.Name;

            // Set only here, since neither constructor sets it.
            sChampId = Description.Fields.ADR_TYP_ID;
            CreateColumn(new string[] {Description.Fields.ADR_TYP_NAM});
            CreateKey(new string[] {Description.Fields.ADR_TYP_ID});
            // The audit columns are listed in a different order than in Assembly_Part_Table.
            CreateStandardColumn(new string[] {Description.Fields.USR_IDC, Description.Fields.DATC, Description.Fields.DATM, Description.Fields.USR_IDM});
        }

        /// <summary>
        /// Called by the base Table when saving; it always goes to the default connection, because
        /// no connection is passed.
        /// </summary>
        protected override void GoFactorySave()
        {
            Address_Type_Table_Factory.Save(this);
        }
        #endregion Méthodes
    } // class
}
