/*
 * Imports one or more CAM interface files in a background worker, but only when the
 * custom-interface feature is licensed. For each file it clears a temp CAM path and runs the
 * StepGR.dll importer with the step options XML. If that run succeeds and the temp file exists, it
 * reads the file into a CCam, checks holes, analyzes cuts and applies the notch transform, then
 * appends the resulting text to a merge buffer. After the loop the merged text overwrites the temp
 * path. A legacy INI section is turned into step XML on first use, and the link row saves the
 * options after each successful file.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using NormeLin.Base.Link;
using ValvoNia.Cad.Cam.NotchTransform;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.CalroRex.Import
{
    public class Import : BackgroundImport, IProjectImport, SOLVEVANReadOnly
    {
        private bool readOnly;
        /// <summary>
        /// Stays null if Manager was not initialized at construction; CheckLicense then returns
        /// false, so both the import and the options dialog throw ProtectException.
        /// </summary>
        private FeatureInfo softProtect;
        private ImportOptions options;

        public override bool HasOptions => true;

        public override string Name => "Importation d'un fichier d'interface CalroRex";

        public override bool SingleFile => false;

        public override bool LookInSubFolders => false;

        public Import()
        {
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }

            options = new ImportOptions();
        }

        /// <summary>
        /// Changes the CAM in place with NotchTransform using the current options, then writes the
        /// CAM out as text through Ecrire and returns it in a builder presized to
        /// Variables.StringBuilderSize.
        /// </summary>
        private StringBuilder ReplaceNotch(CCam cam)
        {
            string texte = string.Empty;
            NotchTransform nt = new NotchTransform();
            nt.Options = options;
            nt.ReplaceNotch(cam);
            cam.Ecrire(ref texte);
            StringBuilder r = new StringBuilder(Variables.StringBuilderSize);
            r.Append(texte);
            return r;
        }

        public override string GetFileFilter()
        {
            return "*.cam";
        }

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            int fileIndex = default;

            bgwImport.LogEnabled = true;

            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            StringBuilder mergeBuffer = new StringBuilder();
            // One temp path holds each importer's output and, at the end, the merged text of all
            // files.
            string tempCamFilePath = Variables.TempDirectory + "\\" + Variables.TempImportCamFileName;
            while (fileIndex < filePath.Length)
            {
                // Cancelling returns before the final write, so the merged text gathered so far is
                // never written to the temp file.
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                string fileName = Path.GetFileName(filePath[fileIndex]);
                string directory = Path.GetDirectoryName(filePath[fileIndex]) + "\\";

                try
                {
                    // After the first call this does nothing, because either StepOptions is
                    // already set or Section has been cleared.
                    ConvertIniOptions();

                    DllFile dlgGreatCoasterImport =
                        DllFile.GetDllFile(Path.Combine(Variables.InterfaceFolder, "StepGR.dll"));

                    // An empty document is used when no step options exist; it is kept in options
                    // only if the importer reports success.
                    var xmlStepOptions = options.StepOptions;
                    if (xmlStepOptions == null)
                    {
                        xmlStepOptions = new XmlDocument();
                    }

                    // Deleting first ensures that a file found after the importer runs was written
                    // by this run, not left from an earlier file.
                    if (File.Exists(tempCamFilePath))
                    {
                        File.Delete(tempCamFilePath);
                    }

                    // Without a link row, an empty name and -1 are passed; here the link name is
                    // also trimmed.
                    if (dlgGreatCoasterImport.RunImportFileName(xmlStepOptions, directory, fileName,
                                                                (LinkRow != null ? LinkRow.LNK_NAM.ToString().Trim() : string.Empty),
                                                                (LinkRow != null
                                                                     ? LinkRow.CPY_ID.ToInt32(0)
                                                                     : -1)))
                    {
                        options.StepOptions = xmlStepOptions;

                        CCam cam = new CCam();
                        if (File.Exists(tempCamFilePath))
                        {
                            cam.Lire(File.ReadAllText(tempCamFilePath));
                            cam.CheckHoles();
                            cam.AnalyzeCuts(false, false, true, false, 0, 0, 0, 0, 0, true, false);
                            // Each file's CAM text is followed by a newline in the merged buffer.
                            mergeBuffer.Append(ReplaceNotch(cam) + Environment.NewLine);
                            cam.Libere();
                        }

                        // The options, including step XML the importer may have changed, are
                        // serialized onto the link row and its table is saved after every
                        // successful file.
                        if (LinkRow != null)
                        {
                            LinkRow.LNK_OPT = SerializeOptions();
                            LinkRow.Table.FactorySave();
                        }
                    }
                }
                catch (Exception er)
                {
                    bgwImport.AddLogMessage(er);
                }

                // Progress is the share of files finished before this one: with 4 files, indexes 0
                // to 3 report 0, 25, 50 and 75, and 100 is reported after the loop.
                bgwImport.ReportProgress((fileIndex * 100) / filePath.Length,
                                         (object)fileName);
                fileIndex++;
            }

            File.WriteAllText(tempCamFilePath, mergeBuffer.ToString());
            bgwImport.ReportProgress(100);
        }

        /// <summary>
        /// This conversion runs only when Section is set and StepOptions is null. It opens the base
        /// INI file, takes the EtapeImportInter part of that section and stores it as an XML
        /// document. Section is cleared even when the INI has no such section, so the conversion is
        /// never retried.
        /// </summary>
        private void ConvertIniOptions()
        {
            if (options != null)
            {
                if (!string.IsNullOrEmpty(options.Section))
                {
                    if (options.StepOptions == null)
                    {
                        IniFile iniFile = new IniFile();
                        iniFile.Open(Variables.BaseIniFile);
                        IniSection iniSection = iniFile.GetSection(options.Section);
                        if (iniSection != null)
                        {
                            IniFile xmlOptions = iniSection.ExtractInNewFile("EtapeImportInter");
                            XmlDocument xmlDocument = XmlHelper.GetXmlDocument(null);
                            IniXmlManager.SaveIn(xmlOptions, xmlDocument);
                            options.StepOptions = xmlDocument;
                        }
                        options.Section = null;
                    }
                }
            }
        }

        /// <summary>
        /// Legacy options are converted before the dialog opens, so the form edits the XML form of
        /// the step options on this same options instance, and the form is disposed even if showing
        /// it throws.
        /// </summary>
        public override DialogResult ShowDialogOptions()
        {
            ConvertIniOptions();

            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            DialogResult r = DialogResult.None;
            // A LinkData that is not a Link_Row gives null, which the manager treats as having no
            // link row.
            Link_Row l = LinkData as Link_Row;
            FormImportOptionsManager form = new FormImportOptionsManager(options, readOnly, l);
            try
            {
                form.Load();
                form.SetReadOnly(readOnly);
                r = form.ShowDialog();
            }
            finally
            {
                form?.Dispose();
            }
            return r;
        }

        /// <summary>
        /// A null argument leaves the current options unchanged, and any type other than
        /// ImportOptions throws. When Param.UniteDefaut is false, the unit is replaced by
        /// Param.Unite.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions iniOptions = options as ImportOptions;
                if (iniOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = iniOptions;
                if (!Param.UniteDefaut)
                {
                    this.options.Unit = Param.Unite;
                }
            }
        }

        public override LinkOptions GetOptions()
        {
            return options;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        public override void DeserializeOptions(string xml)
        {
            // Falls back to default options when the XML does not deserialize to ImportOptions,
            // then applies the same unit rule as SetOptions.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (options == null)
            {
                options = new ImportOptions();
            }
            if (!Param.UniteDefaut)
            {
                options.Unit = Param.Unite;
            }
        }

        public override bool CheckLicense()
        {
            return softProtect != null && softProtect.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }


        public bool Restitution { get { return false;} }

        public ILinkImportResult GetResult()
        {
	        return null;
        }
    }
}
