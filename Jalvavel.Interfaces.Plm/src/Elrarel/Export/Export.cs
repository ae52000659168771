/*
 * Exports parts and nested bars to Elrarel files once a feature license check passes. Run picks
 * part, bar and workstation tables from one of three parameter types. It loads them through Cam3D
 * table managers and passes each row to ExportNestBar or ExportPart through the threading manager,
 * reporting percent progress as it goes. ExportPart either writes one file per part or adds
 * converted parts to a shared list, which Run writes as one combined file after the loop. The file
 * extension and per-project subfolder live in fields that these methods set and Run reads, so the
 * part exports must come before the combined write.
 */
using ElnoRa;
using ElnoRa.Link;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Elrarel;
using ValvoNia.Cad.Elrarel.Export;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Services.Cad.Extensions;
using NormeLin;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.NestBar;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Elrarel.Export
{
    /// <summary>
    /// Class Export.
    /// </summary>
    [ValvoNia.Base.Attributes.LinkObjectInfo((int)Common.LinkObjectInfoId.Elrarel)]
    public class Export : IProjectExport
    {
        #region Private Fields

        /// <summary>
        /// Feature license entry, read once in the constructor. It stays null when Manager was not
        /// initialized; CheckLicense then returns false, so Run and ShowDialogOptions throw.
        /// </summary>
        private FeatureInfo innerFeatureInfo = null;
        /// <summary>
        /// Current export options. They stay non-null: the constructor sets defaults, SetOptions
        /// ignores null, and DeserializeOptions falls back to defaults.
        /// </summary>
        private ExportOptions innerOptions = null;
        /// <summary>
        /// Read-only flag that ShowDialogOptions hands to the options form.
        /// </summary>
        private bool innerReadOnly = false;
        /// <summary>
        /// Extension that ExportPart rebuilds for every part and Run reuses to name the combined
        /// file, so its value comes from the last exported part.
        /// </summary>
        private string innerFileExtension = string.Empty;
        /// <summary>
        /// Per-project subfolder ("name\") set by ExportPart and ExportNestBar when
        /// OneFolderPerProject is on. It is never reset, so later paths, including the combined
        /// file's, use the folder of the last project seen.
        /// </summary>
        private string innerExtension = string.Empty;
        /// <summary>
        /// Converted parts collected for the OneFile and UserFile modes. Run creates a new list
        /// before the part loop, and ExportPart appends to it.
        /// </summary>
        private List<ElrarelPart> innerElrarelPartList = null;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether this instance has options.
        /// </summary>
        /// <value><c>true</c> if this instance has options; otherwise, <c>false</c>.</value>
        public bool HasOptions => true;

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name => Languages.Export;

        /// <summary>
        /// Gets the workstations.
        /// </summary>
        /// <value>The workstations.</value>
        public List<ValvoNia.Base.WorkstationType.WsType> Workstations => null;

        /// <summary>
        /// Gets a value indicating whether [create cam].
        /// </summary>
        /// <value><c>true</c> if [create cam]; otherwise, <c>false</c>.</value>
        public bool CreateCAM => false;

        public bool IsMixedWSType => false;
        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Export"/> class.
        /// </summary>
        public Export()
        {
            // Without an initialized Manager no feature is looked up, and the instance stays
            // unlicensed.
            if (Manager.Initialized)
                innerFeatureInfo = Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.ElrarelExport];

            // Default options let Run and the dialog work before any SetOptions or
            // DeserializeOptions call.
            innerOptions = new ExportOptions();
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Runs the specified export folder path.
        /// </summary>
        /// <param name="linkData">The link data.</param>
        /// <param name="exportThreading">The export threading manager.</param>
        /// <param name="exportFolderPath">The export folder path.</param>
        /// <param name="parameters">The parameters.</param>
        /// <exception cref="ProtectException">The license is not valid.</exception>
        public void Run(Processes.Api.Model.Link.ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            // An unlicensed export throws before any data is loaded or the thread culture is
            // changed.
            if (!CheckLicense())
                throw new ProtectException((string)null);

            try
            {
                // A clone is changed so the shared Variables.Culture keeps its separators. With an
                // empty group separator, numbers formatted with grouping on this thread carry
                // none, e.g. 1234.5 rather than 1,234.5 in a culture that groups digits.
                CultureInfo culture = (CultureInfo)ValvoNia.Base.Variables.Culture.Clone();
                culture.NumberFormat.NumberGroupSeparator = "";
                Thread.CurrentThread.CurrentCulture = culture;

                if (parameters != null)
                {
                    string fileExtension = string.Empty;

                    NormeLin.Plm.Part.Part_Table partTable = null;
                    NestBar_Table barTable = null;
                    System.Data.DataTable wsTable = null;

                    // Tables are filled only when exportThreading is non-null, so the loops below,
                    // which call it without checks, run only when it is set. Any other parameter
                    // type, or an unmet condition, leaves every table null, and Run writes
                    // nothing.
                    if (parameters is ProjectExportParameters) //Barre
                    {
                        ProjectExportParameters param = (ProjectExportParameters)parameters;

                        // The project branch needs a MefId above -1, a non-empty export folder and
                        // a workstation list whose first id is above -1. It is the only branch
                        // that fills wsTable, so bars from the other branches get an empty
                        // workstation name list.
                        if (param.MefId > -1)
                        {
                            if (param.WsIdList != null && param.WsIdList.Count > 0)
                            {
                                if (exportThreading != null)
                                {
                                    int mefId = param.MefId;

                                    if (!string.IsNullOrEmpty(exportFolderPath) && mefId > -1)
                                    {
                                        if (param.WsIdList != null && param.WsIdList.Count > 0 && param.WsIdList[0] > -1)
                                        {
                                            // Parts and bars are limited to the given mef and
                                            // workstations. wsTable holds workstation rows for the
                                            // mef's bars and is filtered per bar in the bar loop.
                                            partTable = NormeLin.Plm.Part.Part_Factory.GetPartsFromMefAndWs(mefId, param.WsIdList);
                                            barTable = NormeLin.Plm.NestBar.NestBar_Factory.GetByMefAndBradavanWs(mefId, param.WsIdList);
                                            NormeLin.Plm.Nesting.Nesting_Factory.GetByMefId(mefId);
                                            wsTable = NormeLin.Plm.Ws.Ws_Factory.GetWsListForBarsByMef(mefId);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (parameters is FabricationJobExportParameters) //Job fabrication
                    {
                        FabricationJobExportParameters param = (FabricationJobExportParameters)parameters;

                        // Only the first nesting id of the list selects the parts and bars.
                        if (param.NestingIdList != null && param.NestingIdList.Count > 0 && param.NestingIdList[0] > -1)
                        {
                            if (exportThreading != null)
                            {
                                partTable = NormeLin.Plm.Part.Part_Factory.GetByNesId(param.NestingIdList[0]);
                                barTable = NormeLin.Plm.NestBar.NestBar_Factory.GetByNesId(param.NestingIdList[0]);
                                NormeLin.Plm.Nesting.Nesting_Factory.GetByNesId(param.NestingIdList);
                            }
                        }
                    }
                    else if (parameters is DefaultExportParameters)
                    {
                        // SelectionId selects parts only. This branch fills no bar table, so only
                        // parts are exported.
                        DefaultExportParameters param = (DefaultExportParameters)parameters;

                        if (param.SelectionId > -1)
                        {
                            if (exportThreading != null)
                            {
                                int mefId = param.SelectionId;

                                if (!string.IsNullOrEmpty(exportFolderPath) && mefId > -1)
                                {
                                    partTable = NormeLin.Plm.Part.Part_Factory.GetBySlcId(mefId);
                                }
                            }
                        }
                    }

                    // Rebuilt for each bar and passed to ExportNestBar, which uses only its last
                    // entry.
                    List<string> wsNames = null;

                    if (barTable != null && barTable.Count > 0)
                    {
                        // Progress is the percentage of rows done. With 4 bars, the report before
                        // the third bar is 2 / 4 * 100 = 50 and the one after it is 75.
                        exportThreading.ReportProgress(0);

                        int exportCount = 0;
                        // The table manager is disposed once every bar row has been handed to
                        // InvokMethod.
                        using (Cam3DNestBarTableManager cam3DNestBarTableManager = new Cam3DNestBarTableManager(barTable))
                        {
                            cam3DNestBarTableManager.Context.Level = Cam3DUpdateLevel.Complete;
                            cam3DNestBarTableManager.Load();

                            int barProgress = 0;
                            foreach (Cam3DNestBarRowManager barRowManager in cam3DNestBarTableManager.Rows)
                            {
                                exportCount = (int)((float)barProgress / (float)barTable.Count * 100.0f);
                                exportThreading.ReportProgress(exportCount);

                                wsNames = new List<string>();

                                if (wsTable != null)
                                {
                                    // Selects the workstation rows whose bar id column equals this
                                    // bar's BAR_ID. Their BarWs values, trimmed, become the names
                                    // in row order.
                                    System.Data.DataRow[] rows = wsTable.Select($"{ValvoNia.Cad.CadFieldNames.BarId} = {barRowManager.NestBarRow.BAR_ID}");

                                    if (rows != null && rows.Length > 0)
                                    {
                                        foreach (System.Data.DataRow row in rows)
                                            wsNames.Add(row[ValvoNia.Cad.CadFieldNames.BarWs].ToString().Trim());
                                    }
                                }

                                // With ExportBars off, no bar is written and barProgress stays at
                                // 0, so every report in this loop is 0.
                                if (innerOptions.Export.File.ExportBars)
                                {
                                    // The export goes through the threading manager's InvokMethod,
                                    // and the delegate captures this iteration's row and name
                                    // list.
                                    exportThreading.InvokMethod(delegate () { ExportNestBar(barRowManager, exportFolderPath, wsNames); });

                                    barProgress++;
                                    exportCount = (int)((float)barProgress / (float)barTable.Count * 100.0f);
                                    exportThreading.ReportProgress(exportCount);
                                }
                            }
                        }
                    }

                    // Parts are exported after the bars, with progress starting again at 0.
                    if (partTable != null && partTable.Count > 0)
                    {
                        exportThreading.ReportProgress(0);

                        int exportCount = 0;
                        int partProgress = 0;

                        using (Cam3DPartTableManager cam3DPartTableManager = new Cam3DPartTableManager(partTable))
                        {
                            // A new list for each Run keeps parts from an earlier Run out of this
                            // Run's combined file.
                            innerElrarelPartList = new List<ElrarelPart>();

                            // Parts load at the Complete level, as the bars above do, with their
                            // geometry and parts.
                            cam3DPartTableManager.Context.Level = Cam3DUpdateLevel.Complete;
                            cam3DPartTableManager.Load();

                            foreach (Cam3DPartRowManager partRow in cam3DPartTableManager.Rows)
                            {
                                exportCount = (int)((float)partProgress / (float)partTable.Count * 100.0f);
                                exportThreading.ReportProgress(exportCount);

                                // ExportPart writes the file itself in one-file-per-part mode; in
                                // the combined modes it only appends to innerElrarelPartList.
                                exportThreading.InvokMethod(delegate() { ExportPart(partRow, exportFolderPath); });

                                partProgress++;
                                exportCount = (int)((float)partProgress / (float)partTable.Count * 100.0f);
                                exportThreading.ReportProgress(exportCount);
                            }
                        }

                        // The combined path joins the export folder, the subfolder and the
                        // extension left by the last ExportPart call.
                        if (innerOptions.Export.File.ExportFile == ElrarelFileExport.OneFile)
                        {
                            if (innerElrarelPartList != null && innerElrarelPartList.Count > 0)
                            {
                                ElrarelFile elrarelFile = new ElrarelFile($"{exportFolderPath}{innerExtension}{innerFileExtension}", innerElrarelPartList);
                                elrarelFile.Write();
                            }
                        }

                        // The file name is the UserFile value followed by the extension from the
                        // last ExportPart call, e.g. UserFile "job" with ".xml" gives "job.xml".
                        if (innerOptions.Export.File.ExportFile == ElrarelFileExport.UserFile)
                        {
                            if (innerElrarelPartList != null && innerElrarelPartList.Count > 0)
                            {
                                if (!string.IsNullOrEmpty(innerOptions.Export.File.UserFile))
                                {
                                    fileExtension = fileExtension + innerOptions.Export.File.UserFile + innerFileExtension;
                                }

                                ElrarelFile elrarelFile = new ElrarelFile($"{exportFolderPath}{innerExtension}{fileExtension}", innerElrarelPartList);
                                elrarelFile.Write();
                            }
                        }
                    }
                }
            }
            catch (UserCanceledOperationException)
            {
                // A user cancel is rethrown so the caller can stop. Any other error is only logged
                // through exportThreading, when set, and Run returns normally, possibly after some
                // files were written.
                throw;
            }
            catch (Exception exception)
            {
                exportThreading?.AddLogMessage(exception);
            }
            finally
            {
                // The thread culture is set to the shared Variables.Culture, not back to whatever
                // culture the thread had before Run.
                Thread.CurrentThread.CurrentCulture = ValvoNia.Base.Variables.Culture;
            }
        }

        /// <summary>
        /// Exports the part.
        /// </summary>
        /// <param name="partRow">The part row.</param>
        /// <param name="exportFolderPath">The export folder path.</param>
        /// <exception cref="ArgumentNullException">exportFolderPath</exception>
        /// <exception cref="ArgumentNullException">partRow</exception>
        private void ExportPart(Cam3DPartRowManager partRow, string exportFolderPath)
        {
            // Both checks run before any conversion, so a bad call writes nothing.
            if (string.IsNullOrEmpty(exportFolderPath))
                throw new ArgumentNullException(nameof(exportFolderPath));

            if (partRow == null)
                throw new ArgumentNullException(nameof(partRow));

            try
            {
                // Only the first part of the Cam3D project structure is exported. Rows without a
                // Cam3D, without a part, or whose project has an empty name are skipped without
                // error.
                ValvoNia.Cad.Cam3D.Cam3D cam3D = partRow.Cam3D;
                if (cam3D != null)
                {
                    ValvoNia.Cad.Cam3D.ProjectStructure.Part part = cam3D.ProjectStructure.Parts.GetFirst();

                    if (part != null && part.GetProject() != null && !string.IsNullOrEmpty(part.GetProject().Name))
                    {
                        // Auto-mark adjustment and optional hole nibbling change the part before
                        // conversion, so the written data reflects those options.
                        ValvoNia.Services.Cad.Extensions.PartExtensions.AjustAutoMark(part, innerOptions.AutoMarkOptions);
                        if (innerOptions.NibblingOptions.ActivateConversion)
                            ValvoNia.Services.Cad.Extensions.PartExtensions.NibbleHoles(part, innerOptions.NibblingOptions);
                        ElrarelPart elrarelPart = new ElrarelPart();

                        // The extension is rebuilt for each part: ".xml" when Extension has its
                        // default value, otherwise empty, then CustomExtension is appended with a
                        // dot added when it has none. E.g. a default Extension with "dat" gives
                        // ".xml.dat"; another Extension with ".dat" gives ".dat".
                        innerFileExtension = string.Empty;
                        if (innerOptions.Export.File.Extension == default(ElrarelFileExtension))
                            innerFileExtension = ".xml";

                        if (!string.IsNullOrEmpty(innerOptions.Export.File.CustomExtension))
                        {
                            if (!innerOptions.Export.File.CustomExtension.Contains("."))
                                innerFileExtension = innerFileExtension + "." + innerOptions.Export.File.CustomExtension;
                            else
                                innerFileExtension += innerOptions.Export.File.CustomExtension;
                        }

                        // The project name, with invalid file-name characters replaced by "_",
                        // becomes the subfolder "name\", which is created if missing.
                        // exportFolderPath is joined without a separator, so it must end with one
                        // for the subfolder to sit inside it.
                        if (innerOptions.Export.File.OneFolderPerProject)
                        {
                            string folderName = part.GetProject().Name.ReplaceInvalidFileChars(@"_");

                            if (part.GetProject() != null && !string.IsNullOrEmpty(folderName))
                                innerExtension = $@"{folderName}\";

                            if (!Directory.Exists($@"{exportFolderPath}{innerExtension}"))
                                Directory.CreateDirectory($@"{exportFolderPath}{innerExtension}");
                        }

                        // In one-file-per-part mode, each part is written right away under its own
                        // part name. In the two combined modes, the converted part is only
                        // collected in innerElrarelPartList, and Run writes the list after the
                        // loop.
                        if (innerOptions.Export.File.ExportFile == ElrarelFileExport.OneFilePerPart)
                        {
                            // The file is named after the part, then converted and written at
                            // once.
                            ElrarelFile file = new ElrarelFile($@"{exportFolderPath}{innerExtension}{part.Name}{innerFileExtension}");
                            file.ConvertFromCam3D(cam3D, out elrarelPart, innerOptions.Export);
                            file.Write();
                        }
                        else if (innerOptions.Export.File.ExportFile == ElrarelFileExport.OneFile || innerOptions.Export.File.ExportFile == ElrarelFileExport.UserFile)
                        {
                            // A file without a path is used only for the conversion; elrarelPart
                            // is kept for Run's combined write.
                            ElrarelFile file = new ElrarelFile();
                            file.ConvertFromCam3D(cam3D, out elrarelPart, innerOptions.Export);
                            innerElrarelPartList.Add(elrarelPart);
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
        /// Exports the nest bar.
        /// </summary>
        /// <param name="nestBarRowManager">The nest bar row manager.</param>
        /// <param name="exportFolderPath">The export folder path.</param>
        /// <param name="wsNameList">List of Workstation name.</param>
        /// <exception cref="ArgumentNullException">nestBarRowManager</exception>
        /// <exception cref="ArgumentNullException">exportFolderPath</exception>
        private void ExportNestBar(Cam3DNestBarRowManager nestBarRowManager, string exportFolderPath, List<string> wsNameList)
        {
            // Taken before the argument checks. A null or empty list gives a null name, which is
            // passed on to the conversion.
            string wsName = wsNameList?.LastOrDefault();

            if (string.IsNullOrEmpty(exportFolderPath))
                throw new ArgumentNullException(nameof(exportFolderPath));

            if (nestBarRowManager == null)
                throw new ArgumentNullException(nameof(nestBarRowManager));

            try
            {
                // The Cam3D is fetched at the Complete level for this row.
                ValvoNia.Cad.Cam3D.Cam3D cam3D = nestBarRowManager.GetCam3D(NormeLin.Cam3DUpdateLevel.Complete);

                // Only bars whose Cam3D is a cutting (the nest bar's bar nesting) are written. Any other type produces
                // no file.
                if (cam3D != null && cam3D.Type == ValvoNia.Cad.Cam3D.Cam3DType.Cutting)
                {
                    // The first cutting is taken as a BarNesting. With per-project folders, the
                    // folder name comes from the project of the first nesting item's part.
                    ValvoNia.Cad.Cam3D.Optimizing.BarNesting barNesting = cam3D.Optimizing.Cuttings.GetFirst() as ValvoNia.Cad.Cam3D.Optimizing.BarNesting;

                    if (innerOptions.Export.File.OneFolderPerProject)
                    {
                        string folderName = barNesting.BarNestingItems.First().GetNestingPart().GetProject().Name.ReplaceInvalidFileChars(@"_");

                        if (!string.IsNullOrEmpty(folderName))
                            innerExtension = $@"{folderName}\";

                        if (!Directory.Exists($@"{exportFolderPath}{innerExtension}"))
                            Directory.CreateDirectory($@"{exportFolderPath}{innerExtension}");
                    }

                    ElrarelPart elrarelPart = new ElrarelPart();
                    // The file name is fixed, so every bar exported into the same folder targets
                    // the same FabricationJob.xml path. The workstation name goes into the
                    // conversion.
                    ElrarelFile file = new ElrarelFile($@"{exportFolderPath}{innerExtension}FabricationJob.xml");
                    file.ConvertFromCam3D(cam3D, out elrarelPart, innerOptions.Export, wsName);
                    file.Write();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Shows the dialog options.
        /// </summary>
        /// <returns>DialogResult.</returns>
        /// <exception cref="ProtectException">The license is not valid.</exception>
        public DialogResult ShowDialogOptions()
        {
            // An unlicensed call throws before the form is created.
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult result = DialogResult.None;

            // The form receives innerOptions and the read-only flag. Load runs before ShowDialog,
            // and the form is disposed after it closes, with its result returned.
            using (FormExportOptionsManager manager = new FormExportOptionsManager(innerOptions, innerReadOnly))
            {
                manager.Load();
                result = manager.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Sets the options.
        /// </summary>
        /// <param name="options">The options, <see cref="Jalvavel.Processes.Api.Model.Link.LinkOptions" />.</param>
        /// <exception cref="ArgumentOutOfRangeException">The options are not export options.</exception>
        public void SetOptions(LinkOptions options)
        {
            // Null keeps the current options. Options of another type throw
            // ArgumentOutOfRangeException, and the old options stay in place.
            if (options != null)
            {
                ExportOptions opt = options as ExportOptions;

                if (opt == null)
                    throw new ArgumentOutOfRangeException();

                innerOptions = opt;
            }
        }

        /// <summary>
        /// Gets the options.
        /// </summary>
        /// <returns>LinkOptions.</returns>
        public LinkOptions GetOptions()
        {
            return innerOptions;
        }

        /// <summary>
        /// Serializes the export options.
        /// </summary>
        /// <returns>System.String.</returns>
        public string SerializeOptions()
        {
            // Serialized through LinkDllLoader; DeserializeOptions reads the same form back as
            // ExportOptions.
            return LinkDllLoader.Serialize(innerOptions);
        }

        /// <summary>
        /// Deserializes the export options.
        /// </summary>
        /// <param name="xml">The XML.</param>
        public void DeserializeOptions(string xml)
        {
            // When deserialization yields null or another type, the as-cast gives null and
            // defaults are used, so innerOptions never ends up null here.
            innerOptions = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

            if (innerOptions == null)
                innerOptions = new ExportOptions();
        }

        /// <summary>
        /// Checks the license.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        public bool CheckLicense()
        {
            // True only when the feature was found at construction and reports itself valid.
            return (innerFeatureInfo != null && innerFeatureInfo.IsValid);
        }

        /// <summary>
        /// Sets the read only.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public void SetReadOnly(bool value)
        {
            // Only affects option dialogs opened after this call.
            innerReadOnly = value;
        }

        #endregion Public Methods
    }
}
