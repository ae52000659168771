/*
 * Runs the setup wizard's check-path, connection and new-database pages, and the database steps
 * they trigger. UpdateCheckPathPage reads an archive path and sets up the page in one of three
 * states. It then stores the machine's identifier in the database and checks for the setup table,
 * and that result picks the ExecuteSetupScript argument. Each database method opens its own
 * SqlConnection from the serverName, loginName, password and databaseName fields, which
 * ValidateConnectionPage fills from the default or custom credentials. Database failures are
 * logged, not rethrown, and the page validators cancel a page change by setting e.Cancel.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.UI;
using Jalvavel.Setup.Assist.Properties;
using Jalvavel.Update.Db;
using Enums = ValvoNia.Base.Enums;
using Log = ValvoNia.Base.Log;
using Variables = ValvoNia.Base.Variables;


namespace Jalvavel.Setup.Assist
{
    public partial class FormSetupAssistMain : SpOffice2007Form
    {
//***************************************************************************
        #region Procedure UpgradeDatabaseVersion                                       */
        void UpgradeDatabaseVersion()
        {
            // Stays empty unless a line of the embedded resource contains the
            // Param.RequiredDBVersion marker.
            string DBVer = string.Empty;
            // Column to read from the settings table: the object prefix followed by
            // SpVersion.fldVersion.
            string AssemblyVersion = DBChooserControl.PrefixObjTBL +  SpVersion.fldVersion;

            // MultipleActiveResultSets is enabled; the credentials come from the fields that
            // ValidateConnectionPage sets.
            System.Data.SqlClient.SqlConnection cn = new SqlConnection("Persist Security Info=True" +
                ";server=" + serverName + ";User Id=" + loginName + ";Password=" +
                password + ";Initial catalog=" + databaseName + ";MultipleActiveResultSets=True");

            // Declared outside the try so the catch can put whichever versions were already read
            // into the log message, with "NULL" for those not reached.
            SpVersion assemblyVersion = null;
            SpVersion dbVersion = null;

            try
            {
                cn.Open();

                // ExecuteScalar gives the first column of the first row: null when the settings
                // table has no rows, DBNull.Value when the stored value is NULL.
                object dbVersionRaw = new SqlCommand("select " + AssemblyVersion + " from " + DBChooserControl.TBLsettings, cn).ExecuteScalar();

                if (dbVersionRaw != null && dbVersionRaw != DBNull.Value)
                    dbVersion = new SpVersion(dbVersionRaw.ToString().Trim());
                else
                {
                    // With no stored version, a fixed fallback version is compared below instead.
                    dbVersion = new SpVersion(1, 0, 0, -1, 0);
                }

                // Read This Build DB Version from the embedded config resource

                StreamReader sr = new StreamReader(Variables.GetEntryAssembly().
                    GetManifestResourceStream(Variables.GetEntryAssembly().GetName().Name+".App_Resource.RequiredDBVersion.config"));
                // Every line of the resource is scanned, so if several lines contain the marker,
                // the last one wins.
                string line;
                while (!sr.EndOfStream)
                {
                    line = sr.ReadLine();
                    if (line.Contains(Param.RequiredDBVersion))
                    {
                        // Replace removes only the marker text; anything else on the line stays in
                        // DBVer and is passed to SpVersion.
                        DBVer = line.Replace(Param.RequiredDBVersion, "");
                    }
                }
                // The reader is disposed only once the whole resource has been read.
                sr.Dispose();

                assemblyVersion = new SpVersion(DBVer);

                // for Update DB Version (Not Major,Minor Version)
                if (dbVersion != assemblyVersion && dbVersion.Major == assemblyVersion.Major && dbVersion.Minor == assemblyVersion.Minor &&
                    dbVersion.Build < assemblyVersion.Build)
                {
                    // Written only when Major and Minor match and the stored Build is lower. For
                    // example, stored 3.2.5 against required 3.2.7 is written as
                    // assemblyVersion.ToString(), while stored 3.1.x or 3.2.9 is left untouched.
                    var command = new SqlCommand(Param.CommandChangeVersionDB, cn);
                    command.Parameters.AddWithValue("@version", assemblyVersion.ToString());
                    command.ExecuteNonQuery();
                }

                cn.Close();
            }
            catch (Exception excep)
            {
                // Any failure in reading, parsing or writing is logged with the server, database
                // and both versions, and the wizard carries on.
                Log.WriteLog(excep, 
                    string.Format(Res.errSetVerDBMess, dbChooser.ServerName.Trim(), dbChooser.DatabaseName.Trim(), (dbVersion != null ? dbVersion.ToString() : "NULL"), (assemblyVersion != null ? assemblyVersion.ToString() : "NULL")),
                    "SetSystemVersion", false);
            }
            finally
            {
                // Dispose in finally releases the connection on both the success and the exception
                // path.
                cn.Dispose();
            }
        }
        #endregion

