/*
 * Exports 3D assembly previews to files for a project-export framework. A licence check gates both
 * the options dialog and Run. The options sit in one ExportOptions object that can be set,
 * serialized, deserialized or edited in a form. Run builds an assembly table either from a MEF id
 * plus a workstation list or from a selection id, then for each assembly narrows the table to that
 * row and has the threading manager invoke ExportAssemblies, reporting progress. ExportAssemblies
 * looks up naming data, renders previews into a memory stream and writes it to one or more files,
 * with BuildFilePath composing each path from the options. The selectionId and mefId fields are
 * set by Run and read by both private methods to pick lookups and subfolders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Directory = System.IO.Directory;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.Services.Cad.Modeler;
using ElnoRa;
using ElnoRa.Link;
using VelviLor;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.KeyDwg_Guid;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Part;
using NormeLin.Plm.Select_Part;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Interfaces.Plm.EasyCheck
{
    [LinkObjectInfo(36)]
    public class Export : IProjectExport
    {
        #region Fields

        /// <summary>
        /// Filled only when Manager is initialized at construction; if it stays null, CheckLicense
        /// returns false and both ShowDialogOptions and Run throw ProtectException.
        /// </summary>
        private FeatureInfo featureInfo;
        /// <summary>
        /// Set through SetReadOnly and handed to the options form when it is opened.
        /// </summary>
        private bool readOnly;
        private ExportOptions exportOptions;
        private Part_Table partTable;
        /// <summary>
        /// Rebuilt by every Run and filtered to one row at a time while ExportAssemblies runs.
        /// </summary>
        private Assembly_Table assemblies;
        private NestBar_Table nestBarTable;
        #endregion Fields

        #region Properties

        public bool HasOptions => true;
        public string Name => ih.ffq(79257);
        /// <summary>
        /// -1 means unset; Run resets both ids and then sets at most one of them, since only one
        /// parameter branch executes.
        /// </summary>
        private int selectionId = -1;
        private int mefId = -1;
        #endregion Properties

        #region Constructors

        //---------------------------------------------------------------------
        public Export()
        {
            if (Manager.Initialized)
            {
                this.featureInfo = Manager.CompleteFeatureInfoList[Features.EasyCheck];
            }
            this.exportOptions = new ExportOptions();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The current options object and the read-only flag go to the form, and Load runs before
        /// ShowDialog; the form's result is returned as is.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!this.CheckLicense())
            {
                throw new ProtectException();
            }

            var returnResult = DialogResult.None;

            using (var f = new FormExportOptionsManager(this.exportOptions, this.readOnly))
            {
                f.Load();
                returnResult = f.ShowDialog();
            }
            return returnResult;
        }
        //---------------------------------------------------------------------
        public void SetOptions(LinkOptions options)
        {
            // A null argument keeps the current options, but a non-null one of another LinkOptions
            // type throws instead of being ignored.
            if (options != null)
            {
                var newOptions = options as ExportOptions;
                if (newOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.exportOptions = newOptions;
            }
        }
        //---------------------------------------------------------------------
        public LinkOptions GetOptions()
        {
            return this.exportOptions;
        }
        //---------------------------------------------------------------------
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.exportOptions);
        }
        //---------------------------------------------------------------------
        public void DeserializeOptions(string xml)
        {
            // A null or wrongly typed result falls back to default options, so exportOptions is
            // not left null by this method.
            this.exportOptions = LinkDllLoader.Deserialize(xml: xml, type: typeof(ExportOptions)) as ExportOptions;
            if (this.exportOptions == null)
            {
                this.exportOptions = new ExportOptions();
            }
        }
        //---------------------------------------------------------------------
        public bool CheckLicense()
        {
            return this.featureInfo != null && this.featureInfo.IsValid;
        }
        //---------------------------------------------------------------------
        public List<WsType> Workstations => null;
        //---------------------------------------------------------------------
        public bool CreateCAM => false;
        //---------------------------------------------------------------------
        public bool IsMixedWSType => false;
        //---------------------------------------------------------------------
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!this.CheckLicense())
            {
                throw new ProtectException();
            }

            // Rendering goes through Modeler3D, so without the 3D engine nothing is exported and
            // only an error box is shown.
            if (ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine)
            {
                // Cleared on every call so ids and assemblies from an earlier run cannot steer
                // lookups or subfolder names in this one.
                this.assemblies = null;
                this.selectionId = -1;
                this.mefId = -1;
                if (this.exportOptions != null && parameters != null)
                {
                    var exportParameters = parameters as ProjectExportParameters;
                    if (exportParameters != null)
                    {
                        // The MEF branch needs a MEF id, a non-empty workstation list, a threading
                        // manager and, further down, a non-empty export folder.
                        if (exportParameters.MefId > -1
                            && exportParameters.WsIdList != null
                            && exportParameters.WsIdList.Count > 0
                            && exportThreading != null)
                        {
                            var mefId = exportParameters.MefId;
                            // Si le dossier n'est pas renseigne, impossible de continuer
                            if (!string.IsNullOrEmpty(exportFolderPath) && mefId > -1)
                            {
                                if (exportParameters.WsIdList != null && exportParameters.WsIdList.Count > 0)
                                {
                                    // Only the first workstation id is checked against -1, but the
                                    // whole list is passed to the factory.
                                    var wsId = exportParameters.WsIdList[0];

                                    if (wsId > -1)
                                    {
                                        this.mefId = mefId;
                                        this.assemblies = Assembly_Factory.GetAssembliesFromMefAndWs(mefId: mefId, wsIdList: exportParameters.WsIdList);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Parameters of neither type leave assemblies null, so the loop below is
                        // skipped and no file is written.
                        var defaultExportParameters = parameters as DefaultExportParameters;
                        if (defaultExportParameters != null)
                        {
                            if (defaultExportParameters.SelectionId > -1 && exportThreading != null)
                            {
                                var selectionId = defaultExportParameters.SelectionId;

                                if (!string.IsNullOrEmpty(exportFolderPath) && selectionId > -1)
                                {
                                    this.selectionId = selectionId;
                                    this.assemblies = Assembly_Factory.GetAssembliesFromSelection(selectionId);
                                }
                            }
                        }
                    }
                    // exportThreading is non-null here, because both branches that fill assemblies
                    // require it.
                    if (this.assemblies != null && this.assemblies.Count > 0)
                    {
                        exportThreading.ReportProgress(0);

                        var percentage = 0;
                        var n = 0;
                        var strFilterNoRadKey = string.Empty;

                        foreach (Assembly_Row assemblyRow in this.assemblies)
                        {
                            // Progress is reported before and after each assembly; with 4
                            // assemblies the values are 0, 25, 25, 50, 50, 75, 75, 100.
                            percentage = (int)((float)n / (float)this.assemblies.Count * 100f);
                            exportThreading.ReportProgress(percentage);
                            strFilterNoRadKey = string.Format(format: ih.ffq(78913), arg0: assemblyRow.ASS_ID);
                            // Setting the filter by ASS_ID before the call and clearing it
                            // afterwards is what gives ExportAssemblies a table narrowed to the
                            // current assembly, since the lambda reads the field rather than a
                            // copy.
                            this.assemblies.Filter = strFilterNoRadKey;
                            exportThreading.InvokMethod(new MethodInvoker(() => this.ExportAssemblies(this.assemblies, exportFolderPath)));
                            n++;
                            this.assemblies.Filter = string.Empty;
                            percentage = (int)((float)n / (float)this.assemblies.Count * 100f);
                            exportThreading.ReportProgress(percentage);
                        }
                    }
                }
            }
            else
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(ih.ffq(78946)), ih.ffq(78975), SP_Message_Image.Error, MessageBoxButtons.OK);
            }
        }
        //---------------------------------------------------------------------
        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }
        //---------------------------------------------------------------------
        private void ExportAssemblies(Assembly_Table assemblyTable, string folderPath)
        {
            // The output folder and a non-empty table are preconditions; either one missing throws
            // ArgumentNullException.
            if (string.IsNullOrEmpty(folderPath))
            {
                throw new ArgumentNullException(ih.ffq(79009));
            }

            if (assemblyTable == null || assemblyTable.Count == 0)
            {
                throw new ArgumentNullException(ih.ffq(79710));
            }

            var fabJobName = string.Empty;
            var projectName = string.Empty;
            var drawingName = string.Empty;
            var filterRadKey = string.Empty;
            // The assembly name is used as the base file name only when the table holds exactly
            // one row; otherwise filterRadKey stays empty, both lookups are skipped and the file
            // name is just the extension plus any prefixes.
            if (assemblyTable.Count == 1)
            {
                filterRadKey = assemblyTable[0].ASS_NAM.ToString().Trim();
            }
            if (!string.IsNullOrEmpty(filterRadKey))
            {
                // The selection lookup takes priority over the MEF one and yields no fab job name,
                // so the fab job prefix is never added for selections.
                if (this.selectionId > -1)
                {
                    var dt = Select_Part_Factory.GetAssemblyVentilationBySelectId(this.selectionId, ((Assembly_Base_Row)assemblyTable[0]).ASS_ID.ToInt32());
                    if (dt != null)
                    {
                        var res = dt.Rows;
                        if (res != null && res.Count > 0)
                        {
                            projectName = dt.Rows[0][ih.ffq(79632)].ToString().Trim();
                            drawingName = dt.Rows[0][ih.ffq(79668)].ToString().Trim();
                            // A matching lookup row replaces the assembly name with the value read
                            // from that row.
                            filterRadKey = dt.Rows[0][ih.ffq(79652)].ToString().Trim();
                        }
                    }
                }
                else if (this.mefId > -1)
                {
                    var dt = Fabdet_Factory.GetAssemblyVentilationByMefId(this.mefId, ((Assembly_Base_Row)assemblyTable[0]).ASS_ID.ToInt32());
                    if (dt != null)
                    {
                        var res = dt.Rows;
                        if (res != null && res.Count > 0)
                        {
                            // Only the MEF lookup supplies the fab job name used for the outermost
                            // file name prefix.
                            fabJobName = dt.Rows[0][ih.ffq(79676)].ToString().Trim();
                            projectName = dt.Rows[0][ih.ffq(79632)].ToString().Trim();
                            drawingName = dt.Rows[0][ih.ffq(79668)].ToString().Trim();
                            filterRadKey = dt.Rows[0][ih.ffq(79652)].ToString().Trim();
                        }
                    }
                }
            }

            using (var dataStream = new MemoryStream())
            {
                ViewportOptions viewportOptions = new ViewportOptions();
                // Previews are rendered at bounding-sphere representation level.
                viewportOptions.RepresentationLevel = RepresentationLevel.BoundingSphere;
                // Every row's first project assembly is rendered into the same stream, and rows
                // with no assembly are skipped.
                foreach (var rowItem in assemblyTable.GetItemRows())
                {
                    var assembly = ((Assembly_Row)rowItem).Cam3D.ProjectStructure.Assemblies.FirstOrDefault();
                    if (assembly != null)
                        Modeler3D.GetInstance().GetNewAssemblyPreview(assembly, PreviewStreamFormat.ASM, dataStream, viewportOptions);
                }
                // Files are written only when at least one preview produced data.
                if (dataStream != null && dataStream.Length > 0)
                {
                    NormeLin.Plm.KeyDwg_Guid.KeyDwg_Guid_Table dtRads = null;
                    // GUID rows are fetched, by the first row's ASS_ID, only when GUID prefixes
                    // are enabled; otherwise dtRads stays null.
                    if (this.exportOptions.AddGuidAssemblyPrefix)
                    {
                        dtRads = KeyDwg_Guid_Factory.GetByAssId(((Assembly_Base_Row)assemblyTable[0]).ASS_ID.ToInt32());

                    }
                    var cpt = 0;
                    // The do-while writes at least once: with dtRads null or empty one file is
                    // written without a GUID, and with 3 GUID rows three files are written with
                    // the same bytes and different names.
                    do
                    {
                        var strRadKey = string.Empty;
                        if (dtRads != null && dtRads.Count > cpt)
                        {
                            strRadKey = ((KeyDwg_Guid_Base_Row)dtRads[cpt]).KEYDG_GUID_INT.ToString().Trim();
                        }
                        var fileStreamName = this.BuildFilePath(folderPath, fabJobName, projectName, drawingName, filterRadKey, strRadKey);
                        if (!string.IsNullOrEmpty(fileStreamName))
                        {
                            // The parent folder is created first so that the per-project and
                            // per-selection subfolder modes can write.
                            string directoryName = Directory.GetParent(fileStreamName).FullName;
                            if (!Directory.Exists(directoryName)) Directory.CreateDirectory(directoryName);
                            if (File.Exists(fileStreamName)) File.Delete(fileStreamName);
                            using (FileStream fileStream = new FileStream(fileStreamName, FileMode.Create, FileAccess.Write))
                            {
                                // WriteTo copies the whole buffer whatever the stream position, so
                                // each pass writes the same complete content.
                                dataStream.WriteTo(fileStream);
                                fileStream.Close();
                            }
                        }
                        cpt++;
                    } while (cpt < (dtRads?.Count ?? 0));


                    dataStream.Close();
                }
            }
        }
        //---------------------------------------------------------------------
        private string BuildFilePath(string folderPath, string fabJobName = "", string projectName = "", string drawingName = "", string assemblyName = "", string guid = "")
        {
            // Builds the base name, appends the extension, prepends optional prefixes and then
            // chooses a folder from FolderMode.
            var directory = string.Empty;
            var fileName = string.Empty;
            var extension = string.Empty;

            // The GUID is appended only when both AddPrefix and AddGuidAssemblyPrefix are on; with
            // AddPrefix off, every GUID pass in ExportAssemblies targets the same path.
            if (this.exportOptions.AddPrefix
                && this.exportOptions.AddGuidAssemblyPrefix
                && !string.IsNullOrEmpty(guid))
            {
                // For example, assembly "A", separator "_" and GUID "G" give "A_G".
                fileName = assemblyName + this.exportOptions.PrefixSeparator + guid;
            }
            else
            {
                fileName = assemblyName;
            }

            // When ExtensionType is Step one extension string is used, and any other value uses
            // the other one.
            if (this.exportOptions.ExtensionType == ExtensionType.Step)
                extension = ih.ffq(76099);
            else
                extension = ih.ffq(76109);
            // The extension is added before the prefixes, because each prefix is prepended to the
            // whole name.
            fileName += extension;

            if (this.exportOptions.AddPrefix)
            {
                // The prefixes are prepended in the order drawing, project, fab job, so the final
                // order reads fab job, project, drawing, name; "J", "P", "D" and "A_G" with "_"
                // give "J_P_D_A_G" plus the extension.
                if (this.exportOptions.AddDrawingPrefix && !string.IsNullOrEmpty(drawingName))
                    fileName = drawingName + this.exportOptions.PrefixSeparator + fileName;

                if (this.exportOptions.AddProjectPrefix && !string.IsNullOrEmpty(projectName))
                    fileName = projectName + this.exportOptions.PrefixSeparator + fileName;

                if (this.exportOptions.AddFabJobPrefix && !string.IsNullOrEmpty(fabJobName))
                    fileName = fabJobName + this.exportOptions.PrefixSeparator + fileName;
            }
            // A FolderMode other than these three cases leaves directory empty, and Path.Combine
            // then returns the bare file name.
            switch (this.exportOptions.FolderMode)
            {
                case FolderMode.NoSubFolder:
                    directory = folderPath;
                    break;

                case FolderMode.OneFolderPerProject:
                    // Without a project name the file falls back to the root export folder.
                    if (!string.IsNullOrEmpty(projectName))
                        directory = Path.Combine(folderPath, projectName);
                    else
                        directory = folderPath;
                    break;

                case FolderMode.OneFolderPerSelection:
                    // The selection id is preferred as the subfolder name, then the MEF id, then
                    // no subfolder.
                    if (this.selectionId > -1)
                        directory = Path.Combine(folderPath, this.selectionId.ToString());
                    else if (this.mefId > -1)
                        directory = Path.Combine(folderPath, this.mefId.ToString());
                    else
                        directory = folderPath;
                    break;
            }
            return Path.Combine(directory, fileName);
        }
        #endregion Methods
    }
}
