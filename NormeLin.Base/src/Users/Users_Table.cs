/*
 * Describes the USERS table for the shared Table base class. Nested constants hold the table and
 * column names, and SetDescription passes them to the base class as standard columns, a key and
 * plain columns. GoFactorySave hands the whole table to Users_Factory. Fixed login and password
 * lengths are exposed through instance properties.
 */
#region Usings

using System;
using NormeLin.Base.Filter;

#endregion

namespace NormeLin.Base.Users
{
    public class Users_Table : Table<Users_Row>
    {
        #region Constants

        /// <summary>
        /// Private fixed lengths, read by callers only through USR_PWD_LENGTH (10) and
        /// USR_LOG_LENGTH (20).
        /// </summary>
        private const int PwdLength = 10;
        private const int LogLength = 20;

        #endregion

        #region Types

        /// <summary>
        /// Holds the table name and column names once, so SetDescription and any other code can
        /// refer to constants rather than repeating string literals.
        /// </summary>
        public static class Description
        {
            #region Constants

            public const string Name = "USERS";

            #endregion

            #region Types

            public static class Fields
            {
                #region Constants

                public const global::System.String USR_ID           = "USR_ID";
                public const global::System.String USR_NAM          = "USR_NAM";
                public const global::System.String USR_FNM          = "USR_FNM";
                public const global::System.String USR_LOG          = "USR_LOG";
                public const global::System.String USR_PWD          = "USR_PWD";
                public const global::System.String USR_ACT          = "USR_ACT";
                public const global::System.String USR_VIS          = "USR_VIS";
                public const global::System.String USR_MULTI_CPY    = "USR_MULTI_CPY";
                public const global::System.String USR_AD           = "USR_AD";
                public const global::System.String USR_AD_GUID      = "USR_AD_GUID";
                public const global::System.String MFC_ID           = "MFC_ID";
                public const global::System.String USR_IDC          = "USR_IDC";
                public const global::System.String USR_IDM          = "USR_IDM";
                public const global::System.String DATC             = "DATC";
                public const global::System.String DATM             = "DATM";

                #endregion
            }

            #endregion
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Wraps an existing SP_DataTable through the base constructor, while the parameterless
        /// constructor leaves all setup to the base class.
        /// </summary>
        public Users_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public Users_Table()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Instance properties return the private constants, so code holding a table can read the
        /// lengths.
        /// </summary>
        public Int32 USR_LOG_LENGTH => LogLength;

        public Int32 USR_PWD_LENGTH => PwdLength;

        #endregion

        #region Methods

        protected override void SetDescription()
        {
            nomTable = Users_Table.Description.Name;

            // USR_ID, USR_NAM, USR_FNM and USR_LOG go through CreateStandardColumn, unlike the
            // remaining fields, which go through CreateColumn below.
            CreateStandardColumn
				(
					Users_Table.Description.Fields.USR_ID,
					Users_Table.Description.Fields.USR_NAM,
					Users_Table.Description.Fields.USR_FNM,
					Users_Table.Description.Fields.USR_LOG
				);

            // USR_ID is both the identity field stored in sChampId and the key column created
            // next.
            sChampId = Users_Table.Description.Fields.USR_ID;

            CreateKey(Users_Table.Description.Fields.USR_ID);

            // Together with the four standard columns, this registers each of the fifteen names in
            // Description.Fields once, so a new field needs a line here as well.
            CreateColumn
				(
					Users_Table.Description.Fields.USR_PWD,
					Users_Table.Description.Fields.USR_ACT,
					Users_Table.Description.Fields.USR_VIS,
					Users_Table.Description.Fields.USR_MULTI_CPY,
					Users_Table.Description.Fields.USR_AD,
					Users_Table.Description.Fields.USR_AD_GUID,
					Users_Table.Description.Fields.MFC_ID,
					Users_Table.Description.Fields.USR_IDC,
					Users_Table.Description.Fields.USR_IDM,
					Users_Table.Description.Fields.DATC,
					Users_Table.Description.Fields.DATM
				);
        }

        /// <summary>
        /// Saving is delegated by passing this whole table to Users_Factory.Save.
        /// </summary>
        protected override void GoFactorySave()
        {
            Users_Factory.Save(this);
        }

        #endregion
    }
}
