/*
 * Drives a setup wizard that locates a SQL Server instance, checks or prepares the login the
 * application will use, and keeps the connection settings in Variables.RootParameters. The
 * constructor localizes every page from resources, configures file logging and stores the
 * restriction flags. On each page change, OnPageChanging loads server, database and credentials
 * from RootParameters, or writes them back when leaving completionPage, and hands them to
 * dbChooser. The login check boxes call ValidateServer in check-only mode, while its full mode
 * connects through SMO with Windows authentication, enables CLR, may create the default SQL login
 * and then verifies the SQL credentials. TestConnection separately turns a SqlClient connection
 * attempt into an integer status code.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Jalvavel.Update;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Log = ValvoNia.Base.Log;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Setup.Assist
{
    public partial class FormSetupAssistMain : SpOffice2007Form
    {
        #region Variables_Privées

        /// <summary>
        /// Working copies of the connection settings. OnPageChanging refills them from
        /// Variables.RootParameters, and after any page change a blank or whitespace-only login or
        /// password has already been replaced by DefaultUserId or DefaultPassword.
        /// </summary>
        private string loginName = "";
        private string databaseName = "";
        /// <summary>
        /// These SMO objects are used only inside the full mode of ValidateServer: first for a
        /// Windows-authenticated connection, then for one built from loginName and password.
        /// </summary>
        private Server smoServer;
        private ServerConnection serverConnection;
        private string serverName = "";
        private string archivePath = "";
        private string password = "";
        private bool finishRequested;
        private bool isDatabaseSelected;
        /// <summary>
        /// Flags passed to the constructor. OnPageChanging tests the DatabaseMustPreExist bit to
        /// decide whether dbChooser may offer creating a new database.
        /// </summary>
        private WizardRestrictions restrictions;
        private string backupFilePath;
        private Restore restoreCommand = new Restore();
        private DataTable fileListTable;
        private DataRow[] fileListRows;
        private string backupPath2 = "";
        private string logFolderPath = "";
        private int currentStep;
        /// <summary>
        /// Set by the login check box handlers and cleared again in OnFormClosing.
        /// </summary>
        private bool isCheckingLogin;
        private bool allowSkip;
        private IContainer components;
        private bool archiveEnabled;
        private string archiveFile = string.Empty;

        #endregion Variables_Privées

        #region Composants

        private WizardPage pageWelcome;
        internal Wizard SetupWizard;
        internal Label lblWelcome01;
        internal Label lblWelcome02;
        internal Label lblWelcome03;
        private WizardPage pageCheckReg;
        private LabelX labelCheckReg01;
        private LabelX labelCheckRegDatabase;
        private LabelX labelCheckRegServer;
        private WizardPage pageCheckPath;
        private ButtonX buttonCheckPathRetry;
        private LabelX checkPathStatus;
        internal Label lblCheckReg03;
        internal Label lblCheckPath03;
        private PictureBox pictureWarning;
        private WizardPage connectionPage;
        internal Label lblNewDB0103;
        private LabelX labelNewDb0101;
        private WizardPage completionPage;
        private TextBoxX databaseNameBox;
        private LabelX labelNewDb0201Pending;
        private ProgressBarX progressBar;
        internal Label lblNewDB0203;
        internal Label lblNewDB0202;
        private WizardPage pageArchiveOptions;
        private OpenFileDialog databaseFileDialog;
        /// <summary>
        /// Supplies the server name that ValidateServer reads, and receives the credentials and
        /// initial values in OnPageChanging. Its DatabaseName is cleared when validation cannot
        /// find the instance or throws.
        /// </summary>
        private DBChooserControl dbChooser;
        private FolderBrowserDialog folderBrowser;
        internal CheckBoxX cbNewWithArchive;
        private ButtonX archiveButton;
        private TextBoxX pathBox;
        internal Label lblArcStateMess;
        private WizardPage pageCheckLogins;
        private CheckBoxX checkBoxCustomLogin;
        private CheckBoxX checkBoxDefaultLogin;
        private TextBoxX textBoxLogin;
        private LabelX labelPassword;
        private LabelX labelLogin;
        private SpVersionDB versionDb;
        private OpenFileDialog backupFileDialog;
        private MaskedTextBoxAdv maskedTextBoxValue;
        private StyleManager styleManager;

        #endregion Composants

        #region Fonctions_Evènementielles

        /// <summary>
        /// Clears both login-check flags so no check state outlives the dialog. The close itself is
        /// not cancelled here.
        /// </summary>
        private void OnFormClosing(object sender, CancelEventArgs e)
        {
            isCheckingLogin = false;
            allowSkip = false;
        }

        /// <summary>
        /// Records that the SQL-login option was chosen, then runs check-only validation, which
        /// confirms the instance is listed and not clustered before showing pageCheckLogins.
        /// </summary>
        private void OnSqlLoginChecked(object sender, EventArgs e)
        {
            isCheckingLogin = true;
            ValidateServer(true);
        }

        /// <summary>
        /// Sets allowSkip rather than isCheckingLogin, then runs the same check-only validation as
        /// the SQL-login option.
        /// </summary>
        private void OnWindowsLoginChecked(object sender, EventArgs e)
        {
            allowSkip = true;
            ValidateServer(true);
        }

        #endregion Fonctions_Evènementielles

        #region Constructeur

        public FormSetupAssistMain(WizardRestrictions startParams)
        {
            InitializeComponent();
            // Only an exact fr-FR current culture selects French; any other culture, fr-CA
            // included, falls back to the culture named en-EN. The culture is assigned before the
            // first resource string is read, because the generated resource accessors look strings
            // up in that culture.
            if (System.Globalization.CultureInfo.CurrentCulture.Name == "fr-FR")
            {
                Jalvavel.Setup.Assist.Properties.Resources.Culture = new System.Globalization.CultureInfo("fr-FR");
            }
            else
            {

                Jalvavel.Setup.Assist.Properties.Resources.Culture = new System.Globalization.CultureInfo("en-EN");

            }

            Text = Jalvavel.Setup.Assist.Properties.Resources.FormTitle;

            ///<summary>/Gestion des ressources - Multilangues</summary>
            lblWelcome02.Text = Jalvavel.Setup.Assist.Properties.Resources.lblWelcome02;

            lblWelcome03.Text = Jalvavel.Setup.Assist.Properties.Resources.ClickNextToContinue;
            SetupWizard.BackButtonText = Jalvavel.Setup.Assist.Properties.Resources.BackBT;
            SetupWizard.CancelButtonText = Jalvavel.Setup.Assist.Properties.Resources.CancelBT;
            SetupWizard.FinishButtonText = Jalvavel.Setup.Assist.Properties.Resources.FinishBT;
            SetupWizard.HelpButtonText = Jalvavel.Setup.Assist.Properties.Resources.HelpBT;
            SetupWizard.NextButtonText = Jalvavel.Setup.Assist.Properties.Resources.NextBT;
            lblWelcome01.Text = Jalvavel.Setup.Assist.Properties.Resources.lblWelcome01;

            lblCheckReg03.Text = Jalvavel.Setup.Assist.Properties.Resources.ClickNextToContinue;

            lblNewDB0103.Text = Jalvavel.Setup.Assist.Properties.Resources.ClickNextToContinue;
            // The continue hints on the connection and completion pages start hidden.
            lblNewDB0103.Visible = false;
            labelNewDb0201Pending.Text = Jalvavel.Setup.Assist.Properties.Resources.lblNewDB0201Pending;

            lblNewDB0203.Text = Jalvavel.Setup.Assist.Properties.Resources.ClickNextToContinue;
            lblNewDB0203.Visible = false;
            cbNewWithArchive.Text = Jalvavel.Setup.Assist.Properties.Resources.cbNewWithArchive;
            // The archive option is offered only when Param.ArcManagement equals 0.
            cbNewWithArchive.Visible = (Param.ArcManagement == 0);

            pageCheckReg.PageTitle = Jalvavel.Setup.Assist.Properties.Resources.CheckRegPT;
            pageCheckReg.PageDescription = Jalvavel.Setup.Assist.Properties.Resources.CheckRegPD;

            labelCheckRegServer.Text = Jalvavel.Setup.Assist.Properties.Resources.lblCheckRegServerName;

            labelCheckRegDatabase.Text = Jalvavel.Setup.Assist.Properties.Resources.lblCheckRegDatabaseName;

            labelCheckReg01.Text = Jalvavel.Setup.Assist.Properties.Resources.lblCheckReg01;

            pageCheckPath.PageTitle = Jalvavel.Setup.Assist.Properties.Resources.CheckPathPT;
            pageCheckPath.PageDescription = Jalvavel.Setup.Assist.Properties.Resources.CheckPathPD;
            buttonCheckPathRetry.Text = Jalvavel.Setup.Assist.Properties.Resources.btnCheckPathRetry;
            pathBox.ButtonCustom.Tooltip = Jalvavel.Setup.Assist.Properties.Resources.btnCheckPathChange;
            archiveButton.Text = Jalvavel.Setup.Assist.Properties.Resources.btnDeployArchOnExistingDb;

            connectionPage.PageTitle = Jalvavel.Setup.Assist.Properties.Resources.NewDBPage01PT;
            labelNewDb0101.Text = Jalvavel.Setup.Assist.Properties.Resources.lblNewDB0101;

            completionPage.PageTitle = Jalvavel.Setup.Assist.Properties.Resources.NewDBPage02PT;

            databaseNameBox.WatermarkText = Jalvavel.Setup.Assist.Properties.Resources.tbNewDBName;

            labelPassword.Text = Jalvavel.Setup.Assist.Properties.Resources.lblPassword;

            checkBoxCustomLogin.Text = Jalvavel.Setup.Assist.Properties.Resources.chbCustomLogin;
            labelLogin.Text = Jalvavel.Setup.Assist.Properties.Resources.lblLogin;

            pageCheckLogins.PageTitle = Jalvavel.Setup.Assist.Properties.Resources.CheckLoginsPage;
            checkBoxDefaultLogin.Text = Jalvavel.Setup.Assist.Properties.Resources.chbDefaultLogin;

            // --- Lance les LOGS
            Variables.LocalSettings = new LocalSettings();
            // Logging settings are fixed before the session starts: debug level, output to a file,
            // and MaxLogFileSize set to 0.
            Variables.LocalSettings.GlobalOptions.MaxLogFileSize = 0;
            Variables.LocalSettings.GlobalOptions.LogLevel = LogLevel.Debug;
            Variables.LocalSettings.GlobalOptions.WriteInLogFile = true;
            Variables.sNameFormActive = "";

            /// <summary>Attribution du mode de démarage de l assistant via le paramètre startParams</summary>
            Log.StartSession(LogTarget.File, "", "");

            // OnPageChanging reads this value on every page change.
            restrictions = startParams;
        }

        #endregion Constructeur

        #region Fonctions_Evènementielles

        /// <summary>
        /// Runs on every page change and syncs the working fields with Variables.RootParameters in
        /// one of two directions. It then normalizes the credentials, saves them encrypted and
        /// reinitializes dbChooser. Example: moving from pageWelcome to pageCheckReg reads the
        /// stored values, while moving away from completionPage writes the current fields back
        /// first.
        /// </summary>
        private void OnPageChanging(object sender, DevComponents.DotNetBar.WizardCancelPageChangeEventArgs e)
        {
            Log.WriteLog(LogEventType.Debug, "wizSetupWizard_CancelButtonClick", "CancelButtonClick", "");

            if (e.OldPage != completionPage)
            {
                // Stored credentials are decrypted only when they are flagged as encrypted, so the
                // four properties read below are plain values.
                if (Variables.RootParameters.Crypted)
                {
                    Variables.RootParameters.NewDecrypt();
                }

                serverName = Variables.RootParameters.ServerName;
                databaseName = Variables.RootParameters.DatabaseName;
                loginName = Variables.RootParameters.UserName;
                password = Variables.RootParameters.UserPassword;

                // The user name and password are written as **** in the log line; only the server
                // and database appear.
                Log.WriteLog(LogEventType.Debug, string.Format("Servername:{0}   Database:{1}    UserName:{2}    userpassword:{3}", serverName, databaseName, "****", "****"), "CancelButtonClick", "");
            }
            else
            {
                // Leaving completionPage reverses the flow. The fields, possibly changed on that
                // page, are pushed back to RootParameters and saved before the normalization
                // below.
                Variables.RootParameters.ServerName = serverName;
                Variables.RootParameters.DatabaseName = databaseName;
                Variables.RootParameters.NewEncrypt(loginName, password);
                Variables.RootParameters.Write(true);
            }

            //empêche une chaine de caractère vide pour le nom et le mot de passe de l'utilisateur dans le paramétrage
            if (loginName.Trim().Length <= 0)
                loginName = DefaultUserId;
            if (password.Trim().Length <= 0)
                password = DefaultPassword;

            // The trim is used only for the blank test, so a non-blank value keeps its spaces.
            // After both substitutions the credentials are encrypted and written again, so a page
            // change never leaves an empty login or password in the stored settings.
            Variables.RootParameters.NewEncrypt(loginName, password);

            Variables.RootParameters.Write(true);
            dbChooser.UserName = loginName;
            dbChooser.PassWord = password;
            // The bitwise AND is zero when DatabaseMustPreExist is absent from restrictions, which
            // allows creating a new database. With the flag set the result is non-zero, and
            // dbChooser offers only existing databases.
            dbChooser.AllowNewDb = ((WizardRestrictions.DatabaseMustPreExist & restrictions) <= 0);
            dbChooser.InitialValues(databaseName, serverName);
        }

        #endregion Fonctions_Evènementielles

        #region Fonctions_Privées

        /// <summary>
        /// Opens a SqlClient connection to master with SQL authentication and returns a status
        /// code. It returns 0 when the server's major version is above 10 and the Users schema
        /// lists SqLlogin, and -4 when the major version is 10 or lower. It returns -2 for error
        /// number 4060, -3 for 18456, and -1 otherwise. user and password authenticate the
        /// connection, while SqLlogin is sent as the Application Name and used as the schema
        /// restriction.
        /// </summary>
        private int TestConnection(string ServerName, string SqLlogin, string user, string password)
        {
            int sqlSrvLevel = -1;

            // The connection attempt may wait up to 300 seconds before failing.
            SqlConnection con = new SqlConnection("Data Source=" + ServerName + ";Initial Catalog=master;Persist Security Info=True;User ID=" + user + @";Password=" + password + ";Application Name=" + SqLlogin + @";Connection Timeout=300");

            try
            {
                con.Open();
                // ServerVersion is a dotted string such as 15.00.2000, which parses to Major 15
                // and passes the test below. 10.50.1600 gives Major 10 and returns -4 without
                // querying users.
                Version ver = new Version(con.ServerVersion);
                if (ver.Major > 10)
                {
                    // vérifie si le compte SqLlogin est actif sur l'instance SQL
                    DataTable dt = con.GetSchema("Users", new string[] { SqLlogin });
                    // An empty table means the name is not listed as a user of master, which
                    // yields -1, the same code as an unrecognized SqlException.
                    if (dt.Rows.Count > 0)
                    {
                        sqlSrvLevel = 0;
                    }
                    else
                    {
                        sqlSrvLevel = -1;
                    }
                }
                else
                {
                    sqlSrvLevel = -4;
                }
                // This Close runs on success. On a SqlException the catch closes the connection
                // before returning.
                con.Close();
            }
            catch (SqlException ex)
            {
                con.Close();
                // Only the error number selects the code; every other SqlException number returns
                // -1. Exception types other than SqlException are not caught here and reach the
                // caller.
                switch (ex.Number)
                {
                    case 4060:
                        return -2;

                    case 18456:
                        return -3;

                    default:
                        return -1;
                }
            }

            return sqlSrvLevel;
        }

        /// <summary>
        /// Returns true when the instance named in dbChooser passes the requested checks, and false
        /// otherwise. Each failure is reported in a message box, and each path after the wait
        /// cursor restores the arrow cursor. With CheckOnly true it only confirms the instance is
        /// listed and not clustered, then moves the wizard to pageCheckLogins. With CheckOnly false
        /// it also configures the server through SMO and verifies the SQL credentials.
        /// </summary>
        private bool ValidateServer(bool CheckOnly)
        {
            bool withRegistry = false;

            serverName = dbChooser.ServerName.Trim();
            Log.WriteLog(LogEventType.Debug, string.Format("SQL select  avec nom d'instance: {0}", serverName), "Opération en cours", "");

            SetupWizard.Cursor = Cursors.WaitCursor;
            try
            {
                DataTable dtbBaseNameList;

                // A null or empty result is treated as an instance that cannot be found, and
                // clears dbChooser.DatabaseName.
                dtbBaseNameList = DBChooserControl.GetServerList(serverName);
                if (dtbBaseNameList != null && dtbBaseNameList.Rows.Count > 0)
                {
                    Log.WriteLog(LogEventType.Debug, string.Format("Instance SQL: {0} présente", serverName), "Opération en cours", "");
                    // Only the first row is examined. Only the text no, in any case and with
                    // surrounding spaces ignored, counts as unclustered; any other value, such as
                    // yes or an empty cell, is reported as a cluster instance.
                    if (dtbBaseNameList.Rows[0]["IsClustered"].ToString().Trim().ToLower() == "no")
                    {
                        if (CheckOnly)
                        {
                            SetupWizard.Cursor = Cursors.Arrow;
                            // Check-only mode returns true without opening any connection.
                            this.SetupWizard.SelectedPage = pageCheckLogins;
                            withRegistry = true;
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.Debug, string.Format("Test de la connexion windows pour mise à jour server name :{0}", serverName), "Opération en cours", "");

                            serverConnection = new ServerConnection(serverName);
                            try
                            {
                                // The first connection uses the current Windows account, which
                                // performs the server-level changes that follow.
                                serverConnection.LoginSecure = true;
                                smoServer = new Server(serverConnection);
                                smoServer.Refresh();
                                Log.WriteLog(LogEventType.Debug, string.Format("Connexion windows accepté pour mise à jour server name :{0}", serverName), "Opération en cours", "");
                            }
                            catch
                            {
                                Log.WriteLog(LogEventType.Debug, string.Format("Connexion windows refusé pour mise à jour server name :{0}", serverName), "Opération en cours", "");
                                // This exception is raised outside the inner try below, so the
                                // outer catch handles it: it shows errNewDB03 with this message
                                // and clears dbChooser.DatabaseName.
                                throw new Exception("Votre compte windows n'as pas les droits suffisants pour réaliser votre opération à cet emplacement.");
                            }

                            try
                            {
                                // CLR integration is switched on only when its configured value is
                                // 0 or less, and Alter applies the change on the server. A failure
                                // is logged and rethrown into the catch below, which shows
                                // errNewDB11 and returns false.
                                if (smoServer.Configuration.IsSqlClrEnabled.ConfigValue <= 0)
                                {
                                    Log.WriteLog(LogEventType.Debug, "IsSqlClrEnabled.ConfigValue=0 pour mise à jour", "Opération en cours", "");
                                    try
                                    {
                                        smoServer.Configuration.IsSqlClrEnabled.ConfigValue = 1;
                                        smoServer.Configuration.Alter();
                                        Log.WriteLog(LogEventType.Debug, "ak.Configuration.IsSqlClrEnabled.ConfigValue=1 pour mise à jour", "Opération en cours", "");
                                    }
                                    catch (Exception e)
                                    {
                                        Log.WriteLog(LogEventType.Error, "Droit insufisant pour mise à jour", "Opération en cours", "");
                                        throw e;
                                    }
                                }
                                else
                                {
                                    Log.WriteLog(LogEventType.Debug, "IsSqlClrEnabled.ConfigValue=1", "Opération en cours", "");
                                }

                                bool isLoginExiste = false;

                                // Only when HasDefaultCredentials returns true is the login list
                                // searched for DefaultUserId, with a case-insensitive comparison.
                                if (HasDefaultCredentials())
                                {
                                    Log.WriteLog(LogEventType.Debug, string.Format("DB {0} déjà présente", serverName), "Opération en cours", "");

                                    foreach (Login logCur in smoServer.Logins)
                                    {
                                        if (logCur.Name.ToUpper() == DefaultUserId.ToUpper())
                                        {
                                            isLoginExiste = true;
                                            break;
                                        }
                                    }

                                    // A missing login is created only when loginName equals
                                    // DefaultUserId with the same case, unlike the
                                    // case-insensitive search above. Any other login name is not
                                    // created here.
                                    if (!isLoginExiste)
                                    {
                                        // on ajoute le login
                                        if (DefaultUserId == loginName)
                                        {
                                            Log.WriteLog(LogEventType.Debug, "Création du login win2000 de connexion", "Opération en cours", "");

                                            // A SQL-authentication login with password policy and
                                            // expiry turned off and master as its default
                                            // database, so DefaultPassword is accepted without
                                            // policy checks.
                                            Login lognbuld = new Login(smoServer, DefaultUserId)
                                            {
                                                LoginType = LoginType.SqlLogin,
                                                PasswordPolicyEnforced = false,
                                                PasswordExpirationEnabled = false,
                                                DefaultDatabase = "Master"
                                            };

                                            // The login must be created before any role can be
                                            // added. Server roles are added here; database-level
                                            // role names are only added when the server lists
                                            // them as server roles.
                                            lognbuld.Create(DefaultPassword);
                                            // dbcreator, sysadmin and setupadmin are added without
                                            // checking that they exist. An error on any of them
                                            // ends in the catch below after the login has already
                                            // been created.
                                            lognbuld.AddToRole("dbcreator");
                                            lognbuld.AddToRole("sysadmin");
                                            if (smoServer.Roles.Contains("db_owner")) lognbuld.AddToRole("db_owner");
                                            lognbuld.AddToRole("setupadmin");

                                            if (smoServer.Roles.Contains("db_accessadmin")) lognbuld.AddToRole("db_accessadmin");
                                            if (smoServer.Roles.Contains("db_backupoperator")) lognbuld.AddToRole("db_backupoperator");
                                            if (smoServer.Roles.Contains("db_datareader")) lognbuld.AddToRole("db_datareader");
                                            if (smoServer.Roles.Contains("db_datawriter")) lognbuld.AddToRole("db_datawriter");
                                        }
                                    }

                                    Log.WriteLog(LogEventType.Debug, string.Format("Connexion false sur {0} déjà présente", serverName), "Opération en cours", "");
                                }
                                else
                                {
                                    Log.WriteLog(LogEventType.Debug, string.Format("DB {0} absente", serverName), "Opération en cours", "");
                                    Log.WriteLog(LogEventType.Debug, string.Format("DB {0} absente", serverName), "Opération en cours", "");
                                }

                                // The Windows session is closed. A second SMO connection is then
                                // opened and refreshed with SQL authentication and the current
                                // loginName and password; a rejected login ends in the catch
                                // below, and the method returns false.
                                smoServer.ConnectionContext.Disconnect();

                                serverConnection = new ServerConnection(serverName);
                                serverConnection.LoginSecure = false;
                                serverConnection.Login = loginName;
                                serverConnection.Password = password;
                                smoServer = new Server(serverConnection);
                                smoServer.Refresh();
                                smoServer.ConnectionContext.Disconnect();
                                SetupWizard.Cursor = Cursors.Arrow;
                                Log.WriteLog(LogEventType.Debug, "", "Opération en cours", "");

                                // Both SMO references are cleared once every check has passed.
                                smoServer = null;
                                serverConnection = null;
                                withRegistry = true;
                            }
                            catch
                            {
                                Log.WriteLog(LogEventType.Error, string.Format("Le compte Windows utilisé n'a pas les droits suffisants sur le serveur {0} pour réaliser cette opération.", serverName), "Opération en cours", "");
                                // serverConnection holds whichever connection was created last,
                                // Windows or SQL, depending on where the failure happened.
                                if (serverConnection != null) serverConnection.Disconnect();
                                SetupWizard.Cursor = Cursors.Arrow;
                                System.Windows.Forms.MessageBox.Show(Jalvavel.Setup.Assist.Properties.Resources.errNewDB11, Jalvavel.Setup.Assist.Properties.Resources.errNewDB08, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                withRegistry = false;
                            }
                        }

                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Error, string.Format("Une instance de cluster est présente sous le nom : {0}", serverName), "Opération en cours", "");
                        SetupWizard.Cursor = Cursors.Arrow;
                        System.Windows.Forms.MessageBox.Show(Jalvavel.Setup.Assist.Properties.Resources.errNewDB02, Jalvavel.Setup.Assist.Properties.Resources.errNewDB01, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        withRegistry = false;
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.Error, string.Format("L'instance {0} n'a pu etre récupérée", serverName), "Opération en cours", "");
                    SetupWizard.Cursor = Cursors.Arrow;
                    System.Windows.Forms.MessageBox.Show(Jalvavel.Setup.Assist.Properties.Resources.errNewDB03, Jalvavel.Setup.Assist.Properties.Resources.errNewDB01, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    dbChooser.DatabaseName = "";
                    withRegistry = false;
                }
            }
            catch (Exception ex)
            {
                SetupWizard.Cursor = Cursors.Arrow;
                // The message box joins errNewDB03 with the exception message and, when there is
                // one, the message of one inner exception.
                Log.WriteLog(ex, string.Format("Erreur lors de la récupération de la liste des instances. {0}", serverName), "Opération en cours", false);
                string s = ex.Message;
                if (ex.InnerException != null)
                    s += System.Environment.NewLine + ex.InnerException.Message;
                System.Windows.Forms.MessageBox.Show(Jalvavel.Setup.Assist.Properties.Resources.errNewDB03 + System.Environment.NewLine + s, Jalvavel.Setup.Assist.Properties.Resources.errNewDB01, MessageBoxButtons.OK, MessageBoxIcon.Error);
                dbChooser.DatabaseName = "";
                withRegistry = false;
            }
            return withRegistry;
        }

        #endregion Fonctions_Privées
    }
}
