/*
 * Imports a batch of files through PsrImporter under the current company, then moves each file the
 * importer reports as saved into a processed folder derived from the first file's directory. Files
 * reported as not saved stay where they are and a warning is logged for each. Run checks the
 * feature licence first. Failures inside the import or the moves are logged and stored in
 * LastException instead of being thrown. Options are held as ImportOptions, replaced through
 * DeserializeOptions or SetOptions and written back by SerializeOptions.
 */
namespace Jalvavel.Interfaces.Feedback.PSR
{
    using ElnoRa.Link;
    using ValvoNia.Base;
    using ValvoNia.Base.Attributes;
    using ValvoNia.Base.Enums;
    using VelviLor;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model;
    using Jalvavel.Processes.Api.Model.Link;
    using Jalvavel.Processes.Base.Link;
    using Jalvavel.Processes.Plm.Psr;
    using System;
    using System.IO;
    using System.Windows.Forms;

    [LinkObjectInfo(11)]
    public class Import : IFeedbackDataImport, ILinkImport, ILinkDataImport, ILinkObject, SOLVEVANReadOnly
    {
        private string[] filePaths;
        private string processedFolder;
        private bool readOnly;
        /// <summary>
        /// Set only in the constructor, and only when the manager is already initialized; otherwise
        /// it stays null and CheckLicense returns false for the life of this instance.
        /// </summary>
        private FeatureInfo featureInfo;
        private ImportOptions options;

        private ILinkData linkData;

        private Exception lastException;

        /// <summary>
        /// Always reports true; the setter discards the assigned value.
        /// </summary>
        public bool UseThread
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public bool HasOptions
        {
            get
            {
                return false;
            }
        }

        public ILinkData LinkData
        {
            get
            {
                return this.linkData;
            }
            set
            {
                this.linkData = value;
            }
        }

        private NormeLin.Base.Link.Link_Row LinkRow
        {
            get
            {
                // Throws ArgumentNullException both when LinkData is null and when it holds any
                // type other than Link_Row.
                if (this.LinkData != null && LinkData is NormeLin.Base.Link.Link_Row)
                    return (NormeLin.Base.Link.Link_Row)this.LinkData;
                throw new System.ArgumentNullException(z.aey(27998));
            }
        }

        public bool SingleFile => false;

        public bool LookInSubFolders => false;

        public System.Exception LastException
        {
            get
            {
                return this.lastException;
            }
            private set
            {
                this.lastException = value;
            }
        }
        public string Name
        {
            get { return z.aey(28340); }
        }

        public Import()
        {
            if (VelviLor.Manager.Initialized)
                this.featureInfo = VelviLor.Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.PNIImport];
            this.options = new ImportOptions();
        }
        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            // A licence failure throws before anything is stored, unlike the later failures, which
            // are only logged.
            if (!CheckLicense())
                throw new ProtectException((string)null);

            this.filePaths = filePath;
            // A null or empty list returns quietly: no folder is created and LastException is left
            // as it was.
            if (this.filePaths == null || this.filePaths.Length == 0)
                return;

            // Setting the import folder
            // If error creating the import folder, stop
            if (!this.CreateProcessedFolder(this.filePaths[0]))
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Abort, z.aey(28304) + this.Name, "", "");
                return;
            }

            // Cleared only after the folder exists, so the early returns above keep whatever an
            // earlier run stored.
            this.LastException = null;
            try
            {
                using (PsrImporter psrImporter = new PsrImporter())
                {
                    // Setting and running Psr import module
                    PsrImporterArgs psrImporterArgs = new PsrImporterArgs();
                    psrImporterArgs.CpyId = CurrentCompany.ID;
                    // All paths go to one importer call in their original order; the move loop
                    // below relies on that order to pair results with paths.
                    for (int i = 0; i < this.filePaths.Length; i++)
                    {
                        string psr = this.filePaths[i];
                        psrImporterArgs.BradavanFileName.Add(psr);

                    }

                    PsrImporterResult psrImporterResult = psrImporter.Run(psrImporterArgs);

                    // When nothing was saved, the error is logged and every file stays where it
                    // is.
                    if (psrImporterResult.NumRowSaved == 0)
                    {
                        ValvoNia.Base.Log.WriteLog(LogEventType.Error, z.aey(28357), this.Name);
                        return;
                    }

                    // Each result must match a path by index: with 3 files and results [true,
                    // false, true], the first and third files are moved and the second gets a
                    // warning.
                    if (psrImporterResult.ElementResult == null || psrImporterResult.ElementResult.Count != this.filePaths.Length)
                    {
                        ValvoNia.Base.Log.WriteLog(LogEventType.Error, z.aey(28217), this.Name);
                        return;
                    }

                    // Move each file whose psr row was saved into the processed folder
                    for (int i = 0; i < psrImporterResult.ElementResult.Count; i++)
                    {
                        if (psrImporterResult.ElementResult[i])
                        {
                            string dest = System.IO.Path.Combine(this.processedFolder, System.IO.Path.GetFileName(this.filePaths[i]));
                            // File.Move throws when the destination already exists, so a
                            // same-named file from an earlier import is deleted and replaced.
                            if (System.IO.File.Exists(dest))
                                System.IO.File.Delete(dest);

                            System.IO.File.Move(this.filePaths[i], dest);
                        }
                        else
                            ValvoNia.Base.Log.WriteLog(LogEventType.Warning, z.aey(28820) + this.filePaths[i], this.Name);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure inside the import or a move is logged and kept in LastException; files
                // already moved stay moved and the rest stay in place.
                ValvoNia.Base.Log.WriteLog(e, "", "", false);
                this.LastException = e;
            }

        }

        /// <summary>
        /// Builds the folder name from the given file's directory plus a fixed suffix; Run passes
        /// only the first path, so files from other directories also end up here. CreateDirectory
        /// succeeds when the folder already exists. On any exception this returns false and leaves
        /// processedFolder unchanged.
        /// </summary>
        private bool CreateProcessedFolder(string filename)
        {
            // Create folder if not exist
            string directoryName = System.IO.Path.GetDirectoryName(filename) + z.aey(29547);
            try
            {
                System.IO.Directory.CreateDirectory(directoryName);
                this.processedFolder = directoryName;
            }
            catch
            {
                return false;
            }
            return true;
        }

        public string GetFileFilter()
        {
            return z.aey(30370);
        }


        public bool CheckLicense()
        {
            // Needs the feature info captured at construction to be present and valid.
            return this.featureInfo != null && this.featureInfo.IsValid;
        }

        public void DeserializeOptions(string xml)
        {
            // A null result or an object of another type falls back to default options.
            this.options = (LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions);
            if (this.options == null)
                this.options = new ImportOptions();
        }

        public LinkOptions GetOptions()
        {
            return this.options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.options);
        }

        public void SetOptions(LinkOptions options)
        {
            // Null keeps the current options; any other LinkOptions type throws
            // ArgumentOutOfRangeException.
            if (options != null)
            {
                ImportOptions importOptions = options as ImportOptions;
                if (importOptions == null)
                    throw new System.ArgumentOutOfRangeException();
                this.options = importOptions;
            }
        }

        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }
        public DialogResult ShowDialogOptions()
        {
            // No dialog is shown, which matches HasOptions returning false.
            return DialogResult.Cancel;
        }
    }
}
