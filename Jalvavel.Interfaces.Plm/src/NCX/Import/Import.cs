/*
 * Imports one or more NCX files on a background worker into a single Cam3D result, once the
 * license check passes. BgwImportDoWork reads each path and converts it with the current NCX
 * options. A single conversion is cloned as the result; with several paths each conversion is
 * merged into one accumulating model. A failure in one file is logged and flagged in the result
 * while the loop moves on to the next file. GetResult returns the ImportResult of the last run,
 * which is null after a cancellation.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.NCX;

using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Import;
using ElnoRa.Link;

namespace Jalvavel.Interfaces.Plm.NCX.Import
{
    // the Cam3D model class, not the sibling namespace Jalvavel.Interfaces.Plm.Cam3D
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;
    [LinkObjectInfo(30)]
    public class Import : BackgroundImport, IProjectImport
    {
        #region variables

        /// <summary>
        /// Set only through SetReadOnly and passed to FormImportOptionsManager as its read-only
        /// flag.
        /// </summary>
        private bool isEapEpcExportable;
        
        private ImportOptions options;
        /// <summary>
        /// Replaced at the start of each run and set to null when the run is cancelled.
        /// </summary>
        private ImportResult bgFile;
        private FeatureInfo featureInfo;

        private CadImportFileCollection cad3DImportCollection;

        #endregion

        #region Properties

        public override bool HasOptions
        {
            get
            {
                return false;
            }
        }

        public override string Name
        {
            get
            {
                return "NCX file format";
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
        #endregion

        #region Constructeurs

        public Import()
        {
            if (Manager.Initialized)
            {
                featureInfo = Manager.CompleteFeatureInfoList[Features.NCXImport];
            }

            options = new ImportOptions();
        }
        #endregion

        #region "Methodes"

        /// <summary>Retourne le filter des fichiers</summary>
        public override string GetFileFilter()
        {
            // Pairs of description|pattern: the NCX entry comes first, then all files.
            return "Ncx (.ncx)|*.ncx|"+
                "All files (*.*)|*.*";
        }
        #endregion

        #region Worker

        protected override void BgwImportDoWork(Object sender, DoWorkEventArgs e)
        {
            if (!CheckLicense()) { throw new ProtectException(); }

            bgFile = new ImportResult();

            cad3DImportCollection = new CadImportFileCollection();

            // An empty CamByTool container; it is still added to the result if no file converts.
            Cam3D cam3DResult = new Cam3D(Cam3DType.CamByTool);

            for (int i = 0; i < filePath.Length; i++)
            {
                // Checked before each file; cancelling discards everything gathered so far, so
                // GetResult returns null.
                if (bgwImport.CancellationPending == true)
                {
                    e.Cancel = true;
                    bgFile = null;
                    return;
                }

                NcxFile ncxFile = null;

                try
                {
                    ncxFile = new NcxFile(filePath[i]);
                    ncxFile.Read(options.Import);

                    if (ncxFile != null)
                    {
                        // create Cam3D from NCX
                        Cam3D cam3d = ncxFile.ConvertToCam3D(options.Import);

                        // One path: the result is a clone of the converted model with its type
                        // forced to CamByTool. Several paths: each converted model is appended to
                        // the container created before the loop.
                        if (filePath.Length <= 1)
                        {
                            cam3DResult = (Cam3D)cam3d.Clone();
                            cam3DResult.Type = Cam3DType.CamByTool;
                        }
                        else
                        {
                            cam3DResult.AddCam3D(cam3d);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failing file sets HasErrors, logs the exception and appends a translated
                    // line naming the path to Log; the remaining files are still processed.
                    bgFile.HasErrors = true;

                    bgwImport.AddLogMessage(ex);

                    bgFile.Log += Traduction.TradWord("Import : Import of the file") + " : " + filePath[i] + " " +
                        Traduction.TradWord("has generated an error.") + Environment.NewLine;
                }

                string fileName = Path.GetFileName(filePath[i]);
                // Progress is computed before the current file is counted and uses integer
                // division, so 4 files report 0, 25, 50 and 75, then 100 after the loop.
                bgwImport.ReportProgress((i) * 100 / filePath.Length, fileName);
            }

            // The container is added even if every file failed, so the result then holds an empty
            // model.
            bgFile.Add(cam3DResult);

            bgwImport.ReportProgress(100);
        }
        #endregion

        #region Methods

        /// <summary>Show the option form</summary>
        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense()) { throw new ProtectException(); }

            DialogResult result = DialogResult.None;

            // The manager is disposed once the dialog closes; the dialog's result is returned
            // unchanged.
            using (FormImportOptionsManager manager = new FormImportOptionsManager(options, isEapEpcExportable))
            {
                manager.Load();

                result = manager.ShowDialog();
            }

            return result;
        }

        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions linkOptions = options as ImportOptions;

                // A null argument keeps the current options; an argument of any other LinkOptions
                // type throws.
                if (linkOptions == null) { throw new ArgumentOutOfRangeException(); }

                this.options = linkOptions;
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
            // Falls back to defaults when deserialization yields null or an object that is not an
            // ImportOptions.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

            if (options == null)
            {
                options = new ImportOptions();
            }
        }

        public override bool CheckLicense()
        {
            return featureInfo != null && featureInfo.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            isEapEpcExportable = value;
        }

        public bool Restitution { get { return false; } }

        public ILinkImportResult GetResult()
        {
            return bgFile;
        }
        #endregion

        #region Nested
        /// <summary>
        /// Result of one run: the imported models plus a text log and an error flag, both starting
        /// empty or false.
        /// </summary>
        private class ImportResult : LinkImportResult
        {
            private string log;
            private bool hasErrors;

            #region Properties

            public string Log
            {
                get
                {
                    return log;
                }

                set
                {
                    log = value;
                }
            }

            public bool HasErrors
            {
                get
                {
                    return hasErrors;
                }

                set
                {
                    hasErrors = value;
                }
            }
            #endregion

            public ImportResult()
            {
                // par défaut
                log = string.Empty;
                hasErrors = false;
            }

            public void Add(Cam3D cam3D)
            {
                // Null models are ignored; others go to the inherited collection.
                if (cam3D != null)
                {
                    Cam3D.Add(cam3D);
                }
            }

            public void SetUnitMode(LinkImportUnitMode unitMode)
            {
                UnitMode = unitMode;
            }
        }
        #endregion
    }
}
