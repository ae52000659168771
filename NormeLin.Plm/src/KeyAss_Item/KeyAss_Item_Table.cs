/*
 * Maps the KEYASS_ITEM table and wraps the generated insert and delete SQL with extra statements
 * that keep revision history in KEYASS_ITEM_REV and KEYASS_ITEM_DEL_REV. The extra history
 * statements are emitted only when Param.GestionGuid is on and DwgId has been set.
 * Param.GestionRevision then decides how start revisions are kept and which archive rows are
 * written. Inserts run the base insert first and then stamp and open history. Deletes archive and
 * close history first and run the base delete last. Saving is handed to KeyAss_Item_Factory.
 */
using System.Data;
using System.Data.Common;
using System.Text;
using ValvoNia.Base;

namespace NormeLin.Plm.KeyAss_Item
{
    /// <summary>
    /// Table en contact directe avec la table KEYASS_ITEM en base de données
    /// </summary>
    public class KeyAss_Item_Table : Table<KeyAss_Item_Row>
    {
        /// <summary>
        /// Identifiant du dessin associé, -1 si inconnu
        /// </summary>
        internal int DwgId
        {
            get { return _dwgid; }
            set { _dwgid = value; }
        }

        /// <summary>
        /// -1 switches off the GUID-dependent SQL blocks; any other value is written into the
        /// generated SQL as a literal ASS_ID filter.
        /// </summary>
        private int _dwgid = -1;

