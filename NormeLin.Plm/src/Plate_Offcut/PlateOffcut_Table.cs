/*
 * Typed table of plate offcut rows that declares its database table, key and columns and lazily
 * loads the profile and profile-equality tables on first use. When saved, it first removes the
 * disk files of offcuts deleted since the last save, unless the table or the row asks to keep
 * them, and only then hands itself to PlateOffcut_Factory.Save. UpdateFilter narrows the visible
 * rows to stock or available offcuts. BuildUpdateCommand extends the generated update SQL when the
 * PLO_IS_SUPPR field has changed.
 */
using System.Data;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Linq;
using System.Data.Common;
using System.IO;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Profile;

namespace NormeLin.Plm.Plate_Offcut
{
    public class PlateOffcut_Table : Table<PlateOffcut_Row>
    {
        public bool IgnoreMissingFiles { get; set; }
        public bool KeepFileOnDisk { get; set; }

        ProfileEquality_Table profileEqualityTable;

        /// <summary>
        /// Loaded from ProfileEquality_Factory.GetAll on the first get and cached after that. The
        /// setter lets a caller supply a table instead. Setting it to null makes the next get load
        /// it again.
        /// </summary>
        public ProfileEquality_Table ProfileEqualityTable
        {
            get
            {
                if (profileEqualityTable == null)
                {
                    profileEqualityTable = ProfileEquality_Factory.GetAll();
                }
                return profileEqualityTable;
            }
            set
            {
                profileEqualityTable = value;
            }
        }

        Profile_Table profileTable;
        /// <summary>
        /// Read-only and loaded once from Profile_Factory.GetAll on first access, so every later
        /// read returns that same cached instance.
        /// </summary>
        public Profile_Table ProfileTable
        {
            get
            {
                if (profileTable == null)
                {
                    profileTable = Profile_Factory.GetAll();
                }
                return profileTable;
            }
        }

        public PlateOffcut_Table(SP_DataTable dt) : base(dt)
        {
        }

        public PlateOffcut_Table()
        {
        }

        /// <summary>
        /// Database table name, alias and column names; SetDescription and the filters use these
        /// constants rather than literal strings.
        /// </summary>
        public static class Description
        {
            public const string Name = "PLATE_OFFCUT";
            public const string Alias = "PLO";

            public static class Fields
            {
                public const string PLO_ID = "PLO_ID";
                public const string PLO_NAM = "PLO_NAM";
                public const string PRF_ID = "PRF_ID";
                public const string MAT_COD_ID = "MAT_COD_ID";
                public const string MAT_ID = "MAT_ID";
                public const string TRT_ID = "TRT_ID";
                public const string BAR_ID = "BAR_ID";
                public const string CPY_ID = "CPY_ID";
                public const string PLO_REUSABLE = "PLO_REUSABLE";
                public const string PLO_LEN = "PLO_LEN";
                public const string PLO_WDT = "PLO_WDT";
                public const string PLO_PDS = "PLO_PDS";
                public const string PLO_QTY = "PLO_QTY";
                public const string PLO_USED_QTY = "PLO_USED_QTY";

                public const string PLO_CST = "PLO_CST";
                public const string PLO_GEO = "PLO_GEO";
                public const string PLO_FILE_DAT = "PLO_FILE_DAT";
                public const string PLO_TYPE = "PLO_TYPE";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
            }
            /// <summary>
            /// Columns outside the standard set; SetDescription adds them with CreateColumn instead
            /// of CreateStandardColumn.
            /// </summary>
            public static class AdditionnalFields
            {
                public const string BOO_PB = "BOO_PB";
                public const string NST_LOC = "NST_LOC";
                public const string NST_STR = "NST_STR";
                public const string TRT_NOM = "TRT_NOM";
                public const string NES_BON = "NES_BON";
                public const string BAR_IDT = "BAR_IDT";
                public const string MAT_COD_NAM = "MAT_COD_NAM";
                public const string MAT_NAM = "MAT_NAM";

