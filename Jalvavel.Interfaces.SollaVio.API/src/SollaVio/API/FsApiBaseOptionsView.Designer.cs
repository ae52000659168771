namespace Jalvavel.Interfaces.SollaVio.API
{
    partial class FsApiBaseOptionsView
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyer les ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCheckConnection = new DevComponents.DotNetBar.ButtonX();
            this.lblURL = new DevComponents.DotNetBar.LabelX();
            this.lblPassword = new DevComponents.DotNetBar.LabelX();
            this.tblUserPassword = new ElnoRa.SPTextBox();
            this.lblUserName = new DevComponents.DotNetBar.LabelX();
            this.tblUserName = new ElnoRa.SPTextBox();
            this.bsFsApiBaseOptions = new System.Windows.Forms.BindingSource(this.components);
            this.tbURL = new ElnoRa.SPTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.bsFsApiBaseOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCheckConnection
            // 
            this.btnCheckConnection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCheckConnection.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCheckConnection.Location = new System.Drawing.Point(454, 2);
            this.btnCheckConnection.Name = "btnCheckConnection";
            this.btnCheckConnection.Size = new System.Drawing.Size(78, 23);
            this.btnCheckConnection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCheckConnection.TabIndex = 22;
            this.btnCheckConnection.Text = "Verifier";
            this.btnCheckConnection.Click += new System.EventHandler(this.OnClick);
            // 
            // lblURL
            // 
            this.lblURL.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblURL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblURL.Location = new System.Drawing.Point(5, 3);
            this.lblURL.Name = "lblURL";
            this.lblURL.Size = new System.Drawing.Size(100, 18);
            this.lblURL.TabIndex = 23;
            this.lblURL.Text = "URL";
            // 
            // lblPassword
            // 
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPassword.Location = new System.Drawing.Point(4, 195);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(100, 18);
            this.lblPassword.TabIndex = 25;
            this.lblPassword.Text = "Mot de passe                              ";
            // 
            // tblUserPassword
            // 
            this.tblUserPassword.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tblUserPassword.Border.Class = "TextBoxBorder";
            this.tblUserPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tblUserPassword.DisabledBackColor = System.Drawing.Color.White;
            this.tblUserPassword.ForeColor = System.Drawing.Color.Black;
            this.tblUserPassword.Location = new System.Drawing.Point(111, 195);
            this.tblUserPassword.Name = "tblUserPassword";
            this.tblUserPassword.Size = new System.Drawing.Size(218, 20);
            this.tblUserPassword.TabIndex = 21;
            this.tblUserPassword.UseSystemPasswordChar = true;
            // 
            // lblUserName
            // 
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblUserName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUserName.Location = new System.Drawing.Point(4, 169);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(100, 18);
            this.lblUserName.TabIndex = 24;
            this.lblUserName.Text = "Login                                      ";
            // 
            // tblUserName
            // 
            this.tblUserName.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tblUserName.Border.Class = "TextBoxBorder";
            this.tblUserName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tblUserName.DisabledBackColor = System.Drawing.Color.White;
            this.tblUserName.ForeColor = System.Drawing.Color.Black;
            this.tblUserName.Location = new System.Drawing.Point(111, 169);
            this.tblUserName.Name = "tblUserName";
            this.tblUserName.Size = new System.Drawing.Size(218, 20);
            this.tblUserName.TabIndex = 20;
            // 
            // bsFsApiBaseOptions
            // 
            this.bsFsApiBaseOptions.DataSource = typeof(Jalvavel.Interfaces.SollaVio.API.FsApiBaseOptions);
            // 
            // tbURL
            // 
            this.tbURL.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbURL.Border.Class = "TextBoxBorder";
            this.tbURL.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbURL.DisabledBackColor = System.Drawing.Color.White;
            this.tbURL.ForeColor = System.Drawing.Color.Black;
            this.tbURL.Location = new System.Drawing.Point(111, 3);
            this.tbURL.Name = "tbURL";
            this.tbURL.Size = new System.Drawing.Size(317, 20);
            this.tbURL.TabIndex = 19;
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.EnableMarkup = false;
            this.labelX1.Location = new System.Drawing.Point(111, 123);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(380, 17);
            this.labelX1.TabIndex = 29;
            this.labelX1.Text = "SollaVioDir1";
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.EnableMarkup = false;
            this.labelX5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelX5.Location = new System.Drawing.Point(111, 54);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(380, 17);
            this.labelX5.TabIndex = 34;
            this.labelX5.Text = "SollaVioTCP2";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.EnableMarkup = false;
            this.labelX2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelX2.Location = new System.Drawing.Point(111, 146);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(380, 17);
            this.labelX2.TabIndex = 30;
            this.labelX2.Text = "SollaVioDir2";
            // 
            // labelX6
            // 
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.EnableMarkup = false;
            this.labelX6.Location = new System.Drawing.Point(111, 31);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(380, 17);
            this.labelX6.TabIndex = 33;
            this.labelX6.Text = "SollaVioTCP1";
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.EnableMarkup = false;
            this.labelX3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelX3.Location = new System.Drawing.Point(111, 100);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(380, 17);
            this.labelX3.TabIndex = 32;
            this.labelX3.Text = "SollaVioHTTP2";
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.EnableMarkup = false;
            this.labelX4.Location = new System.Drawing.Point(111, 77);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(380, 17);
            this.labelX4.TabIndex = 31;
            this.labelX4.Text = "SollaVioHTTP1";
            // 
            // FsApiBaseOptionsView
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.labelX6);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.btnCheckConnection);
            this.Controls.Add(this.lblURL);
            this.Controls.Add(this.tblUserPassword);
            this.Controls.Add(this.tbURL);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.tblUserName);
            this.Name = "FsApiBaseOptionsView";
            this.Size = new System.Drawing.Size(539, 223);
            ((System.ComponentModel.ISupportInitialize)(this.bsFsApiBaseOptions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.ButtonX btnCheckConnection;
        internal DevComponents.DotNetBar.LabelX lblURL;
        internal DevComponents.DotNetBar.LabelX lblUserName;
        internal DevComponents.DotNetBar.LabelX lblPassword;
        internal System.Windows.Forms.BindingSource bsFsApiBaseOptions;
        internal ElnoRa.SPTextBox tbURL;
        internal ElnoRa.SPTextBox tblUserName;
        internal ElnoRa.SPTextBox tblUserPassword;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
    }
}
