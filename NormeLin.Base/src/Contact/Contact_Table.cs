/*
 * Describes the CONTACT table as a typed collection of contact rows. SetDescription registers the
 * audit columns, the CON_ID key and the data columns from the Description.Fields constants, and
 * saving is handed to Contact_Factory. The static length properties give maximum lengths for the
 * text fields, and Civilities loads the civility list on first use and keeps it for the table's
 * lifetime. As an ILinkedContactList it reports linked contacts as disabled and offers itself as
 * the contact list.
 */
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using NormeLin.Base.Contact;
using NormeLin.Base.Company;

namespace NormeLin.Base.Contact
{
    public class Contact_Table : Table<Contact_Row>, IContactList, ILinkedContactList
    {
        /// <summary>Select list Contact_Factory reads (another version; the constant came without it): every column of the Contact_Sp_* function it selects from. Chosen value.</summary>
        public const string ALL_COLUMN_NAME = "*";

        private CivilityCollection _civilities;

        /// <summary>
        /// Loaded on first read through CivilityCollection.GetAll and cached in _civilities; later
        /// reads return the same instance without calling GetAll again.
        /// </summary>
        public CivilityCollection Civilities
        {
            get
            {
                if (this._civilities == null)
                {
                    this._civilities = CivilityCollection.GetAll();
                }
                return this._civilities;
            }
        }

        public Contact_Table(SP_DataTable dt) : base(dt)
        {
        }
        public Contact_Table() : base()
        {
        }

        /// <summary>
        /// Maximum lengths are 128 for the name, first name, function and e-mail fields, and 31 for
        /// telephone, fax and description.
        /// </summary>
        public static int CON_NAME_LENGTH { get { return 128; } }
        public static int CON_1ST_NAME_LENGTH { get { return 128; } }
        public static int CON_FUNC_LENGTH { get { return 128; } }
        public static int CON_EML_LENGTH { get { return 128; } }
        public static int CON_TEL_LENGTH { get { return 31; } }
        public static int CON_FAX_LENGTH { get { return 31; } }
        public static int CON_DES_LENGTH { get { return 31; } }

        /// <summary>
        /// Holds the names used to build the schema: Name is the table name and Fields holds each
        /// column name, so SetDescription refers to columns by constant rather than by literal.
        /// </summary>
        public static class Description
        {

            public const string Name = "CONTACT";

            public static class Fields
            {
                public const string CON_ID = "CON_ID";
                public const string CON_CIV = "CON_CIV";
                public const string CON_NAME = "CON_NAME";
                public const string CON_1ST_NAME = "CON_1ST_NAME";
                public const string CLI_ID = "CLI_ID";
                public const string CON_FUNC = "CON_FUNC";
                public const string CON_EML = "CON_EML";
                public const string CON_TEL = "CON_TEL";
                public const string CON_FAX = "CON_FAX";
                public const string CON_DES = "CON_DES";
                public const string CON_CMT1 = "CON_CMT1";
                public const string CON_CMT2 = "CON_CMT2";
                public const string CON_CMT3 = "CON_CMT3";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
                public const string SUP_ID = "SUP_ID";
                public const string BPT_ID = "BPT_ID";
            }
        }

        #region Overriden methods
        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            base.OnAddingNew(e);
        }
        protected override void SetDescription()
        {
            // The table name, the four audit columns and the key are set before the remaining
            // columns, and sChampId marks CON_ID as the identifier column.
            nomTable = Contact_Table.Description.Name;
            CreateStandardColumn(Contact_Table.Description.Fields.DATC, Contact_Table.Description.Fields.DATM, Contact_Table.Description.Fields.USR_IDC, Contact_Table.Description.Fields.USR_IDM);

            CreateKey(Contact_Table.Description.Fields.CON_ID);
            sChampId = Contact_Table.Description.Fields.CON_ID;
            CreateColumn(Contact_Table.Description.Fields.CON_1ST_NAME, Contact_Table.Description.Fields.CON_NAME, Contact_Table.Description.Fields.CLI_ID, Contact_Table.Description.Fields.CON_FUNC, Contact_Table.Description.Fields.CON_CIV, Contact_Table.Description.Fields.CON_EML, Contact_Table.Description.Fields.CON_TEL, Contact_Table.Description.Fields.CON_FAX, Contact_Table.Description.Fields.CON_DES, Contact_Table.Description.Fields.CON_CMT1, Contact_Table.Description.Fields.CON_CMT2, Contact_Table.Description.Fields.CON_CMT3, Contact_Table.Description.Fields.SUP_ID, Contact_Table.Description.Fields.BPT_ID);


        }
        #endregion

        protected override void GoFactorySave()
        {
            // Saves through Contact_Factory, passing this table and null as the second argument.
            Contact_Factory.Save(this, null);
        }
        public bool LinkedContactEnabled
        {
            get
            {
                // Always false, so linked-contact features are off for this table.
                return false;
            }
        }
        public IContactList ContactList
        {
            // Returns this table itself, which already implements IContactList.
            get { return this; }
        }
    }
}