//***************************************************************************
        #region Procedure StoreMachineVariable                                              */
        private void StoreMachineVariable()
        {
            System.Data.SqlClient.SqlConnection cn = new SqlConnection("Persist Security Info=True" +
                ";server=" + serverName + ";User Id=" + loginName + ";Password=" +
                password + ";Initial catalog=" + databaseName + ";MultipleActiveResultSets=True");
            try
            {
                cn.Open();
                // The identifier is read from the machine-level environment, not the user or
                // process one; when it is missing or empty, nothing is written.
                string strEnvironmentID = Environment.GetEnvironmentVariable(UniqueComputerId.EnvironmentVarUCId, EnvironmentVariableTarget.Machine);
                if (!string.IsNullOrEmpty(strEnvironmentID))
                {
                    int IntEnvironmentID;
                    // Only values that parse as Int32 are stored. "42" is written, while "abc" or
                    // "99999999999" (overflow) is skipped without logging.
                    if (int.TryParse(strEnvironmentID, out IntEnvironmentID))
                    { 
                        // The local IP address from GetLocalIpAddress goes to Param.CommandSetUCId
                        // together with the identifier.
                        string endpointRegist = GetLocalIpAddress();
                        var command = new SqlCommand(Param.CommandSetUCId, cn);
                        command.Parameters.AddWithValue("@ucid", IntEnvironmentID);
                        command.Parameters.AddWithValue("@endpoint", endpointRegist);
                        command.ExecuteNonQuery();
                    }
                }
                cn.Close();
            }
            catch (Exception excep)
            {
                // Connection or command errors are logged under Res.errSetIDDBTitle and not
                // rethrown.
                Log.WriteLog(excep, 
                    string.Format(Res.errSetIDDBMess, dbChooser.ServerName.Trim(), dbChooser.DatabaseName.Trim()),
                    Res.errSetIDDBTitle, false);
            }
            finally
            {
                cn.Dispose();
            }
        }
        #endregion

