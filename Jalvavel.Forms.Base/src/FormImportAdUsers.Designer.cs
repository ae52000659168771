namespace Jalvavel.Forms.Base
{
    partial class FormImportAdUsers
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.Line line3;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private System.Windows.Forms.ColumnHeader colUsername;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colEmail;
        private System.Windows.Forms.ColumnHeader colInPac;
        private DevComponents.DotNetBar.LabelX labelX1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportAdUsers));
            this.wizardControl = new DevComponents.DotNetBar.Wizard();
            this.wpSelectLdap = new DevComponents.DotNetBar.WizardPage();
            this.line3 = new DevComponents.DotNetBar.Controls.Line();
            this.chbDisplayPassword = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbPassword = new ElnoRa.SPTextBox();
            this.tbUser = new ElnoRa.SPTextBox();
            this.chbUser = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCurrentUser = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbDomain = new ElnoRa.SPTextBox();
            this.wpSelectUsers = new DevComponents.DotNetBar.WizardPage();
            this.cbtOuFilter = new DevComponents.DotNetBar.Controls.ComboTree();
            this.chbExistingContact = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.lvUsers = new ElnoRa.SpListView();
            this.colUsername = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colEmail = new System.Windows.Forms.ColumnHeader();
            this.colInPac = new System.Windows.Forms.ColumnHeader();
            this.wpImport = new DevComponents.DotNetBar.WizardPage();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.pbImport = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.bgwImport = new System.ComponentModel.BackgroundWorker();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
            this.superValidator1 = new DevComponents.DotNetBar.Validator.SuperValidator();
            this.tbPasswordValidator = new DevComponents.DotNetBar.Validator.CustomValidator();
            this.tbUserValidator = new DevComponents.DotNetBar.Validator.CustomValidator();
            this.tbDomainValidator = new DevComponents.DotNetBar.Validator.CustomValidator();
            this.wizardControl.SuspendLayout();
            this.wpSelectLdap.SuspendLayout();
            this.wpSelectUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvUsers.WorkingArea)).BeginInit();
            this.wpImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            //
            // wizardControl
            //
            this.wizardControl.BackButtonText = "< Zurück";
            this.wizardControl.BackColor = System.Drawing.Color.White;
            this.wizardControl.ButtonStyle = DevComponents.DotNetBar.eWizardStyle.Office2007;
            this.wizardControl.CancelButtonText = "Abbrechen";
            this.wizardControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.FinishButtonTabIndex = 3;
            this.wizardControl.FinishButtonText = "Importieren";
            this.wizardControl.FooterStyle.BackColor = System.Drawing.Color.Transparent;
            this.wizardControl.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardControl.ForeColor = System.Drawing.Color.FromArgb(15, 57, 129);
            this.wizardControl.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.wizardControl.HeaderDescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.wizardControl.HeaderDescriptionIndent = 62;
            this.wizardControl.HeaderDescriptionVisible = false;
            this.wizardControl.HeaderHeight = 90;
            this.wizardControl.HeaderImageAlignment = DevComponents.DotNetBar.eWizardTitleImageAlignment.Left;
            this.wizardControl.HeaderStyle.BackColor = System.Drawing.Color.Transparent;
            this.wizardControl.HeaderStyle.BackColorGradientAngle = 90;
            this.wizardControl.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.wizardControl.HeaderStyle.BorderBottomColor = System.Drawing.Color.FromArgb(121, 157, 182);
            this.wizardControl.HeaderStyle.BorderBottomWidth = 1;
            this.wizardControl.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardControl.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.wizardControl.HeaderTitleIndent = 62;
            this.wizardControl.HelpButtonText = "Hilfe";
            this.wizardControl.HelpButtonVisible = false;
            this.wizardControl.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.wizardControl.Location = new System.Drawing.Point(0, 0);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.NextButtonText = "Weiter >";
            this.wizardControl.Size = new System.Drawing.Size(457, 348);
            this.wizardControl.TabIndex = 0;
            this.wizardControl.WizardPages.Add(this.wpSelectLdap);
            this.wizardControl.WizardPages.Add(this.wpSelectUsers);
            this.wizardControl.WizardPages.Add(this.wpImport);
            //
            // wpSelectLdap
            //
            this.wpSelectLdap.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.wpSelectLdap.AntiAlias = false;
            this.wpSelectLdap.BackColor = System.Drawing.Color.Transparent;
            this.wpSelectLdap.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.wpSelectLdap.Controls.Add(this.line3);
            this.wpSelectLdap.Controls.Add(this.chbDisplayPassword);
            this.wpSelectLdap.Controls.Add(this.tbPassword);
            this.wpSelectLdap.Controls.Add(this.tbUser);
            this.wpSelectLdap.Controls.Add(this.chbUser);
            this.wpSelectLdap.Controls.Add(this.chbCurrentUser);
            this.wpSelectLdap.Controls.Add(this.labelX3);
            this.wpSelectLdap.Controls.Add(this.labelX2);
            this.wpSelectLdap.Controls.Add(this.tbDomain);
            this.wpSelectLdap.InteriorPage = false;
            this.wpSelectLdap.Location = new System.Drawing.Point(0, 0);
            this.wpSelectLdap.Name = "wpSelectLdap";
            this.wpSelectLdap.Size = new System.Drawing.Size(457, 302);
            this.wpSelectLdap.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpSelectLdap.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpSelectLdap.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpSelectLdap.TabIndex = 7;
            //
            // line3
            //
            this.line3.BackColor = System.Drawing.Color.Transparent;
            this.line3.ForeColor = System.Drawing.Color.DarkGray;
            this.line3.Location = new System.Drawing.Point(0, 106);
            this.line3.Name = "line3";
            this.line3.Size = new System.Drawing.Size(457, 23);
            this.line3.TabIndex = 10;
            this.line3.Text = "line3";
            //
            // chbDisplayPassword
            //
            this.chbDisplayPassword.BackColor = System.Drawing.Color.Transparent;
            this.chbDisplayPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDisplayPassword.Enabled = false;
            this.chbDisplayPassword.Location = new System.Drawing.Point(30, 258);
            this.chbDisplayPassword.Name = "chbDisplayPassword";
            this.chbDisplayPassword.Size = new System.Drawing.Size(150, 23);
            this.chbDisplayPassword.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDisplayPassword.TabIndex = 9;
            this.chbDisplayPassword.Text = "Passwort anzeigen";
            //
            // tbPassword
            //
            this.tbPassword.BackColor = System.Drawing.Color.White;
            this.tbPassword.Border.Class = "TextBoxBorder";
            this.tbPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPassword.DisabledBackColor = System.Drawing.Color.White;
            this.tbPassword.Enabled = false;
            this.tbPassword.ForeColor = System.Drawing.Color.Black;
            this.tbPassword.Location = new System.Drawing.Point(204, 261);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(224, 20);
            this.tbPassword.TabIndex = 8;
            this.tbPassword.UseSystemPasswordChar = true;
            this.superValidator1.SetValidator1(this.tbPassword, this.tbPasswordValidator);
            this.tbPassword.WatermarkBehavior = DevComponents.DotNetBar.eWatermarkBehavior.HideNonEmpty;
            this.tbPassword.WatermarkText = "Passwort des LDAP Benutzers";
            //
            // tbUser
            //
            this.tbUser.BackColor = System.Drawing.Color.White;
            this.tbUser.Border.Class = "TextBoxBorder";
            this.tbUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbUser.DisabledBackColor = System.Drawing.Color.White;
            this.tbUser.Enabled = false;
            this.tbUser.ForeColor = System.Drawing.Color.Black;
            this.tbUser.Location = new System.Drawing.Point(204, 235);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new System.Drawing.Size(224, 20);
            this.tbUser.TabIndex = 7;
            this.superValidator1.SetValidator1(this.tbUser, this.tbUserValidator);
            this.tbUser.WatermarkBehavior = DevComponents.DotNetBar.eWatermarkBehavior.HideNonEmpty;
            this.tbUser.WatermarkText = "Benutzer";
            //
            // chbUser
            //
            this.chbUser.BackColor = System.Drawing.Color.Transparent;
            this.chbUser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbUser.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbUser.Location = new System.Drawing.Point(30, 205);
            this.chbUser.Name = "chbUser";
            this.chbUser.Size = new System.Drawing.Size(142, 23);
            this.chbUser.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbUser.TabIndex = 5;
            this.chbUser.TabStop = false;
            this.chbUser.Text = "Benutzer";
            //
            // chbCurrentUser
            //
            this.chbCurrentUser.BackColor = System.Drawing.Color.Transparent;
            this.chbCurrentUser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCurrentUser.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbCurrentUser.Checked = true;
            this.chbCurrentUser.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCurrentUser.CheckValue = "Y";
            this.chbCurrentUser.Location = new System.Drawing.Point(30, 177);
            this.chbCurrentUser.Name = "chbCurrentUser";
            this.chbCurrentUser.Size = new System.Drawing.Size(142, 23);
            this.chbCurrentUser.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCurrentUser.TabIndex = 4;
            this.chbCurrentUser.Text = "Aktuellen Benutzer verwenden";
            //
            // labelX3
            //
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelX3.Location = new System.Drawing.Point(12, 132);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(255, 23);
            this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX3.TabIndex = 3;
            this.labelX3.Text = "Benutzer";
            //
            // labelX2
            //
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelX2.Location = new System.Drawing.Point(12, 12);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(255, 23);
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX2.TabIndex = 2;
            this.labelX2.Text = "Active Directory Server";
            //
            // tbDomain
            //
            this.tbDomain.BackColor = System.Drawing.Color.White;
            this.tbDomain.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbDomain.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbDomain.Border.Class = "TextBoxBorder";
            this.tbDomain.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDomain.DisabledBackColor = System.Drawing.Color.White;
            this.tbDomain.ForeColor = System.Drawing.Color.Black;
            this.tbDomain.Location = new System.Drawing.Point(30, 55);
            this.tbDomain.Name = "tbDomain";
            this.tbDomain.Size = new System.Drawing.Size(398, 20);
            this.tbDomain.TabIndex = 0;
            this.superValidator1.SetValidator1(this.tbDomain, this.tbDomainValidator);
            this.tbDomain.WatermarkBehavior = DevComponents.DotNetBar.eWatermarkBehavior.HideNonEmpty;
            this.tbDomain.WatermarkText = "Domaincontroller-URL";
            //
            // wpSelectUsers
            //
            this.wpSelectUsers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.wpSelectUsers.AntiAlias = false;
            this.wpSelectUsers.BackColor = System.Drawing.Color.Transparent;
            this.wpSelectUsers.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.wpSelectUsers.Controls.Add(this.cbtOuFilter);
            this.wpSelectUsers.Controls.Add(this.chbExistingContact);
            this.wpSelectUsers.Controls.Add(this.labelX1);
            this.wpSelectUsers.Controls.Add(this.lvUsers);
            this.wpSelectUsers.InteriorPage = false;
            this.wpSelectUsers.Location = new System.Drawing.Point(0, 0);
            this.wpSelectUsers.Name = "wpSelectUsers";
            this.wpSelectUsers.Padding = new System.Windows.Forms.Padding(20);
            this.wpSelectUsers.Size = new System.Drawing.Size(457, 302);
            this.wpSelectUsers.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpSelectUsers.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpSelectUsers.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpSelectUsers.TabIndex = 8;
            //
            // cbtOuFilter
            //
            this.cbtOuFilter.BackColor = System.Drawing.SystemColors.Window;
            this.cbtOuFilter.BackgroundStyle.Class = "TextBoxBorder";
            this.cbtOuFilter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbtOuFilter.ButtonDropDown.Visible = true;
            this.cbtOuFilter.DropDownHeight = 210;
            this.cbtOuFilter.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.cbtOuFilter.Location = new System.Drawing.Point(20, 41);
            this.cbtOuFilter.Name = "cbtOuFilter";
            this.cbtOuFilter.Size = new System.Drawing.Size(414, 23);
            this.cbtOuFilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbtOuFilter.TabIndex = 11;
            //
            // chbExistingContact
            //
            this.chbExistingContact.BackColor = System.Drawing.Color.Transparent;
            this.chbExistingContact.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbExistingContact.CheckValue = "N";
            this.chbExistingContact.CheckValueChecked = "W";
            this.chbExistingContact.CheckValueUnchecked = "N";
            this.chbExistingContact.Location = new System.Drawing.Point(284, 12);
            this.chbExistingContact.Name = "chbExistingContact";
            this.chbExistingContact.Size = new System.Drawing.Size(150, 23);
            this.chbExistingContact.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbExistingContact.TabIndex = 10;
            this.chbExistingContact.Text = "Aktive AD Benutzer";
            //
            // labelX1
            //
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelX1.Location = new System.Drawing.Point(12, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(255, 23);
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX1.TabIndex = 3;
            this.labelX1.Text = "Benutzer importieren";
            //
            // lvUsers
            //
            this.lvUsers.EnableMessageOverlay = false;
            this.lvUsers.EnableWaitAnim = false;
            this.lvUsers.Location = new System.Drawing.Point(20, 70);
            this.lvUsers.MessageOverlay = "";
            this.lvUsers.Name = "lvUsers";
            this.lvUsers.Size = new System.Drawing.Size(414, 209);
            this.lvUsers.TabIndex = 0;
            this.lvUsers.WorkingArea.AntiAlias = true;
            this.lvUsers.WorkingArea.BackColor = System.Drawing.Color.White;
            this.lvUsers.WorkingArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.lvUsers.WorkingArea.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.lvUsers.WorkingArea.Font = new System.Drawing.Font("Calibri", 9F);
            this.lvUsers.WorkingArea.IsMaximized = false;
            this.lvUsers.WorkingArea.Location = new System.Drawing.Point(1, 1);
            this.lvUsers.WorkingArea.Margin = new System.Windows.Forms.Padding(0);
            this.lvUsers.WorkingArea.Name = "";
            this.lvUsers.WorkingArea.RoundCorners = false;
            this.lvUsers.WorkingArea.Size = new System.Drawing.Size(412, 27);
            this.lvUsers.WorkingArea.Stretch = true;
            this.lvUsers.WorkingArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lvUsers.WorkingArea.TabIndex = 0;
            this.lvUsers.WorkingArea.TabStop = false;
            this.lvUsers.WorkingArea.Text = "";
            //
            // lvUsers.ListView
            //
            this.lvUsers.ListView.CheckBoxes = true;
            this.lvUsers.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colUsername,
            this.colName,
            this.colEmail,
            this.colInPac});
            this.lvUsers.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvUsers.ListView.EnableMessageOverlay = false;
            this.lvUsers.ListView.TabIndex = 1;
            this.lvUsers.ListView.MessageOverlay = "";
            this.lvUsers.ListView.Name = "UsersImportListView";
            this.lvUsers.ListView.UseCompatibleStateImageBehavior = false;
            this.lvUsers.ListView.View = System.Windows.Forms.View.Details;
            this.lvUsers.ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvUsers.ListView.EnableWaitAnim = false;
            this.lvUsers.ListView.Location = new System.Drawing.Point(0, 1);
            this.lvUsers.ListView.Size = new System.Drawing.Size(412, 179);
            //
            // colUsername
            //
            this.colUsername.Text = "Benutzername";
            this.colUsername.Width = 80;
            //
            // colName
            //
            this.colName.Text = "Vorname";
            this.colName.Width = 80;
            //
            // colEmail
            //
            this.colEmail.Text = "Nachname";
            this.colEmail.Width = 80;
            //
            // colInPac
            //
            this.colInPac.Text = "E-Mail-Adresse";
            this.colInPac.Width = 150;
            //
            // wpImport
            //
            this.wpImport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.wpImport.AntiAlias = false;
            this.wpImport.BackColor = System.Drawing.Color.Transparent;
            this.wpImport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.wpImport.Controls.Add(this.labelX4);
            this.wpImport.Controls.Add(this.pbImport);
            this.wpImport.InteriorPage = false;
            this.wpImport.Location = new System.Drawing.Point(0, 0);
            this.wpImport.Name = "wpImport";
            this.wpImport.Size = new System.Drawing.Size(457, 302);
            this.wpImport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpImport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpImport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpImport.TabIndex = 9;
            //
            // labelX4
            //
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelX4.Location = new System.Drawing.Point(12, 12);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(255, 23);
            this.labelX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX4.TabIndex = 4;
            this.labelX4.Text = "Importvor";
            //
            // pbImport
            //
            this.pbImport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbImport.Location = new System.Drawing.Point(30, 55);
            this.pbImport.Name = "pbImport";
            this.pbImport.Size = new System.Drawing.Size(398, 20);
            this.pbImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pbImport.TabIndex = 0;
            this.pbImport.Text = "0%";
            this.pbImport.TextVisible = true;
            //
            // bgwImport
            //
            this.bgwImport.WorkerReportsProgress = true;
            this.bgwImport.WorkerSupportsCancellation = true;
            //
            // superValidator1
            //
            this.superValidator1.ContainerControl = this;
            this.superValidator1.ErrorProvider = this.errorProvider1;
            this.superValidator1.Highlighter = this.highlighter1;
            this.superValidator1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            //
            // tbPasswordValidator
            //
            this.tbPasswordValidator.HighlightColor = DevComponents.DotNetBar.Validator.eHighlightColor.Red;
            //
            // tbUserValidator
            //
            this.tbUserValidator.HighlightColor = DevComponents.DotNetBar.Validator.eHighlightColor.Red;
            //
            // tbDomainValidator
            //
            this.tbDomainValidator.HighlightColor = DevComponents.DotNetBar.Validator.eHighlightColor.Red;
            //
            // FormImportAdUsers
            //
            this.errorProvider1.ContainerControl = this;
            this.highlighter1.ContainerControl = this;
            this.highlighter1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.ClientSize = new System.Drawing.Size(457, 348);
            this.Controls.Add(this.wizardControl);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormImportAdUsers";
            this.ShowInTaskbar = false;
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Active Directory Benutzer importieren";
            this.wizardControl.ResumeLayout(false);
            this.wpSelectLdap.ResumeLayout(false);
            this.wpSelectUsers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvUsers.WorkingArea)).EndInit();
            this.wpImport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        internal DevComponents.DotNetBar.Controls.CheckBoxX chbDisplayPassword;
        internal ElnoRa.SPTextBox tbPassword;
        internal ElnoRa.SPTextBox tbUser;
        internal ElnoRa.SPTextBox tbDomain;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbUser;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbCurrentUser;
        internal DevComponents.DotNetBar.WizardPage wpSelectLdap;
        internal DevComponents.DotNetBar.WizardPage wpSelectUsers;
        internal ElnoRa.SpListView lvUsers;
        internal DevComponents.DotNetBar.Wizard wizardControl;
        private DevComponents.DotNetBar.LabelX labelX4;
        internal System.ComponentModel.BackgroundWorker bgwImport;
        internal DevComponents.DotNetBar.Controls.ProgressBarX pbImport;
        internal DevComponents.DotNetBar.WizardPage wpImport;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevComponents.DotNetBar.Validator.Highlighter highlighter1;
        internal DevComponents.DotNetBar.Validator.CustomValidator tbPasswordValidator;
        internal DevComponents.DotNetBar.Validator.CustomValidator tbUserValidator;
        internal DevComponents.DotNetBar.Validator.CustomValidator tbDomainValidator;
        internal DevComponents.DotNetBar.Validator.SuperValidator superValidator1;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbExistingContact;
        internal DevComponents.DotNetBar.Controls.ComboTree cbtOuFilter;
    }
}
