namespace Jalvavel.Interfaces.Data.Cam3D.Import
{
    using ElnoRa;
    using DevComponents.DotNetBar;

    public partial class FormImportOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal SpComboBox cbMaterialOption;
        internal SpComboBox cbProfilOption;
        private LabelX labelX1;
        private LabelX labelX2;
        internal SpComboBox cbFoldingParametersOptions;
        internal System.Windows.Forms.BindingSource bsOptions;
        private LabelX labelX3;


        /// <summary>
        /// Instanties all controls.
        /// </summary>
        private void InitializeAllControls()
        {
            this.components = new System.ComponentModel.Container();
            this.cbProfilOption = new SpComboBox();
            this.cbMaterialOption = new SpComboBox();
            this.labelX1 = new LabelX();
            this.labelX2 = new LabelX();
            this.cbFoldingParametersOptions = new SpComboBox();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.labelX3 = new LabelX();
        }

        public FormImportOptions()
        {
            // Required for Windows Form Designer support
            this.InitializeAllControls();
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.cbFoldingParametersOptions);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Controls.Add(this.labelX3);
            this.pnlPrincipal.Controls.Add(this.cbMaterialOption);
            this.pnlPrincipal.Controls.Add(this.cbProfilOption);
            this.pnlPrincipal.Controls.Add(this.labelX2);
            this.pnlPrincipal.Size = new System.Drawing.Size(358, 140);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 140);
            this.stateBar.Size = new System.Drawing.Size(358, 42);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(18, 19);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(135, 23);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "Profils :";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(18, 59);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(135, 23);
            this.labelX2.TabIndex = 2;
            this.labelX2.Text = "Matériaux :";
            // 
            // cbFoldingParametersOptions
            // 
            this.cbFoldingParametersOptions.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "FoldingParametersOption", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbFoldingParametersOptions.DisplayMember = "Name";
            this.cbFoldingParametersOptions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFoldingParametersOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFoldingParametersOptions.FormattingEnabled = true;
            this.cbFoldingParametersOptions.ItemHeight = 14;
            this.cbFoldingParametersOptions.Location = new System.Drawing.Point(177, 100);
            this.cbFoldingParametersOptions.Name = "cbFoldingParametersOptions";
            this.cbFoldingParametersOptions.Size = new System.Drawing.Size(158, 20);
            this.cbFoldingParametersOptions.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFoldingParametersOptions.TabIndex = 8;
            this.cbFoldingParametersOptions.ValueMember = "Id";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // cbMaterialOption
            // 
            this.cbMaterialOption.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "MaterialOption", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbMaterialOption.DisplayMember = "Name";
            this.cbMaterialOption.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbMaterialOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMaterialOption.FormattingEnabled = true;
            this.cbMaterialOption.ItemHeight = 14;
            this.cbMaterialOption.Location = new System.Drawing.Point(177, 60);
            this.cbMaterialOption.Name = "cbMaterialOption";
            this.cbMaterialOption.Size = new System.Drawing.Size(158, 20);
            this.cbMaterialOption.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbMaterialOption.TabIndex = 7;
            this.cbMaterialOption.ValueMember = "Id";
            // 
            // cbProfilOption
            // 
            this.cbProfilOption.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "ProfilOption", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbProfilOption.DisplayMember = "Name";
            this.cbProfilOption.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbProfilOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProfilOption.FormattingEnabled = true;
            this.cbProfilOption.ItemHeight = 14;
            this.cbProfilOption.Location = new System.Drawing.Point(177, 20);
            this.cbProfilOption.Name = "cbProfilOption";
            this.cbProfilOption.Size = new System.Drawing.Size(158, 20);
            this.cbProfilOption.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbProfilOption.TabIndex = 6;
            this.cbProfilOption.ValueMember = "Id";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(18, 99);
            this.labelX3.Name = "labelX2";
            this.labelX3.Size = new System.Drawing.Size(135, 23);
            this.labelX3.TabIndex = 4;
            this.labelX3.Text = "Paramètres de pliage :";
            // 
            // FormImportOptions
            // 
            this.HelpId = 148;
            this.ClientSize = new System.Drawing.Size(358, 182);
            this.Name = "DefaultValues";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
