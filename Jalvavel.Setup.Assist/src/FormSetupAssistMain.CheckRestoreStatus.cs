/*
 * Waits for an asynchronous SMO restore while keeping the window responsive, then runs the
 * database-file restore once the form's currentStep is 2. The small nested classes each pair the
 * form with the data one event brings, so that parameterless methods can later apply that data to
 * the progress bar, the result labels and the wizard's Next and Cancel buttons. The form's
 * currentStep is read both here and in UpdateProgress, so the step value decides which restore
 * pass a progress report belongs to.
 */
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

using ValvoNia.UI;
using Jalvavel.Setup.Assist.Properties;

using DevComponents.DotNetBar;

using System.Data.Sql;
using System.Data.SqlClient;

using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;


namespace Jalvavel.Setup.Assist
{
    public partial class FormSetupAssistMain : SpOffice2007Form
    {
        /// <summary>
        /// Static, so every instance of the form shares this one fixed backup folder path.
        /// </summary>
        private static string _bakFolder = @"C:\Temp\sponger\";
        private static string _DatabaseName;

        private void CheckRestoreStatus()
        {
            // If restore is asynchronous, wait for it to complete.

            while (restoreCommand.AsyncStatus.ExecutionStatus == ExecutionStatus.InProgress)
            {
                // DoEvents handles pending window messages so the form keeps repainting and
                // reacting while the loop polls, and the 200 ms sleep limits polling to about five
                // checks a second.
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(200);
            }

            // The database files are restored only when currentStep is 2, after the asynchronous restore
            // has left InProgress.
            if (currentStep == 2)
            {
                RestoreDatabaseFiles();
            }
        }

        #region Server messages

        /// <summary>
        /// Holds one percent-complete event together with the form it belongs to, so the bar update
        /// can run later without parameters.
        /// </summary>
        private sealed class PercentCompleteState
        {
            public FormSetupAssistMain form;
            public PercentCompleteEventArgs eventArgs;

            internal void UpdateProgress()
            {
                // Percent covers 0 to 100 within one restore pass, so offsetting by (currentStep - 1) * 100
                // lets the bar span several passes; with currentStep = 2 and Percent = 40 the bar shows
                // 140, so its Maximum must allow that.
                form.progressBar.Value = eventArgs.Percent + (form.currentStep - 1) * 100;
            }
        }

        /// <summary>
        /// Holds a server message with the form so its error text and the wizard button states can
        /// be applied to the completion page.
        /// </summary>
        private sealed class ErrorStateHandler
        {
            public FormSetupAssistMain form;
            public ServerMessageEventArgs messageArgs;

            internal void ShowServerError()
            {
                form.lblNewDB0202.Text = messageArgs.Error.Message;
            }

            internal void DisableCancelButton()
            {
                form.completionPage.CancelButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.Auto;
            }

            internal void EnableNextButton()
            {
                form.completionPage.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            }
        }

        private sealed class RestoreMessageState
        {
            public FormSetupAssistMain form;
            public ServerMessageEventArgs messageArgs;

            /// <summary>
            /// Copies the form's databaseName into the chooser, then passes the archive file path
            /// to SaveInstallPath.
            /// </summary>
            internal void ApplyDatabaseNameAndStart()
            {
                form.dbChooser.DatabaseName = form.databaseName;
                form.SaveInstallPath(form.archiveFile);
            }

            internal void ShowDoneLabel()
            {
                form.labelNewDb0201Pending.Text = Jalvavel.Setup.Assist.Properties.Resources.lblNewDB0201Done;
            }

            internal void ShowClickNextPrompt()
            {
                form.lblNewDB0202.Text = Jalvavel.Setup.Assist.Properties.Resources.ClickNextToContinue;
            }

            /// <summary>
            /// Sets Next to Auto, while EnableNextOnCompletion sets it to True.
            /// </summary>
            internal void DisableNextButton()
            {
                form.completionPage.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.Auto;
            }

            internal void ShowErrorMessage()
            {
                form.lblNewDB0202.Text = messageArgs.Error.Message;
            }

            internal void DisableCancelOnCompletion()
            {
                form.completionPage.CancelButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.Auto;
            }

            internal void EnableNextOnCompletion()
            {
                form.completionPage.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            }
        }
        #endregion  // 'Server messages'

        /// <summary>
        /// Counts extracted files and keeps a displayed copy of the percentage and the count.
        /// </summary>
        private sealed class ExtractProgressTracker
        {
            public int percentExtracted;
            public int entriesExtractedDisplay;
            public int entriesExtracted;

            /// <summary>
            /// The shown fields are copied only when the percentage or the file count has changed:
            /// after three files at 40 percent, a later 40 percent event still moves
            /// entriesExtractedDisplay from 2 to 3.
            /// </summary>
            internal void OnExtractProgress(object sender, SharpSevenZip.EventArguments.ProgressEventArgs e)
            {
                if (percentExtracted != e.PercentDone || entriesExtractedDisplay != entriesExtracted)
                {
                    percentExtracted = e.PercentDone;
                    entriesExtractedDisplay = entriesExtracted;
                }
            }

            internal void OnFileExtracted(object sender, SharpSevenZip.EventArguments.FileInfoEventArgs e)
            {
                // Rises once per extracted file, and the displayed count picks it up only at the
                // next progress event.
                entriesExtracted++;
            }
        }

        private sealed class ExtractArchiveAction
        {
            public FormSetupAssistMain form;
            public string backupPath;

            internal void RunExtraction()
            {
                // Extracts form.archiveFile into backupPath, passing true as the third argument.
                form.Extract7Zip(form.archiveFile, backupPath, true);
            }
        }
    }
}
