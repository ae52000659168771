namespace Jalvavel.Forms.Data
{
    public class SelectUser : global::ValvoNia.UI.SpOffice2007Form
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal ElnoRa.SPTextBox tbLogin;
        internal global::DevComponents.DotNetBar.LabelX lblSpPassword;
        internal global::DevComponents.DotNetBar.LabelX lblSpLogin;
        internal ElnoRa.SPTextBox tbPassword;
        private global::DevComponents.DotNetBar.Bar bsValidateCancel;
        internal global::DevComponents.DotNetBar.ButtonItem btnOk;
        internal global::DevComponents.DotNetBar.ButtonItem btnCancel;
        internal global::DevComponents.DotNetBar.CheckBoxItem chbSaveConfig;
        internal global::DevComponents.DotNetBar.CheckBoxItem chbRaz;
        private DevComponents.DotNetBar.ItemContainer icDropdown;
        private DevComponents.DotNetBar.LabelItem lbSave;
        private DevComponents.DotNetBar.LabelItem lbRaz;
 		internal global::DevComponents.DotNetBar.ItemContainer icRaz;
        internal global::DevComponents.DotNetBar.ItemContainer icSaveConfiguration;
        private global::DevComponents.DotNetBar.SuperTabControlPanel supUser;
        private global::DevComponents.DotNetBar.SuperTabControlPanel supCurrentWindowsUser;
        internal ElnoRa.SPTextBox tbWindowsLogin;
        internal global::DevComponents.DotNetBar.LabelX lblLogin;
        internal ElnoRa.SPTextBox tbWindowsDomain;
        internal global::DevComponents.DotNetBar.LabelX lblDomain;
        private global::DevComponents.DotNetBar.SuperTabControlPanel supDomainUser;
        internal ElnoRa.SPTextBox tbDomainPassword;
        internal global::DevComponents.DotNetBar.LabelX lblDomainPassword;
        internal ElnoRa.SPTextBox tbDomainLogin;
        internal global::DevComponents.DotNetBar.LabelX lblDomainLogin;
        internal global::DevComponents.DotNetBar.LabelX lblSelectDomain;
        internal global::DevComponents.DotNetBar.SuperTabControl stcMode;
        internal global::DevComponents.DotNetBar.SuperTabItem stiSp;
        internal global::DevComponents.DotNetBar.SuperTabItem stiCurrentWindowsUser;
        internal global::DevComponents.DotNetBar.SuperTabItem stiDomainUser;
        internal global::ElnoRa.SpComboBox cbSelectDomain;
        internal global::DevComponents.DotNetBar.ButtonX btnLogSPAdmin;

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Constructeur requis.
        /// </summary>
        public SelectUser()
            : base()
        {
            //Cet appel est requis par le Concepteur Windows Form.
            InitializeComponent();
        }

        /// <summary>
        /// (Reserved) Pour le concepteur. 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectUser));
            tbLogin = new ElnoRa.SPTextBox();
            lblSpPassword = new DevComponents.DotNetBar.LabelX();
            lblSpLogin = new DevComponents.DotNetBar.LabelX();
            tbPassword = new ElnoRa.SPTextBox();
            bsValidateCancel = new DevComponents.DotNetBar.Bar();
            icDropdown = new DevComponents.DotNetBar.ItemContainer();
            icSaveConfiguration = new DevComponents.DotNetBar.ItemContainer();
            chbSaveConfig = new DevComponents.DotNetBar.CheckBoxItem();
            lbSave = new DevComponents.DotNetBar.LabelItem();
            icRaz = new DevComponents.DotNetBar.ItemContainer();
            chbRaz = new DevComponents.DotNetBar.CheckBoxItem();
            lbRaz = new DevComponents.DotNetBar.LabelItem();
            btnOk = new DevComponents.DotNetBar.ButtonItem();
            btnCancel = new global::DevComponents.DotNetBar.ButtonItem();
            stcMode = new DevComponents.DotNetBar.SuperTabControl();
            supUser = new DevComponents.DotNetBar.SuperTabControlPanel();
            btnLogSPAdmin = new DevComponents.DotNetBar.ButtonX();
            stiSp = new DevComponents.DotNetBar.SuperTabItem();
            supDomainUser = new DevComponents.DotNetBar.SuperTabControlPanel();
            tbDomainPassword = new ElnoRa.SPTextBox();
            lblDomainPassword = new DevComponents.DotNetBar.LabelX();
            tbDomainLogin = new ElnoRa.SPTextBox();
            lblDomainLogin = new DevComponents.DotNetBar.LabelX();
            lblSelectDomain = new DevComponents.DotNetBar.LabelX();
            cbSelectDomain = new global::ElnoRa.SpComboBox();
            stiDomainUser = new DevComponents.DotNetBar.SuperTabItem();
            supCurrentWindowsUser = new DevComponents.DotNetBar.SuperTabControlPanel();
            tbWindowsLogin = new ElnoRa.SPTextBox();
            lblLogin = new DevComponents.DotNetBar.LabelX();
            tbWindowsDomain = new global::ElnoRa.SPTextBox();
            lblDomain = new DevComponents.DotNetBar.LabelX();
            stiCurrentWindowsUser = new DevComponents.DotNetBar.SuperTabItem();
            ((System.ComponentModel.ISupportInitialize)(bsValidateCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stcMode)).BeginInit();
            stcMode.SuspendLayout();
            supUser.SuspendLayout();
            supDomainUser.SuspendLayout();
            supCurrentWindowsUser.SuspendLayout();
            SuspendLayout();
            // 
            // tbLogin
            // 
            tbLogin.Border.Class = "TextBoxBorder";
            tbLogin.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbLogin.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            tbLogin.DisabledBackColor = System.Drawing.Color.White;
            tbLogin.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbLogin.FocusHighlightEnabled = true;
            tbLogin.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbLogin.Location = new System.Drawing.Point(146, 20);
            tbLogin.Name = "tbLogin";
            tbLogin.Size = new System.Drawing.Size(173, 20);
            tbLogin.TabIndex = 0;
            // 
            // lblSpPassword
            // 
            lblSpPassword.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            lblSpPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSpPassword.Location = new System.Drawing.Point(15, 52);
            lblSpPassword.Name = "lblSpPassword";
            lblSpPassword.Size = new System.Drawing.Size(121, 23);
            lblSpPassword.TabIndex = 22;
            lblSpPassword.Text = "<b>Mot de passe</b>";
            // 
            // lblSpLogin
            // 
            lblSpLogin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            lblSpLogin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSpLogin.Location = new System.Drawing.Point(15, 17);
            lblSpLogin.Name = "lblSpLogin";
            lblSpLogin.Size = new System.Drawing.Size(121, 23);
            lblSpLogin.TabIndex = 21;
            lblSpLogin.Text = "<b>Login</b>";
            // 
            // tbPassword
            // 
            tbPassword.Border.Class = "TextBoxBorder";
            tbPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbPassword.DisabledBackColor = System.Drawing.Color.White;
            tbPassword.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbPassword.FocusHighlightEnabled = true;
            tbPassword.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbPassword.Location = new System.Drawing.Point(146, 55);
            tbPassword.Name = "tbPassword";
            tbPassword.Size = new System.Drawing.Size(173, 20);
            tbPassword.TabIndex = 1;
            tbPassword.UseSystemPasswordChar = true;
            // 
            // bsValidateCancel
            // 
            bsValidateCancel.AntiAlias = true;
            bsValidateCancel.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            bsValidateCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            bsValidateCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            bsValidateCancel.IsMaximized = false;
            bsValidateCancel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            icDropdown,
            btnOk,
            btnCancel});
            bsValidateCancel.Location = new System.Drawing.Point(1, 125);
            bsValidateCancel.Name = "bsValidateCancel";
            bsValidateCancel.RoundCorners = false;
            bsValidateCancel.Size = new System.Drawing.Size(334, 44);
            bsValidateCancel.Stretch = true;
            bsValidateCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            bsValidateCancel.TabIndex = 24;
            bsValidateCancel.TabStop = false;
            // 
            // icDropdown
            // 
            icDropdown.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            icDropdown.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            icDropdown.Name = "icDropdown";
            icDropdown.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            icSaveConfiguration,
            icRaz});
            icDropdown.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            icDropdown.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            icDropdown.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // icRaz
            // 
            icRaz.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            icRaz.Name = "icRaz";
            icRaz.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            chbRaz,
            lbRaz});
            icRaz.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            icRaz.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbRaz
            // 
            chbRaz.Name = "chbRaz";
            chbRaz.TextVisible = false;
            // 
            // lbRaz
            // 
            lbRaz.Name = "lbRaz";
            lbRaz.Text = "<font size=\"-2\">au prochain chargement de l'application</font>";
            // 
            // icSaveConfiguration
            // 
            icSaveConfiguration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            icSaveConfiguration.Name = "icSaveConfiguration";
            icSaveConfiguration.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            chbSaveConfig,
            lbSave});
            icSaveConfiguration.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            icSaveConfiguration.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbSaveConfig
            // 
            chbSaveConfig.Name = "chbSaveConfig";
            chbSaveConfig.TextVisible = false;
            // 
            // lbSave
            // 
            lbSave.Name = "lbSave";
            lbSave.Text = "";
            // 
            // btnOk
            // 
            btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnOk.Icon = (System.Drawing.Icon)resources.GetObject("btnOk.Icon");
            btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnOk.Name = "btnOk";
            btnOk.Text = "";
            // 
            // btnCancel
            // 
            btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnCancel.Icon = (System.Drawing.Icon)resources.GetObject("btnCancel.Icon");
            btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "";
            // 
            // stcMode
            // 
            stcMode.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            stcMode.Controls.Add(supUser);
            stcMode.Controls.Add(supDomainUser);
            stcMode.Controls.Add(supCurrentWindowsUser);
            stcMode.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            stcMode.ControlBox.MenuBox.Name = "";
            stcMode.ControlBox.MenuBox.Visible = false;
            stcMode.ControlBox.Name = "";
            stcMode.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            stcMode.ControlBox.MenuBox,
            stcMode.ControlBox.CloseBox});
            stcMode.Dock = System.Windows.Forms.DockStyle.Fill;
            stcMode.ForeColor = System.Drawing.Color.Black;
            stcMode.Location = new System.Drawing.Point(1, 1);
            stcMode.Name = "stcMode";
            stcMode.ReorderTabsEnabled = false;
            stcMode.SelectedTabFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            stcMode.SelectedTabIndex = 0;
            stcMode.Size = new System.Drawing.Size(334, 124);
            stcMode.TabFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            stcMode.TabIndex = 26;
            stcMode.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            stiSp,
            stiCurrentWindowsUser,
            stiDomainUser});
            stcMode.Text = "superTabControl1";
            // 
            // supUser
            // 
            supUser.Controls.Add(btnLogSPAdmin);
            supUser.Controls.Add(lblSpPassword);
            supUser.Controls.Add(tbPassword);
            supUser.Controls.Add(lblSpLogin);
            supUser.Controls.Add(tbLogin);
            supUser.Dock = System.Windows.Forms.DockStyle.Fill;
            supUser.Location = new System.Drawing.Point(0, 30);
            supUser.Name = "supUser";
            supUser.Size = new System.Drawing.Size(334, 94);
            supUser.TabIndex = 1;
            supUser.TabItem = stiSp;
            // 
            // btnLogSPAdmin
            // 
            btnLogSPAdmin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnLogSPAdmin.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            btnLogSPAdmin.Image = global::Jalvavel.Forms.Data.Properties.Resources.Droite;
            btnLogSPAdmin.Location = new System.Drawing.Point(290, 55);
            btnLogSPAdmin.Name = "btnLogSPAdmin";
            btnLogSPAdmin.Size = new System.Drawing.Size(29, 20);
            btnLogSPAdmin.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            btnLogSPAdmin.TabIndex = 23;
            btnLogSPAdmin.Visible = false;
            // 
            // stiSp
            // 
            stiSp.AttachedControl = supUser;
            stiSp.GlobalItem = false;
            stiSp.Icon = (System.Drawing.Icon)resources.GetObject("stiSp.Icon");
            stiSp.ImageAlignment = DevComponents.DotNetBar.ImageAlignment.MiddleCenter;
            stiSp.Name = "stiSp";
            stiSp.Tooltip = "Connexion avec votre login Sp";
            // 
            // supDomainUser
            // 
            supDomainUser.Controls.Add(tbDomainPassword);
            supDomainUser.Controls.Add(lblDomainPassword);
            supDomainUser.Controls.Add(tbDomainLogin);
            supDomainUser.Controls.Add(lblDomainLogin);
            supDomainUser.Controls.Add(lblSelectDomain);
            supDomainUser.Controls.Add(cbSelectDomain);
            supDomainUser.Dock = System.Windows.Forms.DockStyle.Fill;
            supDomainUser.Location = new System.Drawing.Point(0, 30);
            supDomainUser.Name = "supDomainUser";
            supDomainUser.Size = new System.Drawing.Size(334, 93);
            supDomainUser.TabIndex = 0;
            supDomainUser.TabItem = stiDomainUser;
            // 
            // tbDomainPassword
            // 
            tbDomainPassword.Border.Class = "TextBoxBorder";
            tbDomainPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbDomainPassword.DisabledBackColor = System.Drawing.Color.White;
            tbDomainPassword.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbDomainPassword.FocusHighlightEnabled = true;
            tbDomainPassword.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbDomainPassword.Location = new System.Drawing.Point(146, 66);
            tbDomainPassword.Name = "tbDomainPassword";
            tbDomainPassword.Size = new System.Drawing.Size(173, 20);
            tbDomainPassword.TabIndex = 32;
            tbDomainPassword.UseSystemPasswordChar = true;
            // 
            // lblDomainPassword
            // 
            lblDomainPassword.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            lblDomainPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblDomainPassword.Location = new System.Drawing.Point(15, 63);
            lblDomainPassword.Name = "lblDomainPassword";
            lblDomainPassword.Size = new System.Drawing.Size(121, 23);
            lblDomainPassword.TabIndex = 31;
            lblDomainPassword.Text = "<b>Mot de passe</b>";
            // 
            // tbDomainLogin
            // 
            tbDomainLogin.Border.Class = "TextBoxBorder";
            tbDomainLogin.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbDomainLogin.DisabledBackColor = System.Drawing.Color.White;
            tbDomainLogin.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbDomainLogin.FocusHighlightEnabled = true;
            tbDomainLogin.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbDomainLogin.Location = new System.Drawing.Point(146, 40);
            tbDomainLogin.Name = "tbDomainLogin";
            tbDomainLogin.Size = new System.Drawing.Size(173, 20);
            tbDomainLogin.TabIndex = 30;
            // 
            // lblDomainLogin
            // 
            lblDomainLogin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            lblDomainLogin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblDomainLogin.Location = new System.Drawing.Point(15, 37);
            lblDomainLogin.Name = "lblDomainLogin";
            lblDomainLogin.Size = new System.Drawing.Size(121, 23);
            lblDomainLogin.TabIndex = 29;
            lblDomainLogin.Text = "<b>Login</b>";
            // 
            // lblSelectDomain
            // 
            lblSelectDomain.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            lblSelectDomain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSelectDomain.Location = new System.Drawing.Point(15, 11);
            lblSelectDomain.Name = "lblSelectDomain";
            lblSelectDomain.Size = new System.Drawing.Size(121, 23);
            lblSelectDomain.TabIndex = 25;
            lblSelectDomain.Text = "<b>Domaine sécurisé</b>";
            // 
            // cbSelectDomain
            // 
            cbSelectDomain.DisplayMember = "Text";
            cbSelectDomain.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbSelectDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbSelectDomain.ForeColor = System.Drawing.Color.Black;
            cbSelectDomain.FormattingEnabled = true;
            cbSelectDomain.ItemHeight = 14;
            cbSelectDomain.Location = new System.Drawing.Point(146, 14);
            cbSelectDomain.Name = "cbSelectDomain";
            cbSelectDomain.Size = new System.Drawing.Size(173, 20);
            cbSelectDomain.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            cbSelectDomain.TabIndex = 26;
            // 
            // stiDomainUser
            // 
            stiDomainUser.AttachedControl = supDomainUser;
            stiDomainUser.GlobalItem = false;
            stiDomainUser.Icon = (System.Drawing.Icon)resources.GetObject("stiDomainUser.Icon");
            stiDomainUser.ImageAlignment = DevComponents.DotNetBar.ImageAlignment.MiddleCenter;
            stiDomainUser.Name = "stiDomainUser";
            stiDomainUser.Tooltip = "Connexion avec un compte du domaine sécurisé";
            // 
            // supCurrentWindowsUser
            // 
            supCurrentWindowsUser.Controls.Add(tbWindowsLogin);
            supCurrentWindowsUser.Controls.Add(lblLogin);
            supCurrentWindowsUser.Controls.Add(tbWindowsDomain);
            supCurrentWindowsUser.Controls.Add(lblDomain);
            supCurrentWindowsUser.Dock = System.Windows.Forms.DockStyle.Fill;
            supCurrentWindowsUser.Location = new System.Drawing.Point(0, 30);
            supCurrentWindowsUser.Name = "supCurrentWindowsUser";
            supCurrentWindowsUser.Size = new System.Drawing.Size(334, 93);
            supCurrentWindowsUser.TabIndex = 0;
            supCurrentWindowsUser.TabItem = stiCurrentWindowsUser;
            // 
            // tbWindowsLogin
            // 
            tbWindowsLogin.Border.Class = "TextBoxBorder";
            tbWindowsLogin.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbWindowsLogin.DisabledBackColor = System.Drawing.Color.White;
            tbWindowsLogin.FocusHighlightColor = System.Drawing.SystemColors.Control;
            tbWindowsLogin.FocusHighlightEnabled = true;
            tbWindowsLogin.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbWindowsLogin.Location = new System.Drawing.Point(146, 55);
            tbWindowsLogin.Name = "tbWindowsLogin";
            tbWindowsLogin.ReadOnly = true;
            tbWindowsLogin.Size = new System.Drawing.Size(173, 20);
            tbWindowsLogin.TabIndex = 28;
            // 
            // lblLogin
            // 
            lblLogin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            lblLogin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblLogin.Location = new System.Drawing.Point(15, 52);
            lblLogin.Name = "lblLogin";
            lblLogin.Size = new System.Drawing.Size(121, 23);
            lblLogin.TabIndex = 27;
            lblLogin.Text = "<b>Login</b>";
            // 
            // tbWindowsDomain
            // 
            tbWindowsDomain.Border.Class = "TextBoxBorder";
            tbWindowsDomain.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbWindowsDomain.DisabledBackColor = System.Drawing.Color.White;
            tbWindowsDomain.FocusHighlightColor = System.Drawing.SystemColors.Control;
            tbWindowsDomain.FocusHighlightEnabled = true;
            tbWindowsDomain.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbWindowsDomain.Location = new System.Drawing.Point(146, 20);
            tbWindowsDomain.Name = "tbWindowsDomain";
            tbWindowsDomain.ReadOnly = true;
            tbWindowsDomain.Size = new System.Drawing.Size(173, 20);
            tbWindowsDomain.TabIndex = 26;
            // 
            // lblDomain
            // 
            lblDomain.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            lblDomain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblDomain.Location = new System.Drawing.Point(15, 17);
            lblDomain.Name = "lblDomain";
            lblDomain.Size = new System.Drawing.Size(121, 23);
            lblDomain.TabIndex = 25;
            lblDomain.Text = "<b>Domaine sécurisé</b>";
            // 
            // stiCurrentWindowsUser
            // 
            stiCurrentWindowsUser.AttachedControl = supCurrentWindowsUser;
            stiCurrentWindowsUser.GlobalItem = false;
            stiCurrentWindowsUser.Icon = (System.Drawing.Icon)resources.GetObject("stiCurrentWindowsUser.Icon");
            stiCurrentWindowsUser.ImageAlignment = DevComponents.DotNetBar.ImageAlignment.MiddleCenter;
            stiCurrentWindowsUser.Name = "stiCurrentWindowsUser";
            stiCurrentWindowsUser.Tooltip = "Connexion avec votre login Windows de session ouverte";
            // 
            // SelectUser
            // 
            ClientSize = new System.Drawing.Size(336, 169);
            Controls.Add(stcMode);
            Controls.Add(bsValidateCancel);
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectUser";
            Padding = new System.Windows.Forms.Padding(1, 1, 1, 0);
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Connexion";
            ((System.ComponentModel.ISupportInitialize)(bsValidateCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stcMode)).EndInit();
            stcMode.ResumeLayout(false);
            supUser.ResumeLayout(false);
            supDomainUser.ResumeLayout(false);
            supCurrentWindowsUser.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
