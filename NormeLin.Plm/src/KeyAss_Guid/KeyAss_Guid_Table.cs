/*
 * Describes a PLM data table: the columns, key columns and standard columns it registers, and
 * changes to the SQL its base class generates for inserting and deleting rows. GoFactorySave hands
 * saving to KeyAss_Guid_Factory. BuildInsertCommand adds statements after the generated insert and
 * a six-character output parameter. BuildDeleteCommand places optional statements before the
 * generated delete; which ones depends on the AnyNesting module and the revision setting. The
 * nested Description class holds table, field and foreign-key names as literal constants.
 */
using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Module;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;

namespace NormeLin.Plm.KeyAss_Guid {
    public class KeyAss_Guid_Table : Table<KeyAss_Guid_Row> {
        // The table and column names that the archive script (Archiving/ComArcGenerator) joins on: this table's own
        // name (the id SetDescription reads it by) and its columns, each named as its column.
        public static readonly string TABLE_NAME = lm.iwe(557059);
        public const string COL_V_ARCRP_CD = "V_ARCRP_CD";
        public const string COL_V_ASSEMBLYNAME = "V_ASSEMBLYNAME";
        public const string COL_V_DRAWING_GUID = "V_DRAWING_GUID";
        public const string COL_V_SUBASSEMBLYNAME = "V_SUBASSEMBLYNAME";
        public const string COL_I_SUBASSEMBLYINDEX = "I_SUBASSEMBLYINDEX";
        public const string COL_I_SUBITEMINDEX = "I_SUBITEMINDEX";
        public KeyAss_Guid_Table(SP_DataTable dt) : base(dt) {
        }

        public KeyAss_Guid_Table() {
        }

        /// <summary>
        /// Registers three ordinary columns, two key columns and four standard columns, each passed
        /// as the result of an lm.iwe call.
        /// </summary>
        protected override void SetDescription() {
            this.nomTable = lm.iwe(557059);
            // No single id field is set here; the key comes from the two names passed to CreateKey
            // below.
            this.sChampId = string.Empty;
            this.CreateColumn(new string[]
            {
        lm.iwe(557087),
        lm.iwe(558062),
        lm.iwe(558077)
            });
            this.CreateKey(new string[]
            {
        lm.iwe(558811),
        lm.iwe(558701)
            });
            this.CreateStandardColumn(new string[]
            {
        lm.iwe(558071),
        lm.iwe(558007),
        lm.iwe(558831),
        lm.iwe(558797)
            });
        }

        protected override void GoFactorySave() {
            KeyAss_Guid_Factory.Save(this);
        }

        /// <summary>
        /// Rebuilds the base insert text as a blank line, the generated insert, a blank line, and
        /// then eight more lines in a fixed order, all sent as one command text.
        /// </summary>
        protected override DbCommand BuildInsertCommand(SP_DataRow row) {
            DbCommand insertCommand = base.BuildInsertCommand(row);
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Empty);
            stringBuilder.AppendLine(insertCommand.CommandText);
            stringBuilder.AppendLine(string.Empty);
            // These lines come after the insert, so they run after it within the same batch.
            stringBuilder.AppendLine(lm.iwe(558682));
            stringBuilder.AppendLine(lm.iwe(559156));
            stringBuilder.AppendLine(lm.iwe(558633));
            stringBuilder.AppendLine(lm.iwe(559300));
            stringBuilder.AppendLine(lm.iwe(559348));
            stringBuilder.AppendLine(lm.iwe(560050));
            stringBuilder.AppendLine(lm.iwe(558668));
            stringBuilder.AppendLine(lm.iwe(559288));
            // The cast needs the base to return a SqlCommand; any other DbCommand type throws
            // InvalidCastException here.
            SqlParameter value = ((SqlCommand)insertCommand).CreateParameter();
            value.SqlDbType = SqlDbType.Char;
            value.Size = 6;
            value.ParameterName = lm.iwe(559604);
            // With Output direction, SourceColumn and DataRowVersion.Current set, a DbDataAdapter
            // whose UpdatedRowSource allows output parameters can copy the returned six-character
            // value back into that column of the inserted row.
            value.Direction = ParameterDirection.Output;
            value.SourceColumn = lm.iwe(559341);
            value.SourceVersion = DataRowVersion.Current;
            insertCommand.Parameters.Add(value);
            // Only the text is replaced and the parameter list stays, so the base command's
            // parameters still bind to the generated insert inside the new text.
            insertCommand.CommandText = stringBuilder.ToString();
            return insertCommand;
        }