        /// <summary>
        /// Creates ass_item
        /// </summary>
        /// <param name="dt"></param>
        public KeyAss_Item_Table(SP_DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Creates basic table.
        /// </summary>
        public KeyAss_Item_Table() : base()
        {
        }

        protected override DbCommand BuildInsertCommand(SP_DataRow row)
        {
            var comm = base.BuildInsertCommand(row);
            var sb = new StringBuilder();

            sb.AppendLine(string.Empty);
            sb.AppendLine(comm.CommandText);

            if (Param.GestionGuid && _dwgid != -1)
            {
                sb.AppendLine(string.Empty);
                // If SP_GET_COMPONENT_ID returns no row, the select assigns nothing, so
                // @COM_LAST_REV stays 0.
                sb.AppendLine("declare @COM_LAST_REV int=0");
                sb.AppendLine("select @COM_LAST_REV=CPS_LAST_REV");
                sb.AppendLine("from SP_GET_COMPONENT_ID(@ASS_ID)");
                sb.AppendLine("update KEYASS_ITEM");
                // With revisions on, isnull keeps a start revision already present on the row;
                // with revisions off, the component's last revision always overwrites it.
                if (Param.GestionRevision)
                    sb.AppendLine("set KEYRI_REV_DEB = isnull(KEYRI_REV_DEB, @COM_LAST_REV)");
                else
                    sb.AppendLine("set KEYRI_REV_DEB = @COM_LAST_REV");
                sb.AppendLine("Where KEYRI_ID = @KEYRI_ID");
                sb.AppendLine("insert into KEYASS_ITEM_REV (KEYRI_ID, ASS_ID, PCE_ID, KEYRI_MAT, KEYRI_REV_DEB, KEYRI_REV_FIN)");
                sb.AppendLine("select KEYRI_ID, ASS_ID, PCE_ID, KEYRI_MAT, KEYRI_REV_DEB, null");
                sb.AppendLine("from KEYASS_ITEM");
                sb.AppendLine("Where KEYRI_ID = @KEYRI_ID");
                // This guard stops a second open history row (KEYRI_REV_FIN null) for the same
                // link. With revisions on, only an open row at the current revision blocks the
                // insert: an open row at 2 with a last revision of 3 still gets a new row at 3.
                sb.AppendLine("and not exists");
                sb.AppendLine("(select 1");
                sb.AppendLine("from KEYASS_ITEM_REV R");
                sb.AppendLine("where R.KEYRI_ID = @KEYRI_ID");
                sb.AppendLine("and R.KEYRI_REV_FIN is null");
                if (Param.GestionRevision)
                    sb.AppendLine("and R.KEYRI_REV_DEB = @COM_LAST_REV");
                sb.AppendLine(")");
                // DATM is touched only when the link belongs to drawing _dwgid and now has a start
                // revision.
                sb.AppendLine("update KEYASS_ITEM set DATM=GETDATE() where KEYRI_ID = @KEYRI_ID");
                sb.AppendLine("and");
                // _dwgid is an int, so this concatenation yields a plain numeric literal such as
                // ASS_ID = 42.
                sb.AppendLine("ASS_ID = " + _dwgid);
                sb.AppendLine("and");
                sb.AppendLine("KEYRI_REV_DEB is not null");
            }

            comm.CommandText = sb.ToString();

            return comm;
        }

        /// <summary>
        /// Every archive and closing statement is placed before the base delete text, because each
        /// one selects from the KEYASS_ITEM row that the delete removes.
        /// </summary>
        protected override DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            var comm = base.BuildDeleteCommand(row);
            var sb = new StringBuilder();

            if (Param.GestionRevision)
            {
                if (Param.GestionGuid && _dwgid != -1)
                {
                    sb.AppendLine(string.Empty);
                    // With revisions on, the current history is closed by a KEYASS_ITEM_REV row
                    // whose end revision is the component's last revision for the row's own
                    // ASS_ID.
                    sb.AppendLine("insert into KEYASS_ITEM_REV");
                    sb.AppendLine("(");
                    sb.AppendLine("KEYRI_ID, ASS_ID, PCE_ID, KEYRI_MAT");
                    sb.AppendLine(", KEYRI_REV_DEB, KEYRI_REV_FIN");
                    sb.AppendLine(", DATC, USR_IDC, DATM, USR_IDM");
                    sb.AppendLine(")");
                    sb.AppendLine("select KEYRI_ID");
                    sb.AppendLine(", ASS_ID");
                    sb.AppendLine(", PCE_ID");
                    sb.AppendLine(", KEYRI_MAT");
                    sb.AppendLine(", KEYRI_REV_DEB");
                    sb.AppendLine(", (select CPS_LAST_REV from SP_GET_COMPONENT_ID(ASS_ID))");
                    sb.AppendLine(",");
                    sb.AppendLine("@CURR_DATE_REV");
                    sb.AppendLine(", @CURR_USER_REV");
                    sb.AppendLine(", @CURR_DATE");
                    sb.AppendLine(", @CURR_USER");
                    sb.AppendLine("from KEYASS_ITEM");
                    sb.AppendLine("Where KEYRI_ID=@KEYRI_ID");
                    sb.AppendLine("and");
                    sb.AppendLine("ASS_ID = " + _dwgid);
                }
                sb.AppendLine(string.Empty);

                // The deleted link is archived with end revision equal to its start revision, and
                // only if it has a start revision.
                sb.AppendLine("insert into KEYASS_ITEM_DEL_REV");
                sb.AppendLine("(");
                sb.AppendLine("KEYRI_ID, ASS_ID, PCE_ID");
                sb.AppendLine(", KEYRI_MAT");
                sb.AppendLine(", KEYRI_REV_DEB");
                sb.AppendLine(", KEYRI_REV_FIN");
                sb.AppendLine(", DATC");
                sb.AppendLine(", USR_IDC");
                sb.AppendLine(", DATM");
                sb.AppendLine(", USR_IDM");
                sb.AppendLine(")");
                sb.AppendLine("select KEYRI_ID, ASS_ID, PCE_ID, KEYRI_MAT, KEYRI_REV_DEB, KEYRI_REV_DEB");
                sb.AppendLine(",");
                sb.AppendLine("@CURR_DATE_REV, @CURR_USER_REV");
                sb.AppendLine(", @CURR_DATE");
                sb.AppendLine(", @CURR_USER");
                sb.AppendLine("from KEYASS_ITEM");
                sb.AppendLine("Where KEYRI_ID = @KEYRI_ID");
                sb.AppendLine("and");
                sb.AppendLine("KEYRI_REV_DEB is not null");
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddInputParameter(comm, "CURR_DATE_REV", "DATC", ((ConnectionFlavorBase)ConnexionManager.PlmMain).dtDateModif, DataRowVersion.Original);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddInputParameter(comm, "CURR_DATE", "DATM", ((ConnectionFlavorBase)ConnexionManager.PlmMain).dtDateModif, DataRowVersion.Original);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddInputParameter(comm, "CURR_USER_REV", "USR_IDC", CurrentUser.ID, DataRowVersion.Original);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddInputParameter(comm, "CURR_USER", "USR_IDM", CurrentUser.ID, DataRowVersion.Original);
            }

            // This archive runs only when revisions are off, so
            // KEYASS_ITEM_DEL_REV gets one row for one link.
            if (!Param.GestionRevision && Param.GestionGuid && _dwgid != -1)
            {
                // The revisions-off archive uses GETDATE() and the row's own USR_IDM rather than
                // parameters, so it needs none of the @CURR_* values.
                sb.AppendLine(string.Empty);
                sb.AppendLine(@"insert into KEYASS_ITEM_DEL_REV (KEYRI_ID, ASS_ID, PCE_ID, KEYRI_REV_DEB, KEYRI_REV_FIN, KEYRI_MAT, DATM, USR_IDM)
                    select KEYRI_ID, ASS_ID, PCE_ID");
                sb.AppendLine(",");
                sb.AppendLine("KEYRI_REV_DEB");
                sb.AppendLine(",");
                sb.AppendLine("KEYRI_REV_DEB");
                sb.AppendLine(", KEYRI_MAT");
                sb.AppendLine(", GETDATE()");
                sb.AppendLine(", USR_IDM");
                sb.AppendLine("from KEYASS_ITEM");
                sb.AppendLine("where KEYRI_ID = @KEYRI_ID");
                sb.AppendLine("and");
                sb.AppendLine("ASS_ID=" + _dwgid);
                sb.AppendLine("and");
                sb.AppendLine("KEYRI_REV_DEB is not null");
            }
            sb.AppendLine(string.Empty);
            // Any history row for this link still open is closed by copying its own KEYRI_REV_DEB
            // into KEYRI_REV_FIN.
            sb.AppendLine("update KEYASS_ITEM_REV");
            sb.AppendLine("set KEYRI_REV_FIN = KEYRI_REV_DEB");
            sb.AppendLine("where KEYRI_REV_FIN is null and KEYRI_ID in");
            sb.AppendLine("(select KEYRI_ID");
            sb.AppendLine("from KEYASS_ITEM");
            sb.AppendLine("Where KEYRI_ID = @KEYRI_ID)");
            sb.AppendLine(string.Empty);
            sb.AppendLine("update KEYASS_ITEM_REV");
            sb.AppendLine("set KEYRI_REV_FIN = KEYRI_REV_DEB");
            sb.AppendLine("where KEYRI_REV_FIN is null and KEYRI_ID in");
            sb.AppendLine("(select KEYRI_ID as ID");
            sb.AppendLine("from KEYASS_ITEM");
            sb.AppendLine("Where KEYRI_ID = @KEYRI_ID and KEYRI_REV_DEB is not null)");
            sb.AppendLine(string.Empty);
            // The base delete runs last, after all statements that still need the row.
            sb.AppendLine(comm.CommandText);

            comm.CommandText = sb.ToString();
            return comm;
        }

        #region DESCRIPTION

        /// <summary>
        /// Declares the in-memory shape: the table name, KEYRI_ID as the sequence-backed id field
        /// and key, the data columns, and the standard audit columns.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "KEYASS_ITEM";
            sChampId = "KEYRI_ID";   // si une sequence est associée sur le champId
            CreateColumn(new[] { "KEYRI_ID", "ASS_ID", "PCE_ID", "KEYRI_MAT" });
            CreateKey(new[] { "KEYRI_ID" });
            CreateStandardColumn(new[] { "USR_IDC", "USR_IDM", "DATC", "DATM" });
        }