                public const string MAT_ID_CALC = "MAT_ID_CALC";
                public const string STR_ID = "STR_ID";
                public const string LOC_ID = "LOC_ID";
                public const string STOCK_QTY = "STOCK_QTY";
                public const string INV_QTY = "INV_QTY";
                public const string TRK_NAM = "TRK_NAM";

            }
        };

        /// <summary>
        /// Columns that only some of the factory's queries select (AdjustColumns); each is the column of its own name.
        /// </summary>
        public static class Col
        {
            /// <summary>
            /// Holds nothing but the column name given to the constructor.
            /// </summary>
            public sealed class Column
            {
                public Column(string name) { Name = name; }
                public string Name { get; }
            }
            public static readonly Column PLO_CZE_MACH_GROUP = new Column("PLO_CZE_MACH_GROUP");
            public static readonly Column PLO_FILE_DAT = new Column("PLO_FILE_DAT");
            public static readonly Column PLO_FROM_LENGTH = new Column("PLO_FROM_LENGTH");
            public static readonly Column PLO_FROM_PL_ID = new Column("PLO_FROM_PL_ID");
            public static readonly Column PLO_FROM_WIDTH = new Column("PLO_FROM_WIDTH");
            public static readonly Column PLO_INF_OF_ID = new Column("PLO_INF_OF_ID");
            public static readonly Column PLO_INF_OF_NAME = new Column("PLO_INF_OF_NAME");
            public static readonly Column PLO_INF_OF_NOM = new Column("PLO_INF_OF_NOM");
            public static readonly Column PLO_INF_OF_Q = new Column("PLO_INF_OF_Q");
            public static readonly Column PLO_PROGRAM = new Column("PLO_PROGRAM");
            public static readonly Column PLO_SYMBOL_LENGTH = new Column("PLO_SYMBOL_LENGTH");
            public static readonly Column PLO_TEXT_LENGTH = new Column("PLO_TEXT_LENGTH");
        }
        /// <summary>
        /// PLO_ID is both the key column and sChampId. Of the Fields constants, only those listed
        /// in the CreateStandardColumn call are registered here; the AdditionnalFields ones are
        /// added separately.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = Description.Name;
            base.CreateKey(Description.Fields.PLO_ID);
            sChampId = Description.Fields.PLO_ID;

            base.CreateStandardColumn(
                Description.Fields.PLO_NAM,
                Description.Fields.PRF_ID,
            Description.Fields.MAT_COD_ID,
            Description.Fields.MAT_ID,
            Description.Fields.CPY_ID,
            Description.Fields.PLO_REUSABLE,
            Description.Fields.PLO_LEN,
            Description.Fields.PLO_WDT,
            Description.Fields.PLO_QTY,
            Description.Fields.PLO_USED_QTY,
            Description.Fields.PLO_GEO,
            Description.Fields.PLO_TYPE
            );
            base.CreateColumn(
                Description.AdditionnalFields.BOO_PB,
                Description.AdditionnalFields.NST_LOC,
                Description.AdditionnalFields.NST_STR,
                Description.AdditionnalFields.TRT_NOM,
                Description.AdditionnalFields.NES_BON,
                Description.AdditionnalFields.BAR_IDT,
                Description.AdditionnalFields.MAT_COD_NAM,
                Description.AdditionnalFields.MAT_NAM,

                Description.AdditionnalFields.MAT_ID_CALC,
                Description.AdditionnalFields.STR_ID,
                Description.AdditionnalFields.LOC_ID,
                Description.AdditionnalFields.STOCK_QTY,
                Description.AdditionnalFields.INV_QTY,
                Description.AdditionnalFields.TRK_NAM
            );
        }