        /// <summary>
        /// Text goes in front of the generated delete in this order: an optional nesting block,
        /// then an optional revision block, then the delete itself. If the AnyNesting module is
        /// absent and revision management is off, the result is only a blank line followed by the
        /// base text.
        /// </summary>
        protected override DbCommand BuildDeleteCommand(SP_DataRow row) {
            DbCommand deleteCommand = base.BuildDeleteCommand(row);
            StringBuilder stringBuilder = new StringBuilder();
            if (ModuleManager.Manager.HaveModule(Features.AnyNesting))
            {
                stringBuilder.AppendLine(string.Empty);
                // 2.ToString() adds the digit 2 to the end of this line.
                stringBuilder.AppendLine(lm.iwe(560514) + 2.ToString());
                stringBuilder.AppendLine(lm.iwe(560462));
                stringBuilder.AppendLine(lm.iwe(560427));
            }

            // The revision block adds twenty-three lines and four input parameters, all inside
            // this branch, so the parameters exist exactly when this text does.
            if (Core.Base.Param.GestionRevision)
            {
                stringBuilder.AppendLine(string.Empty);
                stringBuilder.AppendLine(lm.iwe(560141));
                stringBuilder.AppendLine(lm.iwe(561053));
                stringBuilder.AppendLine(lm.iwe(560219));
                stringBuilder.AppendLine(lm.iwe(560164));
                stringBuilder.AppendLine(lm.iwe(560438));
                stringBuilder.AppendLine(lm.iwe(560353));
                stringBuilder.AppendLine(lm.iwe(560970));
                stringBuilder.AppendLine(lm.iwe(560937));
                stringBuilder.AppendLine(lm.iwe(561046));
                stringBuilder.AppendLine(lm.iwe(561016));
                stringBuilder.AppendLine(lm.iwe(560300));
                stringBuilder.AppendLine(lm.iwe(560308));
                stringBuilder.AppendLine(lm.iwe(560245));
                stringBuilder.AppendLine(lm.iwe(560204));
                stringBuilder.AppendLine(lm.iwe(560743));
                stringBuilder.AppendLine(lm.iwe(560698));
                stringBuilder.AppendLine(lm.iwe(560827));
                stringBuilder.AppendLine(lm.iwe(560751));
                stringBuilder.AppendLine(lm.iwe(560283));
                stringBuilder.AppendLine(lm.iwe(560255));
                stringBuilder.AppendLine(lm.iwe(560839));
                stringBuilder.AppendLine(lm.iwe(560255));
                stringBuilder.AppendLine(lm.iwe(560901));
                // The first two parameters take ConnexionManager.PlmMain.dtDateModif and the next
                // two take the current user's ID, all read with DataRowVersion.Original.
                ConnexionManager.PlmMain.AddInputParameter(deleteCommand, lm.iwe(560884), lm.iwe(560834), ConnexionManager.PlmMain.dtDateModif, DataRowVersion.Original);
                ConnexionManager.PlmMain.AddInputParameter(deleteCommand, lm.iwe(560320), lm.iwe(560326), ConnexionManager.PlmMain.dtDateModif, DataRowVersion.Original);
                ConnexionManager.PlmMain.AddInputParameter(deleteCommand, lm.iwe(560347), lm.iwe(560340), Core.Base.CurrentUser.ID, DataRowVersion.Original);
                ConnexionManager.PlmMain.AddInputParameter(deleteCommand, lm.iwe(561635), lm.iwe(561660), Core.Base.CurrentUser.ID, DataRowVersion.Original);
            }

            // The generated delete is appended last, so every statement placed before it runs
            // before the row is deleted.
            stringBuilder.AppendLine(string.Empty);
            stringBuilder.AppendLine(deleteCommand.CommandText);
            deleteCommand.CommandText = stringBuilder.ToString();
            return deleteCommand;
        }

        /// <summary>
        /// Holds the table, field and constraint names as compile-time literals, unlike TABLE_NAME,
        /// which is set at run time.
        /// </summary>
        public static class Description {
            public const string Name = "KEYASS_GUID";

            /// <summary>
            /// Lists this table's own fields, KEYRI_ID through USR_IDM, followed by the
            /// staging-table columns.
            /// </summary>
            public static class Fields {
                public const string KEYRI_ID = "KEYRI_ID";

                public const string KEYDI_ID = "KEYDI_ID";

                public const string KEYRG_GUID_INT = "KEYRG_GUID_INT";

                public const string KEYRG_GUID_EXT = "KEYRG_GUID_EXT";

                public const string KEYRG_REV = "KEYRG_REV";

                public const string DATC = "DATC";

                public const string DATM = "DATM";

                public const string USR_IDC = "USR_IDC";

                public const string USR_IDM = "USR_IDM";

                // Columns of the import staging table (Bridador_KeyAss_Guid) that reads through these names.
                public const string BRIDADOR_ID = "BRIDADOR_ID";
                public const string ASS_ID = "ASS_ID";
                public const string COM_NAM = "COM_NAM";
                public const string ASS_NAM = "ASS_NAM";
                public const string ASS_PRI_NAM = "ASS_PRI_NAM";
                public const string BOO_STD = "BOO_STD";
                public const string FAM_NAM_A = "FAM_NAM_A";
                public const string PRO_NAM = "PRO_NAM";
                public const string ROW_NUM = "ROW_NUM";
                public const string LSE_NAM = "LSE_NAM";
                public const string DATE_CHA = "DATE_CHA";
                public const string BOO_ADD = "BOO_ADD";
                public const string BOO_BOLT = "BOO_BOLT";
            }

            public static class Keys {
                public const string FkKeyassGuidItKeyassItem = "FK_KEYASS_GUID_IT_KEYASS_ITEM";

                public const string FkKeyassGuidItKeydwgGuid = "FK_KEYASS_GUID_IT_KEYDWG_GUID";
            }
        }
    }
}