//***************************************************************************
        #region Procedure HasSetupTables                                              */

        /// <summary>
        ///     HasSetupTables returns true if the setup table exists in the selected data base.
        ///     If the check fails, it also returns true.
        /// </summary>
        private bool HasSetupTables()
        {
            // Starts as true, so only a completed schema query can turn the result false.
            bool setupTableExists = true;

            SqlConnection cn = new SqlConnection("Persist Security Info=True" +
                ";server=" + serverName + ";User Id=" + loginName + ";Password=" +
                password + ";Initial catalog=" + databaseName + ";MultipleActiveResultSets=True");
            try
            {
                cn.Open();

                // GetSchema("Tables") lists the database's tables, and DataTable.Select matches
                // TABLE_NAME against Param.SpIdentityPrefix plus the database name. Single quotes
                // are doubled so that a name containing an apostrophe stays a valid filter
                // literal.
                setupTableExists = cn.GetSchema("Tables").
                    Select(string.Format("TABLE_NAME='{0}'", (Param.SpIdentityPrefix + databaseName).Replace("'", "''")))
                                        .Count() > 0;

                cn.Close();
            }
            catch (Exception excep)
            {
                // The message fills its format arguments with the server name, the database name
                // and DBChooserControl.TBLusers twice.
                Log.WriteLog(excep, string.Format(Res.lblTestDBConMessKO, dbChooser.ServerName.Trim(), dbChooser.DatabaseName.Trim(),
                        DBChooserControl.TBLusers, DBChooserControl.TBLusers),
                    Res.lblTestDBConTitleKO, false);
                setupTableExists = true;
            }
            finally
            {
                cn.Dispose();
            }

            return setupTableExists;
        }
        #endregion

        #region Procedure UpdateCheckPathPage                                              */
        /// <summary>
        /// Prepares the check-path page, then runs the machine-identifier and setup-table steps,
        /// which choose the setup script.
        /// </summary>
        void UpdateCheckPathPage()
        {
            archiveButton.Visible = false;
            // The path returned here decides which of the three page states below is shown.
            archivePath = QueryScalarString();
            Log.WriteLog(Enums.LogEventType.Sender,
                string.Format(Res.lblCheckPath01NewWiz,
                    archivePath), "GetDBPath, Win NewWizard", "");

            // There are three cases. A non-empty path with bit 0x2 of restrictions clear is
            // checked as a directory. With the bit set, the path is ignored and the box is
            // cleared. An empty path with the bit clear runs the version upgrade.
            if (archivePath != "" && (((int)restrictions & 0x2) <= 0))
            {
                // A valid directory locks the path box read-only and hides retry; otherwise the
                // box becomes editable, with its custom button and the retry button shown.
                if (IsValidDirectory(archivePath))
                {
                    Log.WriteLog(Enums.LogEventType.Sender,
                        string.Format(Res.lblCheckPath01NewWizOKOther,
                            archivePath), "GetDBPath, Win NewWizard", "");
                    pageCheckPath.FinishButtonEnabled = eWizardButtonState.Auto;
                    pageCheckPath.CancelButtonEnabled = eWizardButtonState.True;
                    pictureWarning.Visible = false;
                    buttonCheckPathRetry.Visible = false;
                    pathBox.ButtonCustom.Visible = false;
                    this.pathBox.ReadOnly = true;
                    checkPathStatus.Text = Resources.lblCheckPath01OK;
                    this.pathBox.Text = archivePath;
                    this.lblCheckPath03.Text = Resources.ClickFinish;
                }
                else
                {
                    Log.WriteLog(Enums.LogEventType.Warning,
                       string.Format(Res.lblCheckPath01NewWizKOOther,
                           archivePath), "GetDBPath, Win NewWizard", "");
                    // In the invalid-directory state, Finish is set to True and Cancel to Auto,
                    // the reverse of the other states.
                    pageCheckPath.FinishButtonEnabled = eWizardButtonState.True;
                    pageCheckPath.CancelButtonEnabled = eWizardButtonState.Auto;
                    pictureWarning.Image = SystemIcons.Exclamation.ToBitmap();
                    pictureWarning.Visible = true; // Error
                    buttonCheckPathRetry.Visible = true;
                    pathBox.ButtonCustom.Visible = true;
                    this.pathBox.ReadOnly = false;
                    checkPathStatus.Text = Resources.lblCheckPath01KO;
                    this.pathBox.Text = archivePath;
                    lblCheckPath03.Text = Resources.lblCheckPath03KO;
                }
            }
            else if ((((int)restrictions & 0x2) > 0))
            {
                Log.WriteLog(Enums.LogEventType.Sender,
                    string.Format(Res.lblCheckPath01NewWizOKNullPath,
                    archivePath), "GetDBPath, Win NewWizard", "");
                pageCheckPath.FinishButtonEnabled = eWizardButtonState.Auto;
                pageCheckPath.CancelButtonEnabled = eWizardButtonState.True;
                pictureWarning.Visible = false;
                this.buttonCheckPathRetry.Visible = false;
                pathBox.ButtonCustom.Visible = false;
                this.pathBox.ReadOnly = true;
                checkPathStatus.Text = Resources.lblCheckPath01NA;
                this.pathBox.Text = "";
                lblCheckPath03.Text = Resources.ClickFinish;
            }
            else
            {
                // The database version upgrade runs only in this branch: no archive path and bit
                // 0x2 clear.
                UpgradeDatabaseVersion();

                Log.WriteLog(Enums.LogEventType.Warning, "Database path not set.", "GetDBPath, Win NewWizard", "");
                pageCheckPath.FinishButtonEnabled = eWizardButtonState.Auto;
                pageCheckPath.CancelButtonEnabled = eWizardButtonState.True;
                pictureWarning.Image = SystemIcons.Information.ToBitmap();
                pictureWarning.Visible = true;
                buttonCheckPathRetry.Visible = false;
                pathBox.ButtonCustom.Visible = false;
                this.pathBox.ReadOnly = true;
                checkPathStatus.Text = Resources.lblCheckPath01UK;
                this.pathBox.Text = archivePath;
                lblCheckPath03.Text = Resources.ClickFinish;
            }

            // Runs after the page is set up, whichever of the three states was taken.
            StoreMachineVariable();

            // HasSetupTables also returns true when its check failed, so a failed connection leads
            // to ExecuteSetupScript(1) as well.
            if (HasSetupTables().Equals(true))
            {
                lblArcStateMess.Text = Resources.lblArcStateMessOK;
                lblArcStateMess.Visible = true;
                archiveButton.Visible = false;
                ExecuteSetupScript(1);
            }
            else
            {
                // With no setup table, the outcome depends on the archive mode. The collect modes
                // with archiveEnabled show archiveButton and run no script here. Without
                // archiveEnabled they run script 0. Any other mode runs script -1.
                if (Param.ArcManagement == Enums.ArchiveManagement.PlainCollect ||
                           Param.ArcManagement == Enums.ArchiveManagement.EncryCollect)
                {
                    if (archiveEnabled == true)
                    {
                        lblArcStateMess.Visible = false;
                        archiveButton.Visible = true;
                    }
                    else
                    {
                        lblArcStateMess.Text = Resources.lblArcStateMessNA;
                        lblArcStateMess.Visible = true;
                        archiveButton.Visible = false;
                        ExecuteSetupScript(0);
                    }
                }
                else
                {
                    lblArcStateMess.Visible = false;
                    archiveButton.Visible = false;
                    ExecuteSetupScript(-1);
                }
            }
            // Retry ends up disabled in every case, including the invalid-directory state where it
            // was just made visible.
            buttonCheckPathRetry.Enabled = false;
        }
        #endregion

        #region Procedure ValidateConnectionPage                                              */
        /// <summary>
        /// Validating handler for the connection page; setting e.Cancel keeps the wizard on the
        /// page.
        /// </summary>
        private void ValidateConnectionPage(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Without custom login the default credentials are used. Otherwise both fields must be
            // non-empty, and focus moves to the first empty one.
            if (!checkBoxCustomLogin.Checked)
            {
                loginName  = DefaultUserId;
                password  = DefaultPassword;
            }
            else
            {
                if (textBoxLogin.Text == null || textBoxLogin.Text.Length < 1 )
                {
                    textBoxLogin.Focus();
                    e.Cancel = true;
                    return;
                }
                if (maskedTextBoxValue.Text == null || maskedTextBoxValue.Text.Length < 1)
                {
                    maskedTextBoxValue.Focus();
                    e.Cancel = true;
                    return;
                }

                loginName = textBoxLogin.Text;
                password = maskedTextBoxValue.Text;
            }

            // Check Access To Database
            if (!isCheckingLogin && !allowSkip)
            {
                // Normally ValidateBeforeClose decides whether to cancel. When isCheckingLogin or
                // allowSkip is set, ValidateServer(false) is used instead.
                ValidateBeforeClose(e);
            }
            else if (!ValidateServer(false))
            {
                e.Cancel = true;
                return;
            }

            // Both branches meet here; a cancelled page must stop before any credentials are
            // persisted.
            if (e.Cancel)
                return;

            // The certificate is created first. The credentials are then encrypted into the root
            // parameters, written, and the cached root parameters cleared, in that order.
            CreateEncryptionCertificate();

            Variables.RootParameters.NewEncrypt(loginName, password);
            Variables.RootParameters.Write(true);
            Variables.ClearRootParameters();

            if (isCheckingLogin || allowSkip)
            {
                // In check or skip mode the change is cancelled even after success, so the
                // credentials are saved without leaving the connection page.
                SetupWizard.SelectedPage = connectionPage;
                e.Cancel = true;
            }
        }
        #endregion

        #region Internal Procedure OnWizardPageChanging                                              */
        private void OnWizardPageChanging(object sender, WizardCancelPageChangeEventArgs e)
        {
            // Non-default credentials are shown as a custom login, with the current loginName and
            // password loaded into the fields before their enabled state is refreshed.
            if (!HasDefaultCredentials())
            {
                checkBoxCustomLogin.Checked = true;
                textBoxLogin.Text = loginName;
                maskedTextBoxValue.Text = password;
            }

            UpdateCredentialsEnabled();
        }
        #endregion

        #region Procedure OnLoginToggled, ...                                              */

        #region UpdateCredentialsEnabled()
        private void UpdateCredentialsEnabled()
        {
            // Both fields follow checkBoxDefaultLogin, whose CheckedChanged calls this. It and
            // checkBoxCustomLogin are radio buttons of one page, so this is the same as following
            // checkBoxCustomLogin, which the rest of this class reads.
            textBoxLogin.Enabled = !checkBoxDefaultLogin.Checked;
            maskedTextBoxValue.Enabled = !checkBoxDefaultLogin.Checked;
        }
        #endregion

        private void OnTogglePasswordVisibility(object sender, EventArgs e)
        {
            // Flips the masking and picks the button symbol to match the new masking state.
            maskedTextBoxValue.UseSystemPasswordChar = !maskedTextBoxValue.UseSystemPasswordChar;
            maskedTextBoxValue.ButtonCustom.Symbol = maskedTextBoxValue.UseSystemPasswordChar ? "Xf099;" : "Xf070;";
        }

        private void OnLoginToggled(object sender, EventArgs e)
        {
            UpdateCredentialsEnabled();
        }
        #endregion

        #region From Layout : New database name
        /// <summary>
        /// Accepts a name only if it is a single path segment. For example, "a\b" combines to a
        /// FileInfo whose Name is "b", which differs from the text, so it is rejected like names
        /// that make path parsing throw.
        /// </summary>
        private void OnNewDatabaseNameChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(databaseNameBox.Text))
            {
                try
                {
                    if (new FileInfo(Path.Combine(backupPath2, databaseNameBox.Text)).Name != databaseNameBox.Text)
                        throw new ArgumentException();
                }
                catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException || ex is PathTooLongException)
                {
                    // A rejected name sets Next to True, disables the archive option and hides its
                    // label.
                    connectionPage.NextButtonEnabled = eWizardButtonState.True;
                    cbNewWithArchive.Enabled = false;
                    lblNewDB0103.Visible = false;
                    return;
                }

                connectionPage.NextButtonEnabled = eWizardButtonState.Auto;
                cbNewWithArchive.Enabled = true;
                lblNewDB0103.Visible = true;
            }
            else
            {
                connectionPage.NextButtonEnabled = eWizardButtonState.True;
                cbNewWithArchive.Enabled = false;
                lblNewDB0103.Visible = false;
            }
        }
        #endregion

        #region Procedure ValidateNewDatabasePage
        void ValidateNewDatabasePage(object sender, CancelEventArgs e)
        {
            // The log records the trimmed database name and the server before any check runs.
            Log.WriteLog(Enums.LogEventType.Sender, String.Format(Res.testDBConMess0, databaseNameBox.Text.Trim(), serverName), Res.testDBConTitle0, "");

            // Connects before the names are checked, since both checks below go to the server.
            ConnectToServer();

            // The main name is checked with false and the archive name with true. A failure clears
            // the name box, shows a message and cancels the page change.
            if (ValidateDatabaseName(false) == false)
            {
                Log.WriteLog(Enums.LogEventType.Warning, String.Format(Res.msgNotFullDbName, databaseNameBox.Text.Trim(), serverName), Res.testDBConTitle0, "");
                MessageBox.Show(Resources.errNewDB05, Resources.errNewDB04,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                databaseNameBox.Text = "";
                e.Cancel = true;
            }

            // see also whether the name of the archive database is available
            if (cbNewWithArchive.Checked.Equals(true))
            {
                if (ValidateDatabaseName(true) == false)
                {
                    // The archive database name is logged as "arc" followed by the trimmed
                    // database name.
                    Log.WriteLog(Enums.LogEventType.Warning, String.Format(Res.testDBConMess1p2Plus, "arc" + databaseNameBox.Text.Trim(), serverName), Res.testDBConTitle0, "");
                    MessageBox.Show(Resources.errNewDB12, Resources.errNewDB04,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    databaseNameBox.Text = "";
                    e.Cancel = true;
                }
            }

            // Set from the archive checkbox whether or not the page change was cancelled above.
            isDatabaseSelected = cbNewWithArchive.Checked;

            // Check if ALT is pressed
            if ((ModifierKeys & Keys.Alt) > 0)
            {
                // Holding Alt while the page validates sets finishRequested; any other validation
                // resets it to false.
                Log.WriteLog(Enums.LogEventType.Warning, Res.wNewDBJonDisplayDropDatabaseMessageTitle, Res.testDBConTitle0, "");
                finishRequested = true;
            }
            else
            {
                finishRequested = false;
            }
        }
        #endregion
    }
}
