/*
 * Describes the ADDRESS table to the base Table machinery and exposes a fixed maximum length for
 * each text column. SetDescription gives the base class the table name, the identifier field, the
 * ordinary columns, the key and the standard columns. GoFactorySave passes saving to
 * Address_Factory.
 */
namespace NormeLin.Base.Address
{
    #region Using
    using NormeLin.Base.Address_Type;
    #endregion Using

    /// <summary>
    /// Classe fortement typée représentant une Address_Table d'un SP_Table.
    /// </summary>
    public class Address_Table : Table<Address_Row>, IAddressList
    {
        #region Constantes
        /// <summary>
        /// Assigned to nomTable in SetDescription, so this is the table name the base class works
        /// with.
        /// </summary>
        public const string TABLE_NAME = "ADDRESS";
        public const string TABLE_ID = "ADR_ID";
        #endregion Constantes

        #region Constructeurs
        /// <summary>
        /// Construit un nouvel objet à partir d'un SP_DataTable.
        /// </summary>
        /// <param name="dt"></param>
        public Address_Table(SP_DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Construit un nouvel objet vide.
        /// </summary>
        public Address_Table()
        {
        }
        #endregion

        #region Longueur
        /// <summary>
        /// Each length property returns a constant, so callers can check a value's length before
        /// storing it, for example against 128 characters for the first address line.
        /// </summary>
        public static int ADR_AD1_LENGTH
        {
            get { return 128; }
        }

        public static int ADR_AD2_LENGTH
        {
            get { return 128; }
        }

        public static int ADR_CIT_LENGTH
        {
            get { return 128; }
        }

        public static int ADR_ZIP_LENGTH
        {
            get { return 15; }
        }

        public static int ADR_STA_LENGTH
        {
            get { return 128; }
        }

        public static int ADR_TEL_LENGTH
        {
            get { return 31; }
        }

        public static int ADR_FAX_LENGTH
        {
            get { return 31; }
        }

        public static int ADR_EML_LENGTH
        {
            get { return 128; }
        }

        public static int ADR_CNT_LENGTH
        {
            get { return 31; }
        }
        #endregion Longueur

        #region Méthodes
        protected override void SetDescription()
        {
            nomTable = TABLE_NAME;
            sChampId = TABLE_ID;
            // Here ADR_ID is declared only as the key, apart from the ordinary columns.
            CreateColumn("ADR_COD", "ADR_AD1", "ADR_AD2", "ADR_CIT", "ADR_ZIP", "ADR_STA", "TYP_ID", "ADR_TEL", "ADR_FAX", "ADR_EML", "ADR_CNT");
            CreateKey("ADR_ID");
            CreateStandardColumn("USR_IDC", "DATC", "DATM", "USR_IDM");
        }

        protected override void GoFactorySave()
        {
            Address_Factory.Save(this);
        }
        #endregion Méthodes
    } // class
}
