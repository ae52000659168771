/*
 * Prepares and runs SQL Server restores through SMO for the setup wizard, and holds the wizard's
 * key, close and helper handlers. PrepareRestore chooses a backup source, either an extracted
 * archive or a .bak file. It then configures the shared restoreCommand, resolves the data and log
 * folders into backupPath2 and logFolderPath, and reads the backup's file list into fileListRows.
 * RunRestoreAndRelocate and RestoreDatabaseFiles depend on that state, so PrepareRestore must
 * succeed first. Each maps every logical file in fileListRows to a target path and starts an
 * asynchronous restore, under databaseName or under a "Restore_" prefixed name. The helpers test
 * whether a server is local and run SQL batches over a SQL-login connection built from serverName,
 * loginName, password and databaseName.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using ValvoNia.UI;
using ValvoNia.Base;
using Jalvavel.Setup.Assist.Properties;
using Directory = System.IO.Directory;
using Enums = ValvoNia.Base.Enums;
using Log = ValvoNia.Base.Log;

namespace Jalvavel.Setup.Assist
{
    /// <summary>
    /// SinvEntities Setup Assist
    /// </summary>
    public partial class FormSetupAssistMain : SpOffice2007Form
    {
        #region Executions.
        /// <summary>
        /// Returns true only when a backup path is set and its file list could be read from the
        /// server; every early exit returns false after logging and, on most paths, a message box.
        /// </summary>
        private bool PrepareRestore()
        {
            // The extraction action receives this form and, when the user picks one, the chosen
            // backup file path; it is run later on a task.
            ExtractArchiveAction extraction = new ExtractArchiveAction();
            extraction.form = this;
            Log.WriteLog(Enums.LogEventType.Info, "PrepareRestore", "Begin", "");
            // Resets per-run state, so a stale archiveFile from an earlier call cannot satisfy the
            // checks below.
            restoreCommand.NoRecovery = false;
            archiveFile = string.Empty;

            // The archive branch is taken only when skipping is allowed and the user confirms a
            // backup file; otherwise the bundled or hand-picked .bak branch below is used.
            if (allowSkip && backupFileDialog.ShowDialog() == DialogResult.OK)
            {
                extraction.backupPath = backupFileDialog.FileName;

                if (folderBrowser.ShowDialog() == DialogResult.OK)
                {
                    archiveFile = folderBrowser.SelectedPath;

                    if (Directory.Exists(archiveFile))
                    {
                        // A non-empty target folder needs confirmation: OK wipes and recreates it,
                        // with delete errors ignored, while Cancel aborts the whole preparation.
                        if (!string.IsNullOrWhiteSpace(Directory.GetFiles(archiveFile).FirstOrDefault()))
                        {
                            if (MessageBox.Show(Resources.cancelMess03,
                                                Resources.cancelMess01,
                                                MessageBoxButtons.OKCancel) ==
                                DialogResult.OK)
                            {
                                try
                                {
                                    Directory.Delete(archiveFile, true);
                                    Directory.CreateDirectory(archiveFile);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            else
                            {
                                Log.WriteLog(Enums.LogEventType.Error, "Operation Canceled By user in detecting new database version.", "", "");
                                return false;
                            }
                        }

                        // DBDATA next to the executable is the source tree mirrored into the
                        // chosen folder before extraction.
                        string folder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DBDATA");

                        // Recreates every subfolder under the target by swapping the source
                        // prefix, e.g. C:\App\DBDATA\x becomes <selected folder>\x.
                        string[] folders = Directory.GetDirectories(folder, "*", SearchOption.AllDirectories);
                        for (int i = 0; i < folders.Length; i++)
                        {
                            Directory.CreateDirectory(folders[i].Replace(folder, archiveFile));
                        }

                        // Only files matched by the *.mdf pattern are candidates, and each copy
                        // overwrites an existing target file.
                        string[] files = Directory.GetFiles(folder, "*.mdf", SearchOption.AllDirectories);
                        for (int i = 0; i < files.Length; i++)
                        {
                            string file = files[i];
                            if (Path.GetExtension(file).ToUpper() != ".MDF")
                                File.Copy(file, file.Replace(folder, archiveFile), true);
                        }
                    }

                    // The extraction runs on a task, but WaitAll blocks this thread until it ends,
                    // so the .mdf lookup below sees its output.
                    var t = new Task(extraction.RunExtraction);
                    t.Start();
                    Task.WaitAll(t);

                    // Only the top level of the target folder is searched and the first .mdf wins;
                    // if none is found, backupFilePath keeps whatever value it already had.
                    string extractedFile = Directory.GetFiles(archiveFile, "*.mdf").FirstOrDefault();
                    if (!string.IsNullOrWhiteSpace(extractedFile))
                    {
                        backupFilePath = Path.Combine(archiveFile, extractedFile);
                    }
                }

                // This check also catches a cancelled folder dialog, because archiveFile then
                // stays empty; both missing values are logged before the single error message.
                if ((string.IsNullOrWhiteSpace(backupFilePath)) ||
                    (string.IsNullOrWhiteSpace(archiveFile)))
                {
                    if (string.IsNullOrWhiteSpace(backupFilePath))
                    {
                        Log.WriteLog(Enums.LogEventType.Error, "Archive file not found.", "", "");
                    }

                    if ((string.IsNullOrWhiteSpace(archiveFile)))
                    {
                        Log.WriteLog(Enums.LogEventType.Error, "default backup path not found.", "", "");
                    }

                    MessageBox.Show(Resources.errNewDB07,
                                    Resources.errNewDB06,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);

                    return false;
                }
            }
            else
            {
                // With no archive chosen, the bundled SinvEntities.bak is used when it exists and
                // no finish was requested; otherwise the user is asked for a file.
                if ((!finishRequested) && (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + @".\DBDATA\SinvEntities.bak")))
                {
                    backupFilePath = Path.GetDirectoryName(Application.ExecutablePath) + @".\DBDATA\SinvEntities.bak";
                }
                else
                {
                    // Cancelling this dialog still falls back to the bundled path, whether or not
                    // that file exists; the later file-list read is what reports a failure.
                    if (databaseFileDialog.ShowDialog() == DialogResult.OK)
                        backupFilePath = databaseFileDialog.FileName;
                    else
                        backupFilePath = Path.GetDirectoryName(Application.ExecutablePath) + @".\DBDATA\SinvEntities.bak";
                }

            }

            Log.WriteLog(Enums.LogEventType.Info, "PrepareRestore", string.Format("Base backup selected as {0}.", backupFilePath), "");

            // DefaultLog and DefaultFile come back empty when the server has no explicit default
            // folders, which is why both fall back to MasterDBPath below.
            this.logFolderPath = this.smoServer.DefaultLog;
            // The chosen file is added as a restore device on the shared command that both restore
            // methods later run.
            restoreCommand.Devices.AddDevice(backupFilePath, DeviceType.File);
            restoreCommand.Complete += new ServerMessageEventHandler(OnRestoreMessage);
            restoreCommand.Information += new ServerMessageEventHandler(OnServerErrorMessage);
            restoreCommand.PercentComplete += new PercentCompleteEventHandler(OnPercentComplete);
            // ReplaceDatabase lets the restore overwrite an existing database of the same name,
            // and a notification of 1 raises PercentComplete on every percent.
            restoreCommand.ReplaceDatabase = true;
            restoreCommand.Action = RestoreActionType.Database;
            restoreCommand.PercentCompleteNotification = 1;

            this.backupPath2 = this.smoServer.DefaultFile;
            if (backupPath2.Length <= 0)
            {
                backupPath2 = this.smoServer.MasterDBPath;
                Log.WriteLog(Enums.LogEventType.Info, "PrepareRestore", string.Format("The master database path localized as {0}.", backupPath2), "");
            }
            else
            {
                Log.WriteLog(Enums.LogEventType.Info, "PrepareRestore", string.Format("The Data file path localized as {0}.", backupPath2), "");
            }

            if (logFolderPath.Length <= 0)
            {
                logFolderPath = this.smoServer.MasterDBPath;
                Log.WriteLog(Enums.LogEventType.Info, "PrepareRestore", string.Format("The Log file path localized as {0}.", logFolderPath), "");
            }
            else
            {
                Log.WriteLog(Enums.LogEventType.Info, "PrepareRestore", string.Format("The Log file path localized as {0}.", logFolderPath), "");
            }
            try
            {
                // ReadFileList asks the server for the backup's file list; its rows, with
                // LogicalName and Type columns, drive the relocation in both restore methods.
                this.fileListTable = (DataTable)this.restoreCommand.ReadFileList(this.smoServer);
                this.fileListRows = this.fileListTable.Select();
                Log.WriteLog(Enums.LogEventType.Info, "PrepareRestore", "Header of Selected base successfully readed.", "");
                return true;
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc, "New version of Setup Assist can not find mdf file!", "PrepareRestore", false);

                if (exc.InnerException != null)
                {
                    Log.WriteLog(exc.InnerException, exc.InnerException.Message, "PrepareRestore", false);
                }

                MessageBox.Show(Resources.errNewDB07,
                                Resources.errNewDB06,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                return false;
            }
        }
        /// <summary>
        /// Restores the prepared backup under databaseName, moving each file into the resolved
        /// folders; errors raised while setting up or starting are logged and shown, not rethrown.
        /// </summary>
        private void RunRestoreAndRelocate()
        {
            Log.WriteLog(Enums.LogEventType.Info, "executeRestore", "executeRestore~Begin", "");
            this.restoreCommand.NoRecovery = false;
            this.restoreCommand.Database = this.databaseName;
            progressBar.Minimum = 0;
            // RestoreDatabaseFiles resets the bar to 0–100 only when currentStep is 1, so
            // otherwise the range set here stays in effect.
            progressBar.Maximum = isDatabaseSelected ? 200 : 100;

            try
            {
                Log.WriteLog(Enums.LogEventType.Info, "executeRestore", "executeRestore::Relocate files", "");
                // Example: with databaseName "Sales" and backupPath2 "D:\Data", a D row goes to
                // D:\Data\Sales.mdf, an L row to <logFolderPath>\Sales_log.ldf and an F row to
                // D:\Data\Sales.ndf; rows of any other type are not relocated.
                foreach (DataRow dr in this.fileListRows)
                {
                    string logicalName = dr["LogicalName"].ToString();
                    string type = dr["Type"].ToString();
                    if (type == "D")
                    {
                        string target = Path.Combine(this.backupPath2, this.databaseName) + @".mdf";
                        this.restoreCommand.RelocateFiles.Add(new RelocateFile(logicalName, target));
                        Log.WriteLog(Enums.LogEventType.Info, string.Format("executeRestore", "RelocateFile", logicalName, target), "", "");
                    }
                    else if (type == "L")
                    {
                        string target = Path.Combine(this.logFolderPath, this.databaseName) + @"_log.ldf";
                        this.restoreCommand.RelocateFiles.Add(new RelocateFile(logicalName, target));
                        Log.WriteLog(Enums.LogEventType.Info, string.Format("executeRestore", "RelocateFile", logicalName, target), "", "");
                    }
                    else if (type == "F")
                    {
                        string target = Path.Combine(this.backupPath2, this.databaseName) + @".ndf";
                        this.restoreCommand.RelocateFiles.Add(new RelocateFile(logicalName, target));
                        Log.WriteLog(Enums.LogEventType.Info, string.Format("executeRestore", "RelocateFile", logicalName, target), "", "");
                    }
                }
                Log.WriteLog(Enums.LogEventType.Info, "executeRestore", "executeRestore::Ready to Runn", "");
                // SqlRestoreAsync returns at once; the outcome arrives through the Complete,
                // Information and PercentComplete handlers attached in PrepareRestore.
                this.restoreCommand.SqlRestoreAsync(this.smoServer);
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc, "", "executeRestore", false);

                if (exc.InnerException != null)
                {
                    Log.WriteLog(exc.InnerException, exc.InnerException.Message, "executeRestore", false);
                }

                MessageBox.Show(Resources.errNewDB07,
                                Resources.errNewDB06,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Restores the same backup a second way, under "Restore_" plus databaseName, with files
        /// named to match; it has no try/catch, so failures reach the caller.
        /// </summary>
        private void RestoreDatabaseFiles()
        {

            Log.WriteLog(Enums.LogEventType.Info, "in", "executeRestore", "");
            restoreCommand.NoRecovery = false;
            restoreCommand.Database = "Restore_" + databaseName;
            // RelocateFiles accumulates on the shared command, so entries from a previous restore
            // must be cleared or they would be sent again with these.
            restoreCommand.RelocateFiles.Clear();

            if (currentStep == 1)
            {
                progressBar.Minimum = 0;
                progressBar.Maximum = 100;
            }

            foreach (DataRow dr in this.fileListRows)
            {
                string logicalName = dr["LogicalName"].ToString();
                string type = dr["Type"].ToString();
                if (type == "D")
                {
                    // Example: with databaseName "Sales", the data file goes to
                    // <backupPath2>\Restore_Sales.mdf, so it cannot collide with the Sales.mdf
                    // written by RunRestoreAndRelocate.
                    string target = Path.Combine(this.backupPath2, "Restore_" + databaseName) + @".mdf";
                    this.restoreCommand.RelocateFiles.Add(new RelocateFile(logicalName, target));
                    Log.WriteLog(Enums.LogEventType.Info, string.Format("Relocate {0} to {1}.", logicalName, target), "executeRestore", "");
                }
                else if (type == "L")
                {
                    string target = Path.Combine(this.logFolderPath, "Restore_" + databaseName) + @"_log.ldf";
                    this.restoreCommand.RelocateFiles.Add(new RelocateFile(logicalName, target));
                    Log.WriteLog(Enums.LogEventType.Info, string.Format("Relocate {0} to {1}.", logicalName, target), "executeRestore", "");
                }
                else if (type == "F")
                {
                    string target = Path.Combine(this.backupPath2, "Restore_" + databaseName) + @".ndf";
                    this.restoreCommand.RelocateFiles.Add(new RelocateFile(logicalName, target));
                    Log.WriteLog(Enums.LogEventType.Info, string.Format("Relocate {0} to {1}.", logicalName, target), "executeRestore", "");
                }
            }
            Log.WriteLog(Enums.LogEventType.Info, "executeRestore::Ready to Run Restore", "executeRestore", "");
            this.restoreCommand.SqlRestoreAsync(this.smoServer);
        }
        #endregion
        /// <summary>
        /// Holding Alt on the connection page tints the database name box with the Info color as a
        /// visual cue; OnWizardKeyUp restores it.
        /// </summary>
        private void OnWizardKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt)
            {
                if (this.SetupWizard.SelectedPage == this.connectionPage)
                    this.databaseNameBox.BackColor = Color.FromKnownColor(KnownColor.Info);
            }
        }
        /// <summary>
        /// The Window color comes back only once Alt is released while the connection page is still
        /// shown.
        /// </summary>
        private void OnWizardKeyUp(object sender, KeyEventArgs e)
        {
            if ((!e.Alt) && (this.SetupWizard.SelectedPage == this.connectionPage))
                this.databaseNameBox.BackColor = Color.FromKnownColor(KnownColor.Window);
        }
        /// <summary>
        /// Closes the form only when the user answers Yes; any other answer leaves the form open.
        /// </summary>
        private void ConfirmClose(object sender, CancelEventArgs e)
        {
            if (MessageBox.Show(Resources.cancelMess02,
                                Resources.cancelMess01,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Error) == DialogResult.Yes)
            {
                Log.WriteLog(Enums.LogEventType.Info, "Operation Canceled By user.", "", "");
                this.Close();
            }
        }
        /// <summary>
        /// Logs and closes without asking the user.
        /// </summary>
        private void ExitSetup(object sender, CancelEventArgs e)
        {
            Log.WriteLog(Enums.LogEventType.Info, "Form Closed.", "", "");
            this.Close();
        }

        #region Helper

        /// <summary>
        /// True only when both the login name and the password equal the defaults exactly.
        /// </summary>
        private bool HasDefaultCredentials()
        {
            if (loginName == DefaultUserId && password == DefaultPassword)
            { return true; }
            return false;
        }

        /// <summary>
        /// Invoke runs the delegate on the form's UI thread and waits for it to finish, so worker
        /// threads can update controls through it.
        /// </summary>
        private void InvokeOnUiThread(MethodInvoker methodDelegate)
        {
            base.Invoke(methodDelegate);
        }

        /// <summary>
        /// Uses Windows authentication and returns true only if the server answers and its physical
        /// NetBIOS name equals this machine's name; any exception is logged and yields false.
        /// </summary>
        private bool TestConnection(string serverName)
        {
            bool output = true;
            ServerConnection serverConnection = new ServerConnection(serverName);
            serverConnection.LoginSecure = true;
            Server srvr = new Server(serverConnection);
            try
            {
                srvr.Refresh();
                // Comparing the physical NetBIOS name treats a server as local even when it is
                // reached through an instance name, e.g. MYPC\SQLEXPRESS on MYPC.
                output = (srvr.ComputerNamePhysicalNetBIOS == System.Environment.MachineName);
                serverConnection.Disconnect();
                srvr = null;
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc, string.Format("An exception occurred while connecting to {0}.", serverName), "connectToLocalServer", false);
                output = false;
            }
            return output;
        }

        /// <summary>
        /// Inserts one row into Local_SDS2.tblSetupAssistLogInfo tagging the operationID with the
        /// server name, the three DBVersion parts and the current time; failures are only logged.
        /// </summary>
        private void ExecuteSetupScript(int operationID)
        {
            SqlConnection connection = new SqlConnection(@"Data Source = " + serverName + "; User ID = " + loginName + "; Password = " + password + "; Initial Catalog = " + databaseName + ";");
            try
            {
                connection.Open();
                StringBuilder strBld = new StringBuilder();
                strBld.AppendLine("insert into Local_SDS2.tblSetupAssistLogInfo values(");
                // Example: the server name HOST\SQLEXPRESS becomes HOST__SQLEXPRESS and is cut to
                // 15 characters, giving HOST__SQLEXPRES.
                strBld.AppendLine("LEFT(REPLACE(@@SERVERNAME, '\\', '__'), 15), ");
                strBld.AppendLine("Local_SDS2.udfGetDBVersionParts(DBVersion, 0),");
                strBld.AppendLine("Local_SDS2.udfGetDBVersionParts(DBVersion, 1),");
                strBld.AppendLine("Local_SDS2.udfGetDBVersionParts(DBVersion, 2), " + operationID.ToString());
                strBld.AppendLine(",");
                strBld.AppendLine("GETDATE()); ");
                strBld.AppendLine("select " + operationID.ToString() + ";");
                SqlCommand command = new SqlCommand(strBld.ToString(), connection);
                // ExecuteNonQuery runs the whole batch, so the trailing select of the operationID
                // is executed but its result is discarded.
                command.ExecuteNonQuery();

                connection.Close();
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc, string.Format("Error on write log info to DataBase {0} {1}", dbChooser.ServerName.Trim(), dbChooser.DatabaseName.Trim()), "writeLogToTable", false);
            }
        }

        /// <summary>
        /// Switches to master and runs the createFunctionUdfGetDBVersionParts resource script as
        /// one batch over the SQL-login connection; failures are only logged.
        /// </summary>
        private void ExecuteCleanupScript()
        {
            SqlConnection connection = new SqlConnection(@"Data Source = " + serverName + "; User ID = " + loginName + "; Password = " + password + "; Initial Catalog = " + databaseName + ";");
            try
            {
                connection.Open();
                StringBuilder strBld = new StringBuilder();
                strBld.Clear();
                strBld.AppendLine("use master;");
                // The script text is appended after the use statement, so it runs in master rather
                // than in the Initial Catalog of the connection.
                strBld.AppendLine(Resources.createFunctionUdfGetDBVersionParts);
                SqlCommand command = new SqlCommand(strBld.ToString(), connection);
                command.ExecuteNonQuery();

                connection.Close();
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc, string.Format("Error on creating function udfGetDBVersionParts. On server {0}", dbChooser.ServerName.Trim(), dbChooser.DatabaseName.Trim()), "writeLogToTable", false);
            }
        }
        #endregion
    }
}
