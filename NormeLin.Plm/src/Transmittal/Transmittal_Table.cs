/*
 * Describes the TRANSMITTAL table to the generic Table base. SetDescription registers the data
 * columns, the TTL_ID key and the standard audit columns. Saving is handed to
 * Transmittal_Factory.Save, and deletes are extended to remove linked blob rows first. Description
 * keeps the table and column names as constants shared with the factory.
 */
using System;
using System.Data.Common;

namespace NormeLin.Plm.Transmittal
{
    /// <summary>
    /// The transmittal_ class defines the " TRANSMITTAL " table structure (but not the transmittal_ row itself).
    /// </summary>
    public class Transmittal_Table : Table<Transmittal_Row>
    {
        /// <summary>
        /// Wraps a table filled by one of the factory's Get methods, which also sets the adapter
        /// used later on save.
        /// </summary>
        public Transmittal_Table(SP_DataTable dt) : base(dt)
        {

        }

        public Transmittal_Table() : base()
        {
        }

        
        #region DEVELOPER - DEMANDE DU DEVELOPEUR


        #endregion

        /// <summary>
        /// The factory keeps a single static adapter that the most recent factory read replaces, so
        /// any other read between loading this table and saving it changes the adapter used here.
        /// </summary>
        protected override void GoFactorySave()
        {
            Transmittal_Factory.Save(this);
        }

        protected override void SetDescription()
        {
            nomTable = "TRANSMITTAL"; // the table the factory reads (FROM TRANSMITTAL)
            sChampId = Description.Fields.TTL_ID;

            // LES NOMS DE COLONNES DE LA TABLE DANS BD
            CreateColumn(Description.Fields.CPY_ID, Description.Fields.COM_ID, Description.Fields.ADR_ID, Description.Fields.TTL_NUM,
            Description.Fields.TTL_SENT_DATE, Description.Fields.TTL_SENT_CMT,  Description.Fields.TTL_RESP_BY_DATE, Description.Fields.TTL_RESP_DATE,
            Description.Fields.TTL_RESP_CMT, Description.Fields.TTL_STA, Description.Fields.DOC_NUM, Description.Fields.TTL_PRJ_IDX);

            // COLONNES DEFINISSANT LA CLÉ
            CreateKey(Description.Fields.TTL_ID);

            // DATC, DATM, USR_IDC and USR_IDM are registered apart from the data columns listed
            // above.
            CreateStandardColumn(Description.Fields.DATC, Description.Fields.DATM, Description.Fields.USR_IDC, Description.Fields.USR_IDM);
        }

        protected override DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            string lReplaceCmdText = null;
            DbCommand lRetour = base.BuildDeleteCommand(row);
            // The blob delete is placed ahead of the base delete in the same command text, so it
            // runs first; it references @TTL_ID, so it relies on the base command defining that
            // parameter.
            lReplaceCmdText = "DELETE [blob] WHERE [TTL_BLOB_ID] IN (SELECT [TTL_BLOB_ID] from [TRANSMITTAL_FILE] where [TTL_ID] = @TTL_ID); " + System.Environment.NewLine;
            lRetour.CommandText = lReplaceCmdText + lRetour.CommandText;
            return lRetour;
        }

        #region Criteria
        public static class Description
        {
            /// <summary>
            /// Repeats the nomTable value set in SetDescription; the two must stay equal.
            /// </summary>
            public const string Name = "TRANSMITTAL";
            
            public static class Fields
            {
                public const string TTL_ID = "TTL_ID";
                public const string CPY_ID = "CPY_ID";
                public const string COM_ID = "COM_ID";
                public const string ADR_ID = "ADR_ID";
                public const string TTL_NUM = "TTL_NUM";
                public const string TTL_SENT_DATE = "TTL_SENT_DATE";
                public const string TTL_SENT_CMT = "TTL_SENT_CMT";
                public const string TTL_RESP_BY_DATE = "TTL_RESP_BY_DATE";
                public const string TTL_RESP_DATE = "TTL_RESP_DATE";
                public const string TTL_RESP_CMT = "TTL_RESP_CMT";
                public const string TTL_STA = "TTL_STA";
                public const string DOC_NUM = "DOC_NUM";
                public const string TTL_PRJ_IDX = "TTL_PRJ_IDX";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
                // Joined columns (project name, contact) that Transmittal_Row reads.
                public const string COM_NAM = "COM_NAM";
                /// <summary>
                /// Like COM_NAM, CNT_ID and CNT_NAM are not created by SetDescription.
                /// </summary>
                public const string CNT_ID = "CNT_ID";
                public const string CNT_NAM = "CNT_NAM";
            }
        }
        #endregion
    }
}
