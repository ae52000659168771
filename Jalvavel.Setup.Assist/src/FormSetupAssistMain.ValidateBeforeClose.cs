/*
 * This partial form class handles a setup wizard's database steps. It checks the chosen server and
 * database before leaving the connection page, and it makes sure a certificate and a login mapped
 * to it exist in the server's master database. It also tests a server connection and stores an
 * install data path in a settings table. Server, database, login and password travel through the
 * serverName, databaseName, loginName and password fields, which the later methods read to build
 * either SMO or SqlClient connections. ValidateBeforeClose writes the server and database fields
 * only when TestConnection reports success. The path page saves its path through SaveInstallPath
 * and then rebuilds itself with UpdateCheckPathPage.
 */
namespace Jalvavel.Setup.Assist
{
    public partial class FormSetupAssistMain : ValvoNia.UI.SpOffice2007Form
    {
        /// <summary>
        /// Any result from TestConnection other than 0 sets e.Cancel, so the wizard stays on the
        /// page and shows a message. Codes -2, -3 and -4 each have their own resource message. The
        /// values -1, -5 or any other unlisted code all share the generic errCheckDB02 message.
        /// </summary>
        private void ValidateBeforeClose(System.ComponentModel.CancelEventArgs e)
        {
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, @"SetupWizard_WizardPageChanging [BEGIN]", @"VIBWizardPage.WizardPageChanging");
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, string.Format(@"SelectedServerName={0};SelectedDBName={1};UserName={2};Password={3}", dbChooser.ServerName.Trim(), dbChooser.DatabaseName.Trim(), @"********", @"********"), @"VIBWizardPage.WizardPageChanging");
            // Server and database names are trimmed here and again when saved in case 0, so the
            // tested names and the stored names are the same strings. Login and password come from
            // the form's fields, not from the chooser.
            int action = TestConnection(dbChooser.ServerName.Trim(), dbChooser.DatabaseName.Trim(), loginName, password);
            switch (action)
            {
                case 0:
                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, @"Begin save DBInformation", @"VIBWizardPage.WizardPageChanging");
                    serverName = dbChooser.ServerName.Trim();
                    databaseName = dbChooser.DatabaseName.Trim();
                    // archiveEnabled follows the chooser's IsLocalDB flag, recorded only on a
                    // successful test.
                    archiveEnabled = dbChooser.IsLocalDB;

