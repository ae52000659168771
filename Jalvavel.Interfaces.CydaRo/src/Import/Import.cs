/*
 * Imports a batch of selected .xls files on a background worker and writes the combined result to
 * one temporary CAM file. Each workbook is opened and read in a first step, and only files that
 * convert at least one part stay open for the second read, whose text is joined in selection
 * order. The options live in one ImportOptions object, which can be replaced, serialized to XML or
 * edited in FormImportOptionsManager. The options dialog and the import both throw
 * ProtectException without a valid CustomInterface feature. When the batch is incomplete, the user
 * is asked whether to go on. Each abort deletes the temp file and sets a NullImportResult for
 * GetResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Interfaces.CydaRo.FileXLS;
using VelviLor;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

using File = Jalvavel.Interfaces.CydaRo.FileXLS.File;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Interfaces.CydaRo.Import
{
    public class Import : Forms.Data.Link.BackgroundImport, IProjectImport, ILinkImport, ILinkDataImport
    {
        #region - Private members -

        /// <summary>
        /// Set only through SetReadOnly and handed to the options form in ShowDialogOptions.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Looked up once in the constructor and only when Manager is initialized; otherwise it
        /// stays null and CheckLicense returns false.
        /// </summary>
        private FeatureInfo softProtect;
        private ImportOptions options;
        /// <summary>
        /// Assigned only on the abort paths of BgwImportDoWork; a run that writes the CAM file
        /// leaves it unchanged, so it is null until the first abort.
        /// </summary>
        private NullImportResult linkImportResult;

        #endregion

        #region - Public interface -

        #region Override Jalvavel.Forms.Data.Link.CadObject
        public override bool HasOptions
        {
            get { return true; }
        }
        #endregion

        #region Implements Jalvavel.Forms.Data.Link.FileMultiSelected
        public override string Name
        {
            get { return "CydaRo Log"; }
        }

        public override bool SingleFile
        {
            get { return false; }
        }

        public override bool LookInSubFolders
        {
            get { return false; }
        }

        #endregion

        public bool Restitution
        {
            get { return true; }
        }


        #region Constructor

        public Import(): base()
        {
            if (Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
                          
            // Defaults are set here, DeserializeOptions falls back to new defaults and SetOptions
            // skips null, so options is never null once constructed.
            options = new ImportOptions();
        }
        #endregion

        #region Link Binary

        /// <summary>
        /// Needs both a feature entry and its validity; ShowDialogOptions and BgwImportDoWork call
        /// this before doing anything else.
        /// </summary>
        public override bool CheckLicense()
        {
            return (softProtect != null && softProtect.IsValid);
        }

        public override void DeserializeOptions(string xml)
        {
            // The as cast yields null when the result is null or not an ImportOptions, and the
            // fallback below then replaces the previous options with defaults rather than keeping
            // them.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (options == null)
                options = new ImportOptions();
        }

        /// <summary>
        /// Only .xls files match; with SingleFile false and LookInSubFolders false, several such
        /// files can be chosen from one folder.
        /// </summary>
        public override string GetFileFilter()
        {
            return "*.xls";
        }

        public override LinkOptions GetOptions()
        {
            return options;
        }

        public ILinkImportResult GetResult()
        {
            return linkImportResult;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        public override void SetOptions(LinkOptions options)
        {
            // A null argument leaves the current options in place, and any other LinkOptions type
            // that is not ImportOptions throws ArgumentOutOfRangeException.
            if (options != null)
            {
                ImportOptions opt = options as ImportOptions;
                if (opt != null)
                    this.options = opt;
                else
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        /// <summary>
        /// The form gets the current options instance and the read-only flag, and the form is
        /// disposed before its DialogResult is returned unchanged.
        /// </summary>
        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            var result = DialogResult.None;
            using (var frm = new FormImportOptionsManager(options, readOnly))
            {
                frm.Load();
                result = frm.ShowDialog();
            }
            return result;
        }
        #endregion

        #endregion

        #region - Protected overridden -

        #region -- Background methods --

        /// <summary>
        /// Works in three phases: a per-file loop running InitExcelSheet and ReadStep1, a decision
        /// based on allConverted and numOfPart, and then ReadStep2 on the kept files followed by
        /// one write of the CAM file.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // Becomes false when a file fails to open, fails ReadStep1, excludes a part or throws;
            // files are still processed after that.
            Boolean allConverted = true;
            // Sum of NumOfPartConverted over all files; for example, files converting 4, 0 and 2
            // parts give 6.
            Int32 numOfPart = 0;
            
            bgwImport.TradText = false;

            // Checked before StartLogMode and outside the try, so this throw neither opens log
            // mode nor runs the finally that ends it.
            if (!CheckLicense())
                throw new ProtectException();

            bgwImport.StartLogMode(false);

            string fileResult = Path.Combine(Variables.TempDirectory,
                Variables.TempImportCamFileName);

            // Removes a CAM file left by an earlier run, so that an aborted import leaves no old
            // result; File.Delete does not throw when the file does not exist.
            System.IO.File.Delete(fileResult);

            // Declared outside the try so that the outer finally can close every file kept for
            // ReadStep2.
            var camFiles = new List<File>();

            try
            {
                foreach (var path in filePath)
                {
                    bgwImport.AddLogMessage("Analyzing file : " + Path.GetFileName(path));

                    // Checked once per file, after its log line; returning here still runs the
                    // outer finally, which closes the files already kept.
                    if (bgwImport.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Set only after InitExcelSheet succeeds, so the per-file finally closes only
                    // a sheet that was actually opened.
                    File opened = null;
                    try
                    {
                        var file = new File(path)
                        {
                            BgwProc = bgwImport,
                            ImportOpt = options
                        };

                        if (!file.InitExcelSheet())
                        {
                            bgwImport.AddLogMessage("Unable to initialized the excel file." + path);
                            allConverted = false;
                            continue;
                        }

                        opened = file;

                        //Lit les parametres a convertir dans des lignes.
                        if (!file.ReadStep1())
                        {
                            allConverted = false;
                            continue;
                        }

                        numOfPart += file.NumOfPartConverted;        //Le nombre de pieces convertis par le reading;

                        // Excluded parts mark the batch incomplete, but the file's converted parts
                        // are still kept.
                        if (file.NumOfPartExcluded > 0)
                            allConverted = false;

                        // Files with no converted part are not kept, so they are closed by the
                        // per-file finally block.
                        if (file.NumOfPartConverted > 0)
                        {
                            camFiles.Add(file);
                            bgwImport.AddLogMessage(""); //Saut de ligne pour la mise en page
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error in one file is logged and the loop goes on with the next file.
                        bgwImport.AddLogMessage(ex);
                        allConverted = false;
                    }
                    finally
                    {
                        // Closes each opened file that was not kept, whether the iteration ended
                        // by continue, by exception or normally.
                        if (opened != null && !camFiles.Contains(opened))
                            opened.CloseExcelSheet();
                    }
                }

                // Example: parts 3 and 0 give numOfPart 3 with allConverted false, so the user is
                // asked and No ends the import; if every file failed, numOfPart is 0 and only a
                // warning is shown.
                if (!allConverted)
                {
                    if (numOfPart > 0)
                    {
                        if (MessageBox.Show(RuntimeLocalization.ImportIncomplete, 
                                RuntimeLocalization.Information, SP_Message_Image.Question, 
                                MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            System.IO.File.Delete(fileResult);
                            linkImportResult = new NullImportResult();
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(RuntimeLocalization.CsvNoFileToImport, 
                            RuntimeLocalization.CsvImport, SP_Message_Image.Warning, 
                            MessageBoxButtons.OK);
                        System.IO.File.Delete(fileResult);
                        linkImportResult = new NullImportResult();
                        return;
                    }
                }

                // Import the cam file that has passed one filter only, reading is ok
                if (camFiles.Count > 0)
                {
                   var cambuffer = new StringBuilder();

                    foreach (File camfile in camFiles)
                    {
                        // A file whose ReadStep2 fails adds nothing to the buffer, and the
                        // remaining files are still appended in order.
                        if (camfile.ReadStep2())
                            cambuffer.Append(camfile.InpCamResult);
                    }

                    // The file is written once, after every kept file has been read.
                    ConvertToImportCam(cambuffer);
                }
                else
                {
                    // Reached when no file was kept but allConverted stayed true, for example with
                    // an empty file selection.
                    MessageBox.Show(RuntimeLocalization.CsvNoFileToImport, 
                        RuntimeLocalization.CsvImport, SP_Message_Image.Warning, MessageBoxButtons.OK);
                        System.IO.File.Delete(fileResult);
                        linkImportResult = new NullImportResult();
                        return;
                }
            }
            catch (Exception ex)
            {
                // Errors outside a single file, such as from a message box, ReadStep2 or the
                // write, are logged and end the import without setting linkImportResult.
                bgwImport.AddLogMessage(ex);
                return;
            }
            finally
            {
                // Runs on every exit from the try, including cancellation and the early returns,
                // and closes the files kept for the second read.
                foreach (File camfile in camFiles)
                    camfile.CloseExcelSheet();

                bgwImport.EndLogMode();
                bgwImport.LogModeAutoClose = true;
            }
        }
        /// <summary>
        /// Overwrites the file (append is false) at the same temp path that BgwImportDoWork deletes
        /// at the start; StreamWriter writes UTF-8 by default.
        /// </summary>
        private void ConvertToImportCam(StringBuilder buffer)
        {
            //Write everything into the CAM file
            using (var file = new StreamWriter(Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName), false))
            {
                file.Write(buffer.ToString());
            }
        }

        #endregion

        #endregion

    }

    /// <summary>
    /// Result used on every abort: GedDescription is null rather than an empty list, both CAM flags
    /// are false and the unit mode is Mixed.
    /// </summary>
    public class NullImportResult : ILinkImportResult
    {
        public List<GedImportDescription> GedDescription
        {
            get { return null; }
        }

        public bool HasCam3D
        {
            get { return false; }
        }

        public bool WriteDebugCam
        {
            get { return false; }
        }

        public LinkImportUnitMode UnitMode
        {
            get { return LinkImportUnitMode.Mixed; }
        }

    }
}
