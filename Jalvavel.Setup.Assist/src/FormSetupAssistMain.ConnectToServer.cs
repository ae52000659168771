/*
 * Connects to SQL Server through SMO, checks a chosen database name against the server's
 * databases, and drives the wizard's restore step on page change. The server and restore message
 * handlers pack their event args into small state objects and route every UI update through
 * InvokeOnUiThread. Shared fields such as currentStep, isDatabaseSelected and databaseName link
 * the page-change handler to the restore message handler. A 7-Zip helper unpacks a backup archive,
 * optionally leaving out PlateNesting entries, and then flattens the SpPlateNesting folder into
 * the target folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

using SharpSevenZip;
using ValvoNia.UI;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Directory = System.IO.Directory;
using Log = ValvoNia.Base.Log;

 

namespace Jalvavel.Setup.Assist
{
    /// <summary>
    /// actual setup code
    /// </summary>
    public partial class FormSetupAssistMain : SpOffice2007Form
    { 
 #region Event Handlers

  #region Wizard Controls, Setup-Step

        /// <summary>
        /// Builds the SMO connection and server objects from the serverName, loginName and password
        /// fields. It must run before ValidateDatabaseName, which enumerates smoServer and would
        /// hit a null reference otherwise.
        /// </summary>
        void ConnectToServer()
        {
            serverConnection = new Microsoft.SqlServer.Management.Common.ServerConnection(serverName);

            // False selects SQL Server authentication with the login and password below instead of
            // Windows authentication.
            serverConnection.LoginSecure = false;
            serverConnection.Login = loginName;
            serverConnection.Password = password;

            smoServer = new Microsoft.SqlServer.Management.Smo.Server(serverConnection);

            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, string.Format("Setup Assist: " + "success connect to dbServer:{0}!!!", serverName), ResourceStrings.GetString(1272), "");
        }


        /// <summary>
        /// Returns true when no server database matches the candidate name: the flag starts true
        /// and turns false on the first match. With createEmptyDB, a box value of "Plant" is
        /// checked as "SpSVMPlant", but databaseName still stores the unprefixed "Plant".
        /// </summary>
        bool ValidateDatabaseName(bool createEmptyDB)
        {
            bool dbRcdntExists = true;
            string ss = databaseNameBox.Text.Trim();
            if (createEmptyDB)
                ss = "SpSVM" + ss;

            foreach (Microsoft.SqlServer.Management.Smo.Database db in smoServer.Databases)
            {
                // This is plain case-sensitive string equality, so names that differ only in
                // letter case do not count as a match.
                if (db.Name == ss)
                {
                    dbRcdntExists = false;
                    break;
                }
            }

            if (dbRcdntExists)
            {
                databaseName = databaseNameBox.Text.Trim();

                archiveEnabled = true;
            }
            return dbRcdntExists;
        }

        /// <summary>
        /// A false result from PrepareRestore shows the red warning and clears databaseName.
        /// Otherwise currentStep is reset to 1, and the restore path depends on which page is being
        /// left.
        /// </summary>
        void OnBeforePageChange(object sender, DevComponents.DotNetBar.WizardCancelPageChangeEventArgs e)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "Setup Assist: Cleaning target database name.", ResourceStrings.GetString(1232), "");

            if (!PrepareRestore())
            {
                lblNewDB0202.Text = "This database already exists! Please choose a new one!";
                lblNewDB0202.ForeColor = System.Drawing.Color.Red;

                completionPage.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.Auto;

                databaseName = string.Empty;
            }
            else
            {
                if (e.OldPage == connectionPage)
                {
                    currentStep = 1; // first
                    RunRestoreAndRelocate();
                    if (isDatabaseSelected)
                    {
                        // The status check runs on a task from the default scheduler, so
                        // CheckRestoreStatus runs off the UI thread.
                        Task t = new Task(CheckRestoreStatus);
                        t.Start(); 
                    }
                }
                else
                {
                    currentStep = 1; // first
                    RestoreDatabaseFiles();
                }
            }
        }

        /// <summary>
        /// Severity decides the handling. Class 0 logs at Debug and only shows the error. Class 16
        /// logs Fatal, shows the error, disables Cancel and enables Next. Classes 1 to 10 log Fatal
        /// but leave the buttons unchanged.
        /// </summary>
        void OnServerErrorMessage(object sender, Microsoft.SqlServer.Management.Common.ServerMessageEventArgs e)
        {
            ErrorStateHandler state = new ErrorStateHandler();
            state.form = this;
            state.messageArgs = e;

            ValvoNia.Base.Enums.LogEventType type = ValvoNia.Base.Enums.LogEventType.Debug;
            if (state.messageArgs.Error.Class > 0) 
                type = ValvoNia.Base.Enums.LogEventType.Fatal; 
            Log.WriteLog(type, "Setup Assist: " + "Failed: " + state.messageArgs.Error.Message, ResourceStrings.GetString(1159), "");

            InvokeOnUiThread(new MethodInvoker(state.ShowServerError));
            if (state.messageArgs.Error.Class > 10)
            {
                InvokeOnUiThread(new MethodInvoker(state.DisableCancelButton));
                InvokeOnUiThread(new MethodInvoker(state.EnableNextButton));
            }
        }

        void OnRestoreMessage(object sender, Microsoft.SqlServer.Management.Common.ServerMessageEventArgs e)
        {
            RestoreMessageState state = new RestoreMessageState();
            state.form = this;
            state.messageArgs = e;

            // The first informational message (class 10 or lower) during step 1 with a database
            // selected only moves currentStep to 2. Later messages then fall through to the
            // handling below.
            if (state.messageArgs.Error.Class <= 10 && currentStep == 1 && isDatabaseSelected)
            {
                currentStep = 2;
                return;
            }

            // The cast needs sender to be an SMO Restore; any other sender gives a null reference
            // here.
            bool isProductDatabase = (sender as Microsoft.SqlServer.Management.Smo.Restore).Database.StartsWith(ResourceStrings.GetString(1167));

            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "Setup Assist: " + "Failed :" + state.messageArgs.Error.Message, ResourceStrings.GetString(1120), "");

            // Errors above class 10 end the handler here, so the cleanup script and done labels
            // are skipped.
            if (state.messageArgs.Error.Class > 10)
            {
                InvokeOnUiThread(new MethodInvoker(state.ShowErrorMessage));
                InvokeOnUiThread(new MethodInvoker(state.DisableCancelOnCompletion));
                InvokeOnUiThread(new MethodInvoker(state.EnableNextOnCompletion));
                return;
            }

            if (isProductDatabase)
                ExecuteCleanupScript();

            if (allowSkip)
            {
                // The database name is applied and the next step started only when skipping is
                // allowed and an archive path is set.
                if (!string.IsNullOrWhiteSpace(archiveFile))
                    InvokeOnUiThread(new MethodInvoker(state.ApplyDatabaseNameAndStart));
            }

            InvokeOnUiThread(new MethodInvoker(state.ShowDoneLabel));
            InvokeOnUiThread(new MethodInvoker(state.ShowClickNextPrompt));
            InvokeOnUiThread(new MethodInvoker(state.DisableNextButton));
        }

        /// <summary>
        /// Every close request is cancelled, and the wizard is switched to pageCheckReg instead, so
        /// this handler never lets the form close.
        /// </summary>
        void OnSetupClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, ResourceStrings.GetString(1128), ResourceStrings.GetString(1109), "");

            SetupWizard.SelectedPage = pageCheckReg;
            e.Cancel = true;
        }
  #endregion.


  #region Backup and restore 
       /// <summary>
       /// Progress events are marshalled to the UI thread through a state object holding the form
       /// and the event args.
       /// </summary>
       private void OnPercentComplete(object sender, Microsoft.SqlServer.Management.Smo.PercentCompleteEventArgs e)
        { 
            PercentCompleteState state = new PercentCompleteState();
            state.form = this;
            state.eventArgs = e;
            InvokeOnUiThread(new MethodInvoker(state.UpdateProgress));
        }

        public void Extract7Zip(string baseFolderPathExact, string copyBackupFilePath, bool withPlateNesting)
        {
            ExtractProgressTracker tracker = new ExtractProgressTracker();

            // The native 7z.dll is loaded from the folder of the executing assembly and must be
            // present there before the extractor is created.
            SharpSevenZipExtractor.SetLibraryPath(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "7z.dll"));
            SharpSevenZipExtractor extractor = new SharpSevenZipExtractor(copyBackupFilePath);

            tracker.percentExtracted = 0;
            // Both entry counters start at 1, not 0.
            tracker.entriesExtracted = 1;
            tracker.entriesExtractedDisplay = 1;

            extractor.Extracting += tracker.OnExtractProgress;
            extractor.FileExtractionFinished += tracker.OnFileExtracted;


            if (withPlateNesting)
            {
               int archiveFilesCount = extractor.ArchiveFileNames.Count; 
               extractor.ExtractArchive(baseFolderPathExact);

            }
            else
            {
                // Holds the archive indices to extract. For entries "db.bak" and
                // "PlateNesting\a.dat", only index 0 is kept.
                HashSet<int> files=new HashSet<int>();


                for (int i =0; i< extractor.ArchiveFileNames.Count; i++)
                {
                    // The prefix test is case-sensitive and expects a backslash separator.
                    if (!extractor.ArchiveFileNames[i].StartsWith(@"PlateNesting\"))
                    { 
                        files.Add(i);
                    }
                }

                int archiveFilesCount = files.Count;
                extractor.ExtractFiles(baseFolderPathExact, files.ToArray());   
            }

            // After extraction, the contents of SpPlateNesting move up into the base folder, and
            // the emptied folder is removed. If extraction produced no such folder,
            // Directory.GetFiles in MoveFolder throws.
            string plateNestingDir= System.IO.Path.Combine(baseFolderPathExact, "SpPlateNesting");
            MoveFolder(plateNestingDir, baseFolderPathExact);
            System.IO.Directory.Delete(plateNestingDir); 
        }

        /// <summary>
        /// Moves a tree by copying and deleting each file, then recursing into each subdirectory
        /// and deleting it once it is emptied. The top-level source folder itself is left for the
        /// caller to delete.
        /// </summary>
        public static void MoveFolder(string sourceFolder, string destFolder)
        {
            if (!Directory.Exists(destFolder))
                Directory.CreateDirectory(destFolder);

            // Get the files in the directory and copy them to the new location.
            string[] files = Directory.GetFiles(sourceFolder);
            for (int i = 0; i < files.Length; i++)
            {
                string name = Path.GetFileName(files[i]);
                string dest = Path.Combine(destFolder, name);
                // Overwrite is true, so same-named files already in the destination are replaced
                // rather than causing an exception.
                File.Copy(files[i], dest, true);
                File.Delete(files[i]);
            }

            // If copying subdirectories, copy them and their contents to new location. 
            string[] directories = Directory.GetDirectories(sourceFolder);
            for (int i = 0; i < directories.Length; i++)
            {
                string name = Path.GetFileName(directories[i]);
                string dest = Path.Combine(destFolder, name);

                MoveFolder(directories[i], dest);
                // The subdirectory is empty at this point because the recursive call has moved all
                // of its contents, so the non-recursive delete succeeds.
                Directory.Delete(directories[i]);
            }

        }
  #endregion
 #endregion
    }
}