                    // RootParameters gets the server name, the database name and the encrypted
                    // credentials before Write(true) runs, so that call sees all three updated
                    // values together.
                    ValvoNia.Base.Variables.RootParameters.ServerName = serverName;
                    ValvoNia.Base.Variables.RootParameters.DatabaseName = databaseName;
                    ValvoNia.Base.Variables.RootParameters.NewEncrypt(loginName, password);
                    ValvoNia.Base.Variables.RootParameters.Write(true);
                    break;
                case -2:
                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, @"WizardPageConnection_Commit: Error Checkbit", @"VIBWizardPage.WizardPageChanging");
                    e.Cancel = true;
                    System.Windows.Forms.MessageBox.Show(Jalvavel.Setup.Assist.Properties.Resources.errCheckDB03, Jalvavel.Setup.Assist.Properties.Resources.errCheckDB01, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    break;
                case -3:
                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, @"WizardPageConnection_Commit: Error FlagMater", @"VIBWizardPage.WizardPageChanging");
                    e.Cancel = true;
                    System.Windows.Forms.MessageBox.Show(Jalvavel.Setup.Assist.Properties.Resources.errCheckDB04, Jalvavel.Setup.Assist.Properties.Resources.errCheckDB01, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    break;
                case -4:
                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, @"WizardPageConnection_Commit: Error EDBExist", @"VIBWizardPage.WizardPageChanging");
                    e.Cancel = true;
                    System.Windows.Forms.MessageBox.Show(Jalvavel.Setup.Assist.Properties.Resources.errCheckDB05, Jalvavel.Setup.Assist.Properties.Resources.errCheckDB01, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    break;
                case -1:
                // Case -1 shares this branch with every code that has no case of its own.
                default:
                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, @"WizardPageConnection_Commit: Error EDBExist", @"VIBWizardPage.WizardPageChanging");
                    e.Cancel = true;
                    System.Windows.Forms.MessageBox.Show(Jalvavel.Setup.Assist.Properties.Resources.errCheckDB02, Jalvavel.Setup.Assist.Properties.Resources.errCheckDB01, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// This method logs in to serverName with SQL authentication and looks in master for a
        /// certificate named jalviroCertificate. If the certificate is present, it only connects
        /// and disconnects. If it is missing and the first row of GetServerList reports
        /// DataRootPath as c:\programdata, it writes the embedded certificate to a temporary file
        /// and creates the certificate from it. It then creates the certificate-mapped login
        /// spowerlogin, grants it UnsafeAssembly and deletes the file. A null or empty server list
        /// does nothing and shows no message. Any exception resets the cursor, disconnects, shows
        /// the message and clears the chooser's database name.
        /// </summary>
        private void CreateEncryptionCertificate()
        {
            try
            {
                SetupWizard.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                serverConnection = new Microsoft.SqlServer.Management.Common.ServerConnection(serverName);
                serverConnection.LoginSecure = false;
                serverConnection.Login = loginName;
                serverConnection.Password = password;
                smoServer = new Microsoft.SqlServer.Management.Smo.Server(serverConnection);
                // Refresh makes SMO actually contact the server, so wrong credentials or an
                // unreachable server throw here and are reported by the catch block.
                smoServer.Refresh();

                Microsoft.SqlServer.Management.Smo.Database spvDB = new Microsoft.SqlServer.Management.Smo.Database(smoServer, @"MASTER");
                spvDB.Refresh();

                Microsoft.SqlServer.Management.Smo.CertificateCollection spmCertificate = spvDB.Certificates;

                // The check is by certificate name only. The login creation and the grant run only
                // together with creating the certificate, so a second run against a server that
                // already has the certificate changes nothing.
                if (!spmCertificate.Contains(@"jalviroCertificate"))
                {
                    System.Data.DataTable spvServer = ValvoNia.UI.DBChooserControl.GetServerList(serverName);
                    if (spvServer != null && spvServer.Rows.Count > 0)
                    {
                        ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, string.Format(@"Create certificate with server {0}", serverName), @"VIBWizardPage.ConfirmServerCertificate");
                        // The value is trimmed and lowercased before the comparison. So "
                        // C:\ProgramData " matches, while "D:\SQLData" goes to the else branch and
                        // shows errCheckCertificate02.
                        if (spvServer.Rows[0]["DataRootPath"].ToString().Trim().ToLower() == @"c:\programdata")
                        {
                            string spvCertificateFileName = ValvoNia.Base.Tools.StringFunctions.AddSlashToDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments)) + @"jalviroCertificate.cer";

                            // FileMode.Create overwrites any earlier file at that path.
                            // GetManifestResourceStream returns null when no resource has that
                            // name, and CopyTo then throws, which lands in the catch block.
                            using (System.IO.Stream spvCertificate = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(@"Sp.Setup.Assist.jalviroCertificate.cer"))
                                using (System.IO.FileStream spvFileStream = new System.IO.FileStream(spvCertificateFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                                    spvCertificate.CopyTo(spvFileStream);

                            Microsoft.SqlServer.Management.Smo.Certificate spvCertificateSMO = new Microsoft.SqlServer.Management.Smo.Certificate(spvDB, @"jalviroCertificate");
                            // Creating the certificate from a file needs the file already written
                            // to disk, which is why the resource is copied out first.
                            spvCertificateSMO.Create(spvCertificateFileName, Microsoft.SqlServer.Management.Smo.CertificateSourceType.File);

                            Microsoft.SqlServer.Management.Smo.Login spvLogin = new Microsoft.SqlServer.Management.Smo.Login(smoServer, @"spowerlogin");
                            spvLogin.LoginType = Microsoft.SqlServer.Management.Smo.LoginType.Certificate;
                            // The login is bound to the certificate by its name, so the
                            // certificate has to be created before this login.
                            spvLogin.Certificate = spvCertificateSMO.Name;
                            spvLogin.Create();

                            Microsoft.SqlServer.Management.Smo.ServerPermissionSet spvPermission = new Microsoft.SqlServer.Management.Smo.ServerPermissionSet(Microsoft.SqlServer.Management.Smo.ServerPermission.UnsafeAssembly);
                            // The grant names the login as a string, so it only works after
                            // spvLogin.Create has succeeded.
                            smoServer.Grant(spvPermission, @"spowerlogin");

                            // The file is deleted only after every step above succeeds. If an
                            // earlier step throws, the file stays in the common documents folder.
                            System.IO.File.Delete(spvCertificateFileName);
                        }
                        else
                        {
                            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, string.Format(@"Error check, create jalviro user and certificate. Reselect path of {0} again.", serverName), @"VIBWizardPage.ConfirmServerCertificate");
                            SetupWizard.Cursor = System.Windows.Forms.Cursors.Arrow;

                            System.Windows.Forms.MessageBox.Show(Jalvavel.Setup.Assist.Properties.Resources.errCheckCertificate02, Jalvavel.Setup.Assist.Properties.Resources.errCheckCertificate01, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }
                }
                // The cursor is reset and the connection closed on every path that does not throw,
                // including when the certificate already existed.
                SetupWizard.Cursor = System.Windows.Forms.Cursors.Arrow;

                smoServer.ConnectionContext.Disconnect();
            }
            catch (System.Exception spvError)
            {
                SetupWizard.Cursor = System.Windows.Forms.Cursors.Arrow;
                // The null check covers the case where the exception came from constructing the
                // connection itself.
                if (serverConnection != null)
                    serverConnection.Disconnect();

                string spvMessage = spvError.Message;
                ValvoNia.Base.Log.WriteLog(spvError, string.Format(@"Error check, create jalviro user and certificate. Reselect path of {0} again.", serverName), @"VIBWizardPage.ConfirmServerCertificate", false);
                // When the exception has an inner exception, its message goes on a new line, so
                // the dialog shows both levels of the error.
                if (spvError.InnerException != null)
                    spvMessage = spvMessage + System.Environment.NewLine + spvError.InnerException.Message;

                System.Windows.Forms.MessageBox.Show(spvMessage, Jalvavel.Setup.Assist.Properties.Resources.errCheckCertificate01, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                // Clearing the database name makes the user choose the database again before
                // retrying.
                dbChooser.DatabaseName = @"";
            }
        }

        /// <summary>
        /// This handler never sets e.Cancel. It only logs and rebuilds the check-path page, so the
        /// page change always goes ahead.
        /// </summary>
        private void HandleBeforePageChange(object sender, DevComponents.DotNetBar.WizardCancelPageChangeEventArgs e)
        {
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, @"WizardPageDBSetting_Display [BEGIN]", @"WizardPageDBSetting_Display");

            UpdateCheckPathPage();
        }

        /// <summary>
        /// The save step runs only when buttonCheckPathRetry is enabled, which EnableContinueButton
        /// sets. Answering No skips the database update. In both cases the page is rebuilt
        /// afterwards, inside SuspendLayout and ResumeLayout so the layout is recalculated once
        /// instead of after each control change.
        /// </summary>
        private void ValidatePathPage(object sender, System.EventArgs e)
        {
            if (buttonCheckPathRetry.Enabled)
            {
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, @"WizardPageFolder_CommitStep - [BEGIN]", @"VIBWizardPage.WizardPageFolder_CommitStep");

                if (System.Windows.Forms.MessageBox.Show(Jalvavel.Setup.Assist.Properties.Resources.changePathMess02, Jalvavel.Setup.Assist.Properties.Resources.changePathMess01, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The raw text of pathBox is sent as it is. IsValidDirectory is not called on
                    // this path.
                    string spvSendPath = pathBox.Text;

                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, string.Format(@"WizardPageFolder_CommitStep - Path={0}", spvSendPath), @"VIBWizardPage.WizardPageFolder_CommitStep");

                    SaveInstallPath(spvSendPath);

                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, @"Set path finished", @"VIBWizardPage.WizardPageFolder_CommitStep");
                }
                else
                {
                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, @"Set path faile", @"VIBWizardPage.WizardPageFolder_CommitStep");
                }
            }

            pageCheckPath.SuspendLayout();
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, @"WizardPageFolder_CommitStep - [END]", @"VIBWizardPage.WizardPageFolder_CommitStep");
            UpdateCheckPathPage();
            pageCheckPath.ResumeLayout();
        }

        private void BrowseForFolder(object sender, System.EventArgs e)
        {
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, @"setupWizardPageFolder_Browse_Begin - [BEGIN]", @"VIBWizardPage.setupWizardPageFolder_Browse_Begin");

            System.Windows.Forms.DialogResult spvResult;
            // Starting the dialog at the current text lets the user browse from the path already
            // typed. pathBox changes only on OK, so Cancel keeps what was typed.
            folderBrowser.SelectedPath = pathBox.Text;

            spvResult = folderBrowser.ShowDialog();

            if (spvResult == System.Windows.Forms.DialogResult.OK)
                pathBox.Text = folderBrowser.SelectedPath;
        }

        /// <summary>
        /// Whatever event is wired here only ever sets the button to enabled. That flag is what
        /// ValidatePathPage reads to decide whether to save the path.
        /// </summary>
        private void EnableContinueButton(object sender, System.EventArgs e)
        {
            buttonCheckPathRetry.Enabled = true;
        }

        private void ConnectToServer(object sender, System.EventArgs e)
        {
            // Resetting the field first means the catch block cannot disconnect a connection left
            // over from an earlier call when the constructor below throws.
            serverConnection = null;

            try
            {
                serverConnection = new Microsoft.SqlServer.Management.Common.ServerConnection(serverName);
                serverConnection.LoginSecure = false;
                serverConnection.Login = loginName;
                serverConnection.Password = password;
                smoServer = new Microsoft.SqlServer.Management.Smo.Server(serverConnection);
                // Refresh makes SMO reach the server, so bad credentials or an unreachable server
                // throw here before the wizard moves on; the catch below reports that exception.
                smoServer.Refresh();
                smoServer.ConnectionContext.Disconnect();

                // The wizard moves to the completion page only after a successful refresh and
                // disconnect. On failure it stays where it is.
                SetupWizard.SelectedPage = completionPage;
            }
            catch (System.Exception spvError)
            {
                if (serverConnection != null)
                    serverConnection.Disconnect();
                ValvoNia.Base.Log.WriteLog(spvError, string.Format(@"Error check, Can't connect to {0}", serverName), @"cmdConnect_Click", false);
                System.Windows.Forms.MessageBox.Show(spvError.Message, Jalvavel.Setup.Assist.Properties.Resources.errCheckDB01, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The method opens a SqlClient connection to databaseName with SQL authentication and
        /// reads the instance's default data path. Null fields become empty strings, so the builder
        /// always receives a string. Any failure, including a failed Open, is logged and gives an
        /// empty string.
        /// </summary>
        private string QueryScalarString()
        {
            string spvProgramdata = string.Empty;
            System.Data.SqlClient.SqlConnectionStringBuilder spvBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();
            spvBuilder.DataSource = serverName ?? string.Empty;
            spvBuilder.UserID = loginName ?? string.Empty;
            spvBuilder.Password = password ?? string.Empty;
            spvBuilder.InitialCatalog = databaseName ?? string.Empty;
            System.Data.SqlClient.SqlConnection spvConnection = new System.Data.SqlClient.SqlConnection(spvBuilder.ConnectionString);

            try
            {
                spvConnection.Open();
                System.Data.SqlClient.SqlCommand spvCommand = new System.Data.SqlClient.SqlCommand(@"SELECT SERVERPROPERTY('InstanceDefaultDataPath');", spvConnection);
                // When SERVERPROPERTY returns NULL, ExecuteScalar yields DBNull, whose ToString is
                // empty. So the caller gets an empty string in that case too.
                spvProgramdata = spvCommand.ExecuteScalar().ToString().Trim();
                spvConnection.Close();
            }
            catch (System.Exception spvError)
            {
                ValvoNia.Base.Log.WriteLog(spvError, string.Format(@"Error check, Can't connect to {0}\{1} with User=spowerlogin; Password=XYZ;", dbChooser.ServerName.Trim(), dbChooser.DatabaseName.Trim(), @"spowerlogin", @"spowerlogin"), @"cmdConnect_Click", false);
                spvConnection.Close();
                spvProgramdata = string.Empty;
            }

            return spvProgramdata;
        }

        /// <summary>
        /// The target catalog is databaseName with "P" appended, so "Sales" connects to "SalesP". A
        /// null databaseName gives just "P". The method returns true only when the UPDATE changed
        /// at least one row. A missing DataRootPath row gives 0 and returns false, and an exception
        /// also returns false.
        /// </summary>
        private bool SaveInstallPath(string value)
        {
            System.Data.SqlClient.SqlConnectionStringBuilder spvBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();
            spvBuilder.DataSource = serverName ?? string.Empty;
            spvBuilder.UserID = loginName ?? string.Empty;
            spvBuilder.Password = password ?? string.Empty;
            spvBuilder.InitialCatalog = databaseName + @"P";
            System.Data.SqlClient.SqlConnection spvConnection = new System.Data.SqlClient.SqlConnection(spvBuilder.ConnectionString);
            int spvCount = 0;
            try
            {
                spvConnection.Open();

                System.Data.SqlClient.SqlCommand spvCommand = new System.Data.SqlClient.SqlCommand(@"UPDATE DefaultValue SET SettingValue=@SettingValue WHERE SettingCode='DataRootPath';", spvConnection);
                // The path is passed as an NVarChar(250) parameter rather than built into the SQL
                // text.
                spvCommand.Parameters.Add(@"@SettingValue", System.Data.SqlDbType.NVarChar, 250).Value = value;
                spvCount = spvCommand.ExecuteNonQuery();
                spvConnection.Close();
            }
            catch (System.Exception spvError)
            {
                ValvoNia.Base.Log.WriteLog(spvError, string.Format(@"Error check, Can't connect to {0}\{1} with User=spowerlogin; Password=XYZ;", dbChooser.ServerName.Trim(), dbChooser.DatabaseName.Trim(), @"spowerlogin", @"spowerlogin"), @"WizardPageFolder_CommitStep", false);
                spvConnection.Close();
                spvCount = 0;
            }

            return spvCount > 0 ? true : false;
        }

        /// <summary>
        /// The method returns false for null or empty input and for a directory that does not
        /// exist. A trailing backslash is added before the check, so "C:\Data" is tested as
        /// "C:\Data\" and a path already ending in "\" is left as it is.
        /// </summary>
        private bool IsValidDirectory(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;

            if (value[value.Length - 1] != '\\')
                value = value + @"\";

            if (new System.IO.DirectoryInfo(value).Exists == false)
            {
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, string.Format(@"Error Folder_Step_Commit:{0} - Not exist", value), @"VIBWizardPage.WizardPageFolder_CommitStep");
                return false;
            }

            return true;
        }
    }
}
