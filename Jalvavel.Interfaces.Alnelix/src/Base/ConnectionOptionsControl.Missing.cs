// This part's connection box of the options screen (FormBaseOptions' connection tab), which did not come: written as 021
// (Lorbevia) holds its own copy (021/src/ConnectionOptionsControl.cs, namespace Jalvavel.Interfaces.Lorbevia, on Lorbevia's
// ConnectionOptions), bound to this part's ConnectionOptions by the names it has.
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data;
using NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Interfaces.Alnelix.Base
{
    public class ConnectionOptionsControl : ValvoNia.UI.SpUserControl
    {
        private ConnectionOptions connectionOptions;
        private ChampObligatoire mandatoryFields;

        public ConnectionOptionsControl()
        {
            InitializeComponent();

            mandatoryFields = new ChampObligatoire();
            // Only server and database are required.
            mandatoryFields.Add(tbServer);
            mandatoryFields.Add(tbDatabaseName);
            mandatoryFields.ErrorProvider = errorProviderForm;
        }

        public ConnectionOptions ConnectionOptions
        {
            get { return connectionOptions; }
            set
            {
                connectionOptions = value;
                if (!DesignMode)
                {
                    if (connectionOptions != null)
                    {
                        bsConnectionOptions.DataSource = connectionOptions;
                        UpdateIntegretedSecurityVisibilityField();
                    }
                }
            }
        }

        private void UpdateIntegretedSecurityVisibilityField()
        {
            // With integrated security the user and password are not used.
            tbPassword.Enabled = !chbServerIntegretedSecurity.Checked;
            tbUser.Enabled = !chbServerIntegretedSecurity.Checked;
        }

        public bool Verify()
        {
            mandatoryFields.Verify(true);
            return (mandatoryFields.ErrorProvider != null && !mandatoryFields.ErrorProvider.HasError);
        }

        private void btnTest_Click(Object sender, EventArgs e)
        {
            if (!Verify()) { return; }
            try
            {
                Enabled = false;
                Cursor = Cursors.WaitCursor;
                System.Windows.Forms.Application.DoEvents();

                if (DoConnectionTest(this.ConnectionOptions))
                {
                    Log.WriteLog(LogEventType.Information, "Le test a été effectué avec succès.", string.Empty, string.Empty);
                    ElnoRa.MessageBox.Show(Traduction.TradWord("Le test a été effectué avec succès."), Variables.DisplayModuleName);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, string.Empty, string.Empty, false);
                ElnoRa.MessageBox.Show(ex.Message, Variables.DisplayModuleName, SP_Message_Image.Error);
            }
            finally
            {
                Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        private static Boolean DoConnectionTest(ConnectionOptions pConnectionOptions)
        {
            ConnectionSQLServer vConnexion = null;
            try
            {
                vConnexion = new ConnectionSQLServer(pConnectionOptions);
                using (System.Data.Common.DbCommand vCmd = vConnexion.GetCommand("SELECT GETDATE()"))
                {
                    Log.WriteLog(LogEventType.Information, "CommandText:" + vCmd.CommandText, string.Empty, string.Empty);
                    object vRetourSQL = vConnexion.ExecDbCommandScalar(vCmd, false);
                    Log.WriteLog(LogEventType.Information, "Retour Requête : " + Convert.ToString(vRetourSQL ?? "(null)"), string.Empty, string.Empty);
                    return vRetourSQL != null;
                }
            }
            catch (SP_SQLDatabaseException spEx)
            {
                ElnoRa.MessageBox.Show(spEx.MessageDetail, Variables.DisplayModuleName, SP_Message_Image.Error);
                return false;
            }
            finally
            {
                try
                {
                    if (vConnexion != null) { vConnexion.CloseConnexion(); }
                }
                catch { }
            }
        }

        private void chbServerIntegretedSecurity_CheckedChanged(object sender, EventArgs e)
        {
            UpdateIntegretedSecurityVisibilityField();
        }

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.GroupPanel grpMain;
        private BindingSource bsConnectionOptions;
        private ButtonX btnTest;
        internal SPTextBox tbServer;
        internal SPTextBox tbDatabaseName;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbServerIntegretedSecurity;
        internal SPTextBox tbUser;
        internal SPTextBox tbPassword;
        private LabelX lblServer;
        private LabelX lblDatabaseName;
        private LabelX lblServerIntegretedSecurity;
        private LabelX lblUser;
        private LabelX lblPassword;
        private ElnoRa.ErrorProvider errorProviderForm;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            grpMain = new DevComponents.DotNetBar.Controls.GroupPanel();
            bsConnectionOptions = new BindingSource(components);
            btnTest = new ButtonX();
            tbServer = new SPTextBox();
            tbDatabaseName = new SPTextBox();
            chbServerIntegretedSecurity = new DevComponents.DotNetBar.Controls.CheckBoxX();
            tbUser = new SPTextBox();
            tbPassword = new SPTextBox();
            lblServer = new LabelX();
            lblDatabaseName = new LabelX();
            lblServerIntegretedSecurity = new LabelX();
            lblUser = new LabelX();
            lblPassword = new LabelX();
            errorProviderForm = new ElnoRa.ErrorProvider(components);
            grpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(bsConnectionOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(errorProviderForm)).BeginInit();
            SuspendLayout();
            // grpMain
            grpMain.CanvasColor = System.Drawing.SystemColors.Control;
            grpMain.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            grpMain.Controls.Add(lblServer);
            grpMain.Controls.Add(tbServer);
            grpMain.Controls.Add(lblDatabaseName);
            grpMain.Controls.Add(tbDatabaseName);
            grpMain.Controls.Add(lblServerIntegretedSecurity);
            grpMain.Controls.Add(chbServerIntegretedSecurity);
            grpMain.Controls.Add(lblUser);
            grpMain.Controls.Add(tbUser);
            grpMain.Controls.Add(lblPassword);
            grpMain.Controls.Add(tbPassword);
            grpMain.Controls.Add(btnTest);
            grpMain.Dock = DockStyle.Fill;
            grpMain.Name = "grpMain";
            grpMain.Text = "Paramètres de connexion";
            // bsConnectionOptions
            bsConnectionOptions.DataSource = typeof(ConnectionOptions);
            // lblServer, tbServer
            lblServer.Location = new System.Drawing.Point(15, 17);
            lblServer.Size = new System.Drawing.Size(100, 15);
            lblServer.Name = "lblServer";
            lblServer.Text = "Serveur";
            tbServer.CharacterCasing = CharacterCasing.Upper;
            tbServer.DataBindings.Add(new Binding("Text", bsConnectionOptions, "Server", true, DataSourceUpdateMode.OnPropertyChanged));
            tbServer.Location = new System.Drawing.Point(152, 14);
            tbServer.Name = "tbServer";
            tbServer.Size = new System.Drawing.Size(220, 20);
            tbServer.TabIndex = 1;
            // lblDatabaseName, tbDatabaseName
            lblDatabaseName.Location = new System.Drawing.Point(15, 43);
            lblDatabaseName.Size = new System.Drawing.Size(100, 15);
            lblDatabaseName.Name = "lblDatabaseName";
            lblDatabaseName.Text = "Nom de la base";
            tbDatabaseName.CharacterCasing = CharacterCasing.Upper;
            tbDatabaseName.DataBindings.Add(new Binding("Text", bsConnectionOptions, "Database", true, DataSourceUpdateMode.OnPropertyChanged));
            tbDatabaseName.Location = new System.Drawing.Point(152, 40);
            tbDatabaseName.Name = "tbDatabaseName";
            tbDatabaseName.Size = new System.Drawing.Size(220, 20);
            tbDatabaseName.TabIndex = 3;
            // lblServerIntegretedSecurity, chbServerIntegretedSecurity
            lblServerIntegretedSecurity.Location = new System.Drawing.Point(15, 64);
            lblServerIntegretedSecurity.Size = new System.Drawing.Size(100, 23);
            lblServerIntegretedSecurity.Name = "lblServerIntegretedSecurity";
            lblServerIntegretedSecurity.Text = "Sécurité intégrée";
            chbServerIntegretedSecurity.DataBindings.Add(new Binding("Checked", bsConnectionOptions, "IntegratedSecurity", true));
            chbServerIntegretedSecurity.Location = new System.Drawing.Point(152, 64);
            chbServerIntegretedSecurity.Name = "chbServerIntegretedSecurity";
            chbServerIntegretedSecurity.Size = new System.Drawing.Size(18, 23);
            chbServerIntegretedSecurity.TabIndex = 5;
            chbServerIntegretedSecurity.CheckedChanged += new EventHandler(chbServerIntegretedSecurity_CheckedChanged);
            // lblUser, tbUser
            lblUser.Location = new System.Drawing.Point(15, 93);
            lblUser.Size = new System.Drawing.Size(100, 15);
            lblUser.Name = "lblUser";
            lblUser.Text = "Utilisateur";
            tbUser.DataBindings.Add(new Binding("Text", bsConnectionOptions, "User", true, DataSourceUpdateMode.OnPropertyChanged));
            tbUser.Location = new System.Drawing.Point(152, 90);
            tbUser.Name = "tbUser";
            tbUser.Size = new System.Drawing.Size(220, 20);
            tbUser.TabIndex = 7;
            // lblPassword, tbPassword
            lblPassword.Location = new System.Drawing.Point(15, 119);
            lblPassword.Size = new System.Drawing.Size(100, 15);
            lblPassword.Name = "lblPassword";
            lblPassword.Text = "Mot de passe";
            tbPassword.DataBindings.Add(new Binding("Text", bsConnectionOptions, "PasswordDecrypted", true, DataSourceUpdateMode.OnPropertyChanged));
            tbPassword.Location = new System.Drawing.Point(152, 116);
            tbPassword.Name = "tbPassword";
            tbPassword.Size = new System.Drawing.Size(220, 22);
            tbPassword.TabIndex = 9;
            tbPassword.UseSystemPasswordChar = true;
            // btnTest
            btnTest.ColorTable = eButtonColor.Office2007WithBackground;
            btnTest.Location = new System.Drawing.Point(297, 148);
            btnTest.Name = "btnTest";
            btnTest.Size = new System.Drawing.Size(75, 23);
            btnTest.TabIndex = 10;
            btnTest.Text = "&Tester";
            btnTest.Click += new EventHandler(btnTest_Click);
            // errorProviderForm
            errorProviderForm.ContainerControl = this;
            // ConnectionOptionsControl
            Controls.Add(grpMain);
            MinimumSize = new System.Drawing.Size(400, 200);
            Name = "ConnectionOptionsControl";
            Size = new System.Drawing.Size(400, 200);
            grpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(bsConnectionOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(errorProviderForm)).EndInit();
            ResumeLayout(false);
        }
    }
}
