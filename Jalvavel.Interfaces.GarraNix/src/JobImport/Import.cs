/*
 * Imports nesting jobs from delimited text files into the production database. Each row is either
 * a bar row or a part row, and each part row attaches to the bar row above it. BgwImportDoWork
 * handles each file in turn: it reads the rows into memory, sorts the bars, and looks up profiles,
 * materials, workstations, projects and parts. It then builds one fabrication job with its
 * nestings, stock, bars, details and items, and saves them in one pass. When a part's first
 * comment names an exit workstation, a second pass moves that part's exit-tooling processings onto
 * it. InitializeTables must run before each file's rows are built.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Xls;
using NormeLin;
using NormeLin.Base.Language;
using NormeLin.Base.Link;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Part;
using NormeLin.Plm.Production;
using NormeLin.Plm.Selection;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Data.Link.Exceptions;
using VelviLor;
using Jalvavel.Processes;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.GarraNix.JobImport {
    /// <summary>
    /// Runs on the background worker inherited from BgwImportDoWork's base class, and exposes
    /// options that can be edited, serialized and reapplied before a run.
    /// </summary>
    public class Import : BackgroundImport, IFabricationJobImport {
        public override bool HasOptions { get { return true; } }

        public override string Name { get { return Traduction.LangLib.ProcTxt(29442); } }

        public override bool SingleFile { get { return false; } }

        /// <summary>
        /// Loaded once per instance and then reused by every file in the run, because
        /// InitializeTables never resets it.
        /// </summary>
        private Material_Table MaterialTable {
            get {
                if (materialTable == null) {
                    materialTable = Material_Factory.GetAll(null);
                }

                return materialTable;
            }
        }

        /// <summary>
        /// Cached the same way as MaterialTable; profile names are matched against this table with
        /// a LIKE filter.
        /// </summary>
        private Profile_Table ProfileTable {
            get {
                if (profileTable == null) {
                    profileTable = Profile_Factory.GetAll(null);
                }

                return profileTable;
            }
        }

        public override bool LookInSubFolders { get { return false; } }

        #region ATTRIBUTS

        /// <summary>
        /// The tooling looked up by name in InitializeTables; its id selects the exit workstations
        /// and the processings that get reassigned.
        /// </summary>
        private const string exitToolingName = "EXIT";

        private FeatureInfo softProtect;
        private bool readOnly;

        /// <summary>
        /// Replaced by SetOptions and DeserializeOptions; GetFileFilter allows it to be null, but
        /// the import reads it without a check.
        /// </summary>
        private ImportOptions options;
        private SP_Database spDatabase;
        /// <summary>
        /// Raised by SpDatabaseOnSaveError and cleared by InitializeTables, so it reflects only the
        /// current file's save.
        /// </summary>
        private bool spDatabaseInError;

        private Profile_Table profileTable;
        private Material_Table materialTable;
        private Fabjob_Table fabjobTable;
        private Fabdet_Table fabdetTable;
        private Nesting_Table nestingTable;
        private Nestdet_Table nestdetTable;
        private NestItem_Table nestItemTable;
        private NestBar_Table nestBarTable;
        private Neststk_Table neststkTable;
        private Project_Table projectTable;
        private Ws_Table wsTable;
        /// <summary>
        /// Workstations tied to the exit tooling, which IsExitWs searches by name.
        /// </summary>
        private Ws_Table exitWsTable;
        /// <summary>
        /// The company's nestings loaded before the import, used to refuse a nesting number that is
        /// already taken.
        /// </summary>
        private Nesting_Table existingNestingTable;
        private Tooling_Table toolingTable;
        private WsParamGetter wsParamGetter;

        /// <summary>
        /// Stays -1 until InitializeTables finds the exit tooling; a value of zero or less stops
        /// the file.
        /// </summary>
        private int exitToolingId = -1;

        /// <summary>
        /// Per-project caches keyed by project id; they are filled on demand and kept for the life
        /// of the instance, across files.
        /// </summary>
        private Dictionary<int, Part_Table> dicParts;
        private Dictionary<int, KeyAss_Table> dicKeyAss;
        private Dictionary<int, KeyDwg_Table> dicKeyDwg;

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// softProtect is set only when the manager is initialized; otherwise it stays null and
        /// CheckLicense always returns false.
        /// </summary>
        public Import() {
            if (Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];

            options = new ImportOptions();
        }

        #endregion

        #region METHODES

        /// <summary>
        /// Marks the save as failed and rethrows the exception carried by the event, so Save fails
        /// and the per-file catch logs it.
        /// </summary>
        private void SpDatabaseOnSaveError(object sender, NormeLinBaseSaveErrorEventArgs e) {
            spDatabaseInError = true;
            throw e.Exception;
        }

        /// <summary>
        /// Runs for each row that is inserted. For nesting rows, it queues a command built from the
        /// row's NES_ID at insert time into spDatabase.dbcExecAfterLastTable.
        /// </summary>
        private void NestingTableOnAfterInsertRowInDatabase(object sender, SPRowInsertInDatabaseEventArgs e) {
            var nestingRow = e.Row as Nesting_Row;
            if (nestingRow != null) {
                DbCommand cmd0 = NestItem_Factory.GetCommandForAcceptOrderModificationForNesting(new List<int> { Convert.ToInt32(nestingRow.NES_ID) }, null);
                spDatabase.dbcExecAfterLastTable.Add(cmd0);

                return;
            }
        }

        /// <summary>
        /// Picks one of three translated filter texts: the first only when the format is xlsx, the
        /// second for any other format, and the third when there are no options.
        /// </summary>
        public override string GetFileFilter() {
            if (options != null) {
                Core.Base.Enums.GarraNixImportFileFormat format = options.Format;
                if (format != Core.Base.Enums.GarraNixImportFileFormat.x_ls && format == Core.Base.Enums.GarraNixImportFileFormat.xlsx)
                    return Traduction.LangLib.ProcTxt(30716);
                else
                    return Traduction.LangLib.ProcTxt(30691);
            } else
                return Traduction.LangLib.ProcTxt(30693);
        }

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e) {
            // Each file's errors become log messages instead of stopping the run, so logging is
            // turned on before any file is read.
            bgwImport.LogEnabled = true;

            // With no valid license, nothing is read at all.
            if (!CheckLicense())
                throw new ProtectException();

            // Each file is handled on its own: an exception in one file is logged in the catch
            // below, and the loop moves on to the next file.
            for (int i = 0; i < filePath.Length; ++i) {
                // A cancel between files returns at once; files already done stay saved.
                if (bgwImport.CancellationPending) {
                    e.Cancel = true;
                    return;
                }

                var fileName = Path.GetFileName(filePath[i]);

                var xlsFile = new SpWorkBook();

                try {
                    // The extension is upper-cased and compared with two translated texts; any
                    // other extension throws, and the catch logs that message.
                    var ext = Path.GetExtension(filePath[i]).ToUpper();
                    if (ext == Traduction.LangLib.ProcTxt(30653) || ext == Traduction.LangLib.ProcTxt(30638)) {
                        // char.Parse throws unless the separator option is exactly one character,
                        // so a wrong separator fails this file only.
                        xlsFile.CSVSeparator = char.Parse(options.CSVSeparator);
                        xlsFile.readCSV(filePath[i]);
                    } else
                        throw new Exception(Traduction.LangLib.ProcTxt(30293));

                    // A file with no sheets is skipped here, but it can still be moved or deleted
                    // below.
                    if (xlsFile.NumSheets > 0) {
                        var userId = LinkRow.GetUserId();

                        // Gives the file a fresh database context, new empty tables and a new
                        // parameter reader, and throws if the exit tooling is missing.
                        InitializeTables();

                        Fabjob_Row fabjobRow = null;
                        // Holds (project id, part id, exit workstation id) for each part whose
                        // comment names an exit workstation; it stays null when no part does.
                        List<Tuple<int, int, int>> listOneOfReferences = null;
                        // Counts the bar rows plus the attached part rows read, and serves as the
                        // progress total later.
                        int nbImport = 0;

                        var listOfBarEntities = new List<BarEntity>();
                        BarEntity lastBarEntity = null;

                        // Rows run from the configured start row to the last row, inclusive. Blank
                        // type cells are ignored.
                        for (int rowIndex = options.StartRowIndex; rowIndex <= xlsFile.LastRow; rowIndex++) {
                            if (bgwImport.CancellationPending) {
                                e.Cancel = true;
                                return;
                            }

                            // The type cell decides the row kind: one keyword starts a bar,
                            // another adds a part to the latest bar, and any other text is logged.
                            var cellType = xlsFile.readText(rowIndex, options.BarEntityColumnIndex);
                            if (!String.IsNullOrWhiteSpace(cellType)) {
                                if (cellType == Traduction.LangLib.ProcTxt(30266)) {
                                    // The nesting and bar numbers are read as numbers, the rest as
                                    // text. SP, SC, SRS and SL default to -1, which later means no
                                    // value was given.
                                    lastBarEntity = new BarEntity {
                                        NestingNumber = xlsFile.readNumber(rowIndex, options.NestingNumberColumnIndex).ToInt32(),
                                        BarNumber = xlsFile.readNumber(rowIndex, options.BarNumberColumnIndex).ToInt32(),
                                        ProfileName = xlsFile.readText(rowIndex, options.ProfileNameColumnIndex),
                                        MaterialName = xlsFile.readText(rowIndex, options.MaterialNameColumnIndex),
                                        Machine = xlsFile.readText(rowIndex, options.MachineColumnIndex),
                                        Length = xlsFile.readText(rowIndex, options.LengthColumnIndex).ToDouble(),
                                        Rotation = xlsFile.readText(rowIndex, options.RotationColumnIndex),
                                        Scrap = xlsFile.readText(rowIndex, options.ScrapColumnIndex).ToDouble(),
                                        SP = xlsFile.readText(rowIndex, options.SPColumnIndex).ToDouble(defautValue: -1),
                                        SC = xlsFile.readText(rowIndex, options.SCColumnIndex).ToDouble(defautValue: -1),
                                        SRS = xlsFile.readText(rowIndex, options.SRSColumnIndex).ToDouble(defautValue: -1),
                                        SL = xlsFile.readText(rowIndex, options.SLColumnIndex).ToDouble(defautValue: -1),
                                        Quantity = xlsFile.readText(rowIndex, options.QuantityColumnIndex).ToInt32()
                                    };

                                    listOfBarEntities.Add(lastBarEntity);
                                    ++nbImport;
                                    continue;
                                } else if (cellType == Traduction.LangLib.ProcTxt(30270)) {
                                    // A part row before any bar row has nothing to attach to, so
                                    // it is logged and dropped.
                                    if (lastBarEntity == null)
                                        bgwImport.AddLogMessage(new ElementImportException(cellType, Traduction.LangLib.ProcTxt(30258)));
                                    else {
                                        var partEntity = new PartEntity {
                                            ProjectName = xlsFile.readText(rowIndex, options.ProjectColumnIndex),
                                            PartName = xlsFile.readText(rowIndex, options.PartNameColumnIndex),
                                            Length = xlsFile.readText(rowIndex, options.PartLengthColumnIndex).ToDouble(),
                                            Rotation = xlsFile.readText(rowIndex, options.PartRotationColumnIndex),
                                            Quantity = xlsFile.readText(rowIndex, options.PartQuantityColumnIndex).ToInt32()
                                        };

                                        lastBarEntity.PartEntities.Add(partEntity);
                                        ++nbImport;
                                    }
                                    // Skips the log call below, which is only for unknown type
                                    // keywords.
                                    continue;
                                } else
                                    bgwImport.AddLogMessage(new ElementImportException(cellType, Traduction.LangLib.ProcTxt(30243)));
                            }
                        }

                        if (listOfBarEntities.Count > 0) {
                            int nb = 1;

                            // Sorting by nesting number and then bar number groups all bars of one
                            // nesting together. For example, (2,1), (1,2), (1,1) becomes (1,1),
                            // (1,2), (2,1), which gives two nestings in the loop below.
                            listOfBarEntities.Sort((be1, be2) => {
                                int retour = be1.NestingNumber.CompareTo(be2.NestingNumber);
                                if (retour == 0)
                                    retour = be1.BarNumber.CompareTo(be2.BarNumber);

                                return retour;
                            });

                            // currentBarEntity remembers the first bar of the running nesting
                            // group; nestingRow is the group's row, which each bar's stock, bar
                            // and detail rows point to.
                            BarEntity currentBarEntity = null;
                            Nesting_Row nestingRow = null;

                            foreach (BarEntity barEntity in listOfBarEntities) {
                                Profile_Row profileRow = null;
                                // The lookup needs exactly one profile with that name after
                                // escaping. A missing or ambiguous name drops the whole bar
                                // together with its parts.
                                DataRow[] profileRows = ProfileTable.SelectDataRows(string.Format("PRF_NAM LIKE '{0}'", barEntity.ProfileName.StringToRowFilter()));
                                if (profileRows.Length == 1)
                                    profileRow = profileRows[0].ToSpRow<Profile_Row>();
                                else {
                                    bgwImport.AddLogMessage(new ElementImportException(barEntity.ProfileName, Traduction.LangLib.ProcTxt(30431)));
                                    continue;
                                }

                                Material_Row materialRow = null;
                                // Materials follow the same exactly-one rule as profiles.
                                DataRow[] materialRows = MaterialTable.SelectDataRows(string.Format("MAT_NAM LIKE '{0}'", barEntity.MaterialName.StringToRowFilter()));
                                if (materialRows.Length == 1)
                                    materialRow = materialRows[0].ToSpRow<Material_Row>();
                                else {
                                    bgwImport.AddLogMessage(new ElementImportException(barEntity.MaterialName, Traduction.LangLib.ProcTxt(30368)));
                                    continue;
                                }

                                Ws_Row wsRow = null;
                                // A blank machine falls back to a translated default name. The
                                // workstation is looked up only when the resulting name is not
                                // blank, and it must then match exactly one row.
                                var machine = barEntity.Machine;
                                if (String.IsNullOrWhiteSpace(machine))
                                    machine = Traduction.LangLib.ProcTxt(30024);

                                if (!String.IsNullOrWhiteSpace(machine)) {
                                    DataRow[] wsRows = wsTable.SelectDataRows(string.Format("WS_NAM LIKE '{0}'", machine.StringToRowFilter()));
                                    if (wsRows.Length == 1)
                                        wsRow = wsRows[0].ToSpRow<Ws_Row>();
                                    else {
                                        bgwImport.AddLogMessage(new ElementImportException(machine, Traduction.LangLib.ProcTxt(30014)));
                                        continue;
                                    }
                                }

                                // A new nesting starts only when the nesting number changes, which
                                // relies on the sort above.
                                if (currentBarEntity == null || currentBarEntity.NestingNumber != barEntity.NestingNumber) {
                                    string filterNames = string.Format("NES_NAM LIKE '{0}'", barEntity.NestingNumber);
                                    // A nesting number that matches exactly one existing nesting
                                    // is logged and this bar is skipped.
                                    if ((existingNestingTable.SelectDataRows(filterNames)).Length == 1) {
                                        bgwImport.AddLogMessage(new ElementImportException(filterNames, Traduction.LangLib.ProcTxt(29952)));
                                        continue;
                                    }

                                    // The fabrication job is created once per file, when the first
                                    // new nesting appears, so a file whose bars all fail the
                                    // lookups creates no job.
                                    if (fabjobRow == null) {
                                        fabjobRow = new Fabjob_Row(fabjobTable.GetTable());
                                        // GetNextSelectionId saves a selection row at once, so
                                        // every job created here uses up one selection id, even if
                                        // the later save fails.
                                        fabjobRow.MEF_NAM = Traduction.LangLib.ProcTxt(30178) + GetNextSelectionId();
                                        fabjobRow.MEF_USI = 1;
                                        fabjobRow.CPY_ID = CurrentCompany.ID;
                                        fabjobRow.MEF_CHK_PROD = 2;
                                        fabjobRow.USR_IDC = userId;
                                        fabjobRow.USR_IDM = userId;
                                        fabjobTable.NewRow(fabjobRow);

                                        // Each job also gets a default nesting row with NES_BON
                                        // null, NES_TYP 0 and NES_STA 0. The imported nestings
                                        // below use NES_TYP 1 and NES_STA 40.
                                        var defaultNestingRow = new Nesting_Row(nestingTable.GetTable());
                                        defaultNestingRow.MEF_ID = fabjobRow.MEF_ID;
                                        defaultNestingRow.NES_BON = DBNull.Value;
                                        defaultNestingRow.NES_TYP = 0;
                                        defaultNestingRow.NES_STA = 0;
                                        defaultNestingRow.USR_IDC = userId;
                                        defaultNestingRow.USR_IDM = userId;
                                        nestingTable.NewRow(defaultNestingRow);
                                    }

                                    nestingRow = new Nesting_Row(nestingTable.GetTable());
                                    nestingRow.NES_BON = barEntity.NestingNumber;
                                    nestingRow.NES_TYP = 1;
                                    nestingRow.NES_STA = 40;
                                    nestingRow.MEF_ID = fabjobRow.MEF_ID;
                                    nestingRow.USR_IDC = userId;
                                    nestingRow.USR_IDM = userId;
                                    nestingTable.NewRow(nestingRow);

                                    currentBarEntity = barEntity;
                                }

                                Neststk_Row neststkRow = null;

                                NestBar_Row nestBarRow = null;

                                // Together with the call at the end of the part loop, nb moves
                                // once per bar and once per part, so it tracks nbImport. For
                                // example, 1 bar with 3 parts gives 25, 50, 75 and 100 percent.
                                ReportProgress(nb++, nbImport, barEntity.NestingNumber + Traduction.LangLib.ProcTxt(30166) + barEntity.BarNumber);

                                // Position of the part on the bar, starting at 1; skipped parts do
                                // not use up a position.
                                int nbItem = 1;

                                foreach (PartEntity pe in barEntity.PartEntities) {
                                    int pceId;
                                    int assId;
                                    int dwgId;

                                    var projectId = -1;
                                    // A part whose project name is not found is logged and
                                    // skipped, but the rest of the bar goes on.
                                    Project_Row projectRow = projectTable.FindName(pe.ProjectName);
                                    if (projectRow != null)
                                        projectId = projectRow.COM_ID.ToInt32();
                                    else {
                                        bgwImport.AddLogMessage(new ElementImportException(pe.ProjectName, Traduction.LangLib.ProcTxt(30137)));
                                        continue;
                                    }

                                    // The assembly and drawing ids fall back to 0 when no key row
                                    // exists, and a 0 id is stored as it is.
                                    Part_Row partRow = GetPartRow(projectId, pe.PartName);
                                    if (partRow == null) {
                                        bgwImport.AddLogMessage(new ElementImportException(pe.PartName, Traduction.LangLib.ProcTxt(30111)));
                                        continue;
                                    } else {
                                        pceId = partRow.PCE_ID.ToInt32();
                                        assId = GetAssId(projectId, pceId);
                                        dwgId = GetDwgId(projectId, assId);
                                    }

                                    // The stock and bar rows are made when the bar's first valid
                                    // part is found, so a bar with no valid parts leaves no stock
                                    // or bar rows.
                                    if (nestBarRow == null) {
                                        neststkRow = new Neststk_Row(neststkTable.GetTable());
                                        neststkRow.NES_ID = nestingRow.NES_ID;
                                        neststkRow.PRF_ID = profileRow.PRF_ID;
                                        neststkRow.MAT_ID = materialRow.MAT_ID;
                                        neststkRow.NST_LEN = barEntity.Length;
                                        neststkRow.NST_TYP = 2;
                                        neststkRow.NST_QTY = barEntity.Quantity;
                                        neststkTable.NewRow(neststkRow);

                                        nestBarRow = new NestBar_Row(nestBarTable.GetTable());
                                        nestBarRow.NES_ID = nestingRow.NES_ID;
                                        nestBarRow.NST_ID = neststkRow.NST_ID;
                                        nestBarRow.BAR_IDT = barEntity.BarNumber;
                                        nestBarRow.BAR_CHU = barEntity.Scrap;
                                        // The bar's rotation text is lower-cased and compared with
                                        // a translated keyword; a match sets BAR_R90 to 1, and
                                        // anything else leaves it unset.
                                        if (barEntity.Rotation.ToLowerInvariant() == Traduction.LangLib.ProcTxt(29822))
                                            nestBarRow.BAR_R90 = 1;
                                        nestBarRow.WS_ID = wsRow.WS_ID;
                                        // A scrap of 0, including an empty or unreadable scrap
                                        // cell, flags the bar for recalculation.
                                        if (barEntity.Scrap == 0)
                                            nestBarRow.BAR_NEED_RECALC = 1;

                                        // A negative value (the -1 default when the cell is empty
                                        // or unreadable) means the workstation's own parameter
                                        // from wsParamGetter is used instead.
                                        if (barEntity.SL >= 0)
                                            nestBarRow.BAR_SL = barEntity.SL;
                                        else
                                            nestBarRow.BAR_SL = wsParamGetter.GetSLValue(wsRow.WS_ID.ToInt32());
                                        if (barEntity.SP >= 0)
                                            nestBarRow.BAR_SP = barEntity.SP;
                                        else
                                            nestBarRow.BAR_SP = wsParamGetter.GetSPValue(wsRow.WS_ID.ToInt32());
                                        if (barEntity.SC >= 0)
                                            nestBarRow.BAR_SC = barEntity.SC;
                                        else
                                            nestBarRow.BAR_SC = wsParamGetter.GetSCValue(wsRow.WS_ID.ToInt32());
                                        if (barEntity.SRS >= 0)
                                            nestBarRow.BAR_SRS = barEntity.SRS;
                                        else
                                            nestBarRow.BAR_SRS = wsParamGetter.GetSRSValue(wsRow.WS_ID.ToInt32());

                                        // Any one value given in the file sets BAR_FORC_PRM to 2,
                                        // even if the other values came from the workstation.
                                        if (barEntity.SL >= 0 || barEntity.SP >= 0 || barEntity.SC >= 0 || barEntity.SRS >= 0)
                                            nestBarRow.BAR_FORC_PRM = 2;

                                        nestBarTable.NewRow(nestBarRow);
                                    }

                                    // Fabrication details are shared within the job by drawing,
                                    // assembly and part id. For example, the same part with 2 on
                                    // one bar and 3 on another gives one detail with LMF_QTY 5.
                                    Fabdet_Row fabdetRow = fabdetTable.ToList().Find(new Predicate<Fabdet_Row>(fd => fd.DWG_ID.ToInt32() == dwgId && fd.ASS_ID.ToInt32() == assId && fd.PCE_ID.ToInt32() == pceId));

                                    if (fabdetRow == null) {
                                        fabdetRow = new Fabdet_Row(fabdetTable.GetTable());
                                        fabdetRow.MEF_ID = fabjobRow.MEF_ID;
                                        fabdetRow.DWG_ID = dwgId;
                                        fabdetRow.ASS_ID = assId;
                                        fabdetRow.PCE_ID = pceId;
                                        fabdetRow.LMF_QTY = pe.Quantity;
                                        fabdetRow.USR_IDC = userId;
                                        fabdetRow.USR_IDM = userId;
                                        fabdetTable.NewRow(fabdetRow);
                                    } else
                                        fabdetRow.LMF_QTY = fabdetRow.LMF_QTY.ToInt32() + pe.Quantity;

                                    // Unlike the fabrication detail, a nesting detail and an item
                                    // are added for each part row, even when the part repeats.
                                    var nestDetRow = new Nestdet_Row(nestdetTable.GetTable());
                                    nestDetRow.NES_ID = nestingRow.NES_ID;
                                    nestDetRow.WS_ID = wsRow.WS_ID;
                                    nestDetRow.DWG_ID = dwgId;
                                    nestDetRow.ASS_ID = assId;
                                    nestDetRow.PCE_ID = pceId;
                                    nestDetRow.NED_QTY = pe.Quantity;
                                    nestDetRow.USR_IDC = userId;
                                    nestDetRow.USR_IDM = userId;
                                    nestdetTable.NewRow(nestDetRow);

                                    var nestItemRow = new NestItem_Row(nestItemTable.GetTable());
                                    nestItemRow.NED_ID = nestDetRow.NED_ID;
                                    nestItemRow.BAR_ID = nestBarRow.BAR_ID;
                                    nestItemRow.ITM_QTY = pe.Quantity;
                                    nestItemRow.ITM_ORD = nbItem;

                                    // The part rotation is upper-cased and matched against three
                                    // translated keywords, which map to ITM_RET 1, 2 and 3; no
                                    // match gives 0.
                                    var rotation = pe.Rotation.ToUpper();
                                    if (rotation == Traduction.LangLib.ProcTxt(29820))
                                        nestItemRow.ITM_RET = 1;
                                    else if (rotation == Traduction.LangLib.ProcTxt(29810))
                                        nestItemRow.ITM_RET = 2;
                                    else if (rotation == Traduction.LangLib.ProcTxt(29808))
                                        nestItemRow.ITM_RET = 3;
                                    else
                                        nestItemRow.ITM_RET = 0;

                                    nestItemTable.NewRow(nestItemRow);

                                    #region Traitment exit

                                    var pceCmt1 = Convert.ToString(partRow.PCE_CMT1);
                                    var pceCmt1Ws = -1;

                                    // The part's first comment is matched as a substring of the
                                    // exit workstation names. Exactly one match, with a positive
                                    // id, records the part for the exit pass.
                                    if (!String.IsNullOrWhiteSpace(pceCmt1) && IsExitWs(pceCmt1, out pceCmt1Ws) && pceCmt1Ws > 0) {
                                        if (listOneOfReferences == null)
                                            listOneOfReferences = new List<Tuple<int, int, int>>();
                                        listOneOfReferences.Add(Tuple.Create(projectId, pceId, pceCmt1Ws));
                                    }

                                    #endregion

                                    ++nbItem;

                                    ReportProgress(nb++, nbImport, barEntity.NestingNumber + Traduction.LangLib.ProcTxt(30166) + pe.PartName);
                                }
                            }
                        }

                        // The current user id is swapped for the import user id only while saving,
                        // and the finally block restores it even when Save throws.
                        var sauvegardedCoId = CurrentUser.ID;
                        try {
                            CurrentUser.ID = userId.ToInt32(sauvegardedCoId);
                            spDatabase.Save();
                        } finally {
                            CurrentUser.ID = sauvegardedCoId;
                        }

                        // SpDatabaseOnSaveError sets this flag and rethrows, so a failed save
                        // skips the exit workstation step. The flag is reset for each file when
                        // its tables are initialized.
                        if (!spDatabaseInError) {
                            // The exit pass runs only after a good save and only when some part
                            // named an exit workstation. It reuses the same database context after
                            // clearing it.
                            if (listOneOfReferences != null && listOneOfReferences.Count > 0) {
                                spDatabase.Clear();
                                spDatabase.DataSetMode = true;
                                // The production manager is built on the job id saved above. Load
                                // must come before InitDefaultPathProcessingForMef, so that the
                                // default processings exist before they are scanned.
                                var productionManager = new ProcessProductionManager(fabjobRow.MEF_ID.ToInt32(), spDatabase, new HanchAutoMarkManager());

                                productionManager.Load();
                                productionManager.InitDefaultPathProcessingForMef();

                                foreach (var row in productionManager.ProcessProductionData.ProcessingTable.ToList()) {
                                    var processEntity = productionManager.ProcessProductionData.ProductionEntityTable.FindPrimaryKey(row.PDE_ID).ProductionEntity;
                                    // Only production entities of type 2 are checked. Their
                                    // PDE_KEY_2 is compared with the part id only, and the first
                                    // recorded tuple for that id gives the workstation.
                                    if (processEntity.PDE_TYP.ToInt32() == 2) {
                                        var match = listOneOfReferences.Find(reference => reference.Item2 == processEntity.PDE_KEY_2.ToInt32());
                                        if (match != null) {
                                            var toolings = productionManager.GetProcessingToolings4Processing(row.PCS_ID.ToInt32(), true).ToList();
                                            foreach (var processingToolingTable in toolings) {
                                                // A processing moves to the exit workstation only if
                                                // one of its toolings is the exit tooling; checking
                                                // stops at the first such tooling.
                                                if (processingToolingTable.TOL_ID.ToInt32() == exitToolingId) {
                                                    row.WS_ID = match.Item3;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                spDatabase.Save();
                            }
                        }
                    }

                    // The backup folder must already exist. A failed move is written to the log
                    // without stopping the file, so the delete below can still run.
                    if (!String.IsNullOrWhiteSpace(options.BackupFolderPath)) {
                        if (Directory.Exists(options.BackupFolderPath)) {
                            try {
                                File.Move(filePath[i], Path.Combine(options.BackupFolderPath, fileName));
                            } catch (Exception ex) {
                                Core.Base.Log.WriteLog(ex, "", Name, false);
                            }
                        }
                    }

                    // When the file was already moved to the backup folder, this path no longer
                    // exists, and File.Delete does not throw for a missing file.
                    if (options != null && options.DeleteImportedFiles)
                        File.Delete(filePath[i]);
                } catch (Exception ex) {
                    bgwImport.AddLogMessage(ex);
                } finally {
                    // Runs on success, on failure and on a cancel return, so each file's workbook
                    // and parameter reader are always released.
                    if (xlsFile != null)
                        xlsFile.Dispose();
                    // The workstation parameter reader is created again for every file and
                    // disposed when that file is done, cancelled or failed.
                    if (wsParamGetter != null)
                        wsParamGetter.Dispose();
                    wsParamGetter = null;
                }

                // Each finished file, even a failed one, reports 100 percent under its name.
                bgwImport.ReportProgress(100, fileName);
            }
        }

        /// <summary>
        /// Turns a step count into a rounded percentage. For example, 2 of 3 gives 66.67, which
        /// rounds to 67. It is called only when at least one bar was read, so nbTotal is never
        /// zero.
        /// </summary>
        private void ReportProgress(int nbToDo, int nbTotal, string msg) {
            int prop = (int)Math.Round((double)nbToDo / nbTotal * 100);
            bgwImport.ReportProgress(prop, msg);
        }

        /// <summary>
        /// Return the first part found with that project id and name.
        /// </summary>
        /// <param name="projectId">Current project</param>
        /// <param name="name">Part name</param>
        private Part_Row GetPartRow(int projectId, string name) {
            if (dicParts == null)
                dicParts = new Dictionary<int, Part_Table>();

            if (!dicParts.ContainsKey(projectId))
                dicParts[projectId] = Part_Factory.GetByProjectId(projectId);

            // The project's parts are fetched once and cached, and later calls search the cached
            // table by name.
            return dicParts[projectId].FindName(projectId, name);
        }

        /// <summary>
        /// Returns the assembly of the part from the project's cached key-assembly table, or 0 when
        /// the part has no assembly row.
        /// </summary>
        private int GetAssId(int projectId, int pceId) {
            if (dicKeyAss == null)
                dicKeyAss = new Dictionary<int, KeyAss_Table>();

            if (!dicKeyAss.ContainsKey(projectId))
                dicKeyAss[projectId] = KeyAss_Factory.GetByComId(projectId);

            KeyAss_Row keyAssRow = dicKeyAss[projectId].FindPceID(pceId);
            if (keyAssRow == null)
                return 0;
            else
                return keyAssRow.ASS_ID.ToInt32();
        }

        /// <summary>
        /// Returns the drawing of the first key-drawing row with that assembly id, or 0 when there
        /// is none; an assembly id of 0 is looked up the same way.
        /// </summary>
        private int GetDwgId(int projectId, int assId) {
            if (dicKeyDwg == null)
                dicKeyDwg = new Dictionary<int, KeyDwg_Table>();

            if (!dicKeyDwg.ContainsKey(projectId))
                dicKeyDwg[projectId] = KeyDwg_Factory.GetByComId(projectId);

            var keyDwgRows = dicKeyDwg[projectId].Select("ASS_ID=" + assId.ToString());
            if (keyDwgRows.Length > 0)
                return keyDwgRows[0].DWG_ID.ToInt32();
            else
                return 0;
        }

        /// <summary>
        /// /save directly new selection
        /// </summary>
        private int GetNextSelectionId() {
            // An empty selection is created and saved on the spot, outside spDatabase, so the
            // returned id exists before the job is saved.
            var selectionTab = Selection_Factory.GetById(-1);
            Selection_Row selRow = new Selection_Row(selectionTab.GetTable());
            selectionTab.NewRow(selRow);
            selectionTab.FactorySave(true);
            return (int)selRow.SLC_ID;
        }

        /// <summary>
        /// Returns true with the workstation id only when exactly one exit workstation with USR_ID
        /// 0 contains the keyword in its name. No match or several matches leave ws at -1.
        /// </summary>
        private bool IsExitWs(string toleratedKeyword, out int ws) {
            ws = -1;

            if (exitWsTable != null) {
                DataRow[] wsRows = exitWsTable.SelectDataRows(string.Format("USR_ID = {0} AND WS_NAM LIKE '%{1}%'", 0, toleratedKeyword.StringToRowFilter()));
                if (wsRows.Length == 1) {
                    ws = wsRows[0]["WS_ID"].ToInt32();
                    return true;
                } else
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Called once per file. It rebuilds the database context and tables and resets the error
        /// flag, and it throws when the exit tooling cannot be found.
        /// </summary>
        private void InitializeTables() {
            #region Initialize Tables

            toolingTable = Tooling_Factory.GetAll();
            // The exit tooling is looked up by name. If it is missing, the check below stops the
            // file before any table is loaded.
            Tooling_Row toolingRow = toolingTable.Find(exitToolingName);
            if (toolingRow != null)
                exitToolingId = toolingRow.TOL_ID.ToInt32(-1);
            if (exitToolingId <= 0)
                throw new Exception(Traduction.TradWord("Outil") + " " + exitToolingName + " " + "non trouvé");

            spDatabase = new SP_Database(null);
            spDatabaseInError = false;

            #region Tables

            {
                // An id of -1 gives empty tables that only receive new rows. Existing nestings,
                // projects and workstations are loaded for the current company.
                fabjobTable = Fabjob_Factory.GetById(-1);
                fabdetTable = Fabdet_Factory.GetById(-1);
                nestingTable = Nesting_Factory.GetById(-1);
                existingNestingTable = Nesting_Factory.GetByCpyId(CurrentCompany.ID, false);
                nestdetTable = Nestdet_Factory.GetById(-1);
                nestItemTable = NestItem_Factory.GetByBarId(-1, null);
                nestBarTable = NestBar_Factory.GetById(-1, false, null);
                neststkTable = Neststk_Factory.GetById(-1);
                projectTable = Project_Factory.GetByCpyId(CurrentCompany.ID, true, null);
                wsTable = Ws_Factory.GetByCpyId(CurrentCompany.ID, false, false, false, false);
                exitWsTable = Ws_Factory.GetByTolId(exitToolingId);
            }

            #endregion

            #region Dependencies

            {
                // Only these seven tables are saved. Projects, workstations, profiles and
                // materials are used for lookups only.
                spDatabase.Add(fabjobTable);
                spDatabase.Add(fabdetTable);
                spDatabase.Add(nestingTable);
                spDatabase.Add(nestdetTable);
                spDatabase.Add(neststkTable);
                spDatabase.Add(nestBarTable);
                spDatabase.Add(nestItemTable);

                // Each link pairs a child table's key column with its parent's column under a
                // named foreign key. Rows made in the import point to their parent's key right
                // after NewRow.
                spDatabase.AddDependency(fabdetTable, new string[] { "MEF_ID" }, fabjobTable, new string[] { "MEF_ID" }, "FK_FABDET_FABJOB");
                spDatabase.AddDependency(nestingTable, new string[] { "MEF_ID" }, fabjobTable, new string[] { "MEF_ID" }, "FK_NESTING_FABJOB");
                spDatabase.AddDependency(nestdetTable, new string[] { "NES_ID" }, nestingTable, new string[] { "NES_ID" }, "FK_NESTDET_NESTING");
                spDatabase.AddDependency(neststkTable, new string[] { "NES_ID" }, nestingTable, new string[] { "NES_ID" }, "FK_NESTSTK_NESTING");
                spDatabase.AddDependency(nestBarTable, new string[] { "NES_ID" }, nestingTable, new string[] { "NES_ID" }, "FK_NESTBAR_NESTING");
                spDatabase.AddDependency(nestBarTable, new string[] { "NST_ID" }, neststkTable, new string[] { "NST_ID" }, "FK_NESTBAR_NESTSTK");
                spDatabase.AddDependency(nestItemTable, new string[] { "NED_ID" }, nestdetTable, new string[] { "NED_ID" }, "FK_NESTITEM_NESTDET");
                spDatabase.AddDependency(nestItemTable, new string[] { "BAR_ID" }, nestBarTable, new string[] { "BAR_ID" }, "FK_NESTITEM_NESTBAR");

                ((Nesting_Table)nestingTable).OnAfterInsertRowInDatabase += NestingTableOnAfterInsertRowInDatabase;
            }

            #endregion

            // Attached to a fresh context for each file, so every save error reaches
            // SpDatabaseOnSaveError exactly once.
            spDatabase.OnSaveError += SpDatabaseOnSaveError;

            // Disposed and cleared in the per-file finally block, so each file gets a new one.
            wsParamGetter = new WsParamGetter();

            #endregion
        }

        #region OPTIONS

        /// <summary>
        /// Showing the options needs a valid license, just as the import does. The form gets the
        /// current options object and the read-only flag from SetReadOnly.
        /// </summary>
        public override DialogResult ShowDialogOptions() {
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult result = DialogResult.None;

            using (FormImportOptionsManager fm = new FormImportOptionsManager(options, readOnly)) {
                fm.Load();
                result = fm.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// A null argument is ignored. An options object of another type throws, and a default unit
        /// setting overrides the unit of the options that were passed in.
        /// </summary>
        public override void SetOptions(Processes.Api.Model.Link.LinkOptions options) {
            if (options != null) {
                var od = options as ImportOptions;
                if (od == null)
                    throw new ArgumentOutOfRangeException();

                this.options = od;

                if (Param.UniteDefaut)
                    this.options.Unit = Param.Unite;
            };
        }

        public override Processes.Api.Model.Link.LinkOptions GetOptions() {
            return options;
        }

        public override string SerializeOptions() {
            return Processes.Api.Link.LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// Bad or mismatched XML yields null from the as-cast, which is replaced by default options
        /// before the default unit rule is applied.
        /// </summary>
        public override void DeserializeOptions(string xml) {
            options = Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (options == null)
                options = new ImportOptions();

            if (Param.UniteDefaut)
                options.Unit = Param.Unite;
        }

        /// <summary>
        /// Valid only when the constructor found the custom-interface feature and that feature
        /// reports it is valid.
        /// </summary>
        public override bool CheckLicense() {
            return softProtect != null && softProtect.IsValid;
        }

        /// <summary>
        /// Only passed to the options form; the import itself does not read it.
        /// </summary>
        public void SetReadOnly(bool value) {
            readOnly = value;
        }

        #endregion

        #endregion
    }
}
