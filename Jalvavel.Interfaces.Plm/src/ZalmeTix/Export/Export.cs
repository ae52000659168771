/*
 * Writes bar-nesting cut lists as semicolon-separated text files for a bar-cutting machine. Run
 * checks the license, sets a thread culture with no group separator, and loads parts, bars and
 * nestings for one of three parameter kinds. For each bar it reports progress and calls
 * ExportBarItem through the threading manager. ExportBarItem reads the bar's nesting from its
 * Cam3D data and appends one record per nested item to a file named after the cutting sheet.
 * Options come from SetOptions, DeserializeOptions or the options dialog. The rotation and
 * line-number fields carry state from one bar export to the next call, including GetProfileID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using MacroType = ValvoNia.Cad.Cam.Blocs.MacroType;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Interfaces.Plm.ZalmeTix.Export
{

    /// <summary>
    /// Project export for bar nestings; the license depends on the feature info captured when the
    /// object is constructed.
    /// </summary>
    [LinkObjectInfo(26)]
    public class Export : IProjectExport
    {
        /// <summary>
        /// Stays null when Manager was not initialized at construction, and CheckLicense then
        /// returns false.
        /// </summary>
        private FeatureInfo featureInfo;
        /// <summary>
        /// Replaced as a whole by SetOptions or DeserializeOptions; ExportBarItem reads MachineID
        /// and MicroSpray and sets SaveAfterRun.
        /// </summary>
        private ExportOptions options;
        /// <summary>
        /// Set at the start of Run and checked against empty when loading project or selection
        /// data.
        /// </summary>
        private string exportFolderPath;
        /// <summary>
        /// Passed to the options dialog so it can open in read-only mode.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Taken from the bar nesting being exported; GetProfileID and the width/height order in
        /// each record read it, so a later GetProfileID call reflects the last nest exported.
        /// </summary>
        private bool rotation;

        public bool HasOptions
        {
            get { return true; }
        }

        public string Name
        {
            get { return StringTable.Get(31732); }
        }

        public List<ValvoNia.Base.WorkstationType.WsType> Workstations
        {
            get { return null; }
        }

        public bool CreateCAM
        {
            get { return true; }
        }

        public bool IsMixedWSType
        {
            get { return false; }
        }
        /// <summary>
        /// Running record number written into each line; it starts at 1, rises by one per item and
        /// is never reset, so numbering continues across bars and across Run calls on the same
        /// instance.
        /// </summary>
        private int linenumber = 1;
        /// <summary>
        /// Material table that GetMaterialID searches for a matching grade designation.
        /// </summary>
        private GradeDalvezo matlist = new GradeDalvezo();

        /// <summary>
        /// The feature entry is looked up only when Manager is initialized; options always start
        /// from defaults.
        /// </summary>
        public Export()
        {
            if (Manager.Initialized)
            {
                featureInfo = Manager.CompleteFeatureInfoList[Features.DSTVExport];
            }
            options = new ExportOptions();
        }

        /// <summary>
        /// Writes nothing and returns when the row's Cam3D is missing, is not a bar nesting, or its
        /// first cutting is not a BarNesting. Each nested item becomes one line.
        /// </summary>
        private void ExportBarItem(NestBar_Row BARItem, string exportFolderPath, string exportName, string cuttingSheet, List<string> wsNames, List<string> wsDescriptions, string mef_nam)
        {
            // Set on every call, before the argument checks run.
            options.SaveAfterRun = true;
            if (string.IsNullOrEmpty(exportFolderPath))
            {
                throw new ArgumentNullException(nameof(exportFolderPath));
            }

            if (BARItem == null)
            {
                throw new ArgumentNullException(nameof(BARItem));
            }

            try
            {

                // The cast throws InvalidCastException when the row's manager is not a
                // Cam3DRowManager.
                var cam3d = ((Cam3DRowManager)BARItem.GetManager()).Cam3D;
                if (cam3d != null && cam3d.Type == Cam3DType.cCam3dBarNesting)
                {
                    var Nest = cam3d.Optimizing.Cuttings.GetFirst() as BarNesting;
                    if (Nest != null)
                    {
                        // Stored in the field, not a local, so GetProfileID sees the same value
                        // while this nest's records are built.
                        rotation = Nest.Rotation;

                        var profile = Nest.GetStock().GetProfileItem().GetProfile();

                        // nn keeps the cutting sheet number, then NCSNr is reused for the nest
                        // order, which becomes cncType and scNr; a cutting sheet of 42 with order
                        // 3 gives nn "42" and cncType "3".
                        int NCSNr = Nest.GetNesting().CuttingSheet;
                        var nn = NCSNr.ToString();
                        NCSNr = Nest.Order;

                        var cncType = NCSNr.ToString();
                        var nrTr = Nest.Quantity;
                        var barlen = Nest.GetStock().GetProfileItem().Length;
                        // Dimensions are scaled by 100 and formatted in the culture Run set; a web
                        // thickness of 5.6 gives "560".
                        var dicke = (profile.GetWebThickness(false) * 100).ToString();

                        var width = (profile.GetWidth() * 100).ToString();
                        var height = (profile.GetHeight() * 100).ToString();
                        var stahl = Nest.GetStock().GetMaterial().Name;

                        var profileNr = nn;
                        var scNr = cncType;
                        var material1 = "Cold";
                        var material2 = "Cold";
                        var machineId = options.MachineID;
                        var armMSpray = "Cold";
                        if (options.MicroSpray)
                        {
                            armMSpray = "MicroSpray";
                        }
                        // The first-cut distance uses the same ×100 scaling as the profile
                        // dimensions.
                        var distanceTillFirstcut = (Nest.FirstCut * 100).ToString();

                        // The file name is "1" plus the cutting sheet padded to five digits; sheet
                        // 42 gives "100042.sas". Bars on the same cutting sheet therefore share a
                        // file.
                        var name = "1" + nn.PadLeft(5, '0') + ".sas";

                        // cncType is always an integer string, so the append flag is true and each
                        // bar adds to an existing file. Windows-1252 encoding can represent the
                        // "Ø" profile code.
                        using (var optiFile = new StreamWriter(Path.Combine(exportFolderPath, name), cncType != "Cold", Encoding.GetEncoding(1252)))
                        {
                            string quant;
                            List<string> row1;
                            // One output line per nesting item; the file stays open for all items
                            // of this nest.
                            foreach (var barNestingItem in Nest.BarNestingItems)
                            {


                                var number = barNestingItem.Quantity;
                                quant = number.ToString();

                                var part = barNestingItem.GetNestingPart().GetPart();
                                var longueur = (part.GetProfileItem().Length * 100).ToString();
                                var nestDescription = mef_nam;
                                // The two timestamps use different formats and are taken per item,
                                // so items in one bar can differ if a minute boundary passes.
                                var nestDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                                var partDate = DateTime.Now.ToString("dd.MM.yyyy HH:mm");
                                // Angle and offset fields stay empty strings unless a matching
                                // macro or break below fills them.
                                var startAngle1 = "";
                                var startAngle2 = "";
                                var endAngle1 = "";
                                var endAngle2 = "";
                                var startOffset1 = "";
                                var startOffset2 = "";
                                var endOffset1 = "";
                                var endOffset2 = "";

                                var pToolings = part.GetToolings();
                                if (pToolings != null)
                                {
                                    var pToolingsOther = pToolings.Macros;
                                    if (pToolingsOther != null)
                                    {
                                        int othe = pToolingsOther.Count;
                                    }
                                }

                                var pToolings2 = part.GetToolings();
                                if (pToolings2 != null)
                                {
                                    var pToolingsBreak = pToolings2.Breaks;
                                    if (pToolingsBreak != null)
                                    {
                                        int toolbreak = pToolingsBreak.Count;
                                    }
                                }

                                var operationDate = DateTime.Now.ToString("yyyy.MM.dd");
                                var profileID = GetProfileID(profile, Nest, part);
                                var materialCode = GetMaterialID(stahl);

                                // Only the MCRindustrie and MCRindustrieD macros count; when
                                // several match one side, the last one overwrites the values.
                                if (part.GetToolings()?.Macros?.Count > 0)
                                {
                                    var partMacros = part.GetToolings().Macros;
                                    if (partMacros != null && partMacros.Count > 0)
                                    {
                                        foreach (var partMacro in partMacros)
                                        {
                                            if (partMacro.Name != nameof(MacroType.MCRindustrie))
                                                if (partMacro.Name != nameof(MacroType.MCRindustrieD))
                                                    continue;

                                            var dic = partMacro.Parameters.Dictionary;
                                            // Angles are 90 plus atan(X/Z) or atan(Y/Z) in
                                            // degrees, ×100 and rounded. X=10, Z=10 gives
                                            // atan(1)=45°, so 135×100 = "13500". Z=0 with X>0
                                            // gives 90°, so "18000". The Start branch puts X into
                                            // the second offset field and Y into the first, the
                                            // opposite of the End branch.
                                            if (partMacro.GetPosition() == PartMacroPosition.Start)
                                            {
                                                // A missing key throws here and is passed on to
                                                // Run, which logs it; the bar's file keeps only
                                                // the lines already written.
                                                startOffset2 = (dic["AnchorPoint.CutPointX"] * 100).ToString();
                                                startOffset1 = (dic["AnchorPoint.CutPointY"] * 100).ToString();
                                                startAngle2 = ((90 + Math.Atan(dic["AnchorPoint.CutPointX"] / dic["AnchorPoint.CutPointZ"]) * (180 / Math.PI)) * 100).ToString("0");
                                                startAngle1 = ((90 + Math.Atan(dic["AnchorPoint.CutPointY"] / dic["AnchorPoint.CutPointZ"]) * (180 / Math.PI)) * 100).ToString("0");
                                            }
                                            else if (partMacro.GetPosition() == PartMacroPosition.End)
                                            {
                                                // The End branch puts X into the first offset field
                                                // and Y into the second, unlike the Start branch.
                                                endOffset1 = (dic["AnchorPoint.CutPointX"] * 100).ToString();
                                                endOffset2 = (dic["AnchorPoint.CutPointY"] * 100).ToString();
                                                endAngle1 = ((90 + Math.Atan(dic["AnchorPoint.CutPointX"] / dic["AnchorPoint.CutPointZ"]) * (180 / Math.PI)) * 100).ToString("0");
                                                endAngle2 = ((90 + Math.Atan(dic["AnchorPoint.CutPointY"] / dic["AnchorPoint.CutPointZ"]) * (180 / Math.PI)) * 100).ToString("0");
                                            }
                                        }
                                    }
                                }

                                // Breaks run after macros, so a break on a side overwrites any
                                // macro values for that side. The flange angle and profile height
                                // are used when the nest is rotated, the web angle and width
                                // otherwise.
                                if (part.GetToolings()?.Breaks?.Count > 0)
                                {
                                    foreach (var partBreak in part.GetToolings().Breaks)
                                    {
                                        var angle = rotation ? partBreak.FlangeAngle : partBreak.WebAngle;
                                        var width1 = rotation ? profile.GetHeight() : profile.GetWidth();
                                        if (partBreak.Side == PartBreakSide.TopSide)
                                        {
                                            // Angles here keep decimals because no format string
                                            // is given; 15° gives "10500" and "7500".
                                            startAngle1 = ((90 + angle) * 100).ToString();
                                            startAngle2 = ((90 - angle) * 100).ToString();
                                            // The offset is width1 × tan(|angle|) × 100. Width 100
                                            // at 45° gives "10000". A positive angle fills the
                                            // first offset field; zero or negative fills the
                                            // second, so 0° writes "0" there.
                                            if (angle > 0)
                                            {
                                                startOffset1 = (width1 * Math.Tan(Math.Abs(angle * Math.PI / 180)) * 100).ToString("0");
                                            }
                                            else
                                            {
                                                startOffset2 = (width1 * Math.Tan(Math.Abs(angle * Math.PI / 180)) * 100).ToString("0");
                                            }
                                        }
                                        else if (partBreak.Side == PartBreakSide.BottomSide)
                                        {
                                            // BottomSide fills the end fields with the same
                                            // formulas as the TopSide branch.
                                            endAngle1 = ((90 + angle) * 100).ToString();
                                            endAngle2 = ((90 - angle) * 100).ToString();
                                            if (angle > 0)
                                            {
                                                endOffset1 = (width1 * Math.Tan(Math.Abs(angle * Math.PI / 180)) * 100).ToString("0");
                                            }
                                            else
                                            {
                                                endOffset2 = (width1 * Math.Tan(Math.Abs(angle * Math.PI / 180)) * 100).ToString("0");
                                            }
                                        }
                                    }
                                }

                                // The fixed first group is three fields; the third is a localized
                                // string.
                                row1 = new List<string>(new[] { "MicroSpray", "Cold", StringTable.Get(27605) });
                                // row2 holds 22 fields: seven identifiers and dates, the line
                                // number, quantity, material and bar-length fields, seven empty
                                // fields and the nest date again.
                                var row2 = new List<string>(new[] { operationDate, nestDescription, profileNr, scNr, nestDate, partDate, machineId });
                                // Post-increment: the first record gets 1 and the counter moves to
                                // 2.
                                row2.Add(linenumber++.ToString());
                                row2.Add(quant);
                                row2.Add("");
                                row2.Add(material1);
                                row2.Add(barlen.ToString());
                                row2.Add("Cold");
                                row2.Add(material2);
                                row2.Add("");
                                row2.Add("");
                                row2.Add("");
                                row2.Add("");
                                row2.Add("");
                                row2.Add("");
                                row2.Add("");
                                row2.Add(nestDate);

                                // Cut geometry: part length, first-cut distance, four angles, four
                                // offsets and one empty trailing field.
                                var row3 = new List<string>(new[] { longueur, distanceTillFirstcut, startAngle1, startAngle2, endAngle1, endAngle2, startOffset1, startOffset2, endOffset1, endOffset2, "" });
                                // Width and height swap places when the nest is rotated.
                                var row4 = new List<string>(new[] { materialCode, profileID, "Cold", rotation ? height : width, rotation ? width : height, dicke, armMSpray, "Cold" });
                                var row5 = new List<string>(new[] { "", "", "", "", "", "", "" });

                                var rows = new List<List<string>>(new[] { row1, row2, row3, row4, row5 });

                                // Every field is followed by ";" and all five groups run together
                                // on one line: 3+22+11+8+7 gives 51 fields and 51 separators per
                                // record.
                                for (int i = 0; i < rows.Count; i++)
                                {
                                    for (int j = 0; j < rows[i].Count; j++)
                                    {
                                        optiFile.Write(rows[i][j]);
                                        optiFile.Write(";");
                                    }
                                }

                                // The line ends only after all five groups are written.
                                optiFile.WriteLine();

                            }
                            // Returning here closes the file through the using block once all
                            // items are written.
                            return;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Maps the section type to a short code. IPE and HEA codes depend on the rotation field
        /// set by ExportBarItem. Box, rectangular and any unlisted type keep "000". barType stays
        /// empty, so only the code is returned.
        /// </summary>
        public string GetProfileID(Profile profile, BarNesting barNesting, Part part)
        {
            string barType = "";

            var profileId = "000";
            var profileType = profile.Type;
            switch (profileType)
            {
                case SectionType.cUC:
                    profileId = "U";
                    break;
                case SectionType.cLC:
                    profileId = "Uz";
                    break;
                case SectionType.cIPE:
                    profileId = rotation ? @"HEBIX" : "HEB";
                    break;
                case SectionType.cHEA:
                    profileId = rotation ? @"IPEIX" : "IPE";
                    break;
                case SectionType.cHEB:
                    profileId = "CH";
                    break;
                case SectionType.cAngularSide:
                    profileId = "L";
                    break;
                case SectionType.cPipe:
                    profileId = "Ø";
                    break;
                case SectionType.cBox:
                case SectionType.cRectangular:
                    break;
            }

            return profileId + barType;
        }

        /// <summary>
        /// Returns WERKST_NR of the first record where any of the eight designations equals grade.
        /// The comparison is exact and case-sensitive. With no match the result is "999999999".
        /// </summary>
        public string GetMaterialID(string grade)
        {
            string barMaterialid = "999999999";
            foreach (GradeDalvezo matrec in matlist.MaterialList)
            {
                if (matrec.DIN_BEZ != grade)

                    if (matrec.EU_BEZ != grade)

                        if (matrec.MAT_AFNOR != grade)

                            if (matrec.MAT_BS != grade)

                                if (matrec.MAT_JIS != grade)

                                    if (matrec.MAT_SONDER != grade)

                                        if (matrec.MAT_UNI != grade)

                                            if (matrec.MAT_USA != grade)

                                                continue;

                barMaterialid = matrec.WERKST_NR;
                break;
            }

            return barMaterialid;
        }

        /// <summary>
        /// The license check sits outside the try, so ProtectException reaches the caller instead
        /// of being logged.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {

            if (!CheckLicense())
                throw new ProtectException();

            try
            {
                // The shared culture is cloned because it is not changed directly; the clone gets
                // an empty group separator and becomes the thread's formatting culture until the
                // finally block.
                var culture = (CultureInfo)Variables.Culture.Clone();
                culture.NumberFormat.NumberGroupSeparator = "";
                Thread.CurrentThread.CurrentCulture = culture;
                string exportName = linkData.Name;
                this.exportFolderPath = exportFolderPath;

                // With null parameters nothing is loaded and nothing is written.
                if (parameters != null)
                {
                    {
                        Part_Table parts = null;
                        NestBar_Table bars = null;
                        Nesting_Table nsts = null;
                        DataTable mefIfo_table = null;
                        int mefId = -1;
                        string mefNam = "";

                        // Project parameters need a MefId, a non-empty workstation list with a
                        // first id above -1, a threading manager and a folder path. Only this case
                        // loads the workstation table used for bar lookups.
                        if (parameters is ProjectExportParameters)
                        {
                            var projectParameters = (ProjectExportParameters)parameters;
                            if (projectParameters.MefId > -1 && projectParameters.WsIdList != null && projectParameters.WsIdList.Count > 0)
                                if (exportThreading != null)
                                {
                                    mefId = projectParameters.MefId;
                                    mefNam = projectParameters.MefName;
                                    if (!string.IsNullOrEmpty(this.exportFolderPath) && mefId > -1 && projectParameters.WsIdList != null && projectParameters.WsIdList.Count > 0 && projectParameters.WsIdList[0] > -1)
                                    {
                                        parts = Part_Factory.GetPartsFromMefAndWs(mefId, projectParameters.WsIdList);
                                        bars = NestBar_Factory.GetByMefAndBradavanWs(mefId, projectParameters.WsIdList, null, true);
                                        nsts = Nesting_Factory.GetByMefId(mefId);
                                        mefIfo_table = Ws_Factory.GetWsListForBarsByMef(mefId);
                                    }
                                }
                        }
                        else if (parameters is FabricationJobExportParameters)
                        {
                            // Parts and bars come from the first nesting id only, while nestings
                            // are loaded for the whole list; the folder path is not checked here.
                            var nestingParameters = (FabricationJobExportParameters)parameters;
                            if (nestingParameters.NestingIdList?.Count > 0 && nestingParameters.NestingIdList[0] > -1 && exportThreading != null)
                            {
                                parts = Part_Factory.GetByNesId(nestingParameters.NestingIdList[0]); mefNam = nestingParameters.MefName;

                                nsts = Nesting_Factory.GetByNesId(nestingParameters.NestingIdList); mefId = nestingParameters.MefId;

                                bars = NestBar_Factory.GetByNesId(nestingParameters.NestingIdList[0], false, true);

                            }
                        }
                        else if (parameters is DefaultExportParameters)
                        {
                            // Only parts are loaded for a selection, so the bar loop writes no
                            // files in this case.
                            var defaultParameters = (DefaultExportParameters)parameters;
                            if (defaultParameters.SelectionId > -1 && exportThreading != null)
                            {
                                int selectionId = defaultParameters.SelectionId;
                                if (!string.IsNullOrEmpty(this.exportFolderPath) && selectionId > -1)
                                {
                                    parts = Part_Factory.GetBySlcId(selectionId);
                                }
                            }
                        }

                        // cuttingSheet is resolved once, at the first bar that has a matching
                        // nesting with a non-blank NES_BON; later bars reuse it. When several
                        // nestings match, the last one wins.
                        string cuttingSheet = null;
                        List<string> wsNames = null;
                        List<string> wsDescriptions = null;

                        if (bars != null && bars.Count > 0)
                        {
                            exportThreading.ReportProgress(0);
                            int I = 0;
                            int II = 0;
                            foreach (NestBar_Row bar in bars)
                            {
                                // Progress is reported before and after each bar; with 4 bars the
                                // sequence is 0, 25, 25, 50, 50, 75, 75, 100.
                                I = (int)(((float)II / (float)bars.Count) * 100);
                                exportThreading.ReportProgress(I);

                                if (cuttingSheet == null)
                                {
                                    foreach (Nesting_Row nesting in nsts)
                                    {
                                        if (nesting.NES_ID.ToInt32(0) == bar.NES_ID.ToInt32(0))
                                        {
                                            var nestingBon = nesting.NES_BON.ToString();
                                            if (!string.IsNullOrWhiteSpace(nestingBon))
                                            {
                                                cuttingSheet = nestingBon;
                                            }
                                        }
                                    }
                                }

                                // New lists for each bar so workstation names from one bar do not
                                // carry into the next; the row filter is a localized prefix
                                // followed by the bar id.
                                wsNames = new List<string>();
                                wsDescriptions = new List<string>();
                                if (mefIfo_table != null)
                                {
                                    var wsRows = mefIfo_table.Select(StringTable.Get(28630) + bar.BAR_ID.ToString());
                                    if (wsRows != null && wsRows.Length > 0)
                                    {
                                        foreach (DataRow wsRow in wsRows)
                                        {
                                            wsNames.Add(wsRow[StringTable.Get(28654)].ToString().Trim());
                                            wsDescriptions.Add(wsRow[StringTable.Get(28657)].ToString().Trim());
                                        }
                                    }
                                }

                                // Each bar is exported through the threading manager, and any
                                // exception it throws reaches the catch blocks below.
                                exportThreading.InvokMethod(() => ExportBarItem(bar, exportFolderPath, exportName, cuttingSheet, wsNames, wsDescriptions, mefNam));

                                II++;
                                I = (int)(((float)II / (float)bars.Count) * 100);
                                exportThreading.ReportProgress(I);

                            }
                        }

                        if (parts != null && parts.Count > 0)
                        {

                            exportThreading.ReportProgress(0);
                            int i = 0;
                            int ii = 0;
                            foreach (Part_Row part in parts)
                            {


                                // Progress is reported only before each part, so with 4 parts the
                                // last report is 75.
                                i = (int)(((float)ii / (float)parts.Count) * 100);
                                exportThreading.ReportProgress(i);

                                exportThreading.InvokMethod(() =>
                                {


                                });

                                ii++;

                                Log.WriteLine(LogEventType.cUserInput, "pause");
                            }
                        }

                    }
                }

            }
            catch (UserCanceledOperationException)
            {
                // Cancellation is rethrown so the caller can stop the whole export.
                throw;
            }
            catch (Exception exception)
            {
                // Other exceptions are logged to the threading manager and not rethrown; with no
                // manager they are dropped. Bars already written stay on disk.
                if (exportThreading != null)
                {
                    exportThreading.AddLogMessage(exception);
                }
            }
            finally
            {
                // Restores the shared culture even after an exception or cancellation.
                Thread.CurrentThread.CurrentCulture = Variables.Culture;
            }
        }

        /// <summary>
        /// Passes the current options object and the readOnly flag to the dialog and returns the
        /// dialog's result.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            var result = DialogResult.None;
            using (var formManager = new FormExportOptionsManager(options, readOnly))

            {
                formManager.Load();
                result = formManager.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// A null argument leaves the current options unchanged; any other type than ExportOptions
        /// throws.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var option = options as ExportOptions;
                if (option == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = option;
            }
        }

        public LinkOptions GetOptions()
        {
            return options;
        }

        /// <summary>
        /// Serializes the current options instance as it stands.
        /// </summary>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// Falls back to default options when deserialization returns null or another type.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (options == null)
            {
                options = new ExportOptions();
            }
        }

        /// <summary>
        /// Valid only if the feature entry was found at construction and reports itself valid.
        /// </summary>
        public bool CheckLicense()
        {
            return featureInfo != null && featureInfo.IsValid;
        }

        /// <summary>
        /// Takes effect the next time the options dialog is opened.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }
    }
}
