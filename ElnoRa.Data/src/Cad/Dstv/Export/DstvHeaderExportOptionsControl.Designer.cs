namespace ElnoRa.Data.Cad.Dstv.Export
{
    partial class DstvHeaderExportOptionsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        internal SpComboBox cboHeaderRow4;
        internal System.Windows.Forms.BindingSource bsStructure1;
        private DevComponents.DotNetBar.LabelX lblHeaderRow4;
        internal SpComboBox cboHeaderRow3;
        private DevComponents.DotNetBar.LabelX lblHeaderRow3;
        internal SpComboBox cboHeaderRow2;
        private DevComponents.DotNetBar.LabelX lblHeaderRow2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.LabelX labelX4;
        internal SpComboBox cboComment1;
        internal SpComboBox cboHeaderRow1;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal SpComboBox cboComment4;
        internal SpComboBox cboComment3;
        internal SpComboBox cboComment2;
        private DevComponents.DotNetBar.LabelX lblComment4;
        private DevComponents.DotNetBar.LabelX lblComment3;
        private DevComponents.DotNetBar.LabelX lblComment2;
        internal System.Windows.Forms.BindingSource bsComment1;
        internal System.Windows.Forms.BindingSource bsDstvHeaderOptions;
        internal System.Windows.Forms.BindingSource bsStructure2;
        internal System.Windows.Forms.BindingSource bsStructure3;
        internal System.Windows.Forms.BindingSource bsStructure4;
        internal System.Windows.Forms.BindingSource bsComment2;
        internal System.Windows.Forms.BindingSource bsComment3;
        internal System.Windows.Forms.BindingSource bsComment4;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cboComment4 = new SpComboBox();
            this.bsDstvHeaderOptions = new System.Windows.Forms.BindingSource(this.components);
            this.bsComment1 = new System.Windows.Forms.BindingSource(this.components);
            this.cboComment3 = new SpComboBox();
            this.cboComment2 = new SpComboBox();
            this.lblComment4 = new DevComponents.DotNetBar.LabelX();
            this.lblComment3 = new DevComponents.DotNetBar.LabelX();
            this.lblComment2 = new DevComponents.DotNetBar.LabelX();
            this.cboComment1 = new SpComboBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cboHeaderRow4 = new SpComboBox();
            this.bsStructure1 = new System.Windows.Forms.BindingSource(this.components);
            this.lblHeaderRow4 = new DevComponents.DotNetBar.LabelX();
            this.cboHeaderRow3 = new SpComboBox();
            this.lblHeaderRow3 = new DevComponents.DotNetBar.LabelX();
            this.cboHeaderRow2 = new SpComboBox();
            this.lblHeaderRow2 = new DevComponents.DotNetBar.LabelX();
            this.cboHeaderRow1 = new SpComboBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.bsStructure2 = new System.Windows.Forms.BindingSource(this.components);
            this.bsStructure3 = new System.Windows.Forms.BindingSource(this.components);
            this.bsStructure4 = new System.Windows.Forms.BindingSource(this.components);
            this.bsComment2 = new System.Windows.Forms.BindingSource(this.components);
            this.bsComment3 = new System.Windows.Forms.BindingSource(this.components);
            this.bsComment4 = new System.Windows.Forms.BindingSource(this.components);
            this.mainPanel.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvHeaderOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsComment1)).BeginInit();
            this.groupPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsStructure1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStructure2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStructure3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStructure4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsComment2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsComment3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsComment4)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.groupPanel1);
            this.mainPanel.Controls.Add(this.groupPanel2);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(357, 318);
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            this.mainPanel.TabIndex = 0;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.cboComment4);
            this.groupPanel1.Controls.Add(this.cboComment3);
            this.groupPanel1.Controls.Add(this.cboComment2);
            this.groupPanel1.Controls.Add(this.lblComment4);
            this.groupPanel1.Controls.Add(this.lblComment3);
            this.groupPanel1.Controls.Add(this.lblComment2);
            this.groupPanel1.Controls.Add(this.cboComment1);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(3, 158);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(346, 150);
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 1;
            this.groupPanel1.Text = "Comment Rows";
            // 
            // cboComment4
            // 
            this.cboComment4.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvHeaderOptions, "HeaderCommentInfoLine4IdField", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboComment4.DataSource = this.bsComment4;
            this.cboComment4.DisplayMember = "Value";
            this.cboComment4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboComment4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboComment4.ForeColor = System.Drawing.Color.Black;
            this.cboComment4.FormattingEnabled = true;
            this.cboComment4.ItemHeight = 15;
            this.cboComment4.Location = new System.Drawing.Point(160, 92);
            this.cboComment4.Name = "cboComment4";
            this.cboComment4.Size = new System.Drawing.Size(177, 21);
            this.cboComment4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboComment4.TabIndex = 7;
            this.cboComment4.ValueMember = "Id";
            // 
            // bsDstvHeaderOptions
            // 
            this.bsDstvHeaderOptions.DataSource = typeof(ValvoNia.Cad.Dstv.Export.DstvHeaderExportOptions);
            // 
            // bsComment1
            // 
            this.bsComment1.DataSource = typeof(ValvoNia.Cad.Dstv.Export.HeaderCommentOptionCollection);
            // 
            // cboComment3
            // 
            this.cboComment3.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvHeaderOptions, "HeaderCommentInfoLine3IdField", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboComment3.DataSource = this.bsComment3;
            this.cboComment3.DisplayMember = "Value";
            this.cboComment3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboComment3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboComment3.ForeColor = System.Drawing.Color.Black;
            this.cboComment3.FormattingEnabled = true;
            this.cboComment3.ItemHeight = 15;
            this.cboComment3.Location = new System.Drawing.Point(160, 63);
            this.cboComment3.Name = "cboComment3";
            this.cboComment3.Size = new System.Drawing.Size(177, 21);
            this.cboComment3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboComment3.TabIndex = 5;
            this.cboComment3.ValueMember = "Id";
            // 
            // cboComment2
            // 
            this.cboComment2.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvHeaderOptions, "HeaderCommentInfoLine2IdField", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboComment2.DataSource = this.bsComment2;
            this.cboComment2.DisplayMember = "Value";
            this.cboComment2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboComment2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboComment2.ForeColor = System.Drawing.Color.Black;
            this.cboComment2.FormattingEnabled = true;
            this.cboComment2.ItemHeight = 15;
            this.cboComment2.Location = new System.Drawing.Point(160, 34);
            this.cboComment2.Name = "cboComment2";
            this.cboComment2.Size = new System.Drawing.Size(177, 21);
            this.cboComment2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboComment2.TabIndex = 3;
            this.cboComment2.ValueMember = "Id";
            // 
            // lblComment4
            // 
            this.lblComment4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment4.Location = new System.Drawing.Point(3, 90);
            this.lblComment4.Name = "lblComment4";
            this.lblComment4.Size = new System.Drawing.Size(151, 23);
            this.lblComment4.TabIndex = 6;
            this.lblComment4.Text = "Comment Row# 4";
            // 
            // lblComment3
            // 
            this.lblComment3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment3.Location = new System.Drawing.Point(3, 61);
            this.lblComment3.Name = "lblComment3";
            this.lblComment3.Size = new System.Drawing.Size(151, 23);
            this.lblComment3.TabIndex = 4;
            this.lblComment3.Text = "Comment Row# 3";
            // 
            // lblComment2
            // 
            this.lblComment2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment2.Location = new System.Drawing.Point(3, 32);
            this.lblComment2.Name = "lblComment2";
            this.lblComment2.Size = new System.Drawing.Size(151, 23);
            this.lblComment2.TabIndex = 2;
            this.lblComment2.Text = "Comment Row# 2";
            // 
            // cboComment1
            // 
            this.cboComment1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvHeaderOptions, "HeaderCommentInfoLine1IdField", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboComment1.DataSource = this.bsComment1;
            this.cboComment1.DisplayMember = "Value";
            this.cboComment1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboComment1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboComment1.ForeColor = System.Drawing.Color.Black;
            this.cboComment1.FormattingEnabled = true;
            this.cboComment1.ItemHeight = 15;
            this.cboComment1.Location = new System.Drawing.Point(160, 5);
            this.cboComment1.Name = "cboComment1";
            this.cboComment1.Size = new System.Drawing.Size(177, 21);
            this.cboComment1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboComment1.TabIndex = 1;
            this.cboComment1.ValueMember = "Id";
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(3, 3);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(151, 23);
            this.labelX4.TabIndex = 0;
            this.labelX4.Text = "Comment Row# 1";
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.cboHeaderRow4);
            this.groupPanel2.Controls.Add(this.lblHeaderRow4);
            this.groupPanel2.Controls.Add(this.cboHeaderRow3);
            this.groupPanel2.Controls.Add(this.lblHeaderRow3);
            this.groupPanel2.Controls.Add(this.cboHeaderRow2);
            this.groupPanel2.Controls.Add(this.lblHeaderRow2);
            this.groupPanel2.Controls.Add(this.cboHeaderRow1);
            this.groupPanel2.Controls.Add(this.labelX1);
            this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel2.Location = new System.Drawing.Point(3, 3);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(346, 149);
            // 
            // 
            // 
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 0;
            this.groupPanel2.Text = "Structure Rows";
            // 
            // cboHeaderRow4
            // 
            this.cboHeaderRow4.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvHeaderOptions, "HeaderRow4InfoLineIdField", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboHeaderRow4.DataSource = this.bsStructure4;
            this.cboHeaderRow4.DisplayMember = "Value";
            this.cboHeaderRow4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboHeaderRow4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHeaderRow4.ForeColor = System.Drawing.Color.Black;
            this.cboHeaderRow4.FormattingEnabled = true;
            this.cboHeaderRow4.ItemHeight = 15;
            this.cboHeaderRow4.Location = new System.Drawing.Point(160, 92);
            this.cboHeaderRow4.Name = "cboHeaderRow4";
            this.cboHeaderRow4.Size = new System.Drawing.Size(177, 21);
            this.cboHeaderRow4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboHeaderRow4.TabIndex = 7;
            this.cboHeaderRow4.ValueMember = "Id";
            // 
            // bsStructure1
            // 
            this.bsStructure1.DataSource = typeof(ValvoNia.Cad.Dstv.Export.HeaderStructureOptionCollection);
            // 
            // lblHeaderRow4
            // 
            this.lblHeaderRow4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHeaderRow4.Location = new System.Drawing.Point(3, 90);
            this.lblHeaderRow4.Name = "lblHeaderRow4";
            this.lblHeaderRow4.Size = new System.Drawing.Size(151, 23);
            this.lblHeaderRow4.TabIndex = 6;
            this.lblHeaderRow4.Text = "Header Row# 4";
            // 
            // cboHeaderRow3
            // 
            this.cboHeaderRow3.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvHeaderOptions, "HeaderRow3InfoLineIdField", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboHeaderRow3.DataSource = this.bsStructure3;
            this.cboHeaderRow3.DisplayMember = "Value";
            this.cboHeaderRow3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboHeaderRow3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHeaderRow3.ForeColor = System.Drawing.Color.Black;
            this.cboHeaderRow3.FormattingEnabled = true;
            this.cboHeaderRow3.ItemHeight = 15;
            this.cboHeaderRow3.Location = new System.Drawing.Point(160, 63);
            this.cboHeaderRow3.Name = "cboHeaderRow3";
            this.cboHeaderRow3.Size = new System.Drawing.Size(177, 21);
            this.cboHeaderRow3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboHeaderRow3.TabIndex = 5;
            this.cboHeaderRow3.ValueMember = "Id";
            // 
            // lblHeaderRow3
            // 
            this.lblHeaderRow3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHeaderRow3.Location = new System.Drawing.Point(3, 61);
            this.lblHeaderRow3.Name = "lblHeaderRow3";
            this.lblHeaderRow3.Size = new System.Drawing.Size(151, 23);
            this.lblHeaderRow3.TabIndex = 4;
            this.lblHeaderRow3.Text = "Header Row# 3";
            // 
            // cboHeaderRow2
            // 
            this.cboHeaderRow2.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvHeaderOptions, "HeaderRow2InfoLineIdField", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboHeaderRow2.DataSource = this.bsStructure2;
            this.cboHeaderRow2.DisplayMember = "Value";
            this.cboHeaderRow2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboHeaderRow2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHeaderRow2.ForeColor = System.Drawing.Color.Black;
            this.cboHeaderRow2.FormattingEnabled = true;
            this.cboHeaderRow2.ItemHeight = 15;
            this.cboHeaderRow2.Location = new System.Drawing.Point(160, 35);
            this.cboHeaderRow2.Name = "cboHeaderRow2";
            this.cboHeaderRow2.Size = new System.Drawing.Size(177, 21);
            this.cboHeaderRow2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboHeaderRow2.TabIndex = 3;
            this.cboHeaderRow2.ValueMember = "Id";
            // 
            // lblHeaderRow2
            // 
            this.lblHeaderRow2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHeaderRow2.Location = new System.Drawing.Point(3, 32);
            this.lblHeaderRow2.Name = "lblHeaderRow2";
            this.lblHeaderRow2.Size = new System.Drawing.Size(151, 23);
            this.lblHeaderRow2.TabIndex = 2;
            this.lblHeaderRow2.Text = "Header Row# 2";
            // 
            // cboHeaderRow1
            // 
            this.cboHeaderRow1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvHeaderOptions, "HeaderRow1InfoLineIdField", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboHeaderRow1.DataSource = this.bsStructure1;
            this.cboHeaderRow1.DisplayMember = "Value";
            this.cboHeaderRow1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboHeaderRow1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHeaderRow1.ForeColor = System.Drawing.Color.Black;
            this.cboHeaderRow1.FormattingEnabled = true;
            this.cboHeaderRow1.ItemHeight = 15;
            this.cboHeaderRow1.Location = new System.Drawing.Point(160, 5);
            this.cboHeaderRow1.Name = "cboHeaderRow1";
            this.cboHeaderRow1.Size = new System.Drawing.Size(177, 21);
            this.cboHeaderRow1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboHeaderRow1.TabIndex = 1;
            this.cboHeaderRow1.ValueMember = "Id";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(151, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Header Row# 1";
            // 
            // bsStructure2
            // 
            this.bsStructure2.DataSource = typeof(ValvoNia.Cad.Dstv.Export.HeaderStructureOptionCollection);
            // 
            // bsStructure3
            // 
            this.bsStructure3.DataSource = typeof(ValvoNia.Cad.Dstv.Export.HeaderStructureOptionCollection);
            // 
            // bsStructure4
            // 
            this.bsStructure4.DataSource = typeof(ValvoNia.Cad.Dstv.Export.HeaderStructureOptionCollection);
            // 
            // bsComment2
            // 
            this.bsComment2.DataSource = typeof(ValvoNia.Cad.Dstv.Export.HeaderCommentOptionCollection);
            // 
            // bsComment3
            // 
            this.bsComment3.DataSource = typeof(ValvoNia.Cad.Dstv.Export.HeaderCommentOptionCollection);
            // 
            // bsComment4
            // 
            this.bsComment4.DataSource = typeof(ValvoNia.Cad.Dstv.Export.HeaderCommentOptionCollection);
            // 
            // DstvHeaderExportOptionsControl
            // 
            this.Controls.Add(this.mainPanel);
            this.Name = "DstvHeaderExportOptionsControl";
            this.Size = new System.Drawing.Size(357, 318);
            this.mainPanel.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvHeaderOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsComment1)).EndInit();
            this.groupPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsStructure1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStructure2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStructure3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStructure4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsComment2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsComment3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsComment4)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