        #endregion

        /// <summary>
        /// Saving is routed through the factory, which owns the data adapter.
        /// </summary>
        protected override void GoFactorySave()
        {
            KeyAss_Item_Factory.Save(this);
        }

        /// <summary>
        /// Name constants for the table, its columns and its constraints, so callers can avoid
        /// literal strings.
        /// </summary>
        public static class Description
        {
            #region Public Fields

            public const string Name = "KEYASS_ITEM";

            #endregion

            public static class Fields
            {
                #region Public Fields

                public const string KEYRI_ID = "KEYRI_ID";
                public const string ASS_ID = "ASS_ID";
                public const string PCE_ID = "PCE_ID";
                public const string KEYRI_MAT = "KEYRI_MAT";
                public const string KEYRI_REV = "KEYRI_REV";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
                // Columns of the import staging table (Bridador_KeyAss_Item) that reads through these names.
                public const string BRIDADOR_ID = "BRIDADOR_ID";
                public const string COM_NAM = "COM_NAM";
                public const string ASS_NAM = "ASS_NAM";
                public const string PCE_NAM = "PCE_NAM";
                public const string BOO_ADD = "BOO_ADD";
                public const string KEYAI_GUID_EXT = "KEYAI_GUID_EXT";
                public const string KEYAI_ORD_END = "KEYAI_ORD_END";
                public const string KEYAM_MAT_END = "KEYAM_MAT_END";
                public const string KEYAM_REV_END = "KEYAM_REV_END";

                #endregion
            }

            public static class Keys
            {
                #region Public Fields

                /// <summary>
                /// The constraint name is kept as a constant so code can recognise this key by
                /// name.
                /// </summary>
                public const string FkKeyassItemItPart = "FK_KEYASS_ITEM_IT_PART";

                #endregion
            }
        }
    }
}
