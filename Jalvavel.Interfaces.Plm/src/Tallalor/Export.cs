/*
 * Exports welding assemblies into a target folder as zipped STEP files and exposes the export's
 * options, license check and workstation type to the host link framework. Run resolves an assembly
 * table from project or selection parameters, clears old subfolders and .zip files from the target
 * folder, then calls ExportAssembly once per row while reporting progress and logging each result.
 * Afterwards it zips the .stp files of the subfolders recorded in folderGroups, one archive per
 * key, and deletes those subfolders. Options live in exportOptions and can be replaced through
 * SetOptions or DeserializeOptions, or shown in the options dialog.
 */
using devDept.Eyeshot.Entities;
using Ionic.Zip;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ElnoRa;
using ElnoRa.Link;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm.Assembly;
using Jalvavel.Forms;
using Jalvavel.Graphics;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Data = NormeLin;
using Directory = System.IO.Directory;

namespace Jalvavel.Interfaces.Plm.Tallalor
{
    [LinkObjectInfo(21)]
    public partial class Export : IProjectExport
    {
        /// <summary>
        /// Stays null when Manager was not initialized at construction, which makes CheckLicense
        /// return false and Run and ShowDialogOptions throw.
        /// </summary>
        private FeatureInfo featureInfo;

        /// <summary>
        /// Passed to the options dialog, so SetReadOnly must be called before ShowDialogOptions to
        /// take effect there.
        /// </summary>
        private bool readOnly;

        private ExportOptions exportOptions;

        private int itemIndex;

        private int itemCount;

        /// <summary>
        /// Read after all assemblies are exported: each key becomes the name of a .zip in the
        /// export folder, and each value lists subfolder names, relative to the export folder,
        /// whose .stp files go into that archive.
        /// </summary>
        private Dictionary<string, List<string>> folderGroups;

        private int partCounter;

        private int solidCounter;

        private int faceCounter;

        private Dictionary<string, int> nameCounters;

        private Dictionary<int, Part> parts;

        private ProjectPreviewObject projectPreview;

        private Dictionary<int, PartGraphics> partGraphics;

        private Dictionary<int, Solid> solids;

        private Dictionary<int, List<Face3D>> faces;

        public bool HasOptions
        {
            get
            {
                return true;
            }
        }

        public string Name
        {
            get
            {
                return "Tallalor";
            }
        }

        /// <summary>
        /// The license feature is looked up only here, so a Manager initialized later does not
        /// enable an instance built earlier; exportOptions always starts as defaults.
        /// </summary>
        public Export()
        {
            if (Manager.Initialized)
            {
                featureInfo = Manager.CompleteFeatureInfoList[Features.WeldingExport];
            }

            exportOptions = new ExportOptions();
        }

        /// <summary>
        /// Refuses to open the dialog without a valid license; the form manager receives the
        /// current exportOptions and the read-only flag.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            using FormExportOptionsManager formExportOptionsManager = new FormExportOptionsManager(exportOptions, readOnly);
            ((ObjectManager<FormExportOptions>)formExportOptionsManager).Load();
            return ((FormManager<FormExportOptions>)formExportOptionsManager).ShowDialog();
        }

        /// <summary>
        /// A null argument keeps the current options, an ExportOptions instance replaces them, and
        /// any other LinkOptions type throws.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options == null)
            {
                return;
            }

            if (options is ExportOptions newOptions)
            {
                exportOptions = newOptions;
                return;
            }

