/*
 * Turns one bar nesting, or one nested part, into machine program text files for holes, markings
 * and saw cuts. It writes either a single program per pass (UT4) or a main program plus three
 * sub-programs and scribing files (the T3CH machines). Run loads rows for a project, a fabrication
 * job or a selection and hands each bar, or each part when there are no bars, to a CreateFile
 * overload. CreateFile then calls, in order, FetchNestingData, the tooling collectors,
 * LaunchManualSetup, the Operation builders, PrepareFiles, the machine writer and ENDPGM. These
 * steps pass everything through instance fields, so that order matters, and ENDPGM clears most of
 * the per-export state before the next bar.
 */
using ElnoRa;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Services.Cad.Extensions;
using NormeLin.Plm.Cam3D;
using Jalvavel.Interfaces.Plm.Common;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Licensing = VelviLor;
using Math = System.Math;
using Encoding = System.Text.Encoding;
using Directory = System.IO.Directory;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Interfaces.Plm.Danobat
{
    [LinkObjectInfo(LinkObjectId.Danobat)]
    public class Export : IProjectExport
    {
        #region Private Members

        /// <summary>
        /// Stays null when the licensing manager was not initialized at construction, which makes
        /// CheckLicense return false and Run throw ProtectException.
        /// </summary>
        private FeatureInfo licenseFeatureInfo;
        private ExportOptions exportOptions;

        private string currentExportPath;
        /// <summary>
        /// Only stored through SetReadOnly and passed on to the options form in ShowDialogOptions.
        /// </summary>
        private bool readOnly;

        /// <summary>
        /// The bar nesting currently being exported, set by the bar overload of CreateFile and read
        /// by FetchNestingToolings.
        /// </summary>
        private BarNesting barNesting;
        /// <summary>
        /// Pairs of tooling and X position for the current bar, filled and sorted by X in
        /// FetchNestingToolings, turned into Operations in CreateFile and cleared in ENDPGM.
        /// </summary>
        private List<Tuple<PartTooling, double>> distinctToolings = new List<Tuple<PartTooling, double>>();
        private bool barRotation;
        /// <summary>
        /// The three distinct, sorted diameter lists handed to the manual setup dialog; index 0
        /// comes from setupTools1, index 1 from setupTools2, index 2 from setupTools3.
        /// </summary>
        private List<List<string>> setup = new List<List<string>>();
        /// <summary>
        /// Raw per-group tool entries: a diameter string for each round hole and an empty string
        /// for each marking. The plane decides the group, and LaunchManualSetup empties all three
        /// lists after building setup.
        /// </summary>
        private List<string> setupTools1 = new List<string>();
        private List<string> setupTools2 = new List<string>();
        private List<string> setupTools3 = new List<string>();
        /// <summary>
        /// These bar distances are only assigned for bar nestings; a single-part export keeps
        /// whatever the previous bar left in them, or 0 on a new instance.
        /// </summary>
        private double firstCutDistance;
        private double endScrapDistance;
        private double sawThickness;
        private double cutsDistance;
        private double barLength;
        private double th;
        private double profileWidth;
        private double tw;
        private double tf;
        private double profileThickness;
        /// <summary>
        /// Computed in FetchNestingData as contour area times bar length times density divided by
        /// 1,000,000.
        /// </summary>
        private double grsWeight;
        private string refKeyFile;
        private string refProfFile;
        private string refBarFile;
        private string refSheetFile;
        private string refOrderFile;
        private string partFileName;
        private int refBarQty;
        /// <summary>
        /// True until the first PrepareFiles call writes its marker file; nothing sets it back, so
        /// only the first export of an instance writes that file.
        /// </summary>
        private bool directoryCheck = true;
        private string folder;
        private string folderMain;
        private string fileName;
        private string fileExtension;
        /// <summary>
        /// Program file names for pass 1 and pass 2; ENDPGM writes them into the tool list file, so
        /// they must be set by the writer before it runs.
        /// </summary>
        private string mainFileName1;
        private string mainFileName2;
        private string subFileNameH1;
        private string subFileNameH2;
        private string subFileNameI1;
        private string subFileNameI2;
        private string subFileNameJ1;
        private string subFileNameJ2;
        /// <summary>
        /// Every Operation of the current export; the writers read it, mark grouped holes as Done,
        /// and ENDPGM clears it.
        /// </summary>
        private List<Operation> operationList = new List<Operation>();
        /// <summary>
        /// Per-plane-group operation lists for each pass, built only by ExecuteT3CH; ENDPGM clears
        /// them only when the machine is not UT4, the case in which they were filled.
        /// </summary>
        private List<Operation> aPlanePass1;
        private List<Operation> aPlanePass2;
        private List<Operation> bPlanePass1;
        private List<Operation> bPlanePass2;
        private List<Operation> cPlanePass1;
        private List<Operation> cPlanePass2;
        private List<Operation> breakOperations;
        private bool isBarNesting;
        private bool isPass2;
        private bool isPass2H;
        private bool isPass2I;
        private bool isPass2J;
        private bool isQuadrant1;
        private bool isQuadrant2;
        private bool isQuadrant3;
        private bool isQuadrant4;
        /// <summary>
        /// Counter behind the scribing file names: WriteSubFile raises it once per marking and
        /// multiplies it by 10, so the first marking gets 10 and the second 20. ENDPGM resets it.
        /// </summary>
        private int scribingNumber;
        /// <summary>
        /// Machine code from GetProfileType; WriteMain and the writers compare it with 3, 5 and 11
        /// to choose a speed mode.
        /// </summary>
        private int profileType;
        /// <summary>
        /// Distinct X positions of all operations in ascending order; a sub-program line writes the
        /// index of an operation's X in this list plus 9.
        /// </summary>
        private List<double> cutListBase = new List<double>();
        /// <summary>
        /// Collects messages about tool or cutting-data lookups without an exact match; ENDPGM
        /// shows them in a message box when the builder is not empty.
        /// </summary>
        private readonly StringBuilder toolingMsg = new StringBuilder();
        private OriginType originType;
        private Mach machine;
        private Tool scribingTool;
        private List<RotationType> refInterferenceList = new List<RotationType>();
        /// <summary>
        /// Set only by GetRotationFromControl from the symmetry setting of the profile's section
        /// type; they swap tool groups and plane groups for L profiles and choose the origin type.
        /// </summary>
        private bool isS;
        private bool isR;

        #endregion

        #region Properties

        /// <summary>
        /// Fixed capabilities reported to the host: options exist, no workstation list is given and
        /// mixed workstation types are not supported.
        /// </summary>
        public bool HasOptions => true;
        public string Name => "Danobat";
        public List<WsType> Workstations => null;
        public bool CreateCAM => true;
        public bool IsMixedWSType => false;

        #endregion

        #region Constructors

        public Export()
        {
            // The feature info is fetched only when licensing is ready; otherwise
            // licenseFeatureInfo stays null and every Run is refused.
            if (Licensing.Manager.Initialized)
            {
                licenseFeatureInfo = Licensing.Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.NonTelsazoExport];
            }

            // Default options, used until SetOptions or DeserializeOptions replaces them.
            exportOptions = new ExportOptions();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the rows to export from the parameter type, then exports every bar or, when no
        /// bars were found, every part, while reporting progress. The thread culture is changed for
        /// the whole run and restored in the finally block.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            // The license is checked before the try block, so the ProtectException reaches the
            // caller instead of going to the log.
            if (!CheckLicense()) throw new ProtectException();

            try
            {
                // The shared culture is cloned so only this thread's copy loses its group
                // separator; numbers formatted during the export then carry no thousands
                // separator, for example 12345.5 and not 12,345.5.
                var exportCulture = (CultureInfo)Variables.Culture.Clone();
                exportCulture.NumberFormat.NumberGroupSeparator = "";
                Thread.CurrentThread.CurrentCulture = exportCulture;

                string exportName = linkData.Name;
                currentExportPath = exportFolderPath;

                if (parameters != null)
                {
                    NormeLin.Plm.Part.Part_Table _part = null;
                    NormeLin.Plm.NestBar.NestBar_Table nestBar = null;
                    NormeLin.Plm.Nesting.Nesting_Table nesting = null;
                    System.Data.DataTable workstationDataTable = null;

                    // Project exports need a manufacturing file id, at least one workstation id, a
                    // threading manager and a folder. Parts are loaded for the first workstation
                    // only, while bars are loaded for the whole workstation list.
                    if (parameters is ProjectExportParameters)
                    {
                        var projectParameters = parameters as ProjectExportParameters;

                        if (projectParameters.MefId > -1)
                        {
                            if (projectParameters.WsIdList != null && projectParameters.WsIdList.Count > 0)
                            {
                                if (exportThreading != null)
                                {
                                    int manufacturingFileId = projectParameters.MefId;
                                    int wsId = projectParameters.WsIdList[0];

                                    if (!string.IsNullOrEmpty(exportFolderPath) && manufacturingFileId > -1 && wsId > -1)
                                    {
                                        _part = NormeLin.Plm.Part.Part_Factory.GetPartsFromMefAndWs(manufacturingFileId, wsId);
                                        nestBar = NormeLin.Plm.NestBar.NestBar_Factory.GetByMefAndBradavanWs(manufacturingFileId, projectParameters.WsIdList, null, true);
                                        nesting = NormeLin.Plm.Nesting.Nesting_Factory.GetByMefId(manufacturingFileId);
                                        workstationDataTable = NormeLin.Plm.Ws.Ws_Factory.GetWsListForBarsByMef(manufacturingFileId);
                                    }
                                }
                            }
                        }
                    }

                    else if (parameters is FabricationJobExportParameters)
                    {
                        var jobParameters = parameters as FabricationJobExportParameters;

                        // Only the first nesting id selects the parts and bars, although the
                        // nesting rows are loaded for the whole id list.
                        if ((jobParameters.NestingIdList?.Count ?? 0) > 0 && jobParameters.NestingIdList[0] > -1)
                        {
                            if (exportThreading != null)
                            {
                                _part = NormeLin.Plm.Part.Part_Factory.GetByNesId(jobParameters.NestingIdList[0]);
                                nestBar = NormeLin.Plm.NestBar.NestBar_Factory.GetByNesId(jobParameters.NestingIdList[0], false, true);
                                nesting = NormeLin.Plm.Nesting.Nesting_Factory.GetByNesId(jobParameters.NestingIdList);
                            }
                        }
                    }

                    else if (parameters is DefaultExportParameters)
                    {
                        var defaultExportParam = parameters as DefaultExportParameters;

                        // A selection export loads parts only, so nestBar stays null and each part
                        // is written by the single-part CreateFile.
                        if (defaultExportParam.SelectionId > -1)
                        {
                            if (exportThreading != null)
                            {
                                int slcId = defaultExportParam.SelectionId;

                                if (!string.IsNullOrEmpty(exportFolderPath) && slcId > -1)
                                {
                                    _part = NormeLin.Plm.Part.Part_Factory.GetBySlcId(slcId);
                                }
                            }
                        }
                    }

                    string cuttingSheet = null;
                    List<string> wsNames = null;
                    List<string> wsDescriptions = null;

                    // Bar branch: exportThreading is used without a null check here, but every
                    // path that fills nestBar has already required it to be non-null.
                    if (nestBar != null && nestBar.Count > 0)
                    {
                        exportThreading.ReportProgress(0);

                        int percentage = 0;

                        // Loading at the BarPartTooling level gives each row a Cam3D whose bar
                        // nesting and part toolings CreateFile reads.
                        using (var c3dNestBarTableManager = new Cam3DNestBarTableManager(nestBar))
                        {
                            c3dNestBarTableManager.Context.Level = NormeLin.Cam3DUpdateLevel.BarPartTooling;
                            c3dNestBarTableManager.Load();

                            int i = 0;
                            foreach (var barRowManager in c3dNestBarTableManager.Rows)
                            {
                                // Progress before the bar is written, e.g. bar index 1 of 4 gives
                                // 25 percent.
                                percentage = (int)((float)i / (float)nestBar.Count * 100f);
                                exportThreading.ReportProgress(percentage);

                                // The cutting sheet is looked up only while it is still null, so
                                // the value found for the first bar is reused for all later bars.
                                // When several nesting rows match, the last non-blank one wins.
                                if (cuttingSheet == null) // BAR configuration
                                {
                                    foreach (NormeLin.Plm.Nesting.Nesting_Row nestingRow in nesting)
                                        if (nestingRow.NES_ID.ToInt32(0) == barRowManager.NestBarRow.NES_ID.ToInt32(0))
                                        {
                                            string sheet = nestingRow.NES_BON.ToString();

                                            if (!string.IsNullOrWhiteSpace(sheet))
                                            {
                                                cuttingSheet = sheet;
                                            }
                                        }
                                }

                                wsNames = new List<string>();
                                wsDescriptions = new List<string>();

                                if (workstationDataTable != null)
                                {
                                    // Collects the names and descriptions of the workstations
                                    // linked to this bar through a DataTable filter on BAR_ID; the
                                    // lists are rebuilt for every bar.
                                    DataRow[] rowArray = workstationDataTable.Select("BAR_ID = " + barRowManager.NestBarRow.BAR_ID.ToString());

                                    if (rowArray != null && rowArray.Length > 0)
                                        foreach (var row in rowArray)
                                        {
                                            wsNames.Add(row["WS_Name"].ToString().Trim());
                                            wsDescriptions.Add(row["WS_Description"].ToString().Trim());
                                        }
                                }

                                ((IMethodInvoker)exportThreading).InvokMethod(new MethodInvoker(delegate
                                {
                                    // The export is passed as a delegate to the threading
                                    // manager's invoker instead of being called directly;
                                    // CreateFile shows modal dialogs and rethrows a cancel from
                                    // its setup dialog.
                                    CreateFile(barRowManager, exportFolderPath, exportName, cuttingSheet, wsNames, wsDescriptions);
                                }));

                                // Progress after the bar, e.g. the fourth of 4 bars reports 100.
                                i++; percentage = (int)((float)i / (float)nestBar.Count * 100f);

                                exportThreading.ReportProgress(percentage);
                            }
                        }
                    }

                    // Parts are loaded and walked even when bars exist, but they are only written
                    // when nestBar is null or empty; otherwise this loop just advances progress.
                    if (_part != null && _part.Count > 0)
                    {
                        exportThreading.ReportProgress(0);

                        int percentage = 0;
                        int i2 = 0;

                        using (var c3DTableManager = new Cam3DPartTableManager(_part, null))
                        {
                            // PartTooling level is enough here because the single-part export
                            // reads only the part, its profile and its toolings.
                            c3DTableManager.Context.Level = NormeLin.Cam3DUpdateLevel.PartTooling;
                            c3DTableManager.Load();

                            foreach (Cam3DPartRowManager partRow in c3DTableManager.Rows)
                            {
                                partRow.PartBaseRow["Bar_Profile"].ToString().Trim();

                                percentage = (int)((float)i2 / (float)_part.Count * 100f);
                                exportThreading.ReportProgress(percentage);

                                if (nestBar == null || nestBar.Count <= 0)
                                {
                                    ((IMethodInvoker)exportThreading).InvokMethod(new MethodInvoker(delegate
                                    {
                                        CreateFile(partRow, exportFolderPath, null);
                                    }));
                                }

                                i2++;
                                Log.WriteLine(LogEventType.Information, "writing...");
                            }
                        }
                    }
                }
            }
            catch (UserCanceledOperationException) { throw; }
            catch (Exception ex)
            {
                // Any other failure ends the run without throwing: the exception only goes to the
                // threading manager's log, and nothing records it when no manager was given.
                if (exportThreading != null) exportThreading.AddLogMessage(ex);
            }
            finally
            {
                // Restores the shared culture object itself, not the clone, even after an
                // exception or a cancel.
                Thread.CurrentThread.CurrentCulture = Variables.Culture;
            }
        }

        /// <summary>
        /// Exports one single part. Errors inside are logged, and a cancel in the setup dialog is
        /// passed on to stop the run.
        /// </summary>
        private void CreateFile
        (
            Cam3DPartRowManager partRow
            , string exportFolderPath
            , DataTable workstationDataTable
        )
        {
            // Both checks below sit outside the try block, so a missing folder or row reaches
            // Run's general catch and stops the whole run.
            exportOptions.SaveAfterRun = true;

            if (string.IsNullOrEmpty(exportFolderPath)) throw new ArgumentNullException("exportFolderPath");
            if (partRow == null) throw new ArgumentNullException("cutRowManager");

            try
            {
                var cam3D = partRow.Cam3D;

                // Only a Cam3D of type NestingPart is exported; other types return without writing
                // anything.
                if (cam3D != null && cam3D.Type == Cam3DType.NestingPart)
                {
                    Part part = cam3D.ProjectStructure.Parts.GetFirst();

                    if (part != null)
                    {
                        if (part.GetProject() != null)
                        {
                            if (!string.IsNullOrEmpty(part.GetProject().Name))
                            {
                                StringFunctions.ReplaceInvalidFileChars(part.GetProject().Name, "_");
                                partFileName = StringFunctions.ReplaceInvalidFileChars(part.Name, "_");

                                UnitConverter unitConverter = new UnitConverter();
                                unitConverter.SP_Type = MeasurementType.Length;
                                unitConverter.SP_Unite = part.Unit;

                                exportOptions.SaveAfterRun = true;
                                machine = exportOptions.Machine;
                                // Must be false before FetchNestingData and ListPartToolings,
                                // because both branch on it to read from the part instead of a bar
                                // nesting and to collect diameters directly from the part.
                                isBarNesting = false;

                                // Runs before ListPartToolings because it sets isS and
                                // NestingInformation.IsL, which choose the tool group of each
                                // diameter.
                                FetchNestingData(null, part);

                                ListPartToolings(part);

                                // Throws UserCanceledOperationException when the dialog is not
                                // confirmed; the catch below lets that exception leave this
                                // method.
                                LaunchManualSetup(exportOptions);

                                // Operations are built after the dialog because the Operation
                                // constructor receives exportOptions, which now holds the mounted
                                // tools chosen in the dialog.
                                FetchPartToolings(part);

                                PrepareFiles();

                                // UT4 gets one program per pass; every other machine value goes to
                                // the T3CH writer with its main program, sub-programs and scribing
                                // files.
                                if (machine == Mach.UT4)
                                {
                                    ExecuteUT4();
                                }
                                else
                                {
                                    ExecuteT3CH();
                                }
                                ENDPGM();
                            }
                        }
                    }
                }
            }
            catch (UserCanceledOperationException) { throw; }
            catch (Exception ex)
            {
                // Other errors are only logged, so Run moves on to the next part.
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Exports one bar nesting, taking its toolings from the nesting instead of the parts.
        /// Other errors are logged and a cancel in the setup dialog is rethrown to stop the run.
        /// </summary>
        private void CreateFile
        (
            Cam3DNestBarRowManager cutRowManager
            , string exportFolderPath
            , string exportName
            , string cuttingSheet
            , List<string> wsNames
            , List<string> wsDescriptions
        )
        {
            exportOptions.SaveAfterRun = true;
            machine = exportOptions.Machine;
            // Set before the argument checks, so FetchNestingData, ListPartToolings and
            // PrepareFiles all take their bar branch.
            isBarNesting = true;

            if (string.IsNullOrEmpty(exportFolderPath)) throw new ArgumentNullException("exportFolderPath");
            if (cutRowManager == null) throw new ArgumentNullException("cutRowManager");

            try
            {
                var cam3D = cutRowManager.Cam3D;

                if (cam3D != null && cam3D.Type == Cam3DType.BarNesting)
                {
                    // Only the first cutting of the optimizing result is exported; when it is not
                    // a BarNesting nothing is written.
                    barNesting = cam3D.Optimizing.Cuttings.GetFirst() as BarNesting;

                    if (barNesting != null)
                    {
                        // With isBarNesting set, ListPartToolings only adds automatic markings and
                        // splits slots into round holes on each nested part; the diameters for the
                        // setup lists are collected later by FetchNestingToolings.
                        foreach (var nestingItem in barNesting.BarNestingItems)
                            ListPartToolings(nestingItem.GetNestingPart().GetPart());

                        // FetchNestingData must run first because it sets refInterferenceList,
                        // originType and isS, which FetchNestingToolings reads.
                        FetchNestingData(barNesting, null);
                        FetchNestingToolings();

                        LaunchManualSetup(exportOptions);

                        foreach (Tuple<PartTooling, double> tuple in distinctToolings)
                        {
                            operationList.Add(new Operation(tuple, exportOptions));
                        }

                        // Sorts by X, then Y, then Z, so WriteMain meets positions in ascending
                        // order along the bar.
                        operationList = operationList.OrderBy(o => o.X).ThenBy(o => o.Y).ThenBy(o => o.Z).ToList();

                        // The break with the smallest X is flagged as the first cut and given face
                        // 98; the writers then write no distance from a previous cut for it and
                        // set the two flags that follow to 1.
                        operationList.Where(op => op.Tooling?.ToolingType == ToolingType.Break).OrderBy(op => op.X).FirstOrDefault().FirstCut = true;
                        operationList.Where(op => op.Tooling?.ToolingType == ToolingType.Break).OrderBy(op => op.X).FirstOrDefault().Face = 98;

                        PrepareFiles();

                        if (machine == Mach.UT4)
                        {
                            ExecuteUT4();
                        }
                        else
                        {
                            ExecuteT3CH();
                        }

                        ENDPGM();
                    }
                }
            }
            catch (UserCanceledOperationException) { throw; }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Reads profile dimensions, weight, file reference strings and bar distances from the bar
        /// stock or from the part, then chooses the origin type and stores everything in
        /// exportOptions.NestingInformation. The part argument is used only when isBarNesting is
        /// false and must then be non-null.
        /// </summary>
        public void FetchNestingData(BarNesting barNesting, Part part = null)
        {
            Profile profile = isBarNesting ? barNesting.GetStock().GetProfileItem().GetProfile() : part.GetProfileItem().GetProfile();

            barRotation = isBarNesting ? barNesting.Rotation : false;

            refKeyFile = profile.GetDstvProgarlaVel().ToString();
            profileWidth = profile.GetWidth();
            th = profile.GetHeight();
            tw = profile.GetWebThickness(false);
            tf = profile.GetFlangeThickness(true);
            profileThickness = profile.GetThickness();

            barLength = isBarNesting ? barNesting.GetStock().GetProfileItem().Length : part.GetProfileItem().Length;
            double density = isBarNesting ? barNesting.GetStock().GetMaterial().Density : part.GetMaterial().Density;
            // Example: contour area 1000, bar length 6000 and density 7.85 give 1000 × 6000 × 7.85
            // / 1,000,000 = 47.1.
            grsWeight = profile.GetContourArea() * barLength * density / 1000000;

            refProfFile = profile.Name;
            refBarFile = isBarNesting ? barNesting.GetStock().GetMaterial().Name : part.GetMaterial().Name;

            if (isBarNesting)
            {
                // Formatted as two digits, so cutting sheet 3 and order 7 become "03" and "07",
                // which PrepareFiles uses in the folder and file names.
                refSheetFile = barNesting.GetNesting().CuttingSheet.ToString("D2");
                refOrderFile = barNesting.Order.ToString("D2");
                refBarQty = barNesting.Quantity;
                firstCutDistance = barNesting.FirstCut;
                sawThickness = barNesting.SawThickness;
                cutsDistance = barNesting.CutsDistance;
                endScrapDistance = barNesting.EndScrap;
            }

            profileType = GetProfileType(profile);

            bool _isSymmetricalL = profile.GetProfileCategory() == Profile_Category.D || profile.GetProfileCategory() == Profile_Category.D;

            // Called before the origin type is chosen because it sets isS, which the branch for
            // quadrants 3 and 4 reads. For a single part the parameter barNesting is null, so the
            // part's profile is used.
            refInterferenceList = GetRotationFromControl(barNesting != null ? barNesting.GetProfile() : profile);

            // Quadrants 1 and 2 take MiddlePoint or PointFaceA. Quadrants 3 and 4, and any other
            // value, take PointFaceA or PointFaceD by isS for the first profile kind, or
            // Fingerlift otherwise.
            isQuadrant1 = exportOptions.QuadrantInt == 1;
            isQuadrant2 = exportOptions.QuadrantInt == 2;
            isQuadrant3 = exportOptions.QuadrantInt == 3;
            isQuadrant4 = exportOptions.QuadrantInt == 4;

            if (isQuadrant1 || isQuadrant2)
            {
                if (_isSymmetricalL)
                {
                    originType = OriginType.MiddlePoint;
                }
                else
                {
                    originType = OriginType.PointFaceA;
                }
            }
            else
            {
                if (_isSymmetricalL)
                {
                    originType = isS ? OriginType.PointFaceA : OriginType.PointFaceD;
                }
                else
                {
                    originType = OriginType.Fingerlift;
                }
            }

            // The distance values stored here come from the bar nesting; for a single part they
            // are whatever the fields already held.
            exportOptions.NestingInformation = new NestingInfo(_isSymmetricalL, isS, isR, sawThickness, firstCutDistance, endScrapDistance, cutsDistance, barLength, th, profileWidth, grsWeight);
        }

        // returns the profile type
        public int GetProfileType(Profile getProfile)
        {
            // Maps the profile category to the machine's profile code, e.g. category B gives 11
            // and category A gives 7 on T3CH_1 but 5 on other machines. Categories not listed
            // leave 0, so machine must be set before this call.
            int wr = 0;
            Profile_Category category = getProfile.GetProfileCategory();

            switch (category)
            {
                case Profile_Category.A:
                case Profile_Category.N:
                case Profile_Category.T:
                    wr = machine == Mach.T3CH_1 ? 7 : 5;
                    break;
                case Profile_Category.B:
                case Profile_Category.C:
                case Profile_Category.P:
                    wr = 11;
                    break;
                case Profile_Category.D:
                case Profile_Category.L:
                    wr = 3;
                    break;
                case Profile_Category.E:
                    wr = 2;
                    break;
                case Profile_Category.F:
                    wr = 10;
                    break;
            }

            return wr;
        }

        public void FetchPartToolings(Part part)
        {
            // Derives the X position of each part tooling: a break on the end side sits at
            // barLength and any other break at 0, a hole uses its first point and a marking its
            // point. Other tooling types are skipped and get no Operation. Example: with barLength
            // 2400, an end break gives X 2400 and a start break gives X 0.
            double value = default;

            foreach (PartTooling _pt in part.GetToolings())
            {
                switch (_pt.ToolingType)
                {
                    case ToolingType.Break:
                        value = ((PartBreak)_pt).Side == PartBreakSide.End ? barLength : 0;
                        break;
                    case ToolingType.Hole:
                        value = ((PartHole)_pt).GetPoints()[0].X;
                        break;
                    case ToolingType.Marking:
                        value = ((PartMarking)_pt).Point.X;
                        break;
                    default:
                        continue;
                }

                operationList.Add(new Operation(new Tuple<PartTooling, double>(_pt, value), exportOptions));
            }
        }

        public void FetchNestingToolings()
        {
            string value = default;
            PartPlane partPlaneFace = default;

            // Adds the quadrant to the nesting before NestingToolingData reads it, together with
            // the rotation list and origin type set by FetchNestingData.
            barNesting.GetNesting().AddQuadrant(exportOptions.Quadrant);

            NestingToolingData toolingData = new NestingToolingData(
                    this.barNesting,
                    refInterferenceList,
                    exportOptions.Quadrant,
                    originType,
                    null
                );

            List<Tuple<PartTooling, double>> toolingList = toolingData.NestingDistinctToolings;

            // Holes
            distinctToolings.AddRange
                (toolingList
                    .Where(t => t.Item1.ToolingType == ToolingType.Hole)
                    .ToList()
                );

            // Marks
            distinctToolings.AddRange
                (toolingList
                    .Where(t => t.Item1.ToolingType == ToolingType.Marking)
                    .ToList()
                );

            // Webs
            distinctToolings.AddRange
                (toolingList
                    .Where(t => t.Item1.ToolingType == ToolingType.Web)
                    .ToList()
                );

            // Break
            distinctToolings.AddRange
                (toolingList
                    .Where(t => t.Item1.ToolingType == ToolingType.Break)
                    .ToList()
                );

            distinctToolings = distinctToolings.OrderBy(t => t.Item2).ToList();

            // The web angle and X of the first break, taken from the list sorted by X, are stored
            // in the options for later use.
            exportOptions.FirstBreakAngle = ((PartBreak)distinctToolings.FirstOrDefault(t => t.Item1.ToolingType == ToolingType.Break).Item1).WebAngle;

            exportOptions.FirstBreakX = distinctToolings.FirstOrDefault(t => t.Item1.ToolingType == ToolingType.Break).Item2;

            List<ToolingType> validToolings = new List<ToolingType>() { ToolingType.Break, ToolingType.Hole, ToolingType.Marking };

            // Despite its name, this list holds breaks, holes and markings; breaks fall through
            // both branches below and add nothing to the setup lists.
            var holes = distinctToolings.Where(t => t.Item1 != null && validToolings.Contains(t.Item1.ToolingType))
                .Select(t => t.Item1)
                .ToList();

            foreach (var hole in holes)
            {
                if (hole.ToolingType == ToolingType.Hole)
                {
                    var partHole = (PartHole)hole;

                    // Only round holes add a diameter; slots have already been split into round
                    // holes by ListPartToolings.
                    if (partHole.Geometry == PartHoleGeometry.Round)
                    {
                        double sl = partHole.Diameter;
                        value = sl.ToString();
                        partPlaneFace = partHole.Plane;

                        // Flange holes go to group 2, WebB holes to group 3 and WebBot holes to
                        // group 1. When the profile is L and isS is set, flange holes go to group
                        // 3 and both web planes to group 2; holes on other planes are not
                        // collected.
                        switch (partPlaneFace)
                        {
                            case PartPlane.Flange1:
                            case PartPlane.Flange2:
                                {
                                    if (exportOptions.NestingInformation.IsL && isS)
                                    {
                                        setupTools3.Add(value); break;
                                    }

                                    setupTools2.Add(value); break;
                                }
                            case PartPlane.WebB:
                                {
                                    if (exportOptions.NestingInformation.IsL && isS)
                                    {
                                        setupTools2.Add(value); break;
                                    }

                                    setupTools3.Add(value); break;
                                }
                            case PartPlane.WebBot:
                                {
                                    if (exportOptions.NestingInformation.IsL && isS)
                                    {
                                        setupTools2.Add(value); break;
                                    }

                                    setupTools1.Add(value); break;
                                }
                        }
                    }
                }
                else if (hole.ToolingType == ToolingType.Marking)
                {
                    partPlaneFace = (hole as PartMarking).Plane;

                    switch (partPlaneFace)
                    {
                        // A marking adds an empty entry to the group of its plane;
                        // LaunchManualSetup reduces these to at most one empty entry per group and
                        // sorts it last.
                        case PartPlane.WebB:
                            {
                                if (exportOptions.NestingInformation.IsL && isS)
                                {
                                    setupTools2.Add("");
                                }
                                else
                                {
                                    setupTools3.Add("");
                                }
                                break;
                            }
                        case PartPlane.Flange1:
                        case PartPlane.Flange2:
                            {
                                if (exportOptions.NestingInformation.IsL && isS)
                                {
                                    setupTools3.Add("");
                                }
                                else
                                {
                                    setupTools2.Add("");
                                }
                                break;
                            }
                        case PartPlane.WebBot:
                            {
                                if (exportOptions.NestingInformation.IsL && isS)
                                {
                                    setupTools2.Add("");
                                }
                                else
                                {
                                    setupTools1.Add("");
                                }
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Prepares a part's toolings: it adds automatic markings when the part has none and
        /// replaces each slot with two round holes. For a single-part export it also sorts hole
        /// diameters and marking entries into the three raw setup lists.
        /// </summary>
        public void ListPartToolings(Part part)
        {
            string value = default;
            PartPlane planeFace = default;

            if (part != null)
            {
                // Checking to see if auto marking is required
                if ((part.GetToolings()?.Markings?.Count ?? 0) <= 0)
                {
                    // AjustAutoMark is only called when the part has no markings at all, so parts
                    // with at least one marking keep their own markings.
                    part.AjustAutoMark(exportOptions.AutoMarkOptions);
                }

                List<PartHole> InitialHoles = new List<PartHole>();
                List<PartHole> ProcessedHoles = new List<PartHole>();

                if ((part.GetToolings()?.Holes?.Count ?? 0) > 0)
                {
                    // Slots are only collected inside the loop; their removal and the addition of
                    // the round holes happen afterwards, so the holes collection is not changed
                    // while it is being enumerated.
                    foreach (var slotHole in part.GetToolings()?.Holes)
                        if (slotHole.Geometry == PartHoleGeometry.Slot)
                        {
                            ProcessedHoles.Add(slotHole);
                            SlotToTwoHoles(slotHole, InitialHoles);
                        }

                    if (ProcessedHoles != null && ProcessedHoles.Count > 0)
                    {
                        foreach (var itemToDelete in ProcessedHoles)
                            part.RemoveTooling(itemToDelete);

                        ProcessedHoles.Clear();
                    }

                    if (InitialHoles != null && InitialHoles.Count > 0)
                    {
                        foreach (var item in InitialHoles)
                            part.AddTooling(item);

                        InitialHoles.Clear();
                    }
                }

                // Bar nestings skip this step because FetchNestingToolings collects their
                // diameters from the nesting toolings.
                if (!isBarNesting)
                {
                    if ((part.GetToolings()?.Holes?.Count ?? 0) > 0)
                    {
                        foreach (var hole in part.GetToolings()?.Holes)
                        {
                            if (hole.Geometry == PartHoleGeometry.Round)
                            {
                                double sl = hole.Diameter;
                                value = sl.ToString();
                                planeFace = hole.Plane;

                                // Same plane-to-group table as FetchNestingToolings, except that
                                // the L-profile swap applies here when isS is not set.
                                switch (planeFace)
                                {
                                    case PartPlane.Flange1:
                                    case PartPlane.Flange2:
                                        {
                                            if (exportOptions.NestingInformation.IsL && !isS)
                                            {
                                                setupTools3.Add(value); break;
                                            }

                                            setupTools2.Add(value); break;
                                        }
                                    case PartPlane.WebB:
                                        {
                                            if (exportOptions.NestingInformation.IsL && !isS)
                                            {
                                                setupTools2.Add(value); break;
                                            }

                                            setupTools3.Add(value); break;
                                        }
                                    case PartPlane.WebBot:
                                        {
                                            if (exportOptions.NestingInformation.IsL && !isS)
                                            {
                                                setupTools2.Add(value); break;
                                            }

                                            setupTools1.Add(value); break;
                                        }
                                }
                            }
                        }
                    }

                    if ((part.GetToolings()?.Markings?.Count ?? 0) > 0)
                        foreach (var mark in part.GetToolings().Markings)
                        {
                            planeFace = mark.Plane;

                            switch (planeFace)
                            {
                                case PartPlane.WebB:
                                    {
                                        if (exportOptions.NestingInformation.IsL && !isS)
                                        {
                                            setupTools2.Add("");
                                        }
                                        else
                                        {
                                            setupTools3.Add("");
                                        }
                                        break;
                                    }
                                case PartPlane.Flange1:
                                case PartPlane.Flange2:
                                    {
                                        if (exportOptions.NestingInformation.IsL && !isS)
                                        {
                                            setupTools3.Add("");
                                        }
                                        else
                                        {
                                            setupTools2.Add("");
                                        }
                                        break;
                                    }
                                case PartPlane.WebBot:
                                    {
                                        if (exportOptions.NestingInformation.IsL && !isS)
                                        {
                                            setupTools2.Add("");
                                        }
                                        else
                                        {
                                            setupTools1.Add("");
                                        }
                                        break;
                                    }
                            }
                        }
                }
            }
        }

        /// <summary>
        /// Builds the output folder from the export path and the part name, or the two-digit
        /// cutting sheet for bars. The parts are joined by plain concatenation, so the export path
        /// must already end with a separator.
        /// </summary>
        public void PrepareFiles()
        {
            folder = currentExportPath + (!isBarNesting ? "" + partFileName : (refSheetFile ?? ""));

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            folderMain = currentExportPath + (!isBarNesting ? "" + partFileName : (refSheetFile ?? ""));

            if (directoryCheck)
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                // Written once per instance because directoryCheck stays false afterwards; the
                // file is named after the sheet for bars or after the part otherwise.
                File.WriteAllText(Path.Combine(folder, (isBarNesting ? refSheetFile : partFileName) + ""), string.Empty);
                directoryCheck = false;
            }

            // For bars the base name is the sheet followed by the order number, e.g. "03" and
            // "07"; the writers add pass suffixes and the extension to it.
            fileName = !isBarNesting ? (partFileName ?? "") : refSheetFile + "" + refOrderFile;
            fileExtension = machine == Mach.T3CH_2 ? "" : "";
        }

        /// <summary>
        /// Replaces a slot by two round holes of the same diameter, plane and angle, placed half
        /// the slot length either side of its first point along the slot angle. Example: point
        /// (100, 50), length 40 and angle 0 give holes at (120, 50) and (80, 50). Angle 90 gives
        /// (100, 30) and (100, 70), because the first hole subtracts deltaY and the rounding to two
        /// decimals removes the tiny cosine term.
        /// </summary>
        public void SlotToTwoHoles(PartHole hole, List<PartHole> holesToBeAdded)
        {
            // Transformations are applied first so that GetPoints returns the slot's current
            // position.
            hole.UpdateWithAllTransformations();
            hole.GetPlaneAfterAllTransformations();

            double pointXCoord = hole.GetPoints()[0].X;
            double pointYCoord = hole.GetPoints()[0].Y;
            double pointZCoord = hole.GetPoints()[0].Z;

            double radian = hole.Angle * Math.PI / 180;

            double deltaX = (hole.Length / 2) * Math.Cos(radian);
            double deltaY = (hole.Length / 2) * Math.Sin(radian);
            double deltaZ = 0;

            double x = Math.Round(pointXCoord + deltaX, 2);
            double y = Math.Round(pointYCoord - deltaY, 2);
            double z = Math.Round(pointZCoord + deltaZ, 2);

            double x1 = Math.Round(pointXCoord - deltaX, 2);
            double y1 = Math.Round(pointYCoord + deltaY, 2);
            double z1 = Math.Round(pointZCoord - deltaZ, 2);

            PartHole newHole = new PartHole();
            newHole.Diameter = hole.Diameter;
            newHole.Plane = hole.Plane;
            newHole.Angle = hole.Angle;
            newHole.Geometry = PartHoleGeometry.Round;
            Point3D pointFinal = new Point3D(x, y, z);
            newHole.RefPoints = new PartHoleRefPoints(hole, newHole.Plane, PartHoleReference.P1, pointFinal, 0);

            PartHole newHole1 = new PartHole();
            newHole1.Diameter = hole.Diameter;
            newHole1.Plane = hole.Plane;
            newHole1.Angle = hole.Angle;
            newHole1.Geometry = PartHoleGeometry.Round;
            Point3D pointFinal0 = new Point3D(x1, y1, z1);
            newHole1.RefPoints = new PartHoleRefPoints(hole, newHole1.Plane, PartHoleReference.P1, pointFinal0, 0);

            holesToBeAdded.Add(newHole);
            holesToBeAdded.Add(newHole1);
        }

        /// <summary>
        /// Builds the three setup lists, shows the manual setup dialog and stores the mounted tools
        /// and the pass-2 flag it returns. Anything other than OK throws
        /// UserCanceledOperationException, which the CreateFile overloads rethrow.
        /// </summary>
        public void LaunchManualSetup(ExportOptions options)
        {
            // UT4 uses a single group, so all collected entries are moved into group 2 and groups
            // 1 and 3 are shown empty.
            if (machine == Mach.UT4)
            {
                setupTools2 = setupTools2.Concat(setupTools1).Concat(setupTools3).ToList();

                setupTools1.Clear();
                setupTools3.Clear();
            }

            setup.Clear();
            // Duplicates are removed and entries sorted by numeric value, with non-numbers such as
            // the marking entry last. Example: "22", "8", "", "8" becomes "8", "22", "". A plain
            // string sort would put "22" before "8".
            setup.Add(setupTools1.Distinct().OrderBy(d => double.TryParse(d, out var val) ? val : double.MaxValue).ToList());
            setup.Add(setupTools2.Distinct().OrderBy(d => double.TryParse(d, out var val) ? val : double.MaxValue).ToList());
            setup.Add(setupTools3.Distinct().OrderBy(d => double.TryParse(d, out var val) ? val : double.MaxValue).ToList());
            // The raw lists are emptied here so the next bar or part starts collecting from
            // nothing.
            setupTools1.Clear();
            setupTools2.Clear();
            setupTools3.Clear();

            using (var formManualSetupManager = new FormManualSetupManager(exportOptions, setup))
            {
                formManualSetupManager.Load();

                if (formManualSetupManager.ShowDialog() == DialogResult.OK)
                {
                    exportOptions.MountedTools1 = formManualSetupManager.MountedTools1;
                    exportOptions.MountedTools2 = formManualSetupManager.MountedTools2;
                    exportOptions.NeedsPass2 = formManualSetupManager.NeedsPass2;

                    return;
                }
            }

            throw new UserCanceledOperationException();
        }

        /// <summary>
        /// Reads the symmetry setting for the profile's section type, sets isS and isR from it, and
        /// turns the two flags into the list of rotations passed to NestingToolingData. Section
        /// types not listed keep SymmetryType.None, which leaves both flags false and yields Rot00.
        /// </summary>
        public List<RotationType> GetRotationFromControl(Profile profile)
        {
            List<RotationType> rotationList = new List<RotationType>();
            SectionType profileType = profile.Type;

            SymmetryType symType = SymmetryType.None;
            {
                switch (profileType)
                {
                    case SectionType.I:
                        {
                            symType = exportOptions.Export.Symmetries.IProfileSymmetry;
                            break;
                        }
                    case SectionType.L:
                        {
                            symType = exportOptions.Export.Symmetries.LProfileSymmetry;
                            break;
                        }
                    case SectionType.BB:
                        {
                            symType = exportOptions.Export.Symmetries.BProfileSymmetry;
                            break;
                        }
                    case SectionType.U:
                        {
                            symType = exportOptions.Export.Symmetries.UProfileSymmetry;
                            break;
                        }
                    case SectionType.M:
                        {
                            symType = exportOptions.Export.Symmetries.MProfileSymmetry;
                            break;
                        }
                    case SectionType.T:
                        {
                            symType = exportOptions.Export.Symmetries.TProfileSymmetry;
                            break;
                        }
                    case SectionType.C:
                        {
                            symType = exportOptions.Export.Symmetries.CProfileSymmetry;
                            break;
                        }
                }

                isS = false;
                isR = false;

                switch (symType)
                {
                    case SymmetryType.YAxisSymmetry:
                        // These flags are toggled from a cleared state, so each call sets them
                        // from the symmetry setting alone.
                        isS = !isS;
                        break;

                    case SymmetryType.XAxisSymmetry:
                        isR = !isR;
                        break;

                    case SymmetryType.XYAxisSymmetry:
                        isS = !isS;
                        isR = !isR;
                        break;

                    case SymmetryType.None:
                        break;
                }

                // Both flags give Rot09, or Rot02 and Rot06 for an L section; isR alone gives
                // Rot06 and isS alone Rot03. The fallback below makes sure the list is never
                // empty.
                if (isR && isS)
                {
                    if (profile.Type != SectionType.L)
                    {
                        rotationList.Add(RotationType.Rot09);
                    }
                    else
                    {
                        rotationList.Add(RotationType.Rot02);
                        rotationList.Add(RotationType.Rot06);
                    }
                }
                else if (isR)
                {
                    rotationList.Add(RotationType.Rot06);
                }
                else if (isS)
                {
                    rotationList.Add(RotationType.Rot03);
                }

                if (rotationList.Count == 0)
                {
                    rotationList.Add(RotationType.Rot00);
                }
            }

            return rotationList;
        }

        public void ExecuteUT4()
        {
            // A second file is written only when an operation is assigned to pass 2.
            isPass2 = operationList.Any(o => o.Pass == 2);
            // Example: with any pass-2 operation two files are written, the first named with the
            // "_P2" suffix and the second without it; otherwise only the first name is used.
            int passCount = isPass2 ? 2 : 1;
            mainFileName1 = fileName + (isPass2 ? "_P2" : "") + "" + fileExtension;
            mainFileName2 = fileName + "" + fileExtension;
            List<string> fileNames = new List<string>() { mainFileName1, mainFileName2 };
            // Declared outside the pass loop, so the second file continues the line numbering of
            // the first.
            int lineNumber = 0;
            double lastCutX = 0;

            // Ordering by face and tool index first keeps holes of one face and tool together,
            // then by position within them.
            operationList = operationList.OrderBy(o => o.Face).ThenBy(o => o.ToolIndex).ThenBy(o => o.X).ThenBy(o => o.Y).ThenBy(o => o.Z).ToList();

            for (int pass = 0; pass < passCount; pass++)
            {
                using (var streamWriter = new StreamWriter(Path.Combine(folder, fileNames[pass]), false, Encoding.GetEncoding(1252)))
                {
                    streamWriter.WriteLine(string.Format("", new object[]
                    {
                        ++lineNumber,
                        profileType,
                        th,
                        profileWidth,
                        tf,
                        tw,
                        profileWidth / 2,
                        barLength
                    }));

                    streamWriter.WriteLine(string.Format("", ++lineNumber, folder));

                    // Only holes of the current pass are programmed here; markings and webs get no
                    // lines on UT4.
                    List<Operation> list = operationList
                        .Where(o => o.Tooling.ToolingType == ToolingType.Hole && o.Pass == pass + 1)
                        .ToList();

                    foreach (Operation operation in list)
                    {
                        // Holes already written as part of an earlier group are skipped.
                        if (operation.Done) continue;

                        bool isFlange = operation.Plane == PartPlane.Flange1 || operation.Plane == PartPlane.Flange2;

                        // Speed mode: profile code 3 gives 3, code 5 gives 2 on face 1 and 3
                        // otherwise, and every other code keeps 2.
                        int num31 = 2;
                        switch (profileType)
                        {
                            case 3:
                                num31 = 3;
                                break;
                            case 5:
                                num31 = operation.Face == 1 ? 2 : 3;
                                break;
                            case 11:
                                num31 = 2;
                                break;
                        }

                        double diameter = operation.Tooling.ToolingType == ToolingType.Hole ? ((PartHole)operation.Tooling).Diameter : 1;
                        // GetToolSpeed returns the closest tool; a Feedrate or Speed string that
                        // does not parse leaves 0.
                        Tool toolSpeed = GetToolSpeed(diameter);
                        double num4;
                        double num5;

                        double.TryParse(toolSpeed.Feedrate, out num4);
                        double.TryParse(toolSpeed.Speed, out num5);

                        // Groups all holes of this pass at the same X, plane and diameter, ordered
                        // by Y then Z, and writes them under one count line. Example: three 22
                        // holes on the web at X 500 give one count of 3 and three position lines,
                        // and the two later holes are skipped when the loop reaches them.
                        List<Operation> sameHoles = list
                            .Where(op => op.X == operation.X
                                && op.Tooling.ToolingType == operation.Tooling.ToolingType
                                && op.Plane == operation.Plane
                                && ((PartHole)op.Tooling).Diameter == diameter)
                            .OrderBy(op => op.Y)
                            .ThenBy(op => op.Z)
                            .ToList();

                        streamWriter.WriteLine(string.Format("", ++lineNumber, sameHoles.Count));

                        foreach (Operation sameHole in sameHoles)
                        {
                            // Each group member gets its 1-based index and its Y for flange holes
                            // or its Z for other planes.
                            streamWriter.WriteLine(string.Format("", ++lineNumber, (sameHoles.IndexOf(sameHole) + 1).ToString(""), GetVal(isFlange ? sameHole.Y : sameHole.Z)));
                            sameHole.Done = true;
                        }

                        streamWriter.WriteLine(string.Format("", new object[]
                        {
                            ++lineNumber,
                            GetVal(operation.X),
                            GetVal(isFlange ? operation.Y : operation.Z),
                            operation.Face + 1,
                            operation.ToolIndex
                        }));

                        // The second value is speed times feedrate, e.g. speed 800 and feedrate
                        // 0.1 give 80.
                        streamWriter.WriteLine(string.Format("", new object[]
                        {
                            ++lineNumber,
                            GetVal(num5),
                            num5 * num4,
                            num31
                        }));
                    }

                    // Saw cuts go only into the last file written. Each writes its X and its
                    // distance from the previously written break, e.g. breaks at 1510 and 3010
                    // give 1500 for the second. A face-98 break writes 0 and sets both flags to 1.
                    if (pass == passCount - 1)
                    {
                        breakOperations = operationList
                            .Where(op => op.Tooling.ToolingType == ToolingType.Break)
                            .ToList();

                        foreach (Operation operation2 in breakOperations)
                        {
                            streamWriter.WriteLine(string.Format("", new object[]
                            {
                                ++lineNumber,
                                GetVal(operation2.X),
                                GetVal((operation2.Face == 98) ? 0 : (operation2.X - lastCutX)),
                                (operation2.Face == 98) ? 1 : 0,
                                (operation2.Face == 98) ? 1 : 0
                            }));
                            lastCutX = operation2.X;
                        }
                    }

                    streamWriter.WriteLine(string.Format("", ++lineNumber));
                    streamWriter.WriteLine(string.Format("", ++lineNumber));
                }
            }
        }

        public void ExecuteT3CH()
        {
            // Splits the hole and marking operations into three plane groups per pass, writes the
            // main program, one sub-program per group, and scribing files for the markings.
            // WriteSubFile must run before WriteScribingFiles because it gives each marking the
            // FileName that the scribing writer opens.
            isPass2 = operationList.Any(o => o.Pass == 2);

            // Plane groups: for an L profile with isS, group C holds the flanges and group B the
            // WebB and WebBot planes, while a plain L swaps those two. Any other profile puts WebB
            // in C, WebBot in A and the flanges in B; WebA is only used for L profiles.
            bool isLCut = exportOptions.NestingInformation.IsL && isS;

            List<ToolingType> holeOrMarking = new List<ToolingType>() { ToolingType.Hole, ToolingType.Marking };
            List<PartPlane> cPlane = new List<PartPlane>();
            List<PartPlane> aPlane = new List<PartPlane>();
            List<PartPlane> bPlane = new List<PartPlane>();

            if (isLCut)
            {
                cPlane.Add(PartPlane.Flange1);
                cPlane.Add(PartPlane.Flange2);

                aPlane.Add(PartPlane.WebA);

                bPlane.Add(PartPlane.WebB);
                bPlane.Add(PartPlane.WebBot);
            }
            else if (exportOptions.NestingInformation.IsL)
            {
                bPlane.Add(PartPlane.Flange1);
                bPlane.Add(PartPlane.Flange2);

                aPlane.Add(PartPlane.WebA);

                cPlane.Add(PartPlane.WebB);
                cPlane.Add(PartPlane.WebBot);
            }
            else
            {
                cPlane.Add(PartPlane.WebB);

                aPlane.Add(PartPlane.WebBot);

                bPlane.Add(PartPlane.Flange1);
                bPlane.Add(PartPlane.Flange2);
            }

            bPlanePass1 = operationList.Where(o => holeOrMarking.Contains(o.ToolingType) && bPlane.Contains(o.Plane) && o.Pass == 1).ToList();
            bPlanePass2 = operationList.Where(o => holeOrMarking.Contains(o.ToolingType) && bPlane.Contains(o.Plane) && o.Pass == 2).ToList();
            aPlanePass1 = operationList.Where(o => holeOrMarking.Contains(o.ToolingType) && aPlane.Contains(o.Plane) && o.Pass == 1).ToList();
            aPlanePass2 = operationList.Where(o => holeOrMarking.Contains(o.ToolingType) && aPlane.Contains(o.Plane) && o.Pass == 2).ToList();
            cPlanePass1 = operationList.Where(o => holeOrMarking.Contains(o.ToolingType) && cPlane.Contains(o.Plane) && o.Pass == 1).ToList();
            cPlanePass2 = operationList.Where(o => holeOrMarking.Contains(o.ToolingType) && cPlane.Contains(o.Plane) && o.Pass == 2).ToList();

            // Each sub-program gets a second pass file only when its own group has pass-2
            // operations.
            isPass2H = aPlanePass2.Count > 0;
            isPass2I = bPlanePass2.Count > 0;
            isPass2J = cPlanePass2.Count > 0;

            breakOperations = operationList.Where(o => o.ToolingType == ToolingType.Break).ToList();

            // Example: X values 0, 250, 250 and 900 give 0, 250 and 900, so an operation at X 900
            // is written with 2 + 9 = 11.
            cutListBase = operationList.Select(o => o.X).OrderBy(x => x).Distinct().ToList();

            WriteMain();

            subFileNameH1 = fileName + (isPass2H ? "" : "") + "" + fileExtension;
            subFileNameH2 = fileName + "" + fileExtension;
            WriteSubFile("", isPass2H, new List<string>() { subFileNameH1, subFileNameH2 }, new List<List<Operation>>() { aPlanePass1, aPlanePass2 });

            subFileNameI1 = fileName + (isPass2I ? "" : "") + "" + fileExtension;
            subFileNameI2 = fileName + "" + fileExtension;
            WriteSubFile("", isPass2I, new List<string>() { subFileNameI1, subFileNameI2 }, new List<List<Operation>>() { bPlanePass1, bPlanePass2 });

            subFileNameJ1 = fileName + (isPass2J ? "" : "") + "" + fileExtension;
            subFileNameJ2 = fileName + "" + fileExtension;
            WriteSubFile("", isPass2J, new List<string>() { subFileNameJ1, subFileNameJ2 }, new List<List<Operation>>() { cPlanePass1, cPlanePass2 });

            // GetToolSpeed returns null only when the tool list is empty, so scribing files are
            // written whenever at least one tool is defined.
            scribingTool = GetToolSpeed(1);

            if (scribingTool != null)
            {
                WriteScribingFiles();
            }
        }

        /// <summary>
        /// Writes the main program for each pass: a header with the profile dimensions, extra lines
        /// for T3CH_1, one line per saw cut and one line per further X position. Each pass file
        /// receives the whole operation list, not only the operations of that pass.
        /// </summary>
        public void WriteMain()
        {
            int passCount = isPass2 ? 2 : 1;
            mainFileName1 = string.Concat(fileName, isPass2 ? "_P2" : "", "", fileExtension);
            mainFileName2 = string.Concat(fileName, "", fileExtension);
            List<string> fileNames = new List<string>() { mainFileName1, mainFileName2 };
            // Line numbers, the last cut X and the last cut angle are declared outside the pass
            // loop, so the second file continues from the values the first one ended with.
            int lineNumber = 0;
            int cutNumber = 0;
            double lastCutX = 0;
            double lastCutAngle = 0;
            double webAngle = 0;

            for (int pass = 0; pass < passCount; pass++)
            {
                using (var streamWriter = new StreamWriter(Path.Combine(folder, fileNames[pass]), false, Encoding.GetEncoding(1252)))
                {
                    streamWriter.WriteLine(
                        string.Format("", ++lineNumber, machine == Mach.T3CH_2 ? "" : "")
                        + string.Format("", new object[]
                        {
                            profileType,
                            th,
                            profileWidth,
                            tf,
                            tw,
                            (isS ? profileWidth : th) / 2,
                            barLength
                        }));

                    if (machine != Mach.T3CH_2)
                    {
                        streamWriter.WriteLine(string.Format("", ++lineNumber, folder));
                    }

                    if (machine == Mach.T3CH_1)
                    {
                        streamWriter.WriteLine(string.Format("", ++lineNumber));
                        streamWriter.WriteLine(string.Format("", ++lineNumber, fileName, fileExtension));
                        streamWriter.WriteLine(string.Format("", ++lineNumber));
                        streamWriter.WriteLine(string.Format("", ++lineNumber, fileName, fileExtension));
                        streamWriter.WriteLine(string.Format("", ++lineNumber));
                        streamWriter.WriteLine(string.Format("", ++lineNumber, fileName, fileExtension));
                    }

                    // An operation is skipped when its X equals that of the last hole or marking
                    // line written, so several toolings at one X give a single line. Because lastX
                    // starts at 0 in each pass, an operation at X 0, break included, is not
                    // written.
                    double lastX = 0;

                    for (int i = 0; i < operationList.Count; i++)
                    {
                        Operation operation = operationList[i];

                        if (operation.X == lastX) continue;

                        if (operation.ToolingType == ToolingType.Break)
                        {
                            webAngle = ((PartBreak)operation.Tooling).WebAngle;
                            // Cutting data is chosen by the profile width and looked up again for
                            // every cut; GetCuttingData returns null when no entry is wide enough.
                            Cutting cutting = GetCuttingData(profileWidth);
                            cutNumber++;
                            string cutHead = machine == Mach.T3CH_2 ? "" : "";
                            string cutLabel = machine == Mach.T3CH_2 ? string.Format("", cutNumber) : "";

                            // The cut position is the original X plus the saw thickness. The
                            // distance is X minus the previous cut X minus the saw thickness, e.g.
                            // 1510 − 10 − 4 = 1496, and is left blank for the face-98 cut. The
                            // angle flag is 1 for a non-zero web angle, and the previous cut's
                            // angle follows.
                            streamWriter.WriteLine(string.Concat(new string[]
                            {
                                string.Format("", new object[] { ++lineNumber, cutHead, GetVal(operation.OriginalX + sawThickness), webAngle, cutLabel, cutting.Speed }),
                                "", cutting.AlimC,
                                "", cutting.AlimD,
                                "", cutting.AlimE,
                                "", cutting.AlimF,
                                "", cutting.AlimH,
                                "", cutting.AlimJ,
                                "",
                                string.Format("", new object[]
                                {
                                    operation.Face == 98 ? "" : GetVal(operation.X - lastCutX - sawThickness),
                                    operation.Face == 98 ? 1 : 0,
                                    webAngle != 0 ? 1 : 0,
                                    GetVal(lastCutAngle)
                                })
                            }));

                            lastCutX = operation.X;
                            lastCutAngle = webAngle;
                            continue;
                        }

                        bool isHole = operation.ToolingType == ToolingType.Hole;
                        // The next position is the first later operation on the same plane with
                        // the same tooling type, or 0 when there is none.
                        Operation nextOperation = operationList.FirstOrDefault(o => o.Plane == operation.Plane && o.ToolingType == operation.ToolingType && o.X > operation.X);
                        double nextX = nextOperation == null ? 0 : nextOperation.X;

                        streamWriter.WriteLine(string.Format("", new object[]
                        {
                            ++lineNumber,
                            machine == Mach.T3CH_2 ? "" : "",
                            GetVal(operation.X),
                            isHole ? "" : "",
                            GetVal(nextX)
                        }));

                        lastX = operation.X;
                    }

                    streamWriter.WriteLine(string.Format("", ++lineNumber, machine == Mach.T3CH_2 ? "" : ""));
                    streamWriter.WriteLine(string.Format("", ++lineNumber));
                }
            }
        }

        /// <summary>
        /// Writes one sub-program per pass for one plane group: grouped round holes with their
        /// tool, position, cut index and speeds, and markings with the name of their scribing file.
        /// Line numbers continue from the first pass file into the second.
        /// </summary>
        private void WriteSubFile(string subFileLabel, bool hasPass2, List<string> fileNames, List<List<Operation>> operations)
        {
            bool isCentring = false;
            int speedMode = 0;
            double feedrate = 0;
            double speed = 0;
            int passCount = hasPass2 ? 2 : 1;
            int lineNumber = 0;

            for (int pass = 0; pass < passCount; pass++)
            {
                using (var streamWriter = new StreamWriter(Path.Combine(folder, fileNames[pass]), false, Encoding.GetEncoding(1252)))
                {
                    streamWriter.WriteLine(string.Format("", ++lineNumber, subFileLabel));
                    streamWriter.WriteLine(string.Format("", ++lineNumber, folder));

                    foreach (Operation operation in operations[pass])
                    {
                        isCentring = false;
                        speedMode = 2;

                        switch (profileType)
                        {
                            case 3:
                                speedMode = 3;
                                break;
                            case 5:
                                speedMode = operation.Face == 1 ? 2 : 3;
                                break;
                            case 11:
                                speedMode = 2;
                                break;
                        }

                        // Operations already written as part of a hole group are skipped; the
                        // speed mode above is worked out the same way as in ExecuteUT4.
                        if (operation.Done) continue;

                        double diameter = 1;
                        GetToolSpeed(diameter);

                        if (operation.ToolingType == ToolingType.Hole)
                        {
                            isCentring = ((PartHole)operation.Tooling).Process == PartHoleProcess.Centring;
                            diameter = ((PartHole)operation.Tooling).Diameter;

                            Tool toolSpeed = GetToolSpeed(diameter);
                            double.TryParse(toolSpeed.Feedrate, out feedrate);
                            double.TryParse(toolSpeed.Speed, out speed);

                            // Groups holes of this pass list by X and diameter only, since the
                            // list is already limited to one plane group; all members are marked
                            // Done so later loop passes skip them.
                            List<Operation> sameHoles = operations[pass]
                                .Where(op => op.X == operation.X
                                    && op.ToolingType == operation.ToolingType
                                    && ((PartHole)op.Tooling).Diameter == diameter)
                                .OrderBy(op => op.Y)
                                .ThenBy(op => op.Z)
                                .ToList();

                            streamWriter.WriteLine(string.Format("", ++lineNumber, sameHoles.Count));

                            foreach (Operation sameHole in sameHoles)
                            {
                                streamWriter.WriteLine(string.Format("", ++lineNumber, (sameHoles.IndexOf(sameHole) + 1).ToString(""), GetVal(sameHole.Plane == PartPlane.Flange1 || sameHole.Plane == PartPlane.Flange2 ? sameHole.Y : sameHole.Z, -2)));
                                sameHole.Done = true;
                            }

                            // The last value is the index of the hole's X in cutListBase plus 9,
                            // e.g. X 250 in a list starting 0, 250 gives 10.
                            streamWriter.WriteLine(string.Format("", new object[]
                            {
                                ++lineNumber,
                                subFileLabel,
                                operation.ToolIndex,
                                GetVal(operation.Plane == PartPlane.Flange1 || operation.Plane == PartPlane.Flange2 ? operation.Y : operation.Z),
                                cutListBase.IndexOf(operation.X) + 9
                            }));
                            streamWriter.WriteLine(string.Format("", ++lineNumber, subFileLabel, GetVal(operation.X)));
                            streamWriter.WriteLine(string.Format("", new object[]
                            {
                                ++lineNumber,
                                isCentring ? "" : "",
                                subFileLabel,
                                GetVal(speed, -2),
                                GetVal(speed * feedrate, -2),
                                speedMode
                            }));
                            streamWriter.WriteLine(string.Format("", ++lineNumber, subFileLabel));
                        }
                        else if (operation.ToolingType == ToolingType.Marking)
                        {
                            // The marking position is Y on a flange and Z on any other plane,
                            // written twice: once with two forced zeros and once with the default
                            // rounding.
                            double position = operation.Plane == PartPlane.Flange1 || operation.Plane == PartPlane.Flange2 ? operation.Y : operation.Z;

                            streamWriter.WriteLine(string.Format("", ++lineNumber));
                            streamWriter.WriteLine(string.Format("", ++lineNumber, GetVal(position, -2)));
                            streamWriter.WriteLine(string.Format("", new object[]
                            {
                                ++lineNumber,
                                subFileLabel,
                                operation.ToolIndex,
                                GetVal(position),
                                cutListBase.IndexOf(operation.X) + 9
                            }));
                            streamWriter.WriteLine(string.Format("", ++lineNumber, subFileLabel, GetVal(operation.X)));

                            // The scribing file name combines the sheet and order for bars, or the
                            // part name, with a pass number when isPass2H is set and the counter
                            // times 10. The counter keeps rising across the three sub-programs and
                            // both passes until ENDPGM resets it.
                            operation.FileName = string.Concat(
                                isBarNesting ? refSheetFile + "" + refOrderFile : partFileName,
                                isPass2H ? string.Format("", pass + 1) : "",
                                "",
                                (10 * ++scribingNumber).ToString(""),
                                "");

                            streamWriter.WriteLine(string.Format("", ++lineNumber, operation.FileName));
                            streamWriter.WriteLine(string.Format("", ++lineNumber, subFileLabel));
                        }
                    }

                    streamWriter.WriteLine(string.Format("", ++lineNumber, subFileLabel));
                    streamWriter.WriteLine(string.Format("", ++lineNumber));
                }
            }
        }

        /// <summary>
        /// Writes one scribing program per marking by copying stroke files for each character of
        /// its text, scaled by the character width and offset along the bar. It runs after
        /// WriteSubFile, which sets each marking operation's FileName.
        /// </summary>
        private void WriteScribingFiles()
        {
            string baseFolder = Param.sBaseFolder;
            double characterWidth = exportOptions.AutoMarkOptions.Text.CharacterWidth;
            // Both directions are -1, so each glyph point is placed back from the character
            // origin, mirroring the glyph in X and Y.
            int directionX = -1;
            int directionY = -1;
            double feedrate;
            // Scribing speed and feedrate come from the tool chosen for diameter 1; text that does
            // not parse leaves 0.
            double.TryParse(scribingTool.Feedrate, out feedrate);
            double speed;
            double.TryParse(scribingTool.Speed, out speed);

            foreach (Operation operation in operationList.Where(o => o.ToolingType == ToolingType.Marking))
            {
                PartMarking marking = (PartMarking)operation.Tooling;
                // Reset once per marking, not per character, so only the first coordinate line of
                // the whole marking is skipped.
                bool isFirstLine = true;

                using (var streamWriter = new StreamWriter(Path.Combine(folder, operation.FileName), false, Encoding.GetEncoding(1252)))
                {
                    streamWriter.WriteLine("" + operation.FileName);
                    streamWriter.WriteLine("");
                    streamWriter.WriteLine("");
                    streamWriter.WriteLine("");
                    streamWriter.WriteLine("");

                    bool isFirstChar = true;
                    int charIndex = -1;
                    string text = marking.Text;

                    for (int t = 0; t < text.Length; t++)
                    {
                        char character = text[t];
                        bool speedWritten = false;
                        charIndex++;
                        isFirstChar = charIndex == 0;
                        bool isLastChar = charIndex == marking.Text.Length - 1;
                        // Each character starts one character width further back, e.g. with width
                        // 8 and X 1000 the third character starts at 984. Characters with no glyph
                        // file still advance the index, so a space leaves a gap.
                        double charX = operation.X - charIndex * characterWidth;
                        double charY = operation.Y;
                        string charFile = "";

                        switch (character)
                        {
                            case '\\':
                                charFile = "";
                                break;
                            case '_':
                                charFile = "";
                                break;
                            case '"':
                                charFile = "";
                                break;
                            case '\'':
                                charFile = "";
                                break;
                            case '+':
                                charFile = "";
                                break;
                            case ',':
                                charFile = "";
                                break;
                            case '-':
                                charFile = "";
                                break;
                            case '.':
                                charFile = "";
                                break;
                            case '/':
                                charFile = "";
                                break;
                            default:
                                // Letters and digits use a glyph file named after themselves;
                                // other characters outside the listed cases get no file and write
                                // nothing.
                                if (char.IsLetterOrDigit(character))
                                {
                                    charFile = character.ToString();
                                }
                                break;
                        }

                        StreamReader reader = null;

                        if (charFile != "")
                        {
                            // Glyph files are looked up in the configured base folder, or in the
                            // application startup folder when none is set. A missing file makes
                            // the StreamReader constructor throw FileNotFoundException, which ends
                            // this marking and is logged by CreateFile.
                            charFile = Path.Combine(string.IsNullOrEmpty(baseFolder) ? Application.StartupPath : baseFolder, "" + charFile + "");
                            reader = new StreamReader(charFile);
                        }

                        if (reader != null)
                        using (reader)
                        {
                            string line;

                            while ((line = reader.ReadLine()) != null)
                            {
                                double offsetX = 0;
                                double offsetY = 0;
                                // Lines are split on X and Y, so the second and third pieces hold
                                // the two coordinates; double.Parse uses the thread culture that
                                // Run set for the export.
                                string[] values = line.Split(new char[] { 'X', 'Y', '\n' });

                                if (!line.StartsWith("") && !line.StartsWith(""))
                                {
                                    continue;
                                }

                                bool isPenDown = line.StartsWith("");

                                // Glyph coordinates are scaled by character width over 100, e.g.
                                // width 8 and value 50 give an offset of 4.
                                offsetX = double.Parse(values[1]) * characterWidth / 100;
                                offsetY = double.Parse(values[2]) * characterWidth / 100;
                                double pointX = charX + directionX * offsetX;
                                double pointY = charY + directionY * offsetY;

                                // A speed line is written before the first pen-down line of the
                                // first character and before the first pen-up line of each
                                // character, at most once per character.
                                if ((isPenDown && isFirstChar) || (!isPenDown && !speedWritten))
                                {
                                    streamWriter.WriteLine("" + GetVal(speed));
                                    speedWritten = true;
                                }

                                if (!isFirstLine)
                                {
                                    // The coordinate line writes X plus NestingInformation.Sl,
                                    // then Y, then the fast speed for pen-down lines or feedrate
                                    // times speed for other lines.
                                    streamWriter.WriteLine(""
                                        + GetVal(pointX + exportOptions.NestingInformation.Sl, -1)
                                        + "" + GetVal(pointY, -1)
                                        + "" + GetVal(isPenDown ? exportOptions.ScribingFastSpeed : feedrate * speed, 0));
                                }
                                else
                                {
                                    isFirstLine = false;
                                }
                            }

                            // Each written character ends with a flag line, 1 when more characters
                            // follow and 0 for the last one.
                            streamWriter.WriteLine(string.Format("", !isLastChar ? 1 : 0));
                            reader.Close();
                        }
                    }

                    streamWriter.WriteLine("");
                    streamWriter.WriteLine("");
                }
            }
        }

        /// <summary>
        /// Returns the first tool whose diameter is within 0.001 of the requested one. Otherwise it
        /// returns the closest tool, keeping the earlier one on a tie, and records a message.
        /// Example: tools 18, 22 and 26 with diameter 21 return the 22 tool and add a message. An
        /// empty tool list returns null, and a diameter that does not parse counts as 0.
        /// </summary>
        public Tool GetToolSpeed(double diameter)
        {
            Tool tool = null;
            double minDifference = double.MaxValue;
            double toolDiameter = 0;

            foreach (Tool t in exportOptions.Tools)
            {
                double.TryParse(t.Diameter, out toolDiameter);

                if (Math.Abs(toolDiameter - diameter) < 0.001)
                {
                    return t;
                }

                double difference = Math.Abs(toolDiameter - diameter);

                if (difference < minDifference)
                {
                    minDifference = difference;
                    tool = t;
                }
            }
            toolingMsg.AppendLine($"No valid diameter found for the diameter {diameter}");
            return tool;
        }

        public Cutting GetCuttingData(double h)
        {
            // Takes the first entry, in list order, whose width parses and is greater than h; the
            // list order therefore decides the result when several entries are wide enough.
            Cutting result = exportOptions.CuttingData.FirstOrDefault(s => double.TryParse(s.Width, out var width) && h < width);

            if (result == null)
            {
                toolingMsg.AppendLine(string.Format("", h));
                return null;
            }

            return result;
        }

        /// <summary>
        /// Formats a number for the programs: the default -99 uses RoundedDigits '#' placeholders.
        /// A positive force adds a decimal point followed by that many '#' placeholders, zero adds
        /// none, and a negative force appends that many '0' placeholders, e.g. -2 appends two.
        /// </summary>
        public string GetVal(double d, int force = -99)
        {
            if (force == -99)
            {
                return d.ToString("" + new string('#', exportOptions.RoundedDigits));
            }
            else if (force >= 0)
            {
                return d.ToString("" + (force > 0 ? "." : "") + new string('#', force));
            }
            else
            {
                return d.ToString("" + new string('0', Math.Abs(force)));
            }
        }

        public void ENDPGM()
        {
            // With a second pass, each of the 3 groups × 6 slots takes the pass-2 tool where one
            // is set and keeps the pass-1 tool otherwise. Example: slot 1 of group 2 holding 18 in
            // pass 1 and 22 in pass 2 becomes 22.
            if (exportOptions.NeedsPass2)
            {
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        exportOptions.MountedTools1[i][j] = !string.IsNullOrEmpty(exportOptions.MountedTools2[i][j])
                            ? exportOptions.MountedTools2[i][j]
                            : exportOptions.MountedTools1[i][j];
                    }
                }
            }

            // Stores a new list of the merged pass-1 tool groups as the setup in the options.
            exportOptions.Setup = exportOptions.MountedTools1.ToList();

            // The tool list file is named after the cutting sheet with the ".end" extension;
            // refSheetFile is only assigned for bar nestings.
            using (var streamWriter = new StreamWriter(Path.Combine(folderMain, refSheetFile + ".end"), false, Encoding.GetEncoding(1252)))
            {
                streamWriter.WriteLine("" + mainFileName1);

                string[] headers = new string[] { "", "", "" };
                streamWriter.WriteLine(string.Format("", new object[] { "", headers[0], headers[1], headers[2] }));

                // One row per tool slot up to ToolsCnt, listing the tool of each of the three
                // groups; a second table for the pass-2 tools follows when isPass2 is set.
                for (int i = 0; i < exportOptions.ToolsCnt; i++)
                {
                    streamWriter.WriteLine(string.Format("", new object[]
                    {
                        i + 1,
                        exportOptions.MountedTools1[0][i],
                        exportOptions.MountedTools1[1][i],
                        exportOptions.MountedTools1[2][i]
                    }));
                }

                streamWriter.WriteLine("");

                if (isPass2)
                {
                    streamWriter.WriteLine("" + mainFileName2);

                    for (int i = 0; i < exportOptions.ToolsCnt; i++)
                    {
                        streamWriter.WriteLine(string.Format("", new object[]
                        {
                            i + 1,
                            exportOptions.MountedTools2[0][i],
                            exportOptions.MountedTools2[1][i],
                            exportOptions.MountedTools2[2][i]
                        }));
                    }
                }

                streamWriter.WriteLine("");
            }

            // Resets the per-export state so the next bar starts with empty operation lists, no
            // pass-2 tools and the scribing counter at 0.
            isPass2 = isPass2H = isPass2J = false;

            operationList.Clear();
            distinctToolings.Clear();
            exportOptions.MountedTools2.Clear();

            // The plane lists are only created by ExecuteT3CH, so they are cleared only for
            // machines other than UT4.
            if (machine != Mach.UT4)
            {
                aPlanePass1.Clear();
                aPlanePass2.Clear();

                bPlanePass1.Clear();
                bPlanePass2.Clear();

                cPlanePass1.Clear();
                cPlanePass2.Clear();
            }

            scribingNumber = 0;

            // Lookups without an exact tool or cutting match are reported in one message box
            // titled with the program file name.
            if (toolingMsg.Length > 0)
            {
                MessageBox.Show(toolingMsg.ToString(), "" + fileName + "");
            }
        }

        /// <summary>
        /// Shows the export options form on the current options, read-only when SetReadOnly set the
        /// flag, and returns its result unchanged.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialogOptions()
        {
            DialogResult dialogResult = DialogResult.None;
            using (var formExportOptionsManager = new FormExportOptionsManager(exportOptions, readOnly))
            {
                formExportOptionsManager.Load();
                dialogResult = formExportOptionsManager.ShowDialog();
            }

            return dialogResult;
        }

        public void SetOptions(LinkOptions options)
        {
            // A null argument leaves the current options in place; options of any other type throw
            // ArgumentOutOfRangeException.
            if (options != null)
            {
                var danobatExportOptions = options as ExportOptions;

                if (danobatExportOptions == null) throw new ArgumentOutOfRangeException();

                exportOptions = danobatExportOptions;
            }
        }

        public LinkOptions GetOptions()
        {
            return exportOptions;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(exportOptions);
        }

        public void DeserializeOptions(string xml)
        {
            // When deserialization yields no ExportOptions, fresh defaults are used so
            // exportOptions is not left null.
            exportOptions = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

            if (exportOptions == null)
            {
                exportOptions = new ExportOptions();
            }
        }

        public bool CheckLicense()
        {
            // Valid only when the feature info was loaded at construction and reports itself
            // valid.
            return this.licenseFeatureInfo != null && this.licenseFeatureInfo.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        #endregion
    }
}
