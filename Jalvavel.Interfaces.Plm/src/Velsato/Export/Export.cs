/*
 * Exports bar nestings and single parts from the PLM database to machine-specific writers, after a
 * licence check. Run chooses which tables to load from the type of its parameters: project,
 * fabrication job or selection. It then builds the 3D CAM model of each bar and passes it to
 * ExportPartAtBar3D through the threading manager, with a cutting-sheet number and workstation
 * lists. Parts are exported through ExportNestedPart3D only when no bar rows were loaded. The
 * exportOptions field is shared by the options dialog, the serialization methods and both export
 * methods. Run changes the thread culture for its whole duration and restores it at the end.
 */
using ElnoRa;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
    // inside the namespace: Jalvavel.Interfaces.Plm.Cam3D (this part's namespace) would hide an alias outside it
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;
    /// <summary>
    /// Classe export Velsato <see cref="IProjectExport"/>
    /// </summary>
    [ValvoNia.Base.Attributes.LinkObjectInfo(27)]
    public class Export : IProjectExport
    {
        #region Fields

        /// <summary>
        /// Stays null when Manager is not initialized at construction, so CheckLicense then returns
        /// false and Run throws before doing anything.
        /// </summary>
        private VelviLor.FeatureInfo licenseVelsatoInterface;

        /// <summary>
        /// Set by the constructor and replaced only by SetOptions with a non-null value or by
        /// DeserializeOptions with its fallback, so it is never null.
        /// </summary>
        private ExportOptions exportOptions;
        /// <summary>
        /// Copied from Run's folder argument so the delegates queued on the threading manager can
        /// read it.
        /// </summary>
        private string exportFolder;
        /// <summary>
        /// Only passed to the options form, which receives it as its read-only flag.
        /// </summary>
        private bool isReadOnly;

        const string xml = @"Interfaces/Velsato_Exporter.xml";

        /// <summary>
        /// Holds the writer created for the latest bar or part; each new export overwrites it.
        /// </summary>
        private ExportAFPS afpsExport;
        private ExportTDK tdkExport;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Obtient un indicateur d'activation des options de l'export lié au projet
        /// </summary>
        public bool HasOptions
        {
            get { return true; }
        }

        /// <summary>
        /// Obtient le libellé de l'export lié au projet
        /// </summary>
        /// <returns>Retourne le libellé de l'export</returns>
        // another version's numbered resource String7733, read by its name from the project's resources (its text did not come)
        public string Name => Properties.Resources.ResourceManager.GetString("String7733", Properties.Resources.Culture);

        /// <summary>
        /// Gets the type of workstation of this link.
        /// </summary>
        public List<WsType> Workstations
        {
            get { return null; }
        }

        public bool CreateCAM => true;

        public bool IsMixedWSType => false;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Constructeur par defaut de la classe <see cref="Export"/>
        /// </summary>
        public Export()
        {
            // The licence is looked up once here, so a Manager initialized after construction is
            // not seen by CheckLicense.
            if (Manager.Initialized)
                this.licenseVelsatoInterface = Manager.CompleteFeatureInfoList[Features.VelsatoInterface];

            // Default options let GetOptions, SerializeOptions and the dialog work before
            // SetOptions or DeserializeOptions is called.
            exportOptions = new ExportOptions();
        }

        #endregion Constructors

        #region PublicMethods

        /// <summary>
        /// Executes the export.
        /// </summary>
        /// <param name="linkData">The ILink description.</param>
        /// <param name="exportThreading">The export thread manager.</param>
        /// <param name="exportFolderPath">The output folder path.</param>
        /// <param name="parameters">Additional parameters dependent of the export type.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, Jalvavel.Processes.Api.Model.Link.ILinkExportParameters parameters)
        {
            // Checked before the try block, so ProtectException reaches the caller directly and
            // the thread culture is never changed.
            if (!CheckLicense())
                throw new VelviLor.ProtectException();

            try
            {
                // The shared culture is cloned so that only this thread changes, and the finally
                // block restores the original. With the group separator empty, a grouped format
                // such as "N0" turns 1234567 into "1234567" instead of "1,234,567".
                var CultureClone = (CultureInfo)Variables.Culture.Clone();
                CultureClone.NumberFormat.NumberGroupSeparator = "";
                Thread.CurrentThread.CurrentCulture = CultureClone;

                var exportName = linkData.Name;
                string cuttingSheet;
                List<string> wsNames;
                List<string> wsDescriptions;

                // Stored in a field rather than only passed along, because the bar and part
                // delegates read the field.
                exportFolder = exportFolderPath;

                // With null parameters no table is loaded, and Run only restores the culture.
                if (parameters != null)
                {
                    Part_Table partTable = null;
                    NestBar_Table nestBarTable = null;
                    Nesting_Table nestingTable = null;
                    Nestdet_Table nestdetTable = null;
                    {
                        // Stay -1 and empty unless the project or fabrication-job branch fills
                        // them; nam is passed to every bar export.
                        int id = -1; // Mef Id
                        string nam = ""; // Mef Nam

                        DataTable wsDescriptionsTable = null;

                        // A project export needs a MefId, at least one workstation id and a
                        // threading manager. Parts use only the first workstation, while the bar
                        // query gets the whole list.
                        if (parameters is ProjectExportParameters projectExport)
                        {
                            if (projectExport.MefId > -1 && projectExport.WsIdList?.Count > 0 && exportThreading is not null)
                            {
                                id = projectExport.MefId;
                                nam = projectExport.MefName;

                                var wsId = projectExport.WsIdList[0];

                                if (!string.IsNullOrEmpty(exportFolder) && id > -1 && wsId > -1)
                                {
                                    partTable = Part_Factory.GetPartsFromMefAndWs(id, wsId);
                                    nestBarTable = NestBar_Factory.GetByMefAndBradavanWs(id, projectExport.WsIdList, null, true); // On exporte les débits valide, et tous les autres valide ou non validé
                                    nestingTable = Nesting_Factory.GetByMefId(id);
                                    wsDescriptionsTable = Ws_Factory.GetWsListForBarsByMef(id);
                                    nestdetTable = Nestdet_Factory.GetByMefId(id);
                                }
                            }
                        }
                        else if (parameters is FabricationJobExportParameters fabJobExport)
                        {
                            // A fabrication job uses the first nesting id for parts, bars and
                            // nesting details, but the whole id list for the nesting table. No
                            // workstation descriptions are loaded here, so the bars get empty
                            // workstation lists.
                            if (fabJobExport.NestingIdList?.Count > 0 && fabJobExport.NestingIdList[0] > -1 && exportThreading is not null)
                            {
                                partTable = Part_Factory.GetByNesId(fabJobExport.NestingIdList[0]);
                                nestBarTable = NestBar_Factory.GetByNesId(fabJobExport.NestingIdList[0]);
                                nestingTable = Nesting_Factory.GetByNesId(fabJobExport.NestingIdList);
                                nestdetTable = Nestdet_Factory.GetByNesId(fabJobExport.NestingIdList[0]);
                                id = fabJobExport.MefId;
                                nam = fabJobExport.MefName;
                            }
                        }
                        else if (parameters is ElnoRa.Link.DefaultExportParameters defaultExport)
                        {
                            // A selection loads only parts, so every part row goes to
                            // ExportNestedPart3D because no bars exist.
                            if (defaultExport.SelectionId > -1 && exportThreading is not null)
                            {
                                var slcId = defaultExport.SelectionId;
                                if (!string.IsNullOrEmpty(exportFolder) && slcId > -1)
                                    partTable = Part_Factory.GetBySlcId(slcId);
                            }
                        }

                        // Pairs each nesting-detail LINE_NO with its POSITION. A POSITION that is
                        // not an integer makes Convert.ToInt32 throw, and the generic catch below
                        // logs that and ends the whole export.
                        List<Tuple<string, int>> tuples = new();

                        if (nestdetTable != null)
                        {
                            foreach (Nestdet_Row item in nestdetTable)
                            {
                                tuples.Add(new Tuple<string, int>(item["LINE_NO"].ToString().Trim(), Convert.ToInt32(item["POSITION"].ToString().Trim())));
                            }
                        }

                        // These values are reset here; the bar loop fills them per bar.
                        cuttingSheet = null;
                        wsNames = null;
                        wsDescriptions = null;

                        #region Bars

                        // Every branch that fills nestBarTable requires a non-null threading
                        // manager, so ReportProgress is safe here.
                        if (nestBarTable != null && nestBarTable.Count > 0)
                        {
                            exportThreading.ReportProgress(0);
                            var progress = 0;
                            // The using block disposes the CAM table manager and its loaded models
                            // after the last bar.
                            using (var cam3DNestBarTable = new Cam3DNestBarTableManager(nestBarTable))
                            {
                                // another version's Internal | Project | ProjectCAMDatas levels: this tree's full model-build level (as the Elrarel export)
                                cam3DNestBarTable.Context.Level = Cam3DUpdateLevel.Complete;
                                // Load comes after the level is set, so the models are built at
                                // the complete level.
                                cam3DNestBarTable.Load();
                                var tableRowsCount = 0;
                                foreach (var barRowManager in cam3DNestBarTable.Rows)
                                {
                                    // Float division keeps fractions: for the third of 8 rows,
                                    // 2/8*100 gives 25 before the export and 3/8*100 gives 37
                                    // after it. Integer division would give 0 until the last row.
                                    progress = (int)(((float)tableRowsCount / (float)nestBarTable.Count) * 100);
                                    exportThreading.ReportProgress(progress);
                                    // The cutting sheet is searched for only until one is found.
                                    // Within that search, the last matching nesting with a
                                    // non-blank NES_BON wins, and the value then stays for all
                                    // later bars, even those of other nestings.
                                    if (cuttingSheet == null && nestingTable != null)
                                        foreach (var nesting in nestingTable)
                                            if (nesting.NES_ID.ToInt32(0) == barRowManager.NestBarRow.NES_ID.ToInt32(0))
                                            {
                                                var value = nesting.NES_BON.ToString();
                                                if (!string.IsNullOrWhiteSpace(value))
                                                    cuttingSheet = value;
                                            }

                                    // New lists for each bar, so one bar's workstations are not
                                    // added to the previous bar's lists.
                                    wsNames = new List<string>();
                                    wsDescriptions = new List<string>();

                                    if (wsDescriptionsTable != null)
                                    {
                                        // The row filter compares the table's NES_ID column with
                                        // this bar's BAR_ID. Each match appends one name and one
                                        // description, so both lists stay parallel by index.
                                        var refrenceWsDescription = wsDescriptionsTable.Select("NES_ID = " + barRowManager.NestBarRow.BAR_ID.ToString());
                                        if (refrenceWsDescription != null)
                                        {
                                            if (refrenceWsDescription.Length > 0)
                                            {
                                                foreach (var d in refrenceWsDescription)
                                                {
                                                    wsNames.Add(d["NAM"].ToString().Trim());
                                                    wsDescriptions.Add(d["DES1"].ToString().Trim());
                                                }
                                            }
                                        }
                                    }

                                    // The export runs through the threading manager's invoke with
                                    // the values computed for this bar.
                                    exportThreading.InvokMethod(new MethodInvoker(() => ExportPartAtBar3D(
                                        barRowManager, exportFolder, exportName, cuttingSheet, wsNames, wsDescriptions, nam)));

                                    tableRowsCount++;
                                    progress = (int)(((float)tableRowsCount / (float)nestBarTable.Count) * 100);
                                    exportThreading.ReportProgress(progress);
                                }
                            }
                        }

                        #endregion Bars

                        #region Parts

                        if (partTable != null && partTable.Count > 0)
                        {
                            exportThreading.ReportProgress(0);
                            var progress = 0;
                            var tableRowsCount = 0;

                            // The part rows get the same load sequence as the bars: set the
                            // complete level, load, then iterate, with disposal at the end.
                            using(var cam3DPartTable = new Cam3DPartTableManager(partTable))
                            {
                                // another version's ProjectCAMDatas | Optimizing levels: this tree's full model-build level (as the Elrarel export)
                                cam3DPartTable.Context.Level = Cam3DUpdateLevel.Complete;

                                cam3DPartTable.Load();
                                foreach (var partRow in cam3DPartTable.Rows)
                                {
                                    progress = (int)(((float)tableRowsCount / (float)partTable.Count) * 100);
                                    exportThreading.ReportProgress(progress);

                                    partRow.PartBaseRow["LINE_NO"].ToString().Trim();
                                    // When bars were exported, part rows only advance the counter
                                    // and write the log line; each part is written on its own only
                                    // when no bar rows exist.
                                    if (nestBarTable == null || nestBarTable.Count <= 0)
                                        exportThreading.InvokMethod(new MethodInvoker(() => ExportNestedPart3D(partRow, exportFolder, null)));

                                    tableRowsCount++;

                                    // Written for every part row, including rows that were not
                                    // exported.
                                    Log.WriteLine(LogEventType.INFORMATION, "ExportPart3D OK");
                                }
                            }
                        }

                        #endregion Parts
                    }
                }
            }
            catch (UserCanceledOperationException)
            {
                // Cancellation goes back to the caller. Any other exception is added to the
                // threading manager's log (if present) and swallowed, so Run returns normally.
                throw; // fait remonter l'exception
            }
            catch (Exception ex)
            {
                if (exportThreading != null)
                    exportThreading.AddLogMessage(ex);
            }
            finally
            {
                // Runs on success, on cancellation and after a logged failure alike.
                Thread.CurrentThread.CurrentCulture = Variables.Culture;
            }
        }

        /// <summary>
        /// Writes the file for one bar nesting on the machine chosen in the options. Only the first
        /// cutting of a project-type CAM is used, and any failure inside the try block is passed
        /// on to the caller.
        /// </summary>
        private void ExportPartAtBar3D(Cam3DNestBarRowManager partA, string dirPath, string IatExpNam, string IatCuttingSheet, List<string> iawName, List<string> iawDescription, string nam)
        {
            // Set on the shared options object before validation, so the flag stays true for later
            // dialogs and serialization.
            exportOptions.SaveAfterRun = true;

            // Run stores exportFolderPath in exportFolder without checking it, so a
            // fabrication-job export with an empty folder reaches this check.
            if (string.IsNullOrEmpty(dirPath))
                throw new ArgumentNullException(nameof(dirPath));

            if (partA is null)
                throw new ArgumentNullException(nameof(partA));

            BarNesting barNesting;

            try
            {
                // The writers receive the folder path itself, not a file name.
                string name = dirPath;
                Cam3D camFile = partA.Cam3D;

                if (camFile != null)
                {
                    // Only project-type CAM models are exported, and only their first cutting if
                    // it is a bar nesting; anything else writes nothing.
                    if (camFile.Type == Cam3DType.Project)
                    {
                        barNesting = camFile.Optimizing.Cuttings.GetFirst() as BarNesting;

                        if (barNesting != null)
                        {
                            // A machine option other than AFPS or TDK creates no writer, so the
                            // bar is silently skipped.
                            if (exportOptions.Machine == Mach.AFPS)
                            {
                                afpsExport = new ExportAFPS(exportOptions, barNesting, name);
                            }
                            else if (exportOptions.Machine == Mach.TDK)
                            {
                                // The TDK writer gets the nesting name and the bar nesting, with
                                // no single part.
                                tdkExport = new ExportTDK(exportOptions, name, nam, barNesting, null);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes one part-type CAM model through the TDK writer, whatever machine the options
        /// select. It gets no nesting name or bar nesting, and only the first part of the model's
        /// structure is used. It runs only if that part belongs to a project with a non-empty name.
        /// It sets SaveAfterRun and checks its arguments like the bar export.
        /// </summary>
        private void ExportNestedPart3D(Cam3DPartRowManager partA, string dirPath, DataTable table)
        {
            exportOptions.SaveAfterRun = true;

            if (string.IsNullOrEmpty(dirPath))
                throw new ArgumentNullException(nameof(dirPath));

            if (partA is null)
                throw new ArgumentNullException(nameof(partA));

            try
            {
                string name = dirPath;
                Cam3D cam3d = partA.Cam3D;

                if (cam3d != null && cam3d.Type == Cam3DType.Part)
                {
                    var part = cam3d.ProjectStructure.Parts.GetFirst();

                    if (part != null && part.GetProject() != null)
                    {
                        if (!string.IsNullOrEmpty(part.GetProject().Name))
                        {
                            StringFunctions.ReplaceInvalidFileChars(part.GetProject().Name);

                            StringFunctions.ReplaceInvalidFileChars(part.Name);

                            UnitConverter uc = new UnitConverter();
                            uc.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
                            uc.SP_Unite = part.Unit;

                            tdkExport = new ExportTDK(exportOptions, name, null, null, part);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion PublicMethods

        #region InterfaceIProjectExport

        /// <summary>
        /// Affiche la boîte de dialogue pour les options Velsato
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowDialogOptions()
        {
            // Stays None only if the dialog is never shown; ShowDialog's result replaces it.
            DialogResult result = DialogResult.None;

            // The form receives the live options object and the read-only flag; the using block
            // disposes it after the dialog closes.
            using (var form = new Jalvavel.Interfaces.Plm.Velsato.Export.FormExportOptionsManager(this.exportOptions, this.isReadOnly))
            {
                form.Load();
                result = form.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Sets the options of the export object.
        /// </summary>
        /// <param name="options">The options to set.</param>
        /// <exception cref="ArgumentOutOfRangeException">If the options are not of the correct type.</exception>
        public void SetOptions(LinkOptions options)
        {
            // Null leaves the current options in place, and options of another LinkOptions type
            // throw instead of being converted.
            if (options != null)
            {
                var export = options as ExportOptions;
                if (export == null)
                    throw new ArgumentOutOfRangeException();
                exportOptions = export;
            }
        }

        /// <summary>
        /// Gets the export options of the export.
        /// </summary>
        /// <returns>The options of the export object.</returns>
        public LinkOptions GetOptions()
        {
            return exportOptions;
        }

        /// <summary>
        /// Serializes the options to an xml string.
        /// </summary>
        /// <returns>The options as an xml string.</returns>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(exportOptions);
        }

        /// <summary>
        /// De-serializes the given xml and assigns the values to the options in this object.
        /// </summary>
        /// <param name="xml">The xml string.</param>
        public void DeserializeOptions(string xml)
        {
            // Input that does not deserialize to ExportOptions gives null through the cast, so the
            // options fall back to defaults and the previous options are lost.
            exportOptions = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (exportOptions == null)
                exportOptions = new ExportOptions();
        }

        /// <summary>
        /// Check the license.
        /// </summary>
        /// <returns>The state of the license.</returns>
        public bool CheckLicense()
        {
            // Evaluated on each call, so a licence that becomes invalid after construction is seen
            // by the next Run.
            return this.licenseVelsatoInterface != null && this.licenseVelsatoInterface.IsValid;
        }

        /// <summary>
        /// Sets the Read Only mode of the module to true or false.
        /// </summary>
        /// <param name="value">Value to set in the Read Only flag.</param>
        public void SetReadOnly(bool value)
        {
            // Read only when ShowDialogOptions creates the form; the export methods ignore it.
            this.isReadOnly = value;
        }

        #endregion InterfaceIProjectExport
    }
}
