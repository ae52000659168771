/*
 * Imports stock lines from Excel, OpenXML or CSV spreadsheets into a nesting stock table, running
 * as the DoWork handler of a background worker. ImportOptions holds the column indexes, unit,
 * filters and CSV separator; it is set through SetOptions, DeserializeOptions or the options
 * dialog, and BgwImportDoWork reads it while processing rows. Each row passes a chain of checks
 * (fabrication job, stock type, profile, material, treatment, length, quantity, width); a row
 * failing one of them is recorded as an import error and skipped, and accepted rows collect in one
 * list shared across files. After each file that list is narrowed by project, drawing and
 * location, partly through dialogs. After all files it goes to storage handling when storage rows
 * exist, then to NestkImpToNestDorrevik, and a PostTreatment callback installed with SetDelegate
 * can veto single rows before they are kept.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SmartXLS;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Xls;
using NormeLin;
using NormeLin.Base.Company;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.ProfileEquality;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link.Exceptions;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Interfaces.Plm.NestDorrevik_Import;
using VelviLor;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Interfaces.Stock.Excel.Import
{
    /// <summary>
    /// Link object for spreadsheet stock import. The options, the read-only flag for the options
    /// form and the optional PostTreatment callback are instance state kept between calls, so they
    /// must be set before the background import reads them.
    /// </summary>
    [LinkObjectInfo(1)]
    public class Import : NestDorrevikImport, INestDorrevikImport
    {
        /// <summary>
        /// Passed to the options form in ShowDialogOptions; set through SetReadOnly.
        /// </summary>
        private bool _readOnly;
        /// <summary>
        /// Current import settings. The constructor and DeserializeOptions always leave it
        /// non-null, and SetOptions only replaces it with a non-null ImportOptions.
        /// </summary>
        protected ImportOptions options;
        public override bool HasOptions
        {
            get
            {
                return true;
            }
        }

        public override string Name
        {
            get
            {
                return "Import (XLS, XLSX, CSV)";
            }
        }

        public override bool SingleFile
        {
            get
            {
                return false;
            }
        }

        public override bool LookInSubFolders
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Starts with default ImportOptions and an empty error list and error column list, which
        /// the import adds to as it runs.
        /// </summary>
        public Import()
        {
            options = new ImportOptions();
            impErrors = new SortableBindingList<ImportStockError>();
            impErrorsColumnInfos = new List<ErrorDetailsColumnInfo>();
        }

        /// <summary>
        /// Only the XLSX format narrows the dialog filter to .xlsx; Excel, any other format and a
        /// null options object all give the filter for the three extensions. BgwImportDoWork still
        /// picks its reader by each file's own extension, not by this format.
        /// </summary>
        public override string GetFileFilter()
        {
            if (options != null)
            {
                switch (options.Format)
                {
                    case InterfaceFileFormat.Excel:
                        return "Fichiers Excel|*.xls;*.csv;*.xlsx";
                    case InterfaceFileFormat.XLSX:
                        return "Fichiers Excel OpenXML|*.xlsx";
                    default:
                        return "Fichiers Excel|*.xls;*.csv;*.xlsx";
                }
            }
            return "Fichiers Excel|*.xls;*.csv;*.xlsx";
        }

        /// <summary>
        /// Opens the options form on the current options object, passing the read-only flag, and
        /// returns the dialog result; the form is disposed before returning. With this class's
        /// CheckLicense returning true, the ProtectException branch is not reached.
        /// </summary>
        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense()) throw new ProtectException();
            var dr = DialogResult.None;
            using (var frm = new FormImportOptionsManager(options, _readOnly))
            {
                frm.Load();
                dr = frm.ShowDialog();
            }
            return dr;
        }

        /// <summary>
        /// A null argument is ignored and the current options stay; any other LinkOptions type
        /// raises ArgumentOutOfRangeException. When Param.UniteDefaut is set, the global unit
        /// overrides the unit stored in the options, so lengths and widths are then parsed in that
        /// unit.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var io = options as ImportOptions;
                if (io == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                else
                {
                    this.options = io;
                    if (Param.UniteDefaut)
                        this.options.Unit = Param.Unite;
                }
            }
        }

        public override LinkOptions GetOptions()
        {
            return this.options;
        }

        /// <summary>
        /// Serializes the current options through LinkDllLoader; DeserializeOptions reads the same
        /// text back.
        /// </summary>
        public override string SerializeOptions()
        {
            return Jalvavel.Processes.Api.Link.LinkDllLoader.Serialize(this.options);
        }

        /// <summary>
        /// Rebuilds the options from serialized text. If the result is not an ImportOptions, the as
        /// cast yields null and fresh defaults are used. A StockTypeInfos list whose count differs
        /// from the number of StockType values triggers SetDefaultValues. The global default unit
        /// then overrides the stored unit, as in SetOptions.
        /// </summary>
        public override void DeserializeOptions(string xml)
        {
            this.options = Jalvavel.Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (this.options == null)
            {
                this.options = new ImportOptions();
            }
            if (this.options.StockTypeInfos.Count != Enum.GetValues(typeof(StockType)).Length)
            {
                this.options.SetDefaultValues();
            }
            if (Param.UniteDefaut)
                this.options.Unit = Param.Unite;
        }

        /// <summary>
        /// Vérifie si le lanceur est licencé
        /// </summary>
        /// <returns>true si lanceur licencié</returns>
        public override bool CheckLicense()
        {
            return true;
        }

        /// <summary>
        /// Controls whether the options form opens read-only.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            _readOnly = value;
        }

        /// <summary>
        /// Callback signature for per-row post-processing: it receives the built import row, the
        /// project table (null when no project column is configured) and the set of project names
        /// matched so far, and returns false to drop the row.
        /// </summary>
        public delegate bool PostTreatment(NestDorrevikImp nestDorrevikImp, Project_Table projectTable, HashSet<string> bradavanProjectName);

        /// <summary>
        /// Null unless SetDelegate was called; BgwImportDoWork skips the call when it is null.
        /// </summary>
        private PostTreatment PostTreatmentFunc;

        public void SetDelegate(PostTreatment postTreatmentParam)
        {
            PostTreatmentFunc = postTreatmentParam;
        }

        /// <summary>
        /// Links an import row to a project found by name or contract. It returns true on a match
        /// and gives the upper-case project name through assignedProjectName. Nothing changes when
        /// the row is null, the name is blank or the table is null or empty; it then returns false
        /// with a null name. With FilterByContract, the name is matched case-insensitively against
        /// CNT_NAM, and the project's COM_ID must also appear in nestDetTable. Otherwise the lookup
        /// is FindPrimaryKey on COM_NAM, the key set by BgwImportDoWork.
        /// </summary>
        public bool SetProjectId(NestDorrevikImp nestDorrevikImp, string projectOrContractName, Project_Table projectTable, out string assignedProjectName)
        {
            bool retValue = false;
            assignedProjectName = null;
            if (nestDorrevikImp != null)
            {
                if (!String.IsNullOrWhiteSpace(projectOrContractName))
                {
                    if (projectTable != null && projectTable.Count > 0)
                    {
                        Project_Row projectRow = null;
                        if (options.FilterByContract)
                            projectRow = projectTable.FirstOrDefault(pr => pr.CNT_NAM.ToStringValue(string.Empty).ToUpperInvariant() == projectOrContractName.ToUpperInvariant() && nestDetTable.Any(nd => nd.COM_ID.ToInt32(0) == pr.COM_ID.ToInt32(0)));
                        else
                            projectRow = projectTable.FindPrimaryKey(projectOrContractName);
                        if (projectRow != null)
                        {
                            assignedProjectName = ((object)projectRow.COM_NAM).ToString().ToUpperInvariant();
                            // A match writes COM_ID and changes any stock type other than 6 to 5.
                            // A miss writes COM_ID = -1, which, unlike 0, is not let through by
                            // the explicit zero checks in the later project filters.
                            nestDorrevikImp.COM_ID = projectRow.COM_ID.ToInt32(0);
                            if (nestDorrevikImp.NST_TYP.ToInt32(0) != 6)
                                nestDorrevikImp.NST_TYP = 5;
                            retValue = true;
                        }
                        else
                            nestDorrevikImp.COM_ID = -1;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Parses a length or width cell in the configured unit: mm text goes through double.Parse
        /// with the current culture, inch text through ConversionFunctions.GetPiedPouce. Any parse
        /// exception returns 0, and both callers treat 0 or less as invalid, so an empty or
        /// malformed cell becomes a length or width error rather than an exception. Any other unit
        /// throws InvalidOperationException, which the row-level catch logs.
        /// </summary>
        private double ValeurValideDBLNST(string value)
        {
            switch (options.Unit)
            {
                case Unite.mm:
                    try
                    {
                        return double.Parse(value);
                    }
                    catch
                    {
                        return 0;
                    }
                case Unite.inch:
                    try
                    {
                        return ConversionFunctions.GetPiedPouce(value);
                    }
                    catch
                    {
                        return 0;
                    }
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Runs the whole import on the background worker. Each file is read into a workbook, its
        /// rows are validated into NestDorrevikImp objects and filtered, and the accumulated list
        /// is narrowed after each file. After all files the list goes through storage handling and
        /// NestkImpToNestDorrevik. Cancellation is checked before each file and each row; it sets
        /// e.Cancel and returns before storage handling or conversion run.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            var param = parameters as NestDorrevikImportParameters;
            var bradavanProjectName = new HashSet<string>();
            var bradavanNestDorrevikImp = new List<NestDorrevikImp>();
            bgwImport.LogEnabled = true;
            this.showErrorLog = options.ShowErrorLog;
            if (!CheckLicense()) throw new ProtectException();
            // Adds the treatment column to the error detail columns for this run, alongside the
            // errors collected below.
            impErrorsColumnInfos.Add(new ErrorDetailsColumnInfo() { Name = nameof(ImportStockError.TRT_NOM), Text = Traduction.TradWord("Fabrication et Traitement"), Width = 200 });

            var previousProgressPercent = 0;
            Project_Table projectTable = null;
            NormeLin.Plm.Drawing.Drawing_Table drawingTable = null;
            // Name of the first fabrication job, used as the reference that every row's
            // fabrication column is compared with.
            string fabrication = fabjobTable.GetFirst().MEF_NAM.ToString();
            StockType stockType = StockType.LINEAR;
            // The project table is only loaded when a project column is configured (index above
            // 0). COM_NAM becomes its primary key so that SetProjectId can look names up with
            // FindPrimaryKey.
            if (options.ProjectIndex > 0)
            {
                projectTable = Project_Factory.GetByCpyIdWithContract(CurrentCompany.ID, false);
                if (projectTable != null)
                {
                    projectTable.SetPrimaryKey("COM_NAM");
                }
            }
            List<string> bradavanFilterLocations = null;
            // Semicolon-separated location names, with empty entries removed and each upper-cased;
            // for example "a;;B" gives ["A", "B"]. Rows whose location is not in this list are
            // dropped later, and a null list means no location filtering at row level.
            if (!String.IsNullOrEmpty(options.FilterByStorageLocationName))
            {
                bradavanFilterLocations = (from loc in options.FilterByStorageLocationName.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries) select loc.ToUpperInvariant()).ToList();
            }
            // Each selected file is processed in turn. The accepted-row list and the matched
            // project names keep growing across files rather than being reset per file.
            for (int i = 0; i < filePath.Length; i++)
            {
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                var fileName = Path.GetFileName(filePath[i]);
                // Progress restarts at 0 for each file, with the file name as the state shown.
                bgwImport.ReportProgress(0, fileName);
                using (var wb = new SpWorkBook())
                {
                    try
                    {
                        // The reader is chosen by extension, compared upper-case so ".Xlsx" also
                        // works. An unknown extension throws, and the file-level catch logs it
                        // before moving to the next file.
                        switch (Path.GetExtension(filePath[i]).ToUpper())
                        {
                            case ".XLS":
                                wb.read(filePath[i]);
                                break;
                            case ".CSV":
                                // char.Parse needs exactly one character, so a separator such as
                                // ";;" or an empty one throws and the whole file is logged as
                                // failed.
                                wb.CSVSeparator = char.Parse(options.CSVSeparator);
                                wb.readCSV(filePath[i]);
                                break;
                            case ".XLSX":
                                wb.readXLSX(filePath[i]);
                                break;
                            default:
                                throw new Exception("Extension de fichier à importer inconnue");
                        }
                        // Rows are only read when the workbook has at least one sheet; with none,
                        // the file still goes through the list filters and the backup move below.
                        if (wb.NumSheets > 0)
                        {
                            Equivalence_Table equivProfileTable = null;
                            Equivalence_Table equivMaterialTable = null;
                            // Equivalence tables for the nesting's fabrication job are loaded only
                            // when profile equivalence is on, or when material distinction applies
                            // to this nesting type and nuance equivalence is on; otherwise both
                            // stay null for the filter builder.
                            if ((((Param.MebDistinctMaterial && param.NesTyp == NestingType.Barre) || (Param.MetDistinctMaterial && param.NesTyp == NestingType.Tole)) && Param.EquivNuance) || Param.EquivProfile)
                            {
                                equivProfileTable = Equivalence_Factory.GetEquivProfileForFabjob(nestingRow.MEF_ID.ToInt32(0));
                                equivMaterialTable = Equivalence_Factory.GetEquivMaterialForFabjob(nestingRow.MEF_ID.ToInt32(0));
                            }
                            ProfileEquality_Table profileEqualityTable = ProfileEquality_Factory.GetAll();
                            // Material equalities are loaded once and cached on the parameters
                            // object, so later files reuse them.
                            if (param.MaterialEqualityTable == null)
                            {
                                param.MaterialEqualityTable = NormeLin.Base.MaterialEquality.MaterialEquality_Factory.GetAll();
                                param.BradavanMaterialEquality = new NormeLin.Base.MaterialEquality.MaterialEqualityList(param.MaterialEqualityTable);
                            }
                            // Rows run from StartRowIndex through LastRow inclusive.
                            for (int rowIndex = options.StartRowIndex; rowIndex <= wb.LastRow; rowIndex++)
                            {
                                if (bgwImport.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                // Reset for each row. nstQty starts at int.MinValue but is always
                                // assigned before it is stored in NST_QTY.
                                object convertedPrfId = DBNull.Value;
                                object convertedMatId = DBNull.Value;
                                object convertedTrtId = DBNull.Value;
                                int nstQty = int.MinValue;
                                double nstNewLen = 0;
                                double newAddWdt = 0;
                                try
                                {
                                    var nestDorrevikImp = new NestDorrevikImp();
                                    // An empty fabrication cell is accepted; a non-empty one must
                                    // equal the reference job ignoring case, otherwise the row is
                                    // reported and skipped.
                                    string fbr = wb.readText(rowIndex, options.FabricationJobColumnIndex, "");
                                    if (!String.IsNullOrEmpty(fbr) && fbr.ToUpper() != fabrication.ToUpper())
                                    {
                                        AddImpError("Fiche de Fabrication", "Department.FabricationSheet", new ImportStockError() { MEF_NAM = fbr, ErrorMessage = "Fiche de fab incompatible" });
                                        continue;
                                    }
                                    else
                                    {
                                        nestDorrevikImp.NST_UNI = options.Unit;

                                        // The type cell is matched case-insensitively against the
                                        // configured keywords; an empty or unknown keyword leaves
                                        // stockType as it was.
                                        var stockTypeKeyword = wb.readText(rowIndex, options.BarTypeColumnIndex, "").Trim();
                                        if (!String.IsNullOrEmpty(stockTypeKeyword))
                                        {
                                            var stockTypeInfo = options.StockTypeInfos.FirstOrDefault(sti => sti.Keyword.ToLower() == stockTypeKeyword.ToLower());
                                            if (stockTypeInfo != null)
                                                stockType = stockTypeInfo.StockType;
                                        }
                                        nestDorrevikImp.NST_TYP = (int)stockType;

                                        var profileName = wb.readText(rowIndex, options.ProfileColumnIndex, "");
                                        // The profile is looked up by name, then again with every
                                        // '+' removed, so "HEA+200" also matches a profile named
                                        // "HEA200". Profile, material and treatment lookups are
                                        // nested, and the first that fails reports its own error
                                        // and skips the row.
                                        if (GetTableIdValue(profileTable, "PRF_NAM", "PRF_ID", profileName, out convertedPrfId) || GetTableIdValue(profileTable, "PRF_NAM", "PRF_ID", profileName.Replace("+", ""), out convertedPrfId))
                                        {
                                            nestDorrevikImp.PRF_ID = convertedPrfId;
                                            if (GetTableIdValue(materialTable, "MAT_NAM", "MAT_ID", wb.readText(rowIndex, options.MaterialColumnIndex, ""), out convertedMatId))
                                            {
                                                nestDorrevikImp.MAT_ID = convertedMatId;
                                                if (GetTableIdValue(treatmentTable, "TRT_NOM", "TRT_ID", wb.readText(rowIndex, options.TreatmentColumnIndex, ""), out convertedTrtId))
                                                {
                                                    nestDorrevikImp.TRT_ID = convertedTrtId;
                                                    var lengthValue = wb.readText(rowIndex, options.LengthColumnIndex, "");
                                                    // A result of 0 or less from ValeurValideDBLNST
                                                    // sends the row to the length error in the matching
                                                    // else branch.
                                                    nstNewLen = ValeurValideDBLNST(lengthValue);
                                                    if (nstNewLen > 0)
                                                    {
                                                        nestDorrevikImp.NST_LEN = nstNewLen;

                                                        // With QuantitySelected, the quantity comes from its
                                                        // column, or is fixed at 999 when no quantity column
                                                        // is set (index below 0). A cell that is not an
                                                        // integer rejects the row.
                                                        if (options.QuantitySelected)
                                                        {
                                                            if (options.QuantityColumnIndex < 0)
                                                                nstQty = 999;
                                                            else if (!int.TryParse(wb.readText(rowIndex, options.QuantityColumnIndex, ""), out nstQty))
                                                            {
                                                                AddImpError(nameof(ImportStockError.NST_QTY), "Quantité", new ImportStockError() { NST_QTY = wb.readText(rowIndex, options.QuantityColumnIndex, ""), ErrorMessage = "La quantité ne doit pas être vide" }); continue;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Otherwise the quantity is derived from a total
                                                            // weight cell; a comma decimal separator is replaced
                                                            // by a dot before parsing.
                                                            double weight = 0;
                                                            if (!(double.TryParse(wb.readText(rowIndex, options.TonColumnIndex, "").Replace(',', '.'), out weight)))
                                                            {
                                                                AddImpError(nameof(ImportStockError.NST_QTY), "Quantité", new ImportStockError() { NST_QTY = wb.readText(rowIndex, options.TonColumnIndex, ""), ErrorMessage = "La quantité ne doit pas être vide" });
                                                                continue;
                                                            }

                                                            // The profile id was just found in profileTable, so
                                                            // First finds its row; its PRF_PDS factor drives the
                                                            // piece count.
                                                            var profileRow = profileTable.First(t => t.PRF_ID.ToInt32(0) == convertedPrfId.ToInt32(0));
                                                            // For inch units the weight goes through GetWeight2;
                                                            // for mm the raw cell value is used.
                                                            var weight2 = ConversionFunctions.GetWeight2(weight);
                                                            if (options.Unit == Unite.mm)
                                                            {
                                                                weight2 = weight;
                                                            }

                                                            // Quantity = round(1000 * weight / (PRF_PDS * length
                                                            // / 1000)), with halves rounded away from zero.
                                                            // Example: weight 500, PRF_PDS 10 and length 6000
                                                            // give 500000 / (10 * 6) = 8333.33, so 8333 pieces.
                                                            nstQty = (int)System.Math.Round(1000 * weight2 / (profileRow.PRF_PDS.ToDouble(0) * (nstNewLen / 1000)), 0, MidpointRounding.AwayFromZero);
                                                        }

                                                        nestDorrevikImp.NST_QTY = nstQty;

                                                        // Optional text columns are copied trimmed, with ""
                                                        // as the default that readText returns for the cell.
                                                        nestDorrevikImp.NST_CMT1 = wb.readText(rowIndex, options.Comment1Index, "").Trim();
                                                        // Dates are read with the dd/MM/yyyy pattern.
                                                        nestDorrevikImp.NST_NEXT_DATE_LIV = wb.readDateTime(rowIndex, options.NextDeliveryDateColumnIndex, InterfaceFileFormat.Excel, "dd/MM/yyyy");
                                                        nestDorrevikImp.NST_LOC = wb.readText(rowIndex, options.StorageLocationIndex, "").Trim();
                                                        nestDorrevikImp.NST_CST = wb.readText(rowIndex, options.CastingIndex, "").Trim();
                                                        nestDorrevikImp.NST_DATE_LIV = wb.readDateTime(rowIndex, options.DeliveryDateColumnIndex, InterfaceFileFormat.Excel, "dd/MM/yyyy");
                                                        nestDorrevikImp.NST_STR = wb.readText(rowIndex, options.WareHouseIndex, "").Trim();
                                                        nestDorrevikImp.NST_CMT2 = wb.readText(rowIndex, options.Comment2Index, "").Trim();
                                                        nestDorrevikImp.NST_ORD = wb.readText(rowIndex, options.OrderIndex, "").Trim();
                                                        nestDorrevikImp.NST_CER = wb.readText(rowIndex, options.CertificateIndex, "").Trim();
                                                        nestDorrevikImp.NST_CMT3 = wb.readText(rowIndex, options.Comment3Index, "").Trim();
                                                        nestDorrevikImp.NST_SUP = wb.readText(rowIndex, options.SupplierIndex, "").Trim();
                                                        nestDorrevikImp.NST_REF = wb.readText(rowIndex, options.ExternalReferenceIndex, "").Trim();

                                                        // The project cell is only used when a project
                                                        // column is configured and the cell is not blank. On
                                                        // a match, the upper-case project name is added to
                                                        // the set that the project selection dialog lists
                                                        // later.
                                                        string readProjectOrContractName = wb.readText(rowIndex, options.ProjectIndex, "").Trim();
                                                        if (!String.IsNullOrEmpty(readProjectOrContractName) && options.ProjectIndex > 0)
                                                        {
                                                            if (projectTable != null)
                                                            {
                                                                string assignedProject = null;
                                                                if (SetProjectId(nestDorrevikImp, readProjectOrContractName, projectTable, out assignedProject))
                                                                    bradavanProjectName.Add(assignedProject);
                                                            }
                                                        }

                                                        // Drawing reservation only applies to rows linked to
                                                        // a project (COM_ID above 0). The drawing table is
                                                        // loaded on first need and reused for later rows and
                                                        // files. A drawing is matched on project, name and
                                                        // DWG_TYP 10, and the name goes through
                                                        // StringToRowFilter before it joins the filter.
                                                        if (Param.DrawingReservation)
                                                        {
                                                            if (nestDorrevikImp.COM_ID.ToInt32(-1) > 0)
                                                            {
                                                                var drawingName = wb.readText(rowIndex, options.DrawingIndex, "").Trim();
                                                                if (!String.IsNullOrEmpty(drawingName) && options.DrawingIndex > 0)
                                                                {
                                                                    if (drawingTable == null)
                                                                        drawingTable = NormeLin.Plm.Drawing.Drawing_Factory.GetOnlyNameIdAndCom();
                                                                    if (drawingTable != null)
                                                                    {
                                                                        var drawingRow = drawingTable.SelectFirst("COM_ID = " + nestDorrevikImp.COM_ID?.ToString() +
                                                                                                                    " AND " + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(drawingName) +
                                                                                                                    " AND DWG_TYP = 10");
                                                                        if (drawingRow != null)
                                                                        {
                                                                            nestDorrevikImp.DWG_ID = drawingRow.DWG_ID;
                                                                            if (nestDorrevikImp.NST_TYP.ToInt32(0) != (int)StockType.PLATE)
                                                                                nestDorrevikImp.NST_TYP = 11; // Bloc
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // A date read as the OLE Automation zero date counts
                                                        // as no date and is stored as null.
                                                        if (nestDorrevikImp.NST_DATE_LIV.ToDateTime() == DateTime.FromOADate(0)) nestDorrevikImp.NST_DATE_LIV = null;
                                                        if (nestDorrevikImp.NST_NEXT_DATE_LIV.ToDateTime() == DateTime.FromOADate(0)) nestDorrevikImp.NST_NEXT_DATE_LIV = null;

                                                        // Plate nesting (Tole) also requires a width, read
                                                        // in the same unit as the length; 0 or less rejects
                                                        // the row.
                                                        if (param.NesTyp == NestingType.Tole)
                                                        {
                                                            newAddWdt = ValeurValideDBLNST(wb.readText(rowIndex, options.WidthColumnIndex, ""));
                                                            if (newAddWdt > 0)
                                                            {
                                                                nestDorrevikImp.NST_WDT = newAddWdt;
                                                            }
                                                            else
                                                            {
                                                                AddImpError(nameof(ImportStockError.NST_WDT), "Largeur", new ImportStockError() { NST_WDT = wb.readText(rowIndex, options.WidthColumnIndex, ""), ErrorMessage = "La largeur ne doit pas être vide; En Cylindrique/Disque" });
                                                                continue;
                                                            }
                                                        }

                                                        // These two flags decide whether material and
                                                        // treatment must also match when the row is compared
                                                        // with the nesting details.
                                                        var distinctMaterial = (Param.MebDistinctMaterial && param.NesTyp == NestingType.Barre) || (Param.MetDistinctMaterial && param.NesTyp == NestingType.Tole);
                                                        var distinctTreatment = Param.MebDistinctTreatment && param.NesTyp == NestingType.Barre;
                                                        if (CompareFunctions.NullOrDbNull(nestDorrevikImp.PRF_ID))
                                                        {
                                                            AddImpError(nameof(ImportStockError.PRF_NAM), "Nom du Profil", new ImportStockError() { PRF_NAM = string.Empty, ErrorMessage = "Profil non renseigné" });
                                                            continue;
                                                        }
                                                        // A missing material rejects the row only when
                                                        // material is distinct for this nesting type.
                                                        if (distinctMaterial && CompareFunctions.NullOrDbNull(nestDorrevikImp.MAT_ID))
                                                        {
                                                            AddImpError(nameof(ImportStockError.MAT_NAM), "Nom du matériau", new ImportStockError() { MAT_NAM = string.Empty, ErrorMessage = "Matériau non renseigné" });
                                                            continue;
                                                        }

                                                        // filtre is a row filter over nestDetTable, built
                                                        // from the row's profile and material together with
                                                        // the equivalence and equality tables.
                                                        var filtre = Equivalence_Table.GetEquivalenceAndEqualityProfileFilter(nestDorrevikImp.PRF_ID, nestDorrevikImp.MAT_ID, equivProfileTable, equivMaterialTable, profileEqualityTable, param.BradavanMaterialEquality, distinctMaterial);
                                                        var isAllTrtIdBD = false;
                                                        if (param.NesTyp == NestingType.Tole)
                                                        {
                                                            var profileRow = profileTable.FirstOrDefault(p => p.PRF_ID.ToInt32(0) == nestDorrevikImp.PRF_ID.ToInt32(0));
                                                            // For a round (Rond_quelconque) plate profile, every
                                                            // ring-sector profile with the same PRF_A is OR-ed
                                                            // in as well. The whole expression is wrapped in
                                                            // parentheses so that any clause appended later
                                                            // applies to all the alternatives.
                                                            if (profileRow.GetCategory() == Profile_Category.Rond_quelconque)
                                                            {
                                                                foreach (Profile_Row t in profileTable.Where(p => p.GetCategory() == Profile_Category.Secteur_de_couronne && p.PRF_A.ToInt32(0) == profileRow.PRF_A.ToInt32(0)))
                                                                {
                                                                    filtre += " OR " + Equivalence_Table.GetEquivalenceAndEqualityProfileFilter(t.PRF_ID, nestDorrevikImp.MAT_ID.ToInt32(0), equivProfileTable, equivMaterialTable, profileEqualityTable, param.BradavanMaterialEquality, distinctMaterial);
                                                                }
                                                                filtre = "(" + filtre + ")";
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // For bar nesting, the profile/material/treatment
                                                            // triples of nesting detail rows in the Plaques or
                                                            // Perles categories are collected; the hash set
                                                            // removes duplicates, so each triple is queried
                                                            // once.
                                                            var hashProfileMaterialTrt = new HashSet<Tuple<int, int, int>>();
                                                            foreach (Nestdet_Row nestDetRow in nestDetTable)
                                                            {
                                                                if (nestDetRow.PRF_CAT.ToProfileCategory(Profile_Category.Composants) == Profile_Category.Plaques || nestDetRow.PRF_CAT.ToProfileCategory(Profile_Category.Composants) == Profile_Category.Perles)
                                                                {
                                                                    hashProfileMaterialTrt.Add(new Tuple<int, int, int>(nestDetRow.PRF_ID.ToInt32(0), nestDetRow.MAT_ID.ToInt32(0), nestDetRow.TRT_ID.ToInt32(0)));
                                                                }
                                                            }

                                                            foreach (var profileMatTrt in hashProfileMaterialTrt)
                                                            {
                                                                // For each triple, drProfileIForT is read for its
                                                                // profile id. isAllTrtIdBD becomes true when it
                                                                // returns this row's profile and, where distinction
                                                                // is on, the material and treatment match. The break
                                                                // leaves only the reader loop, so the remaining
                                                                // triples are still read.
                                                                using (var dr = Profile_Factory.drProfileIForT(new List<int>() { profileMatTrt.Item1 }))
                                                                {
                                                                    while (dr.Read())
                                                                    {
                                                                        if (nestDorrevikImp.PRF_ID.ToInt32(0) == dr["PRF_ID"].ToInt32(0) &&
                                                                           (!distinctMaterial || (nestDorrevikImp.MAT_ID.ToInt32(0) == profileMatTrt.Item2))
                                                                            && (!distinctTreatment || profileMatTrt.Item3 == nestDorrevikImp.TRT_ID.ToInt32(0)))
                                                                        {
                                                                            isAllTrtIdBD = true;
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // With treatment distinction, the filter also
                                                        // restricts PRF_CAT to 85 or 90 and requires the
                                                        // same treatment, or a null or empty TRT_ID when the
                                                        // row has none.
                                                        if (distinctTreatment)
                                                        {
                                                            filtre += " AND (PRF_CAT = 85 OR PRF_CAT = 90)";
                                                            if (!CompareFunctions.NullOrDbNull(nestDorrevikImp.TRT_ID) && nestDorrevikImp.TRT_ID.ToString() != "")
                                                            {
                                                                filtre += " AND TRT_ID = " + nestDorrevikImp.TRT_ID.ToString();
                                                            }
                                                            else
                                                            {
                                                                filtre += " AND (TRT_ID IS NULL OR TRT_ID = '' )";
                                                            }
                                                        }
                                                        // The PostTreatment callback runs here, after every
                                                        // validation step, and a false result marks the row
                                                        // to be ignored.
                                                        var ignoreImpRow = false;
                                                        if (PostTreatmentFunc != null)
                                                        {
                                                            if (!PostTreatmentFunc(nestDorrevikImp, projectTable, bradavanProjectName))
                                                                ignoreImpRow = true;
                                                        }
                                                        if (!ignoreImpRow)
                                                        {
                                                            // Location filter: a row with an empty location
                                                            // always passes; otherwise its trimmed upper-case
                                                            // location must be in the list.
                                                            if (bradavanFilterLocations != null && bradavanFilterLocations.Count > 0)
                                                            {
                                                                if (!String.IsNullOrEmpty(nestDorrevikImp.NST_LOC.ToString().Trim()))
                                                                    if (!bradavanFilterLocations.Contains(nestDorrevikImp.NST_LOC.ToString().Trim().ToUpper()))
                                                                        ignoreImpRow = true;
                                                            }
                                                        }

                                                        // A row is kept when at least one nesting detail row
                                                        // matches the filter, or the profile reader check
                                                        // matched, and no filter above marked it ignored.
                                                        // Rows failing only this match are dropped without
                                                        // an error entry.
                                                        if ((nestDetTable.SelectDataRows(filtre).Length > 0 || isAllTrtIdBD) && !ignoreImpRow)
                                                        {
                                                            bradavanNestDorrevikImp.Add(nestDorrevikImp);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        AddImpError(nameof(ImportStockError.NST_LEN), "Longueur", new ImportStockError() { NST_LEN = wb.readText(rowIndex, options.LengthColumnIndex, ""), ErrorMessage = "Longueur nulle ou format incorrect" });
                                                        continue;
                                                    }
                                                }
                                                else
                                                {
                                                    AddImpError(nameof(ImportStockError.TRT_NOM), "Traitement", new ImportStockError() { TRT_NOM = wb.readText(rowIndex, options.TreatmentColumnIndex, ""), ErrorMessage = "Traitement introuvable" });
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                AddImpError(nameof(ImportStockError.MAT_NAM), "Nom du matériau", new ImportStockError() { MAT_NAM = wb.readText(rowIndex, options.MaterialColumnIndex, ""), ErrorMessage = "Matériau introuvable" });
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            AddImpError(nameof(ImportStockError.PRF_NAM), "Nom du Profil", new ImportStockError() { PRF_NAM = wb.readText(rowIndex, options.ProfileColumnIndex, ""), ErrorMessage = "Profil introuvable" });
                                            continue;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any unexpected exception in a row is logged with the file
                                    // and row indexes plus one, and the loop goes on with the next
                                    // row.
                                    bgwImport.AddLogMessage(new LineImportException(i + 1, rowIndex + 1, ex));
                                }
                                // Progress within the file: for example, StartRowIndex 1 and
                                // LastRow 10 give 10 rows, so row 1 reports 10% and row 10 reports
                                // 100%. It is only reported when the percentage changes, and rows
                                // that left through continue skip this step.
                                var progressPercentage = (int)System.Math.Round(((rowIndex - (double)options.StartRowIndex + 1) / (wb.LastRow + 1 - options.StartRowIndex)) *
                                    100);
                                if (previousProgressPercent != progressPercentage)
                                {
                                    previousProgressPercent = progressPercentage;
                                    bgwImport.ReportProgress(previousProgressPercent, fileName);
                                }
                            }
                        }
                        // The project dialog is shown through bgwImport.InvokMethod after each
                        // file, on the list accumulated so far. Choosing a project keeps its rows
                        // plus rows with COM_ID 0; cancelling, or choosing no positive project id,
                        // leaves the list as it is.
                        if (options.FilterByProject && bradavanNestDorrevikImp.Count > 0)
                        {
                            bgwImport.InvokMethod(() =>
                            {
                                using (var frm = new FormSelectProjectManager(bradavanProjectName.ToList()))
                                {
                                    frm.Load();
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        if (!String.IsNullOrWhiteSpace(frm.COM_ID))
                                        {
                                            if (frm.COM_ID.ToInt32(0) > 0)
                                                bradavanNestDorrevikImp = bradavanNestDorrevikImp.Where(c => c.COM_ID.ToInt32(0) == frm.COM_ID.ToInt32(0) || c.COM_ID.ToInt32(0) == 0).ToList();
                                        }
                                    }
                                }
                            });
                        }
                        else
                        {
                            // Without the project dialog, rows are kept only if their COM_ID
                            // appears in the nesting details or is 0. Example: details with COM_ID
                            // 4 and 7 keep rows of project 4, 7 or 0, and drop a row set to -1 by
                            // SetProjectId.
                            var bradavanComId = param.NestDetTable.Select(c => c.COM_ID.ToInt32(0)).Distinct().ToList();
                            bradavanNestDorrevikImp = bradavanNestDorrevikImp.Where(c => bradavanComId.Contains(c.COM_ID.ToInt32(0)) || c.COM_ID.ToInt32(0) == 0).ToList();
                        }
                        if (Param.DrawingReservation)
                        {
                            // With drawing reservation, rows keep only drawing ids found in the
                            // nesting details, or 0; an empty detail table skips this step.
                            var bradavanDwgId = param.NestDetTable.Select(c => c.DWG_ID.ToInt32(0)).Distinct().ToList();
                            if (bradavanDwgId.Count > 0)
                            {
                                bradavanNestDorrevikImp = bradavanNestDorrevikImp.Where(c => bradavanDwgId.Contains(c.DWG_ID.ToInt32(0)) || c.DWG_ID.ToInt32(0) == 0).ToList();
                            }
                        }
                        // The location dialog lists the configured locations. When none were set,
                        // it lists the distinct trimmed upper-case locations of the accepted rows
                        // in sorted order instead. That built list is assigned to the captured
                        // local, so later files also use it for row-level location filtering. Rows
                        // without a location are kept whatever is selected.
                        if (options.FilterByLocation && bradavanNestDorrevikImp.Count > 0)
                        {
                            bgwImport.InvokMethod(() =>
                            {
                                if (bradavanFilterLocations == null || bradavanFilterLocations.Count == 0)
                                {
                                    bradavanFilterLocations =
                                        bradavanNestDorrevikImp.Where(imp => !String.IsNullOrWhiteSpace(imp.NST_LOC.ToStringValue(null)))
                                            .Select(imp => ((object)imp.NST_LOC).ToString().Trim().ToUpper()).Distinct()
                                            .OrderBy(str => str)
                                            .ToList();
                                }
                                using (var frm = new FormSelectLocationsManager(bradavanFilterLocations))
                                {
                                    frm.Load();
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        var bradavanSelectedLocations = frm.SelectedLocations;
                                        if (bradavanSelectedLocations != null && bradavanSelectedLocations.Count > 0)
                                        {
                                            bradavanNestDorrevikImp = bradavanNestDorrevikImp.Where(imp => String.IsNullOrWhiteSpace(imp.NST_LOC.ToStringValue(null)) || frm.SelectedLocations.Contains(((object)imp.NST_LOC).ToString().Trim().ToUpper())).ToList();
                                        }
                                    }
                                }
                            });
                        }
                        // Once a file is processed, it is moved into the backup folder when that
                        // folder exists. A failed move, for example when a file of the same name
                        // is already there, is written to the log and does not stop the import.
                        if (!String.IsNullOrWhiteSpace(options.BackupFolderPath))
                        {
                            if (System.IO.Directory.Exists(options.BackupFolderPath))
                            {
                                try
                                {
                                    File.Move(filePath[i], Path.Combine(options.BackupFolderPath, fileName));
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(ex, "", this.Name);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A file-level failure, such as an unreadable file, an unknown extension
                        // or a bad separator, is logged and the loop moves on to the next file.
                        bgwImport.AddLogMessage(ex);
                    }
                }
                // Progress is set to 100 for every file, including failed ones.
                bgwImport.ReportProgress(100, fileName);
            }
            // Storage handling runs only when storage rows exist. It works on the accumulated list
            // and the background form, and a false result cancels before any conversion.
            if (param.StorageTable.Count > 0)
            {
                var gestStorage = new GestStorage
                {
                    StorageTable = param.StorageTable,
                    LocationTable = param.LocationTable,
                    BradavanNstDorrevikImp = bradavanNestDorrevikImp,
                    BackgroundworkerForm = sender as BackGroundWorkerForm
                };
                if (!gestStorage.Process())
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Final step: the accepted rows are converted into the nesting stock table for the
            // nesting row. GestStorage tells the converter whether the storage table had rows.
            var nkiToNestDorrevik = new NestkImpToNestDorrevik()
            {
                BradavanNestDorrevikImp = bradavanNestDorrevikImp,
                NestDorrevikTable = param.NestDorrevikTable,
                NestingRow = param.NestingRow,
                GestStorage = param.StorageTable.Count > 0,
            };
            nkiToNestDorrevik.Process();
        }
    }
}
