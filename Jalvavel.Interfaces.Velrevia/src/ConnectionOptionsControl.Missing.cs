using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data;
using Jalvavel.Interfaces.Velrevia.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Interfaces.Velrevia
{
    /// <summary>
    /// The ODBC connection box of the options screens (FormBaseOptions): the DSN, user and password of
    /// ConnectionOptions, and a test through VelreviaHelper.DoConnectionTest.
    /// </summary>
    public class ConnectionOptionsControl : ValvoNia.UI.SpUserControl
    {
        private ConnectionOptions connectionOptions;
        private ChampObligatoire mandatoryFields;

        public ConnectionOptionsControl()
        {
            InitializeComponent();

            mandatoryFields = new ChampObligatoire();
            mandatoryFields.Add(tbDsn);
            mandatoryFields.ErrorProvider = errorProviderForm;
        }

        public ConnectionOptions ConnectionOptions
        {
            get { return connectionOptions; }
            set
            {
                connectionOptions = value;
                if (!DesignMode && connectionOptions != null)
                {
                    bsConnectionOptions.DataSource = connectionOptions;
                }
            }
        }

        public bool Verify()
        {
            mandatoryFields.Verify(true);
            return (mandatoryFields.ErrorProvider != null && !mandatoryFields.ErrorProvider.HasError);
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            if (!Verify()) { return; }
            try
            {
                Enabled = false;
                Cursor = Cursors.WaitCursor;
                System.Windows.Forms.Application.DoEvents();

                if (VelreviaHelper.DoConnectionTest(ConnectionOptions))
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

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.GroupPanel grpMain;
        private BindingSource bsConnectionOptions;
        private ButtonX btnTest;
        internal SPTextBox tbDsn;
        internal SPTextBox tbUser;
        internal SPTextBox tbPassword;
        private LabelX lblDsn;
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
            tbDsn = new SPTextBox();
            tbUser = new SPTextBox();
            tbPassword = new SPTextBox();
            lblDsn = new LabelX();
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
            grpMain.Controls.Add(lblDsn);
            grpMain.Controls.Add(tbDsn);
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
            // lblDsn, tbDsn
            lblDsn.Location = new System.Drawing.Point(15, 17);
            lblDsn.Size = new System.Drawing.Size(100, 15);
            lblDsn.Name = "lblDsn";
            lblDsn.Text = "DSN";
            tbDsn.DataBindings.Add(new Binding("Text", bsConnectionOptions, "Dsn", true, DataSourceUpdateMode.OnPropertyChanged));
            tbDsn.Location = new System.Drawing.Point(152, 14);
            tbDsn.Name = "tbDsn";
            tbDsn.Size = new System.Drawing.Size(220, 20);
            tbDsn.TabIndex = 1;
            // lblUser, tbUser
            lblUser.Location = new System.Drawing.Point(15, 43);
            lblUser.Size = new System.Drawing.Size(100, 15);
            lblUser.Name = "lblUser";
            lblUser.Text = "Utilisateur";
            tbUser.DataBindings.Add(new Binding("Text", bsConnectionOptions, "User", true, DataSourceUpdateMode.OnPropertyChanged));
            tbUser.Location = new System.Drawing.Point(152, 40);
            tbUser.Name = "tbUser";
            tbUser.Size = new System.Drawing.Size(220, 20);
            tbUser.TabIndex = 2;
            // lblPassword, tbPassword
            lblPassword.Location = new System.Drawing.Point(15, 69);
            lblPassword.Size = new System.Drawing.Size(100, 15);
            lblPassword.Name = "lblPassword";
            lblPassword.Text = "Mot de passe";
            tbPassword.DataBindings.Add(new Binding("Text", bsConnectionOptions, "PasswordDecrypted", true, DataSourceUpdateMode.OnPropertyChanged));
            tbPassword.Location = new System.Drawing.Point(152, 66);
            tbPassword.Name = "tbPassword";
            tbPassword.Size = new System.Drawing.Size(220, 20);
            tbPassword.TabIndex = 3;
            tbPassword.UseSystemPasswordChar = true;
            // btnTest
            btnTest.ColorTable = eButtonColor.Office2007WithBackground;
            btnTest.Location = new System.Drawing.Point(297, 100);
            btnTest.Name = "btnTest";
            btnTest.Size = new System.Drawing.Size(75, 23);
            btnTest.TabIndex = 4;
            btnTest.Text = "&Tester";
            btnTest.Click += new EventHandler(btnTest_Click);
            // errorProviderForm
            errorProviderForm.ContainerControl = this;
            // ConnectionOptionsControl
            Controls.Add(grpMain);
            Name = "ConnectionOptionsControl";
            Size = new System.Drawing.Size(400, 170);
            grpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(bsConnectionOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(errorProviderForm)).EndInit();
            ResumeLayout(false);
        }
    }
}