            throw new ArgumentOutOfRangeException();
        }

        public LinkOptions GetOptions()
        {
            return exportOptions;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(exportOptions);
        }

        /// <summary>
        /// If the XML does not yield an ExportOptions, defaults are used, so exportOptions is never
        /// left null.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            exportOptions = (LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions);
            if (exportOptions == null)
            {
                exportOptions = new ExportOptions();
            }
        }

        public bool CheckLicense()
        {
            if (featureInfo == null)
            {
                return false;
            }

            return featureInfo.IsValid;
        }

        /// <summary>
        /// A new single-entry list is built on each read, so callers may change it without
        /// affecting later reads.
        /// </summary>
        public List<WsType> Workstations
        {
            get
            {
                return new List<WsType>
                {
                    WsType.Welding
                };
            }
        }

        public bool CreateCAM
        {
            get
            {
                return false;
            }
        }

        public bool IsMixedWSType
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns without doing anything when the 3D engine is on but no assembly table can be
        /// resolved, for example null parameters, a null exportThreading, an empty folder path or
        /// negative ids.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            if (ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine)
            {
                if (parameters != null)
                {
                    int num = -1;
                    Data.Plm.Assembly.Assembly_Table assembly_Table = null;
                    if (parameters is ProjectExportParameters)
                    {
                        ProjectExportParameters projectExportParameters = (ProjectExportParameters)parameters;
                        // exportThreading is checked here because every later step logs through
                        // it; only the first workstation id of the list is used.
                        if (projectExportParameters.MefId > -1 && (projectExportParameters.WsIdList != null ? true : false) && projectExportParameters.WsIdList.Count > 0 && exportThreading != null)
                        {
                            num = projectExportParameters.MefId;
                            int wsId = projectExportParameters.WsIdList[0];
                            if (!string.IsNullOrEmpty(exportFolderPath) && num > -1 && wsId > -1)
                            {
                                assembly_Table = Data.Plm.Assembly.Assembly_Factory.GetAssembliesFromMefAndWs(num, wsId);
                            }
                        }
                    }
                    else if (parameters is DefaultExportParameters)
                    {
                        DefaultExportParameters defaultExportParameters = (DefaultExportParameters)parameters;
                        if (defaultExportParameters.SelectionId > -1 && exportThreading != null)
                        {
                            int selectionId = defaultExportParameters.SelectionId;
                            if (!string.IsNullOrEmpty(exportFolderPath) && selectionId > -1)
                            {
                                assembly_Table = Data.Plm.Assembly.Assembly_Factory.GetAssembliesFromSelection(selectionId);
                            }
                        }
                    }

                    // The per-run state is reset here, so counters and folder groups never carry
                    // over from a previous Run on the same instance.
                    if (assembly_Table != null && assembly_Table.Count > 0)
                    {
                        exportThreading.ReportProgress(0);
                        exportThreading.ShowLog(false);
                        int num3 = 0;
                        folderGroups = new Dictionary<string, List<string>>();
                        nameCounters = new Dictionary<string, int>();
                        partCounter = 0;
                        solidCounter = 0;
                        faceCounter = 0;
                        // Unless in technical debug mode, every subfolder and every file ending in
                        // ".zip" (case-sensitive) in the export folder is removed first, so
                        // archives and leftovers from earlier runs are not mixed with this run's
                        // output.
                        if (!Variables.IsModeDebugTech)
                        {
                            try
                            {
                                IEnumerable<string> enumerable = Directory.EnumerateDirectories(exportFolderPath);
                                if (enumerable != null && enumerable.Count() > 0)
                                {
                                    using (IEnumerator<string> enumerator = enumerable.GetEnumerator())
                                    {
                                        while (enumerator.MoveNext())
                                        {
                                            Directory.Delete(enumerator.Current, recursive: true);
                                        }
                                    }
                                }

                                using (IEnumerator<string> enumerator2 = Directory.EnumerateFiles(exportFolderPath).GetEnumerator())
                                {
                                    while (enumerator2.MoveNext())
                                    {
                                        string current = enumerator2.Current;
                                        if (current.EndsWith(".zip"))
                                        {
                                            File.Delete(current);
                                        }
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                exportThreading.AddLogMessage(exception);
                            }
                        }

                        int num2 = 0;
                        foreach (Data.Plm.Assembly.Assembly_Row item in assembly_Table)
                        {
                            // Progress is reported before and after each row as a percentage of
                            // rows done, truncated: with 4 rows, starting row index 1 reports 25
                            // and finishing it reports 50.
                            num3 = (int)((float)num2 / (float)assembly_Table.Count * 100f);
                            exportThreading.ReportProgress(num3);
                            // A blank line and a header separate each assembly's log from the
                            // previous one; the first assembly gets no separator.
                            if (num2 != 0)
                            {
                                exportThreading.AddLogMessage("");
                                exportThreading.AddLogMessage("[[Début d'export dstv]]");
                            }

                            exportThreading.AddLogMessage(((object)item.COM_NAM).ToString().Trim() + " : " + ((object)item.ASS_NAM).ToString().Trim() + " ...");
                            exportThreading.AddLogMessage("");
                            // ExportAssembly returns a text to log on success and null on failure;
                            // a failure does not stop the remaining rows.
                            string text = ExportAssembly(item, exportFolderPath);
                            if (text != null)
                            {
                                exportThreading.AddLogMessage(text);
                                exportThreading.AddLogMessage("");
                                exportThreading.AddLogMessage("[[Export terminé]]");
                            }
                            else
                            {
                                exportThreading.AddLogMessage("[[Echec de l'export]]");
                            }

                            num2++;
                            num3 = (int)((float)num2 / (float)assembly_Table.Count * 100f);
                            exportThreading.ReportProgress(num3);
                        }

                        try
                        {
                            exportThreading.AddLogMessage("");
                            exportThreading.AddLogMessage("[[Compression des fichiers]]");
                            // One archive is built per folderGroups key, with best compression,
                            // from the .stp files found recursively in each listed subfolder.
                            if (folderGroups != null && folderGroups.Count > 0)
                            {
                                using Dictionary<string, List<string>>.KeyCollection.Enumerator enumerator3 = folderGroups.Keys.GetEnumerator();
                                while (enumerator3.MoveNext())
                                {
                                    string current2 = enumerator3.Current;
                                    exportThreading.AddLogMessage("");
                                    exportThreading.AddLogMessage("[[Compression du dossier \"]]" + current2 + " ...");
                                    using ZipFile zipFile = new ZipFile();
                                    zipFile.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                                    using List<string>.Enumerator enumerator4 = folderGroups[current2].GetEnumerator();
                                    while (enumerator4.MoveNext())
                                    {
                                        string current3 = enumerator4.Current;
                                        string text2 = Path.Combine(exportFolderPath, current3);
                                        string[] files = Directory.GetFiles(text2, "*.stp", SearchOption.AllDirectories);
                                        foreach (string fileName in files)
                                        {
                                            // The entry path swaps the absolute subfolder path for
                                            // its relative name, so the archive keeps the
                                            // subfolder as its root: a file under
                                            // exportFolderPath\A1\p goes into the archive under
                                            // A1\p.
                                            zipFile.AddFile(fileName, Path.GetDirectoryName(fileName).Replace(text2, current3));
                                        }
                                    }

                                    // An existing archive of the same name would have been removed
                                    // by the cleanup above unless debug mode skipped it.
                                    zipFile.Save(Path.Combine(exportFolderPath, current2 + ".zip"));
                                    exportThreading.AddLogMessage("");
                                    exportThreading.AddLogMessage("[[Compression terminé]]");
                                }
                            }

                            return;
                        }
                        catch (Exception exception2)
                        {
                            exportThreading.AddLogMessage("");
                            exportThreading.AddLogMessage(exception2);
                            exportThreading.AddLogMessage("");
                            exportThreading.AddLogMessage("[[Echec de la compression]]");
                            return;
                        }
                        finally
                        {
                            if (!Variables.IsModeDebugTech)
                            {
                                if (folderGroups != null && folderGroups.Count > 0)
                                {
                                    using Dictionary<string, List<string>>.KeyCollection.Enumerator enumerator5 = folderGroups.Keys.GetEnumerator();
                                    while (enumerator5.MoveNext())
                                    {
                                        string current4 = enumerator5.Current;
                                        using List<string>.Enumerator enumerator6 = folderGroups[current4].GetEnumerator();
                                        while (enumerator6.MoveNext())
                                        {
                                            string current5 = enumerator6.Current;
                                            Directory.Delete(Path.Combine(exportFolderPath, current5), recursive: true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Shown when the 3D engine setting is off; nothing is exported or deleted in that
                // case.
                ElnoRa.MessageBox.Show(Traduction.TradWord("3D activé, impossible d'effectuer l'export"), "Export dstv", SP_Message_Image.Warning, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Stored only; it takes effect the next time ShowDialogOptions creates the options form.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
    }
}
