/*
 * Turns the production status report recorded since the last processed nesting and part ids into a
 * JSON feedback export, saves it to the export folder and posts it to the URL held in the options.
 * Run builds one element per bar: an SpSca record filled from the bar itself, an SpCar record
 * filled from its scrap length and weight, and the bar's parts grouped by project and part. Bar
 * weights can be replaced by stock weights looked up by heat number, and bar weight and duration
 * are shared out over the parts in proportion to length. The options object is shared state:
 * GetCurrentPsr reads its last processed ids, and a successful send moves LastProcessedFeedbackId
 * forward, so options should be set or deserialized before Run is called.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Cymerel.ExportData;
using Jalvavel.Interfaces.Cymerel.Utilities;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Psr;
using Jalvavel.Psr;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Cymerel.Export
{
    public class Export : IFeedbackDataExport
    {
        #region Variables
        /// <summary>
        /// Feature licence entry taken at construction; it stays null when the manager was not
        /// initialized then, and CheckLicense then returns false for the life of this instance.
        /// </summary>
        private FeatureInfo softProtect;
        /// <summary>
        /// Current export settings; never null after construction, SetOptions with a non-null value
        /// or DeserializeOptions.
        /// </summary>
        private ExportOptions options;
        /// <summary>
        /// Passed to the options form so it opens without editing; only SetReadOnly changes it.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Filled by SendFeedbackData and appended to the saved header after each send attempt,
        /// whether or not the send succeeded.
        /// </summary>
        private string strErrorMessage;
        #endregion

        #region Properties
        #region IDataExport
        public bool HasOptions => true;
        public string Name => Resources.GetString(Resources.EnumText.cymerel_companyName);
        #endregion IDataExport
        #endregion Properties

        #region Constructor
        public Export()
        {
            if (Manager.Initialized)
            {
                // Only looked up when the manager is ready; otherwise softProtect stays null and
                // the options dialog will refuse to open.
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }

            options = new ExportOptions();
        }
        #endregion

        #region Methods
        #region ILinkExport members
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath,
                        ILinkExportParameters parameters)
        {
            FdbElement elem;
            string materialCode;
            bool isRoundPrf;
            FdbPart part;

            if (linkData == null)
                throw new ArgumentNullException(nameof(linkData));

            // The company id must be set before GetCurrentPsr, which passes CurrentCompany.ID to
            // the report creator and the project lookup.
            CurrentCompany.ID = linkData.CpyId;
            Jalvavel.Psr.ProductionStatusReport currentPsr = GetCurrentPsr();

            FdbExportData expData = new FdbExportData();

            if (currentPsr.Bars.Count > 0)
            {
                // The lookup tables are loaded once per run and only when there are bars, then
                // reused for every bar and part.
                Profile_Table profileTable = Profile_Factory.GetAllIdNameCategory(null);
                Material_Table materialTable = Material_Factory.GetAll(null);
                DataTable projects = Project_Factory.GetAllProjectNames(CurrentCompany.ID);
                DataTable ultWeightSteel = null;
                HashSet<int> hashCodesForGrades = new HashSet<int>();

                foreach (var barInfo in currentPsr.Bars)
                {
                    // Only nesting names with exactly one underscore give a grade code, e.g.
                    // "15_3" adds 15, while "15" or "1_2_3" add nothing.
                    string[] array = barInfo.NestingName.Split('_');
                    if (array != null && array.Length == 2)
                        hashCodesForGrades.Add(array[0].ToInt32());
                }
                // With no codes the stock table stays null and every later weight lookup falls
                // back to its default.
                if (hashCodesForGrades.Count > 0)
                    ultWeightSteel = FillDataStockTable(hashCodesForGrades);

                foreach (Jalvavel.Psr.BarInfo barInfo in currentPsr.Bars)
                {
                    elem = new FdbElement();

                    elem.SpSca.MachineName = barInfo.MachineName;
                    elem.SpSca.HeatNumber = barInfo.HeatNumber;

                    string spScahHeatNumber;

                    // The PO number is appended only when it is all digits, e.g. heat "H12" with
                    // PO "4567" becomes "H124567", while PO "A12" leaves "H12".
                    if (!string.IsNullOrEmpty(barInfo.PONumber))
                    {
                        if (barInfo.PONumber.All(char.IsDigit))
                            elem.SpSca.HeatNumber += barInfo.PONumber;
                    }

                    // Kept after the PO is appended, since that combined value is the key used for
                    // the stock weight lookups below.
                    spScahHeatNumber = elem.SpSca.HeatNumber;

                    isRoundPrf = CymerelHelperClass.IsRoundPrf(barInfo.Profile, profileTable);
                    materialCode = CymerelHelperClass.GetMaterialCode(barInfo.Grade, materialTable);
                    elem.SpSca.MachineProgram = barInfo.MachineProgram;
                    elem.SpSca.NestingName = barInfo.NestingName;

                    elem.SpSca.HeatNumberEst = barInfo.HeatNumberEst;
                    elem.SpSca.Code = CymerelHelperClass.ComputeInfinityCode(barInfo.Profile, materialCode, barInfo.Length.Value,
                        isRoundPrf);
                    elem.SpSca.Quality = barInfo.Grade;
                    elem.SpSca.Profile = barInfo.Profile;
                    // A zero or negative bar quantity is exported as 1.
                    elem.SpSca.Qty = Math.Max(barInfo.Quantity, 1);
                    elem.SpSca.Length = GetValueOf(barInfo.Length);
                    // The stock weight for the heat number replaces the report weight; the rounded
                    // report weight is used when no stock row matches.
                    elem.SpSca.Weight = GetULWeight(ultWeightSteel, spScahHeatNumber, GetValueOf(barInfo.Weight));

                    elem.SpCar.MachineName = elem.SpSca.MachineName;
                    elem.SpCar.MachineProgram = elem.SpSca.MachineProgram;
                    elem.SpCar.HeatNumber = elem.SpSca.HeatNumber;

                    elem.SpCar.HeatNumberEst = elem.SpSca.HeatNumberEst;
                    // A missing scrap length gives a code computed for length 0 and an exported
                    // SpCar length of 0.
                    elem.SpCar.Code = CymerelHelperClass.ComputeInfinityCode(barInfo.Profile, materialCode, barInfo.ScrapLength == null ? 0.0d : barInfo.ScrapLength.Value,
                        isRoundPrf);
                    elem.SpCar.Quality = elem.SpSca.Quality;
                    elem.SpCar.Profile = elem.SpSca.Profile;
                    elem.SpCar.Qty = Math.Max(barInfo.Quantity, 1);
                    elem.SpCar.Length = GetValueOf(barInfo.ScrapLength);
                    elem.SpCar.Weight = GetValueOf(barInfo.ScrapWeight);
                    elem.SpCar.NestingName = elem.SpSca.NestingName;

                    // Beams and tubes have separate thresholds, e.g. a beam scrap of 300 with
                    // WasteBeams 500 is marked as waste, while the same scrap on a round profile
                    // is compared to WasteTubes instead.
                    if (!isRoundPrf && elem.SpCar.Length < options.WasteBeams)
                        elem.SpCar.Waste = 1;
                    else if (isRoundPrf && elem.SpCar.Length < options.WasteTubes)
                        elem.SpCar.Waste = 1;



                    // Parts are first merged by project and part, so each SpParts entry carries
                    // the summed quantity.
                    foreach (var partInfo in GroupPartsInBar(barInfo.Parts))
                    {
                        part = new FdbPart();
                        part.ProjectRef = CymerelHelperClass.GetProjectCode(partInfo.Part.Project, projects);
                        part.Code = CymerelHelperClass.ComputeInfinityCode(barInfo.Profile, materialCode, partInfo.Length.Value,
                            isRoundPrf, true);
                        part.Project = partInfo.Part.Project;
                        part.Assembly = partInfo.Part.Assembly;
                        part.Part = partInfo.Part.Part;
                        part.Drawing = partInfo.Part.Drawing;
                        part.Qty = partInfo.Quantity;
                        part.Length = GetValueOf(partInfo.Length);
                        part.Weight = GetValueOf(partInfo.Weight);
                        part.NestingName = elem.SpCar.NestingName;
                        part.HeatNumber = elem.SpCar.HeatNumber;
                        part.HeatNumberEst = elem.SpCar.HeatNumberEst;

                        elem.SpParts.Add(part);
                    }

                    // Round profiles get their weights recalculated; WgtCalcMethod records whether
                    // that succeeded (1) or was skipped (2).
                    if (isRoundPrf)
                    {
                        bool stopProgram = false;
                        if (string.IsNullOrEmpty(barInfo.Remarks) || string.IsNullOrEmpty(spScahHeatNumber))
                            stopProgram = true;
                        
                        var oldWeight = Math.Round(barInfo.Remarks.ToDouble(0), 0);
                        // No fallback weight is passed here, so a heat number with no stock row
                        // gives 0 and the recalculation is skipped.
                        var newWeight = GetULWeight(ultWeightSteel, spScahHeatNumber);

                        if (oldWeight <= 0 || newWeight <= 0)
                            stopProgram = true;

                        if (!stopProgram)
                        {
                            elem.SpSca.Weight = newWeight;
                            // The old weight is shared out by each part's share of the total
                            // length, given as a weight per piece. With parts of 1000×2 and 500×1
                            // (total 2500) and an old weight of 100, the first gets
                            // round(1000×2×100/2500/2) = 40 and the second 20, so weight times
                            // quantity adds back to 100.
                            var totalLength = elem.SpParts.Sum(o => o.Length * o.Qty);
                            foreach (var partInfo in elem.SpParts)
                            {
                                partInfo.Weight = Math.Round((partInfo.Length * partInfo.Qty * oldWeight) / totalLength / partInfo.Qty, 0);
                            }

                            elem.SpCar.WgtCalcMethod = 1;
                            elem.SpSca.WgtCalcMethod = 1;
                       }
                        else
                        {
                            elem.SpCar.WgtCalcMethod = 2;
                            elem.SpSca.WgtCalcMethod = 2;
                        }
                    }


                    // The SpCar weight becomes whatever bar weight the parts do not use, clamped
                    // at 0, e.g. 120 − 100 = 20, while parts weighing more than the bar give 0.
                    if (elem.SpParts.Count > 0)
                    {
                        var totalParts = elem.SpParts.Sum(o => o.Weight * o.Qty);
                        elem.SpCar.Weight = Math.Max(0.0d, elem.SpSca.Weight - totalParts);
                    }


                    var barInfoTime = barInfo.DurationTimeSpan;
                    var barInfoDuration = barInfoTime.TotalSeconds;
                    // Bar duration in seconds is shared out by length in the same way, per piece:
                    // with 300 s and the parts above, the first gets round(2000×300/2500/2) = 120
                    // and the second 60.
                    if (barInfoDuration > 0)
                    {
                        var barPartsDuration = elem.SpParts.Sum(o => o.Length * o.Qty);
                        foreach (var partInfo in elem.SpParts)
                            partInfo.Time = (int)Math.Round((partInfo.Length * partInfo.Qty * barInfoDuration) / barPartsDuration / partInfo.Qty, 0);
                    }


                    expData.Elements.Add(elem);
                }
            }

            // The JSON is saved once before sending, then saved again with the server response and
            // the error message appended to the header.
            if (expData.HasValidData())
            {
                CymerelHelperClass.SaveFeedbackJson(exportFolderPath, expData);

                var jsonResult = JsonConvert.SerializeObject(expData, Formatting.Indented);
                if (jsonResult != null)
                {
                    string response = string.Empty;

                    // The nesting id moves forward only after a successful send with a
                    // non-negative last id, so a failed send leaves the same bars to be read again
                    // on the next run.
                    if (CymerelHelperClass.SendFeedbackData(options.UrlName, jsonResult, out response, out strErrorMessage) && currentPsr.LastId.Nesting >= 0)
                        options.LastProcessedFeedbackId = currentPsr.LastId.Nesting;
                   
                    expData.Header += " [" + strErrorMessage + "]";
                    CymerelHelperClass.SaveFeedbackJson(exportFolderPath, expData, response);
                }
                else
                {
                    expData.Header += " [Serialization failed]";
                    CymerelHelperClass.SaveFeedbackJson(exportFolderPath, expData);
                }

            }
            else
            {
                // Empty exports are written only when SaveIfEmpty is set; otherwise nothing is
                // saved or sent.
                if (options.SaveIfEmpty)
                {
                    expData.Header += " [No data]";
                    CymerelHelperClass.SaveFeedbackJson(exportFolderPath, expData);
                }
            }
        }

        /// <summary>
        /// Merges parts sharing the key "project - part", e.g. two entries for "P1 - 101" with
        /// quantities 2 and 3 become one entry of 5. The first entry for a key is kept and its
        /// Quantity is increased in place, so the caller's BarPartInfo objects are changed too.
        /// </summary>
        private List<BarPartInfo> GroupPartsInBar(List<BarPartInfo> parts)
        {
            var parts2 = new Dictionary<string, BarPartInfo>();
            var keyFormat = "{0} - {1}";

            foreach (var partInfo in parts)
            {
                var code = string.Format(keyFormat, partInfo.Part.Project, partInfo.Part.Part);
                
                if (!parts2.ContainsKey(code))
                {
                    parts2.Add(code, partInfo);
                }
                else
                {
                    parts2[code].Quantity += partInfo.Quantity;
                }
            }

            return parts2.Values.ToList();
        }



        /// <summary>
        /// Builds a command from fixed resource lines joined by new lines, binds the grade codes as
        /// one integer list parameter and fills a table from it. Any exception is logged and gives
        /// null, which GetULWeight treats like an empty table.
        /// </summary>
        private DataTable FillDataStockTable(HashSet<int> codesForGrades)
        {
            string strCmdText;
            DataTable dt;
            SP_DataTable tb = null;

            try
            {
                strCmdText = string.Empty;
                strCmdText += Resources.DataAccessLines[0xa5] + Environment.NewLine;
                strCmdText += Resources.DataAccessLines[0xa0] + Environment.NewLine;
                strCmdText += Resources.DataAccessLines[0xe1] + Environment.NewLine;
                strCmdText += Resources.DataAccessLines[0xa3] + Environment.NewLine;
                strCmdText += Resources.DataAccessLines[0xf5] + Environment.NewLine;
                strCmdText += Resources.DataAccessLines[0xf0] + Environment.NewLine;
                strCmdText += Resources.DataAccessLines[0xe7] + Environment.NewLine;
                strCmdText += Resources.DataAccessLines[0x109] + Environment.NewLine;

                var command = NormeLin.ConnexionManager.PlmMain.GetCommand(strCmdText);
                NormeLin.ConnexionManager.PlmMain.AddIntListParameter(command, Resources.DataAccessLines[0xfa],
                    codesForGrades);
                NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref tb);
                dt = tb;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                dt = null;
            }

            return dt;
        }

        /// <summary>
        /// Looks up the stock weight for a heat number, rounded to whole units. With no table or
        /// rows, or when no row matches, it falls back to the given old weight if there is
        /// one, otherwise 0. Exceptions are logged and give 0.
        /// </summary>
        private double GetULWeight(DataTable table, string heatNumber, double? OldULWheeat = null)
        {
            if (table == null || table.Rows.Count == 0)
            {
                Log.WriteLog(LogEventType.Warning, Resources.DataAccessLines[0xfc] + heatNumber);
                return OldULWheeat ?? 0.0d;
            }

            var newULWheeat = 0.0d;
            try
            {
                // The filter text comes from a resource template with the heat number inserted,
                // and only the first matching row is read.
                var query = string.Format(Resources.DataAccessLines[0xf7], heatNumber);
                DataRow[] rows = table.Select(query);

                if (rows == null || rows.Length == 0)
                {
                    if (OldULWheeat.HasValue)
                    {
                        Log.WriteLog(LogEventType.Warning,
                            Resources.DataAccessLines[0xfb] +
                            heatNumber + Resources.DataAccessLines[0xfd] + OldULWheeat.Value.ToString());
                        newULWheeat = OldULWheeat.Value;
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Warning,
                            Resources.DataAccessLines[0xfb] + heatNumber);
                    }
                }
                else
                {
                    // The cell is trimmed and parsed with 0 as the default, so an empty or
                    // unparsable value gives a weight of 0.
                    newULWheeat = Math.Round(rows[0][Resources.DataAccessLines[0xf1]].ToTrim().ToDouble(0), 0);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return 0.0d;
            }

            return newULWheeat;
        }


        /// <summary>
        /// Null gives 0; any other value is rounded to a whole number with Math.Round's default
        /// to-even rule, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        private double GetValueOf(Measurement val)
        {
            if (val == null)
                return 0.0d;

            return Math.Round(val.Value, 0);
        }

        /// <summary>
        /// Same null and rounding rules as the Measurement overload.
        /// </summary>
        private double GetValueOf(Weight val)
        {
            if (val == null)
                return 0.0d;

            return Math.Round(val.Value, 0);
        }

        /// <summary>
        /// The report starts after the last nesting and part ids held in the options for the
        /// current company; the creator is disposed once the report object has been taken.
        /// </summary>
        private ProductionStatusReport GetCurrentPsr()
        {
            ProductionStatusReport nestingPsr = null;
            using (PsrCreator psrCreator = new PsrCreator())
            {
                PsrCreatorArgs psrCreatorArgs = new PsrCreatorArgs();
                psrCreatorArgs.StartNesting = options.LastProcessedFeedbackId;
                psrCreatorArgs.StartParts = options.LastProcessedPartFeedbackId;
                psrCreatorArgs.CpyId = CurrentCompany.ID;

                nestingPsr = psrCreator.Run(psrCreatorArgs).PsrObject;
            }

            return nestingPsr;
        }
        #endregion


        public DialogResult ShowDialogOptions()
        {
            // Without a valid licence this throws instead of returning a dialog result.
            if (!CheckLicense())
                throw new ProtectException((string)null);

            DialogResult result = DialogResult.None;
            // The form receives the live options object, so changes it makes apply to this export
            // directly.
            using (FormExportOptionsManager formMng = new FormExportOptionsManager(options, readOnly))
            {
                formMng.Load();
                result = formMng.ShowDialog();
            }

            return result;
        }

        public void SetOptions(LinkOptions options)
        {
            // Null is ignored and keeps the current options; any other type than ExportOptions
            // throws.
            if (options != null)
            {
                ExportOptions expOpts = options as ExportOptions;

                if (expOpts == null)
                    throw new ArgumentOutOfRangeException();

                this.options = expOpts;
            }
        }

        public LinkOptions GetOptions()
        {
            return options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        public void DeserializeOptions(string xml)
        {
            // Bad or foreign XML falls back to default options, so options is never left null.
            options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (options == null)
                options = new ExportOptions();
        }

        public bool CheckLicense()
        {
            // Valid only when the feature entry was found at construction and reports itself
            // valid.
            return softProtect != null && softProtect.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
        #endregion Methods
    }
}
