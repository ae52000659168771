namespace Jalvavel.Forms.Plm.Nesting
{
    partial class NestingSecondaryParametersPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblSrs = new DevComponents.DotNetBar.LabelX();
            this.lblSl = new DevComponents.DotNetBar.LabelX();
            this.tbmSL = new ElnoRa.TexteBoxMesure();
            this.m_klBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tbmSrs = new ElnoRa.TexteBoxMesure();
            this.m_kerfBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cbTechno = new ElnoRa.SpComboBox();
            this.lblTechnologie = new DevComponents.DotNetBar.LabelX();
            this.lblAmperage = new DevComponents.DotNetBar.LabelX();
            this.CbAmperage = new ElnoRa.SpComboBox();
            this.lblUManagement = new DevComponents.DotNetBar.LabelX();
            this.dbecbUManagement = new ElnoRa.Data.DbEnumComboBox();
            this.cbR90 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblR90 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.m_klBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_kerfBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSrs
            // 
            this.lblSrs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSrs.Location = new System.Drawing.Point(14, 46);
            this.lblSrs.Name = "lblSrs";
            this.lblSrs.Size = new System.Drawing.Size(121, 23);
            this.lblSrs.TabIndex = 61;
            this.lblSrs.Text = "SRS";
            // 
            // lblSl
            // 
            this.lblSl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSl.Location = new System.Drawing.Point(14, 17);
            this.lblSl.Name = "lblSl";
            this.lblSl.Size = new System.Drawing.Size(121, 23);
            this.lblSl.TabIndex = 60;
            this.lblSl.Text = "SL";
            // 
            // tbmSL
            // 
            this.tbmSL.BackColor = System.Drawing.Color.Transparent;
            this.tbmSL.DataBindings.Add(new System.Windows.Forms.Binding("Valeur", this.m_klBindingSource, "SL", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmSL.Location = new System.Drawing.Point(163, 19);
            this.tbmSL.Margin = new System.Windows.Forms.Padding(0);
            this.tbmSL.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmSL.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmSL.Name = "tbmSL";
            this.tbmSL.Size = new System.Drawing.Size(134, 20);
            this.tbmSL.TabIndex = 58;
            this.tbmSL.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmSL.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // m_klBindingSource
            // 
            this.m_klBindingSource.DataSource = typeof(NormeLin.Plm.OptimizeCuttingView.OptimizeCutting);
            // 
            // tbmSrs
            // 
            this.tbmSrs.BackColor = System.Drawing.Color.Transparent;
            this.tbmSrs.DataBindings.Add(new System.Windows.Forms.Binding("Valeur", this.m_klBindingSource, "SRS", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmSrs.Location = new System.Drawing.Point(163, 48);
            this.tbmSrs.Margin = new System.Windows.Forms.Padding(0);
            this.tbmSrs.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmSrs.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmSrs.Name = "tbmSrs";
            this.tbmSrs.Size = new System.Drawing.Size(134, 20);
            this.tbmSrs.TabIndex = 59;
            this.tbmSrs.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmSrs.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // m_kerfBindingSource
            // 
            this.m_kerfBindingSource.DataMember = "KerfList";
            this.m_kerfBindingSource.DataSource = this.m_klBindingSource;
            // 
            // cbTechno
            // 
            this.cbTechno.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.m_klBindingSource, "TECHNO", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbTechno.DisplayMember = "Name";
            this.cbTechno.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTechno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTechno.ForeColor = System.Drawing.Color.Black;
            this.cbTechno.FormattingEnabled = true;
            this.cbTechno.ItemHeight = 14;
            this.cbTechno.Location = new System.Drawing.Point(138, 75);
            this.cbTechno.Name = "cbTechno";
            this.cbTechno.Size = new System.Drawing.Size(154, 20);
            this.cbTechno.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbTechno.TabIndex = 91;
            // 
            // lblTechnologie
            // 
            this.lblTechnologie.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTechnologie.Location = new System.Drawing.Point(14, 75);
            this.lblTechnologie.Name = "lblTechnologie";
            this.lblTechnologie.Size = new System.Drawing.Size(109, 23);
            this.lblTechnologie.TabIndex = 90;
            this.lblTechnologie.Text = "Technology";
            // 
            // lblAmperage
            // 
            this.lblAmperage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAmperage.Location = new System.Drawing.Point(14, 95);
            this.lblAmperage.Name = "lblAmperage";
            this.lblAmperage.Size = new System.Drawing.Size(121, 30);
            this.lblAmperage.TabIndex = 93;
            this.lblAmperage.Text = "Amperage";
            this.lblAmperage.WordWrap = true;
            // 
            // CbAmperage
            // 
            this.CbAmperage.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.m_klBindingSource, "KERF", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CbAmperage.DataSource = this.m_kerfBindingSource;
            this.CbAmperage.DisplayMember = "Name";
            this.CbAmperage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.CbAmperage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbAmperage.ForeColor = System.Drawing.Color.Black;
            this.CbAmperage.FormattingEnabled = true;
            this.CbAmperage.ItemHeight = 15;
            this.CbAmperage.Location = new System.Drawing.Point(139, 101);
            this.CbAmperage.Name = "CbAmperage";
            this.CbAmperage.Size = new System.Drawing.Size(153, 21);
            this.CbAmperage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CbAmperage.TabIndex = 92;
            this.CbAmperage.ValueMember = "Amperage";
            // 
            // lblUManagement
            // 
            this.lblUManagement.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUManagement.Location = new System.Drawing.Point(14, 160);
            this.lblUManagement.Name = "lblUManagement";
            this.lblUManagement.Size = new System.Drawing.Size(121, 23);
            this.lblUManagement.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblUManagement.TabIndex = 97;
            this.lblUManagement.Text = "U management";
            // 
            // dbecbUManagement
            // 
            this.dbecbUManagement.AddUndefined = false;
            this.dbecbUManagement.AllowTranslateElements = true;
            this.dbecbUManagement.DisplayMember = "Name";
            this.dbecbUManagement.DataBindings.Add(new System.Windows.Forms.Binding("EnumValue", this.m_klBindingSource, "U_MANAGEMENT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbecbUManagement.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.m_klBindingSource, "CanChangeUManagement", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbecbUManagement.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.m_klBindingSource, "ShowUManagement", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbecbUManagement.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.dbecbUManagement.EnumId = 71;
            this.dbecbUManagement.EnumValue = -1;
            this.dbecbUManagement.ForeColor = System.Drawing.Color.Black;
            this.dbecbUManagement.FormattingEnabled = true;
            this.dbecbUManagement.ItemHeight = 14;
            this.dbecbUManagement.Location = new System.Drawing.Point(138, 162);
            this.dbecbUManagement.Name = "dbecbUManagement";
            this.dbecbUManagement.Size = new System.Drawing.Size(154, 20);
            this.dbecbUManagement.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dbecbUManagement.TabIndex = 96;
            // 
            // cbR90
            // 
            this.cbR90.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbR90.Checked = true;
            this.cbR90.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.m_klBindingSource, NormeLin.Plm.OptimizeCuttingView.OptimizeCutting._R90, true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbR90.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.cbR90.CheckValue = null;
            this.cbR90.CheckValueChecked = "1";
            this.cbR90.CheckValueUnchecked = "0";
            this.cbR90.Location = new System.Drawing.Point(139, 135);
            this.cbR90.Name = "cbR90";
            this.cbR90.Size = new System.Drawing.Size(19, 23);
            this.cbR90.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbR90.TabIndex = 94;
            // 
            // lblR90
            // 
            this.lblR90.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblR90.Location = new System.Drawing.Point(14, 125);
            this.lblR90.Name = "lblR90";
            this.lblR90.Size = new System.Drawing.Size(121, 36);
            this.lblR90.TabIndex = 95;
            this.lblR90.Text = "R90";
            this.lblR90.WordWrap = true;
            // 
            // NestingSecondaryParametersPanel
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblUManagement);
            this.Controls.Add(this.dbecbUManagement);
            this.Controls.Add(this.cbR90);
            this.Controls.Add(this.lblR90);
            this.Controls.Add(this.lblAmperage);
            this.Controls.Add(this.CbAmperage);
            this.Controls.Add(this.cbTechno);
            this.Controls.Add(this.lblTechnologie);
            this.Controls.Add(this.lblSrs);
            this.Controls.Add(this.tbmSL);
            this.Controls.Add(this.lblSl);
            this.Controls.Add(this.tbmSrs);
            this.MinimumSize = new System.Drawing.Size(311, 200);
            this.Name = "NestingSecondaryParametersPanel";
            this.Size = new System.Drawing.Size(311, 200);
            ((System.ComponentModel.ISupportInitialize)(this.m_klBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_kerfBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.LabelX lblSrs;
        internal ElnoRa.TexteBoxMesure tbmSL;
        internal DevComponents.DotNetBar.LabelX lblSl;
        internal ElnoRa.TexteBoxMesure tbmSrs;
        private System.Windows.Forms.BindingSource m_kerfBindingSource;
        private System.Windows.Forms.BindingSource m_klBindingSource;
        internal ElnoRa.SpComboBox cbTechno;
        internal DevComponents.DotNetBar.LabelX lblTechnologie;
        internal DevComponents.DotNetBar.LabelX lblAmperage;
        internal ElnoRa.SpComboBox CbAmperage;
        internal DevComponents.DotNetBar.LabelX lblUManagement;
        private ElnoRa.Data.DbEnumComboBox dbecbUManagement;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbR90;
        internal DevComponents.DotNetBar.LabelX lblR90;
    }
}
