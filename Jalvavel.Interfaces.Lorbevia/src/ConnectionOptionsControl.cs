/*
 * A WinForms user control that edits SQL Server connection settings held in a ConnectionOptions
 * object and lets the user test them. Assigning ConnectionOptions points the binding source at the
 * object, and the designer bindings map the server, database, user and password boxes and the
 * integrated-security checkbox to its properties. The checkbox turns the user and password boxes
 * on or off. The test button first runs Verify, which requires the server and database. It then
 * opens a connection with the bound options, runs a scalar query, and reports the outcome in
 * message boxes while the control is disabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.UI;
using ElnoRa;
using NormeLin;
using ValvoNia.Base;
using ValvoNia.Single;
using ValvoNia.Base.Enums;
using DevComponents.DotNetBar;
using ValvoNia.Base.Exceptions;
using Jalvavel.Forms.Data;
using Log = ValvoNia.Base.Log;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Interfaces.Lorbevia
{
	public class ConnectionOptionsControl : SpUserControl
	{
        public ConnectionOptionsControl()
        {
            InitializeComponent();

            // The designer assigns a text to the password box, so it is cleared here to start
            // empty before any options are bound.
            tbPassword.Clear();

            mandatoryFields = new ChampObligatoire();
            // Only server and database are required. User and password are not checked, even
            // without integrated security.
            mandatoryFields.Add(tbServer);
            mandatoryFields.Add(tbDatabaseName);
            // Verify judges the result only through this provider, so it must be attached here for
            // the check to pass.
            mandatoryFields.ErrorProvider = errorProviderForm;
        }

        /// <summary>
        /// The getter returns whatever was last assigned, including null, even though a null value
        /// leaves the earlier object bound.
        /// </summary>
        public ConnectionOptions ConnectionOptions
        {
            get { return connectionOptions; }
            set
            {
                connectionOptions = value;
                // Binding and field toggling run only at runtime. A null value is stored, but the
                // previous data source stays bound.
                if (!DesignMode)
                {
                    if (connectionOptions != null)
                    {
                        bsConnectionOptions.DataSource = connectionOptions;
                        // Called after rebinding so the user and password boxes match the
                        // IntegratedSecurity value of the new object.
                        UpdateIntegretedSecurityVisibilityField();
                    }
                }
            }
        }

        private void UpdateIntegretedSecurityVisibilityField()
        {
            // With integrated security the user and password are not used, so both boxes are
            // disabled.
            tbPassword.Enabled = !chbServerIntegretedSecurity.Checked;
            tbUser.Enabled = !chbServerIntegretedSecurity.Checked;
        }

        #region Méthodes publiques
        /// <summary>
        /// Has the mandatory-field helper flag empty required boxes on the error provider, then
        /// returns true only when the provider reports no error.
        /// </summary>
        public bool Verify()
        {
            mandatoryFields.Verify(true);

            // Without an error provider this always returns false.
            return (mandatoryFields.ErrorProvider != null && !mandatoryFields.ErrorProvider.HasError);
        }
        #endregion

        #region Gestion des événements

        private void btnTest_Click(Object sender, EventArgs e)
        {
            if (!Verify()) { return; }
            try
            {
                Enabled = false;
                Cursor = Cursors.WaitCursor;
                // Lets the disabled state and wait cursor paint before the query blocks the UI
                // thread.
                System.Windows.Forms.Application.DoEvents();

                // The test returns false both for a null result and after it has already shown a
                // database error, so only a true result logs and shows the success message.
                if (DoConnectionTest(this.ConnectionOptions))
                {
                    Log.WriteLog(LogEventType.INFORMATION, "Le test a été effectué avec succès.", string.Empty, string.Empty);
                    ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Le test a été effectué avec succès."), Variables.DisplayModuleName);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, string.Empty, string.Empty, false);
                ElnoRa.MessageBox.Show(ex.Message, Variables.DisplayModuleName, SP_Message_Image.Error);
            }
            finally
            {
                // Runs on success, failure and early return from the test, so the control never
                // stays disabled.
                Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds a connection from the options and runs a query that returns the server's current
        /// date. It logs the command text and the returned value, and returns true only when a
        /// non-null value comes back.
        /// </summary>
        private static Boolean DoConnectionTest(ConnectionOptions pConnectionOptions)
        {
            ConnectionSQLServer vConnexion = null;

            try
            {
                vConnexion = new ConnectionSQLServer(pConnectionOptions);
                using (System.Data.Common.DbCommand vCmd = vConnexion.GetCommand("SELECT GETDATE()"))
                {
                    Log.WriteLog(LogEventType.INFORMATION, "CommandText:" + vCmd.CommandText, string.Empty, string.Empty);

                    object vRetourSQL = vConnexion.ExecDbCommandScalar(vCmd, false);
                    Log.WriteLog(LogEventType.INFORMATION, "Retour Requête : " + Convert.ToString(vRetourSQL ?? "(null)"), string.Empty, string.Empty);

                    // A null scalar counts as failure but shows no message.
                    return vRetourSQL != null;
                }
            }
            catch (SP_SQLDatabaseException spEx)
            {
                // Database errors are reported here and yield false, so the caller shows no
                // success message. Other exceptions reach the caller's handler.
                ElnoRa.MessageBox.Show(spEx.MessageDetail, Variables.DisplayModuleName, SP_Message_Image.Error);
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // A failure while closing is ignored so it cannot hide the test result or the
                // original exception.
                try
                {
                    if (vConnexion != null) { vConnexion.CloseConnexion(); }
                }
                catch { }
            }
        }
		#endregion

		/// <summary>
		/// Keeps the user and password boxes in step when the user toggles integrated security.
		/// </summary>
		private void chbServerIntegretedSecurity_CheckedChanged(object sender, EventArgs e)
		{
			UpdateIntegretedSecurityVisibilityField();
		}

		#region Vue concepteur

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The binding source and error provider were created with the components container, so
		/// disposing the container releases them too.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Text bindings use OnPropertyChanged, so each keystroke is written straight into the
		/// bound options. The server and database boxes force upper case. The control's minimum and
		/// maximum sizes are both 400 by 200.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.pnlMain = new DevComponents.DotNetBar.PanelEx();
			this.grpMain = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.chbServerIntegretedSecurity = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.bsConnectionOptions = new System.Windows.Forms.BindingSource(this.components);
			this.lblServerIntegretedSecurity = new DevComponents.DotNetBar.LabelX();
			this.btnTest = new DevComponents.DotNetBar.ButtonX();
			this.tbPassword = new ElnoRa.SPTextBox();
			this.lblPassword = new DevComponents.DotNetBar.LabelX();
			this.tbUser = new ElnoRa.SPTextBox();
			this.lblUser = new DevComponents.DotNetBar.LabelX();
			this.tbServer = new ElnoRa.SPTextBox();
			this.lblDatabaseName = new DevComponents.DotNetBar.LabelX();
			this.tbDatabaseName = new ElnoRa.SPTextBox();
			this.lblServer = new DevComponents.DotNetBar.LabelX();
			this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);
			this.pnlMain.SuspendLayout();
			this.grpMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsConnectionOptions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
			this.SuspendLayout();
			// pnlMain
			this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlMain.Controls.Add(this.grpMain);
			this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(400, 200);
			this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlMain.Style.GradientAngle = 90;
			this.pnlMain.TabIndex = 0;
			// grpMain
			this.grpMain.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.grpMain.Controls.Add(this.chbServerIntegretedSecurity);
			this.grpMain.Controls.Add(this.lblServerIntegretedSecurity);
			this.grpMain.Controls.Add(this.btnTest);
			this.grpMain.Controls.Add(this.tbPassword);
			this.grpMain.Controls.Add(this.lblPassword);
			this.grpMain.Controls.Add(this.tbUser);
			this.grpMain.Controls.Add(this.lblUser);
			this.grpMain.Controls.Add(this.tbServer);
			this.grpMain.Controls.Add(this.lblDatabaseName);
			this.grpMain.Controls.Add(this.tbDatabaseName);
			this.grpMain.Controls.Add(this.lblServer);
			this.grpMain.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpMain.Location = new System.Drawing.Point(0, 0);
			this.grpMain.Name = "grpMain";
			this.grpMain.Size = new System.Drawing.Size(400, 200);
			this.grpMain.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpMain.Style.BackColorGradientAngle = 90;
			this.grpMain.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpMain.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpMain.Style.BorderBottomWidth = 1;
			this.grpMain.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpMain.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpMain.Style.BorderLeftWidth = 1;
			this.grpMain.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpMain.Style.BorderRightWidth = 1;
			this.grpMain.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpMain.Style.BorderTopWidth = 1;
			this.grpMain.Style.CornerDiameter = 4;
			this.grpMain.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpMain.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpMain.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpMain.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpMain.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpMain.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpMain.TabIndex = 0;
			this.grpMain.Text = "Paramètres de connexion";
			// chbServerIntegretedSecurity
			this.chbServerIntegretedSecurity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbServerIntegretedSecurity.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsConnectionOptions, "IntegratedSecurity", true));
			this.chbServerIntegretedSecurity.Location = new System.Drawing.Point(152, 64);
			this.chbServerIntegretedSecurity.Name = "chbServerIntegretedSecurity";
			this.chbServerIntegretedSecurity.Size = new System.Drawing.Size(18, 23);
			this.chbServerIntegretedSecurity.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.chbServerIntegretedSecurity.TabIndex = 5;
			this.chbServerIntegretedSecurity.CheckedChanged += new System.EventHandler(this.chbServerIntegretedSecurity_CheckedChanged);
			// bsConnectionOptions
			this.bsConnectionOptions.DataSource = typeof(Jalvavel.Interfaces.Lorbevia.ConnectionOptions);
			// lblServerIntegretedSecurity
			this.lblServerIntegretedSecurity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblServerIntegretedSecurity.Location = new System.Drawing.Point(15, 64);
			this.lblServerIntegretedSecurity.Name = "lblServerIntegretedSecurity";
			this.lblServerIntegretedSecurity.Size = new System.Drawing.Size(100, 23);
			this.lblServerIntegretedSecurity.TabIndex = 4;
			this.lblServerIntegretedSecurity.Text = "Sécurité intégrée";
			// btnTest
			this.btnTest.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnTest.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnTest.Location = new System.Drawing.Point(297, 148);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(75, 23);
			this.btnTest.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.btnTest.TabIndex = 10;
			this.btnTest.Text = "&Tester";
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// tbPassword
			this.tbPassword.Border.Class = "TextBoxBorder";
			this.tbPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsConnectionOptions, "PasswordDecrypted", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbPassword.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbPassword.Location = new System.Drawing.Point(152, 116);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.Size = new System.Drawing.Size(220, 22);
			this.tbPassword.TabIndex = 9;
			this.tbPassword.Text = "123456789";
			this.tbPassword.UseSystemPasswordChar = true;
			// lblPassword
			this.lblPassword.AutoSize = true;
			this.lblPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblPassword.Location = new System.Drawing.Point(15, 119);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(68, 15);
			this.lblPassword.TabIndex = 8;
			this.lblPassword.Text = "Mot de passe";
			// tbUser
			this.tbUser.Border.Class = "TextBoxBorder";
			this.tbUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbUser.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsConnectionOptions, "User", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbUser.Location = new System.Drawing.Point(152, 90);
			this.tbUser.Name = "tbUser";
			this.tbUser.Size = new System.Drawing.Size(220, 20);
			this.tbUser.TabIndex = 7;
			// lblUser
			this.lblUser.AutoSize = true;
			this.lblUser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblUser.Location = new System.Drawing.Point(15, 93);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(52, 15);
			this.lblUser.TabIndex = 6;
			this.lblUser.Text = "Utilisateur";
			// tbServer
			this.tbServer.Border.Class = "TextBoxBorder";
			this.tbServer.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbServer.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbServer.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsConnectionOptions, "Server", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbServer.Location = new System.Drawing.Point(152, 14);
			this.tbServer.Name = "tbServer";
			this.tbServer.Size = new System.Drawing.Size(220, 20);
			this.tbServer.TabIndex = 1;
			// lblDatabaseName
			this.lblDatabaseName.AutoSize = true;
			this.lblDatabaseName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDatabaseName.Location = new System.Drawing.Point(15, 43);
			this.lblDatabaseName.Name = "lblDatabaseName";
			this.lblDatabaseName.Size = new System.Drawing.Size(88, 15);
			this.lblDatabaseName.TabIndex = 2;
			this.lblDatabaseName.Text = "Nom de la base";
			// tbDatabaseName
			this.tbDatabaseName.Border.Class = "TextBoxBorder";
			this.tbDatabaseName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbDatabaseName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbDatabaseName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsConnectionOptions, "Database", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbDatabaseName.Location = new System.Drawing.Point(152, 40);
			this.tbDatabaseName.Name = "tbDatabaseName";
			this.tbDatabaseName.Size = new System.Drawing.Size(220, 20);
			this.tbDatabaseName.TabIndex = 3;
			// lblServer
			this.lblServer.AutoSize = true;
			this.lblServer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblServer.Location = new System.Drawing.Point(15, 17);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(41, 15);
			this.lblServer.TabIndex = 1;
			this.lblServer.Text = "Serveur";
			// errorProviderForm
			this.errorProviderForm.ContainerControl = this;
			// ConnectionOptionsControl
			this.Controls.Add(this.pnlMain);
			this.MaximumSize = new System.Drawing.Size(400, 200);
			this.MinimumSize = new System.Drawing.Size(400, 200);
			this.Name = "ConnectionOptionsControl";
			this.Size = new System.Drawing.Size(400, 200);
			this.pnlMain.ResumeLayout(false);
			this.grpMain.ResumeLayout(false);
			this.grpMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsConnectionOptions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
			this.ResumeLayout(false);

		}
		internal SPTextBox tbPassword;
		internal LabelX lblPassword;
		internal SPTextBox tbUser;
		internal LabelX lblUser;
		internal SPTextBox tbServer;
		internal LabelX lblDatabaseName;
		internal SPTextBox tbDatabaseName;
		internal LabelX lblServer;
		private DevComponents.DotNetBar.PanelEx pnlMain;
		private DevComponents.DotNetBar.Controls.GroupPanel grpMain;
		/// <summary>
		/// At design time its data source is only the ConnectionOptions type. The ConnectionOptions
		/// setter replaces it with the actual instance at runtime.
		/// </summary>
		private BindingSource bsConnectionOptions;
		private ButtonX btnTest;
		internal DevComponents.DotNetBar.Controls.CheckBoxX chbServerIntegretedSecurity;
		internal DevComponents.DotNetBar.LabelX lblServerIntegretedSecurity;
		#endregion
        private ConnectionOptions connectionOptions;

        /// <summary>
        /// Holds the server and database boxes that Verify checks, and it reports through
        /// errorProviderForm.
        /// </summary>
        private  ChampObligatoire mandatoryFields;
        private ElnoRa.ErrorProvider errorProviderForm;

    }
}
