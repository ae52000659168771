namespace Jalvavel.Interfaces.Plm.EasyCheck
{
    partial class FormExportOptions
    {
        private System.ComponentModel.IContainer components = null;
 
        internal System.Windows.Forms.BindingSource bsOptions;

        internal DevComponents.DotNetBar.TabStrip ts;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        private DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.LabelX lblExtension;
        internal ElnoRa.SpComboBox cboExtension;
        internal System.Windows.Forms.BindingSource bsExtension;
        private DevComponents.DotNetBar.Controls.GroupPanel gpGeneral;
        internal ElnoRa.SpComboBox cboFolder;
        internal DevComponents.DotNetBar.LabelX lblFolder;
        internal System.Windows.Forms.BindingSource bsFolder;
        private DevComponents.DotNetBar.Controls.GroupPanel gpPrefixs;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxAddDrawingPrefix;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxAddProjectPrefix;
        internal DevComponents.DotNetBar.LabelX lblPrefixSeparator;
        internal ElnoRa.SPTextBox tbSeparatorPrefix;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbAddFabJobPrefix;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbAddGuidPrefix;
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource( this.components);
            this.ts = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem( this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.gpPrefixs = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbAddGuidPrefix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbAddFabJobPrefix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbSeparatorPrefix = new ElnoRa.SPTextBox();
            this.lblPrefixSeparator = new DevComponents.DotNetBar.LabelX();
            this.cbxAddDrawingPrefix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxAddProjectPrefix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpGeneral = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cboFolder = new ElnoRa.SpComboBox();
            this.bsFolder = new System.Windows.Forms.BindingSource( this.components);
            this.lblFolder = new DevComponents.DotNetBar.LabelX();
            this.lblExtension = new DevComponents.DotNetBar.LabelX();
            this.cboExtension = new ElnoRa.SpComboBox();
            this.bsExtension = new System.Windows.Forms.BindingSource( this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.gpPrefixs.SuspendLayout();
            this.gpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsExtension)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 306);
            this.stateBar.Size = new System.Drawing.Size(395, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add( this.pnlGeneral);
            this.pnlPrincipal.Controls.Add( this.ts);
            this.pnlPrincipal.Size = new System.Drawing.Size(395, 306);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof( ExportOptions);
            // 
            // ts
            // 
            this.ts.AutoSelectAttachedControl = true;
            this.ts.CanReorderTabs = false;
            this.ts.CloseButtonVisible = false;
            this.ts.Dock = System.Windows.Forms.DockStyle.Top;
            this.ts.ForeColor = System.Drawing.Color.Black;
            this.ts.Location = new System.Drawing.Point(0, 0);
            this.ts.Name = "ts";
            this.ts.SelectedTab = this.tiGeneral;
            this.ts.Size = new System.Drawing.Size(395, 27);
            this.ts.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.ts.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.ts.TabIndex = 0;
            this.ts.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.ts.Tabs.Add( this.tiGeneral);
            this.ts.Text = "tabStrip1";
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "General";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add( this.gpPrefixs);
            this.pnlGeneral.Controls.Add( this.gpGeneral);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 27);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(395, 279);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 1;
            // 
            // gpPrefixs
            // 
            this.gpPrefixs.BackColor = System.Drawing.Color.FromArgb(( ( int)( ( ( byte)( 255)))), ( ( int)( ( ( byte)( 255)))), ( ( int)( ( ( byte)( 255)))));
            this.gpPrefixs.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPrefixs.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPrefixs.Controls.Add( this.chbAddGuidPrefix);
            this.gpPrefixs.Controls.Add( this.chbAddFabJobPrefix);
            this.gpPrefixs.Controls.Add( this.tbSeparatorPrefix);
            this.gpPrefixs.Controls.Add( this.lblPrefixSeparator);
            this.gpPrefixs.Controls.Add( this.cbxAddDrawingPrefix);
            this.gpPrefixs.Controls.Add( this.cbxAddProjectPrefix);
            this.gpPrefixs.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpPrefixs.Location = new System.Drawing.Point(13, 99);
            this.gpPrefixs.Name = "gpPrefixs";
            this.gpPrefixs.Size = new System.Drawing.Size(339, 156);
            // 
            // 
            // 
            this.gpPrefixs.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPrefixs.Style.BackColorGradientAngle = 90;
            this.gpPrefixs.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPrefixs.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPrefixs.Style.BorderBottomWidth = 1;
            this.gpPrefixs.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPrefixs.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPrefixs.Style.BorderLeftWidth = 1;
            this.gpPrefixs.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPrefixs.Style.BorderRightWidth = 1;
            this.gpPrefixs.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPrefixs.Style.BorderTopWidth = 1;
            this.gpPrefixs.Style.CornerDiameter = 4;
            this.gpPrefixs.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPrefixs.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPrefixs.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPrefixs.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpPrefixs.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpPrefixs.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPrefixs.TabIndex = 3;
            this.gpPrefixs.Text = "Prefixos a adicionar";
            // 
            // chbAddGuidPrefix
            // 
            this.chbAddGuidPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbAddGuidPrefix.DataBindings.Add( new System.Windows.Forms.Binding("Checked", this.bsOptions, "AddGuidPrefix", true));
            this.chbAddGuidPrefix.Location = new System.Drawing.Point(171, 3);
            this.chbAddGuidPrefix.Name = "chbAddGuidPrefix";
            this.chbAddGuidPrefix.Size = new System.Drawing.Size(162, 23);
            this.chbAddGuidPrefix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbAddGuidPrefix.TabIndex = 6;
            this.chbAddGuidPrefix.Text = "Prefixo GUID";
            // 
            // chbAddFabJobPrefix
            // 
            this.chbAddFabJobPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbAddFabJobPrefix.DataBindings.Add( new System.Windows.Forms.Binding("Checked", this.bsOptions, "AddFabJobPrefix", true));
            this.chbAddFabJobPrefix.Location = new System.Drawing.Point(3, 3);
            this.chbAddFabJobPrefix.Name = "chbAddFabJobPrefix";
            this.chbAddFabJobPrefix.Size = new System.Drawing.Size(162, 23);
            this.chbAddFabJobPrefix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbAddFabJobPrefix.TabIndex = 5;
            this.chbAddFabJobPrefix.Text = "Prefixo job de fabricação";
            // 
            // tbSeparatorPrefix
            // 
            // 
            // 
            // 
            this.tbSeparatorPrefix.Border.Class = "TextBoxBorder";
            this.tbSeparatorPrefix.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSeparatorPrefix.DataBindings.Add( new System.Windows.Forms.Binding("Text", this.bsOptions, "SeparatorPrefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbSeparatorPrefix.DisabledBackColor = System.Drawing.Color.White;
            this.tbSeparatorPrefix.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbSeparatorPrefix.FocusHighlightEnabled = true;
            this.tbSeparatorPrefix.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte)( 0)));
            this.tbSeparatorPrefix.Location = new System.Drawing.Point(119, 93);
            this.tbSeparatorPrefix.MaxLength = 1;
            this.tbSeparatorPrefix.Name = "tbSeparatorPrefix";
            this.tbSeparatorPrefix.PreventEnterBeep = true;
            this.tbSeparatorPrefix.Size = new System.Drawing.Size(26, 20);
            this.tbSeparatorPrefix.TabIndex = 4;
            this.tbSeparatorPrefix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblPrefixSeparator
            // 
            this.lblPrefixSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPrefixSeparator.Location = new System.Drawing.Point(3, 90);
            this.lblPrefixSeparator.Name = "lblPrefixSeparator";
            this.lblPrefixSeparator.Size = new System.Drawing.Size(110, 23);
            this.lblPrefixSeparator.TabIndex = 3;
            this.lblPrefixSeparator.Text = "Separador";
            // 
            // cbxAddDrawingPrefix
            // 
            this.cbxAddDrawingPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxAddDrawingPrefix.DataBindings.Add( new System.Windows.Forms.Binding("Checked", this.bsOptions, "AddDrawingPrefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxAddDrawingPrefix.Location = new System.Drawing.Point(3, 61);
            this.cbxAddDrawingPrefix.Name = "cbxAddDrawingPrefix";
            this.cbxAddDrawingPrefix.Size = new System.Drawing.Size(162, 23);
            this.cbxAddDrawingPrefix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxAddDrawingPrefix.TabIndex = 1;
            this.cbxAddDrawingPrefix.Text = "Prefixo desenho";
            // 
            // cbxAddProjectPrefix
            // 
            this.cbxAddProjectPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxAddProjectPrefix.DataBindings.Add( new System.Windows.Forms.Binding("Checked", this.bsOptions, "AddProjectPrefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxAddProjectPrefix.Location = new System.Drawing.Point(3, 32);
            this.cbxAddProjectPrefix.Name = "cbxAddProjectPrefix";
            this.cbxAddProjectPrefix.Size = new System.Drawing.Size(162, 23);
            this.cbxAddProjectPrefix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxAddProjectPrefix.TabIndex = 0;
            this.cbxAddProjectPrefix.Text = "Prefixo projeto";
            // 
            // gpGeneral
            // 
            this.gpGeneral.BackColor = System.Drawing.Color.FromArgb(( ( int)( ( ( byte)( 255)))), ( ( int)( ( ( byte)( 255)))), ( ( int)( ( ( byte)( 255)))));
            this.gpGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpGeneral.Controls.Add( this.cboFolder);
            this.gpGeneral.Controls.Add( this.lblFolder);
            this.gpGeneral.Controls.Add( this.lblExtension);
            this.gpGeneral.Controls.Add( this.cboExtension);
            this.gpGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpGeneral.Location = new System.Drawing.Point(13, 6);
            this.gpGeneral.Name = "gpGeneral";
            this.gpGeneral.Size = new System.Drawing.Size(339, 87);
            // 
            // 
            // 
            this.gpGeneral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpGeneral.Style.BackColorGradientAngle = 90;
            this.gpGeneral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpGeneral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderBottomWidth = 1;
            this.gpGeneral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpGeneral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderLeftWidth = 1;
            this.gpGeneral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderRightWidth = 1;
            this.gpGeneral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderTopWidth = 1;
            this.gpGeneral.Style.CornerDiameter = 4;
            this.gpGeneral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpGeneral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpGeneral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpGeneral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.TabIndex = 2;
            this.gpGeneral.Text = "General";
            // 
            // cboFolder
            // 
            this.cboFolder.DataBindings.Add( new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "FolderExport", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboFolder.DataSource = this.bsFolder;
            this.cboFolder.DisplayMember = "Name";
            this.cboFolder.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFolder.ForeColor = System.Drawing.Color.Black;
            this.cboFolder.FormattingEnabled = true;
            this.cboFolder.ItemHeight = 14;
            this.cboFolder.Location = new System.Drawing.Point(119, 35);
            this.cboFolder.Name = "cboFolder";
            this.cboFolder.Size = new System.Drawing.Size(193, 20);
            this.cboFolder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboFolder.TabIndex = 5;
            this.cboFolder.ValueMember = "Id";
            // 
            // bsFolder
            // 
            this.bsFolder.DataSource = typeof( FolderModeCollection);
            // 
            // lblFolder
            // 
            this.lblFolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFolder.Location = new System.Drawing.Point(3, 32);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(110, 23);
            this.lblFolder.TabIndex = 4;
            this.lblFolder.Text = "Folder";
            // 
            // lblExtension
            // 
            this.lblExtension.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExtension.Location = new System.Drawing.Point(3, 3);
            this.lblExtension.Name = "lblExtension";
            this.lblExtension.Size = new System.Drawing.Size(110, 23);
            this.lblExtension.TabIndex = 0;
            this.lblExtension.Text = "Extension";
            // 
            // cboExtension
            // 
            this.cboExtension.DataBindings.Add( new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "TypeExport", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboExtension.DataSource = this.bsExtension;
            this.cboExtension.DisplayMember = "Name";
            this.cboExtension.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboExtension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExtension.ForeColor = System.Drawing.Color.Black;
            this.cboExtension.FormattingEnabled = true;
            this.cboExtension.ItemHeight = 14;
            this.cboExtension.Location = new System.Drawing.Point(119, 6);
            this.cboExtension.Name = "cboExtension";
            this.cboExtension.Size = new System.Drawing.Size(193, 20);
            this.cboExtension.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboExtension.TabIndex = 1;
            this.cboExtension.ValueMember = "Id";
            // 
            // bsExtension
            // 
            this.bsExtension.DataSource = typeof( ExtensionTypeCollection);
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(395, 348);
            this.HelpId = 162;
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex( this.stateBar, 0);
            this.Controls.SetChildIndex( this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.gpPrefixs.ResumeLayout(false);
            this.gpGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsExtension)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
