/*
 * Exports production feedback records for bars and parts into a spreadsheet and saves it as an
 * XLSX or CSV file in a given folder. Run checks the license, then queries the feedback rows newer
 * than the stored last processed id and maps each row into an ExportInfo. It then writes each
 * record into the workbook at the column indexes held in ExportOptions. The same options object is
 * shared by the options dialog, SetOptions, GetOptions and the serialize methods. Run raises its
 * LastProcessedFeedbackId to the highest id it reads, so options serialized after a run carry that
 * id into the next query.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ManagerMain = VelviLor.Manager;

namespace Jalvavel.Interfaces.Feedback.Standard.Export
{
    using ValvoNia.Base;
    using ValvoNia.Base.Attributes;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using ValvoNia.Base.Xls;
    using NormeLin.Base;
    using NormeLin.Base.Link;
    using NormeLin.Plm.Feedback.FeedbackFbkCsl;
    using NormeLin.Plm.Nestdet;
    using Jalvavel.Forms;
    using VelviLor;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model.Link;
    using Jalvavel.Processes.Base;
    using Jalvavel.Processes.Base.Link;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Link export for feedback data; the single ExportOptions instance held here drives both which
    /// rows are queried and where each value lands in the workbook.
    /// </summary>
    [LinkObjectInfo(Link.FEEDBACK)]
    public class Export : IFeedbackDataExport
    {
        #region Members

        /// <summary>
        /// Feature entry checked by CheckLicense; stays null when the manager was not initialized
        /// at construction time.
        /// </summary>
        private FeatureInfo _featureInfo;
        /// <summary>
        /// Folder passed to the latest Run call; Run builds the output path from its parameter
        /// directly.
        /// </summary>
        private string _folderPath;

        /// <summary>
        /// Read-only flag handed to the options form; set only through SetReadOnly.
        /// </summary>
        private bool bReadOnly;

        private ExportOptions _options;
        /// <summary>
        /// Built lazily on first use, so it captures _options.Unit as it is at that moment; later
        /// option changes do not rebuild it.
        /// </summary>
        private UnitConverter _numberConverter;
        /// <summary>
        /// Length converter in the global unit, used in Run to format the part weight and total
        /// part weight cells.
        /// </summary>
        private UnitConverter _globalConverter;

        #endregion Members

        #region Cst

        public bool HasOptions => true;

        public string Name => nameof(Export);

        /// <summary>
        /// Starts with default options; SetOptions or DeserializeOptions replace them before a real
        /// export.
        /// </summary>
        public Export()
        {
            if (ManagerMain.Initialized)
            {
                _featureInfo = ManagerMain.CompleteFeatureInfoList[Features.StandardERPInterface];
            }
            _options = new ExportOptions();

            _globalConverter = new UnitConverter
            {
                SP_Type = MeasurementType.Length,
                SP_Unite = Param.Unite
            };
        }

        /// <summary>
        /// Creates the number converter once, with two decimals and a point separator, and reuses
        /// it for every later call.
        /// </summary>
        private void EnsureNumberConverter()
        {
            if (_numberConverter == null)
            {
                _numberConverter = new UnitConverter
                {
                    SP_Type = MeasurementType.None,
                    SP_Nb_Decimale = 2,
                    SP_separation_decimale = DecimalSeparator.Point,
                    SP_Unite = _options.Unit,
                };
            }
        }

        /// <summary>
        /// Return the number of the number with two decimal or the number of the without decimal part
        /// </summary>
        private string GetDoubleString(double value)
        {
            // Ensures the shared converter exists, since GetDoubleString may run before anything
            // else has created it.
            EnsureNumberConverter();

            // Integral values are written with no decimal part, e.g. 1200.0 is formatted with zero
            // decimals while 1200.5 keeps two.
            if (value % 1 == 0)
            {
                _numberConverter.SP_Nb_Decimale = 0;
            }

            var result = _numberConverter.SetVal(value);
            // Restores the two-decimal setting because the converter is shared, so the next
            // non-integral value is not written without decimals.
            _numberConverter.SP_Nb_Decimale = 2;
            return result;
        }

        /// <summary>
        /// Return the number of the with inital casting if the number is without decimal part
        /// </summary>
        private string GetFormattedDouble(double value)
        {
            // Integral values keep their plain ToString form, e.g. 30 gives "30"; only values with
            // a fractional part go through the two-decimal conversion.
            var result = value.ToString();
            if (value % 1 != 0)
            {
                result = ConversionFunctions.DoubleToString(value, 2, ValvoNia.Base.Secret.Unknown5);
            }
            return result;
        }

        #endregion Cst

        #region Methods public

        /// <summary>
        /// Refuses to open the dialog without a license; the form receives the live options object
        /// and the read-only flag.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            DialogResult result = DialogResult.None;
            using (FormExportOptionsManager exportOptions = new FormExportOptionsManager(_options, bReadOnly))
            {
                exportOptions.Load();
                result = exportOptions.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// A null argument is ignored and the current options stay; any non-null object that is not
        /// ExportOptions throws.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ExportOptions expOpts = options as ExportOptions;
                if (expOpts == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                // Keeps the caller's object by reference, so later changes made through either
                // reference affect the export.
                _options = expOpts;

                // When the global default unit is enforced, it overrides whatever unit the options
                // carried.
                if (Param.UniteDefaut)
                {
                    _options.Unit = Param.Unite;
                }
            }
        }

        /// <summary>
        /// Returns the live options object, not a copy, so callers editing it change the next Run.
        /// </summary>
        public LinkOptions GetOptions()
        {
            return _options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(_options);
        }

        public void DeserializeOptions(string xml)
        {
            // Falls back to fresh default options when deserialization yields nothing usable as
            // ExportOptions.
            _options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (_options == null)
            {
                _options = new ExportOptions();
            }

            // Applies the same unit override as SetOptions so both ways of loading options end in
            // the same state.
            if (Param.UniteDefaut)
            {
                _options.Unit = Param.Unite;
            }
        }

        public bool CheckLicense()
        {
            return LinkExtensions.CheckFeedbackDataExportLicense(_featureInfo);
        }

        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            // License is checked before any query or file work.
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            _folderPath = exportFolderPath;

            // Rows are addressed by index i; i becomes the first data row, 0 without a header and
            // 1 with one.
            SpWorkBook wkb = new SpWorkBook();

            int i = 0;
            if (_options.ExportHeader)
            {
                var headerExport = new ExportHeader(_options);
                // Each title's key is used as the column index and its value as the header text,
                // all on row 0.
                foreach (var t in headerExport.Titles)
                {
                    wkb.writeText(i, t.Key, t.Value);
                }
                ++i;
            }

            // Query is filtered by company, the last processed feedback id and the bar and part
            // flags and keys set in the options.
            var dt = FeedbackFbkCsl_Factory.GetForStandardFeedbackExport(CurrentCompany.ID, _options.LastProcessedFeedbackId, _options.ExportBars, _options.ExportParts, _options.BarKey, _options.PartKey);
            // With no rows, nothing is written at all, not even a header-only file.
            if (dt != null && dt.Rows.Count > 0)
            {
                List<ExportInfo> exportInfos = new List<ExportInfo>();
                foreach (DataRow dr in dt.Rows)
                {
                    Nestdet_Row nestdetRow = null;
                    // The nesting detail is looked up only for a positive id; a null, DBNull or
                    // non-positive id leaves nestdetRow null.
                    if (!dr[PlmTables.NestdetNestdetId].IsNullOrDbNull() && dr[PlmTables.NestdetNestdetId].ToInt32() > 0)
                    {
                        nestdetRow = Nestdet_Factory.GetByIdWithPceName(dr[PlmTables.NestdetNestdetId].ToInt32()).FirstOrDefault();
                    }

                    int id = dr[PlmTables.FeedbackdetFbkcslId].ToInt32();
                    // Tracks the highest feedback id seen; this updates the options while rows are
                    // read, before the file is written.
                    if (_options.LastProcessedFeedbackId < id)
                    {
                        _options.LastProcessedFeedbackId = id;
                    }

                    ExportInfo exportInfo = new ExportInfo();
                    exportInfo.BarOrPart = Convert.ToString(dr[PlmTables.FeedbackdetFbkItemType]).Trim();
                    exportInfo.Workstation = Convert.ToString(dr[PlmTables.FeedbackdetPostName]).Trim();
                    DateTime startDate;
                    // Unparseable or empty dates leave the property at its initial value, which
                    // the writing loop turns into empty cells.
                    if (DateTime.TryParse(Convert.ToString(dr[PlmTables.FeedbackdetFbkclsStart]).Trim(), out startDate))
                    {
                        exportInfo.StartDate = startDate;
                    }
                    DateTime finishDate;
                    if (DateTime.TryParse(Convert.ToString(dr[PlmTables.FeedbackdetFbkclsEnd]).Trim(), out finishDate))
                    {
                        exportInfo.FinishedDate = finishDate;
                    }
                    exportInfo.FabricationJob = Convert.ToString(dr[PlmTables.FeedbackdetFbkJobRef]).Trim();
                    exportInfo.TotalTime = dr[PlmTables.FeedbackdetFbkSecDuration].ToDouble();
                    exportInfo.CuttingTime = dr[PlmTables.FeedbackdetCutSecDuration].ToDouble();
                    exportInfo.DrillingTime = dr[PlmTables.FeedbackdetDrillSecDuration].ToDouble();
                    exportInfo.PartLength = dr[PlmTables.FeedbackdetPartLength].ToDouble();
                    exportInfo.PartWidth = dr[PlmTables.FeedbackdetPartWidth].ToDouble();
                    exportInfo.ProfileName = Convert.ToString(dr[PlmTables.FeedbackdetPrfNam]).Trim();
                    exportInfo.OperatorName = Convert.ToString(dr[PlmTables.FeedbackdetOpeName]).Trim();
                    exportInfo.MaterialName = Convert.ToString(dr[PlmTables.FeedbackdetMatNam]).Trim();

                    // Bar-only values are taken from the row only when the item type equals the
                    // bar key; other items get zero or empty strings.
                    exportInfo.Alarm = (exportInfo.BarOrPart == _options.BarKey) ? dr[PlmTables.FeedbackdetSpareLength].ToDouble() : 0;
                    exportInfo.Remnant = (exportInfo.BarOrPart == _options.BarKey) ? dr[PlmTables.FeedbackdetFbkThoLeg].ToDouble() : 0;
                    exportInfo.Cast = (exportInfo.BarOrPart == _options.BarKey) ? Convert.ToString(dr[PlmTables.FeedbackdetSpareNam]).Trim() : string.Empty;
                    exportInfo.PlannedCasting = (exportInfo.BarOrPart == _options.BarKey) ? Convert.ToString(dr[PlmTables.FeedbackdetFbkPlannedProdPost]).Trim() : string.Empty;
                    exportInfo.PlannedLocation = (exportInfo.BarOrPart == _options.BarKey) ? Convert.ToString(dr[PlmTables.FeedbackdetFbkPlannedProdPost]).Trim() : string.Empty;

                    // Part-only values use the part key the same way, so an item matching neither
                    // key gets none of them.
                    exportInfo.ProjectName = (exportInfo.BarOrPart == _options.PartKey) ? Convert.ToString(dr[PlmTables.FeedbackdetFbkProjectName]).Trim() : string.Empty;
                    // The nesting detail values replace the feedback values only when a nesting
                    // detail was found and the project name is not empty.
                    if (nestdetRow != null)
                    {
                        if (exportInfo.ProjectName != string.Empty)
                        {
                            exportInfo.ProjectName = nestdetRow.COM_NAM.ToTrim();
                        }
                    }
                    exportInfo.DrawingName = (exportInfo.BarOrPart == _options.PartKey) ? Convert.ToString(dr[PlmTables.FeedbackdetDname]).Trim() : string.Empty;
                    if (nestdetRow != null)
                    {
                        if (exportInfo.ProjectName != string.Empty)
                        {
                            exportInfo.DrawingName = nestdetRow.DWG_NAM.ToTrim();
                        }
                    }
                    exportInfo.AssemblyName = (exportInfo.BarOrPart == _options.PartKey) ? Convert.ToString(dr[PlmTables.FeedbackdetFbkAssemblyName]).Trim() : string.Empty;
                    if (nestdetRow != null)
                    {
                        if (exportInfo.ProjectName != string.Empty)
                        {
                            exportInfo.AssemblyName = nestdetRow.ASS_NAM.ToTrim();
                        }
                    }

                    exportInfo.PartName = (exportInfo.BarOrPart == _options.PartKey) ? Convert.ToString(dr[PlmTables.FeedbackdetFbkPartName]).Trim() : string.Empty;
                    if (nestdetRow != null)
                    {
                        if (exportInfo.ProjectName != string.Empty)
                        {
                            exportInfo.PartName = nestdetRow.PCE_NAM.ToTrim();
                        }
                    }
                    exportInfo.ContractName = (exportInfo.BarOrPart == _options.PartKey) ? Convert.ToString(dr[PlmTables.FeedbackdetFbkContractName]).Trim() : string.Empty;
                    if (nestdetRow != null)
                    {
                        if (exportInfo.ProjectName != string.Empty)
                        {
                            exportInfo.ContractName = nestdetRow.CNT_NAM.ToTrim();
                        }
                    }

                    // Nesting name is read for every item type, with no trimming.
                    exportInfo.NestingName = dr[PlmTables.FeedbackNstName].ToString();

                    exportInfo.PartWeight = (exportInfo.BarOrPart == _options.PartKey) ? Convert.ToString(dr[PlmTables.FeedbackdetPartWeight]).ToDouble() : 0;
                    exportInfo.PartCmt = (exportInfo.BarOrPart == _options.PartKey) ? Convert.ToString(dr[PlmTables.FeedbackdetPceCmt1]).Trim() : string.Empty;
                    exportInfo.TotalPartQty = (exportInfo.BarOrPart == _options.BarKey) ? Convert.ToString(dr[PlmTables.FeedbackNstTotPceQty]).ToInt32() : 0;
                    exportInfo.TotalPartWeight = (exportInfo.BarOrPart == _options.BarKey) ? Convert.ToString(dr[PlmTables.FeedbackNstTotPceWeight]).ToDouble() : 0;
                    exportInfo.PartSourceProject = (exportInfo.BarOrPart == _options.PartKey) ? Convert.ToString(dr[PlmTables.FeedbackdetFbkSourceProject]).Trim() : string.Empty;
                    exportInfo.PartSourcePart = (exportInfo.BarOrPart == _options.PartKey) ? Convert.ToString(dr[PlmTables.FeedbackdetFbkSourcePartname]).Trim() : string.Empty;
                    exportInfos.Add(exportInfo);
                }

                // Second pass writes one workbook row per collected record, starting right after
                // the header when there is one.
                foreach (var e in exportInfos)
                {
                    wkb.writeText(i, _options.EntityTypeColumnIndex, e.BarOrPart);
                    wkb.writeText(i, _options.WorkstationColumnIndex, e.Workstation);
                    // A date not later than DateTime.MinValue counts as missing, so both its date
                    // and time cells are written empty.
                    if (e.StartDate > DateTime.MinValue)
                    {
                        // In "dd/MM/yyyy" the slash is the culture's date separator, and "h:mm tt"
                        // is a 12-hour time with its AM/PM designator, e.g. 14:05 as "2:05 PM"
                        // under an English culture.
                        wkb.writeText(i, _options.StartDateColumnIndex, e.StartDate.Date.ToString(@"dd/MM/yyyy"));
                        wkb.writeText(i, _options.StartTimeColumnIndex, e.StartDate.ToString(@"h:mm tt"));
                    }
                    else
                    {
                        wkb.writeText(i, _options.StartDateColumnIndex, string.Empty);
                        wkb.writeText(i, _options.StartTimeColumnIndex, string.Empty);
                    }
                    if (e.FinishedDate > DateTime.MinValue)
                    {
                        wkb.writeText(i, _options.FinishedDateColumnIndex, e.FinishedDate.Date.ToString(@"dd/MM/yyyy"));
                        wkb.writeText(i, _options.FinishedTimeColumnIndex, e.FinishedDate.ToString(@"h:mm tt"));
                    }
                    else
                    {
                        wkb.writeText(i, _options.FinishedDateColumnIndex, string.Empty);
                        wkb.writeText(i, _options.FinishedTimeColumnIndex, string.Empty);
                    }
                    wkb.writeText(i, _options.FabricationJobColumnIndex, e.FabricationJob);
                    // Durations use GetFormattedDouble while lengths use GetDoubleString, so they
                    // differ in how the value is converted.
                    wkb.writeText(i, _options.TotalTimeColumnIndex, GetFormattedDouble(e.TotalTime));
                    wkb.writeText(i, _options.CuttingTimeColumnIndex, GetFormattedDouble(e.CuttingTime));
                    wkb.writeText(i, _options.DrillingTimeColumnIndex, GetFormattedDouble(e.DrillingTime));
                    wkb.writeText(i, _options.NestingNameColumnIndex, e.NestingName);
                    wkb.writeText(i, _options.PartLengthColumnIndex, GetDoubleString(e.PartLength));
                    wkb.writeText(i, _options.PartWidthColumnIndex, GetDoubleString(e.PartWidth));
                    wkb.writeText(i, _options.ProfileNameColumnIndex, e.ProfileName);
                    wkb.writeText(i, _options.OperatorNameColumnIndex, e.OperatorName);
                    wkb.writeText(i, _options.MaterialNameColumnIndex, e.MaterialName);

                    // Bar columns are filled whenever bars are exported, so part rows in a mixed
                    // export get "0" for alarm and remnant and empty cells for the rest.
                    if (_options.ExportBars)
                    {
                        wkb.writeText(i, _options.AlarmColumnIndex, GetFormattedDouble(e.Alarm));
                        wkb.writeText(i, _options.RemnantColumnIndex, GetDoubleString(e.Remnant));
                        wkb.writeText(i, _options.CastColumnIndex, e.Cast);
                        // Zero quantity and zero weight are written as empty cells rather than
                        // "0".
                        wkb.writeText(i, _options.TotalPartQtyColumnIndex, e.TotalPartQty == 0 ? string.Empty : e.TotalPartQty.ToString());
                        wkb.writeText(i, _options.TotalPartWeightColumnIndex, e.TotalPartWeight != 0 ? _globalConverter.SetVal(e.TotalPartWeight) : string.Empty);
                        wkb.writeText(i, _options.PlannedCastingColumnIndex, e.PlannedCasting);
                        wkb.writeText(i, _options.PlannedLocationColumnIndex, e.PlannedLocation);
                    }
                    // Part columns follow the same rule for bar rows, which carry empty strings
                    // and a zero weight shown as an empty cell.
                    if (_options.ExportParts)
                    {
                        wkb.writeText(i, _options.ProjectNameColumnIndex, e.ProjectName);
                        wkb.writeText(i, _options.AssemblyNameColumnIndex, e.AssemblyName);
                        wkb.writeText(i, _options.DrawingNameColumnIndex, e.DrawingName);
                        wkb.writeText(i, _options.PartNameColumnIndex, e.PartName);
                        wkb.writeText(i, _options.ContractNameColumnIndex, e.ContractName);
                        wkb.writeText(i, _options.PartWeightColumnIndex, e.PartWeight != 0 ? _globalConverter.SetVal(e.PartWeight) : string.Empty);
                        wkb.writeText(i, _options.PartCmtColumnIndex, e.PartCmt);
                        wkb.writeText(i, _options.PartSourceProjectColumnIndex, e.PartSourceProject);
                        wkb.writeText(i, _options.PartSourcePartColumnIndex, e.PartSourcePart);
                    }
                    ++i;
                }
                // Name is the configured file name plus "-Plus", an underscore and the current
                // local time as dd-MM-yyyy-HH-mm-ss; the extension is added per format below.
                string path = Path.Combine(exportFolderPath, string.Format(@"{0}_{1}", $"{_options.FileName}-Plus", DateTime.Now.ToString(@"dd-MM-yyyy-HH-mm-ss")));
                // Only XLS and CSV produce a file; any other format value writes nothing even
                // though the last processed id has already advanced.
                switch (_options.Format)
                {
                    case InterfaceFileFormat.XLS:
                        path = Path.ChangeExtension(path, ".xlsx");
                        wkb.writeXLSX(path);
                        break;

                    case InterfaceFileFormat.CSV:
                        path = Path.ChangeExtension(path, ".csv");
                        // char.Parse needs the separator option to be exactly one character,
                        // otherwise it throws.
                        wkb.WriteCSV(path, char.Parse(_options.CSVSeparator), _options.Encoding);
                        break;
                }
            }
        }

        /// <summary>
        /// Affects only dialogs opened afterwards, since the flag is read when the options form is
        /// created.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            bReadOnly = value;
        }

        #endregion Methods public
    }
}