        /// <summary>
        /// File cleanup must run before PlateOffcut_Factory.Save, because the deleted rows, and the
        /// names read from them, are only still available before the save.
        /// </summary>
        protected override void GoFactorySave()
        {
            // KeepFileOnDisk on the table skips the cleanup for every deleted row; KeepFilesOnDisk
            // on a row skips only that row.
            if (!KeepFileOnDisk)
            {
                // Empty filter and sort with DataViewRowState.Deleted return only the rows marked
                // for deletion that have not been saved yet.
                System.Data.DataRow[] supprBooleans = this.SelectDataRows(string.Empty,
                   string.Empty,
                    DataViewRowState.Deleted);
                
                if (supprBooleans.Any())
                {
                    foreach (System.Data.DataRow dr in supprBooleans)
                    {
                        PlateOffcut_Row macroplateRow = dr.ToSpRow() as PlateOffcut_Row;
                        if (macroplateRow != null && macroplateRow.KeepFilesOnDisk)
                            continue;

                        // A deleted DataRow throws when its current version is read, so the name
                        // is taken from the Original version. Rows with a blank name are skipped
                        // so that no pattern made of "*" alone is built.
                        string file = Convert.ToString(dr[Description.Fields.PLO_NAM, System.Data.DataRowVersion.Original]);
                        if (string.IsNullOrWhiteSpace(file))
                            continue;
                        
                        // Every file whose name starts with the offcut name followed by "." or "_"
                        // is matched, for example "P12" matches "P12.dxf" and "P12_1.geo".
                        string filePtrn = file + "*";
                        // The "*" pattern is too wide on its own: "P12*" also returns "P123.dxf".
                        // The StartsWith checks drop such files and keep only "P12." or "P12_"
                        // prefixes, ignoring case.
                        string[] filesToDelete = System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), filePtrn)
                            .Where(f => Path.GetFileName(f).StartsWith(file + ".", StringComparison.OrdinalIgnoreCase)
                                     || Path.GetFileName(f).StartsWith(file + "_", StringComparison.OrdinalIgnoreCase))
                            .ToArray();
                        for (int i = 0; i < filesToDelete.Length; i++)
                        {
                            string currentFileToDelete = filesToDelete[i];
                            // A file that cannot be deleted is logged with its full path, and the
                            // loop goes on with the remaining files instead of stopping the save.
                            if (!SolrozoHelper.TryDeleteFile(currentFileToDelete))
                                Log.WriteLog(LogEventType.AccessDenied, global::lm.iwe(765499) + currentFileToDelete);
                        }
                    }
                }
            }
            
            PlateOffcut_Factory.Save(this);
        }

        /// <summary>
        /// Builds at most two conditions and joins them with " AND ". When showScrap is true and
        /// showAvalaibleOnly is false, the filter stays empty and all rows are shown.
        /// </summary>
        public void UpdateFilter(bool showScrap, bool showAvalaibleOnly)
        {
            string filter = "";
            
            //ne montrer que les pièces qui sont en stock
            if (!showScrap)
                filter = string.Format(global::lm.iwe(806788), Description.AdditionnalFields.INV_QTY);

            if (showAvalaibleOnly)
            {
                if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                // Filled with PLO_QTY and PLO_USED_QTY, in that order. For example, showScrap
                // false and showAvalaibleOnly true give "<stock condition> AND <quantity
                // condition>".
                filter += string.Format(global::lm.iwe(807622), Description.Fields.PLO_QTY, Description.Fields.PLO_USED_QTY);
            }

            this.Filter = filter;
        }


        /// <summary>
        /// Starts from the base update command and changes it only for PlateOffcut_Row rows whose
        /// PLO_IS_SUPPR field was updated. Every other row gets the base command unchanged.
        /// </summary>
        protected override DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            DbCommand command = base.BuildUpdateCommand(row);
            PlateOffcut_Row macroplate = row.Row as PlateOffcut_Row;
            if (macroplate != null)
            {
                if (IsFieldUpdate(row, "PLO_IS_SUPPR"))
                {
                    string originalCommand = command.CommandText;
                    // The extra text is appended after the original command text and followed by a
                    // newline, so it runs in the same command after the base UPDATE.
                    command.CommandText = originalCommand + global::lm.iwe(807752) + Environment.NewLine;
                }
            }
            return command;
        }
    }

}
