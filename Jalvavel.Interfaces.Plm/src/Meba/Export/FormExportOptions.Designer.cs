using ValvoNia.UI;
using Core = ValvoNia;
using ValvoNia.UI.Cad.Controls;

namespace Jalvavel.Interfaces.Plm.Meba.Export
{
    partial class FormExportOptions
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        internal System.Windows.Forms.BindingSource bsOptions;
        internal DevComponents.DotNetBar.TabStrip tsOptions;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiProfiles;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        internal SymmetriesExportControl dstvSymmetriesExportOptions;
        private SpDoubleInput spDblInSRS;
        private DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.TabItem tiMark;
        internal ElnoRa.RadioButtonPanel pnlFormat;
        private DevComponents.DotNetBar.PanelEx pnlMark;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow5 = new SymmetriesExportControl.SymmetriesControlRow();
            SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow6 = new SymmetriesExportControl.SymmetriesControlRow();
            SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow7 = new SymmetriesExportControl.SymmetriesControlRow();
            SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow8 = new SymmetriesExportControl.SymmetriesControlRow();
            SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow9 = new SymmetriesExportControl.SymmetriesControlRow();
            SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow10 = new SymmetriesExportControl.SymmetriesControlRow();
            this.tsOptions = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.pnlProfileSpeed = new ElnoRa.RadioButtonPanel();
            this.spdgvProfileSpeed = new ElnoRa.SP_DataGridView();
            this.bsProfileSpeeds = new System.Windows.Forms.BindingSource(this.components);
            this.pnlFormat = new ElnoRa.RadioButtonPanel();
            this.spcbUnloading = new ValvoNia.UI.SpComboBox();
            this.spcbCooling = new ValvoNia.UI.SpComboBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.spdiPincerScrap = new ValvoNia.UI.SpDoubleInput();
            this.spidiForwardSpeed = new ValvoNia.UI.SpDoubleInput();
            this.spdiSpeed = new ValvoNia.UI.SpDoubleInput();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tiProfiles = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.dstvSymmetriesExportOptions = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl();
            this.pnlMark = new DevComponents.DotNetBar.PanelEx();
            this.spDblInSRS = new ValvoNia.UI.SpDoubleInput();
            this.tiMark = new DevComponents.DotNetBar.TabItem(this.components);
            this.drivingQuadrant1 = new Jalvavel.Interfaces.Plm.Common.DrivingQuadrant();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlProfileSpeed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spdgvProfileSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProfileSpeeds)).BeginInit();
            this.pnlFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spdiPincerScrap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spidiForwardSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spdiSpeed)).BeginInit();
            this.panelEx3.SuspendLayout();
            this.pnlMark.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDblInSRS)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlPrincipal.Location = new System.Drawing.Point(667, 628);
            this.pnlPrincipal.Margin = new System.Windows.Forms.Padding(4);
            this.pnlPrincipal.Size = new System.Drawing.Size(25, 23);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 480);
            this.stateBar.Margin = new System.Windows.Forms.Padding(4);
            this.stateBar.MaximumSize = new System.Drawing.Size(0, 52);
            this.stateBar.MinimumSize = new System.Drawing.Size(0, 52);
            this.stateBar.Size = new System.Drawing.Size(475, 52);
            // 
            // tsOptions
            // 
            this.tsOptions.AutoSelectAttachedControl = true;
            this.tsOptions.CanReorderTabs = false;
            this.tsOptions.CloseButtonVisible = false;
            this.tsOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsOptions.ForeColor = System.Drawing.Color.Black;
            this.tsOptions.Location = new System.Drawing.Point(0, 0);
            this.tsOptions.Name = "tsOptions";
            this.tsOptions.SelectedTab = this.tiGeneral;
            this.tsOptions.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsOptions.Size = new System.Drawing.Size(475, 27);
            this.tsOptions.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tsOptions.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.tsOptions.TabIndex = 7;
            this.tsOptions.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsOptions.Tabs.Add(this.tiGeneral);
            this.tsOptions.Tabs.Add(this.tiProfiles);
            this.tsOptions.Text = "tabStrip1";
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "&Général";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlGeneral.Controls.Add(this.drivingQuadrant1);
            this.pnlGeneral.Controls.Add(this.pnlProfileSpeed);
            this.pnlGeneral.Controls.Add(this.pnlFormat);
            this.pnlGeneral.DataBindings.Add(new System.Windows.Forms.Binding("Name", this.bsOptions, "Template", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 27);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(475, 505);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 29;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ExportOptions);
            // 
            // pnlProfileSpeed
            // 
            this.pnlProfileSpeed.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            // 
            // 
            // 
            this.pnlProfileSpeed.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlProfileSpeed.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlProfileSpeed.Controls.Add(this.spdgvProfileSpeed);
            this.pnlProfileSpeed.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlProfileSpeed.Location = new System.Drawing.Point(7, 190);
            this.pnlProfileSpeed.Name = "pnlProfileSpeed";
            this.pnlProfileSpeed.Size = new System.Drawing.Size(461, 256);
            // 
            // 
            // 
            this.pnlProfileSpeed.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlProfileSpeed.Style.BackColorGradientAngle = 90;
            this.pnlProfileSpeed.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlProfileSpeed.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlProfileSpeed.Style.BorderBottomWidth = 1;
            this.pnlProfileSpeed.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlProfileSpeed.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlProfileSpeed.Style.BorderLeftWidth = 1;
            this.pnlProfileSpeed.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlProfileSpeed.Style.BorderRightWidth = 1;
            this.pnlProfileSpeed.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlProfileSpeed.Style.BorderTopWidth = 1;
            this.pnlProfileSpeed.Style.CornerDiameter = 4;
            this.pnlProfileSpeed.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlProfileSpeed.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlProfileSpeed.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlProfileSpeed.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.pnlProfileSpeed.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.pnlProfileSpeed.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlProfileSpeed.TabIndex = 11;
            this.pnlProfileSpeed.Text = "Quantité";
            this.pnlProfileSpeed.Value = 0;
            this.pnlProfileSpeed.ValueObject = 0;
            // 
            // spdgvProfileSpeed
            // 
            this.spdgvProfileSpeed.CanEditGrid = true;
            this.spdgvProfileSpeed.CanShowToolBar = true;
            this.spdgvProfileSpeed.ColumnHeaderVisible = true;
            this.spdgvProfileSpeed.DataMember = "";
            this.spdgvProfileSpeed.DataSource = this.bsProfileSpeeds;
            this.spdgvProfileSpeed.AllowExpandButtons = false;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.spdgvProfileSpeed.DefaultCellStyle = dataGridViewCellStyle17;
            this.spdgvProfileSpeed.AllowUserToAddRows = true;
            this.spdgvProfileSpeed.AllowUserToChangeEditGrid = true;
            this.spdgvProfileSpeed.AllowUserToDeleteRows = true;
            this.spdgvProfileSpeed.AllowUserToResizeColumns = true;
            this.spdgvProfileSpeed.AllowUserToResizeRows = true;
            this.spdgvProfileSpeed.AutoGenerateColumns = false;
            this.spdgvProfileSpeed.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.spdgvProfileSpeed.VirtualMode = false;
            this.spdgvProfileSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spdgvProfileSpeed.EditGrid = false;
            this.spdgvProfileSpeed.EnableButtonNewInBar = true;
            this.spdgvProfileSpeed.EnableButtonSupprInBar = true;
            this.spdgvProfileSpeed.EnableWaitAnim = false;
            this.spdgvProfileSpeed.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.spdgvProfileSpeed.Location = new System.Drawing.Point(0, 0);
            this.spdgvProfileSpeed.Margin = new System.Windows.Forms.Padding(4);
            this.spdgvProfileSpeed.ManualConfigMode = false;
            this.spdgvProfileSpeed.MultiSelect = true;
            this.spdgvProfileSpeed.Name = "spdgvProfileSpeed";
            this.spdgvProfileSpeed.OverridedParent = null;
            this.spdgvProfileSpeed.RowHeadersVisible = true;
            this.spdgvProfileSpeed.SaveConfig = false;
            this.spdgvProfileSpeed.ShowColumnContextMenu = true;
            this.spdgvProfileSpeed.ShowToolBar = true;
            this.spdgvProfileSpeed.Size = new System.Drawing.Size(455, 235);
            this.spdgvProfileSpeed.SortString = null;
            this.spdgvProfileSpeed.StringAlphaNumeric = true;
            this.spdgvProfileSpeed.SupportFiltering = false;
            this.spdgvProfileSpeed.SupportMove = false;
            this.spdgvProfileSpeed.TabIndex = 1;
            this.spdgvProfileSpeed.TradContext = 0;
            // 
            // bsProfileSpeeds
            // 
            this.bsProfileSpeeds.DataMember = "ProfileSpeeds";
            this.bsProfileSpeeds.DataSource = this.bsOptions;
            // 
            // pnlFormat
            // 
            this.pnlFormat.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.pnlFormat.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFormat.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlFormat.Controls.Add(this.spcbUnloading);
            this.pnlFormat.Controls.Add(this.spcbCooling);
            this.pnlFormat.Controls.Add(this.labelX8);
            this.pnlFormat.Controls.Add(this.labelX7);
            this.pnlFormat.Controls.Add(this.labelX6);
            this.pnlFormat.Controls.Add(this.spdiPincerScrap);
            this.pnlFormat.Controls.Add(this.spidiForwardSpeed);
            this.pnlFormat.Controls.Add(this.spdiSpeed);
            this.pnlFormat.Controls.Add(this.labelX5);
            this.pnlFormat.Controls.Add(this.labelX4);
            this.pnlFormat.Controls.Add(this.labelX3);
            this.pnlFormat.Controls.Add(this.labelX2);
            this.pnlFormat.Controls.Add(this.labelX1);
            this.pnlFormat.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFormat.Location = new System.Drawing.Point(7, 6);
            this.pnlFormat.Name = "pnlFormat";
            this.pnlFormat.Size = new System.Drawing.Size(350, 178);
            // 
            // 
            // 
            this.pnlFormat.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlFormat.Style.BackColorGradientAngle = 90;
            this.pnlFormat.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFormat.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlFormat.Style.BorderBottomWidth = 1;
            this.pnlFormat.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFormat.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlFormat.Style.BorderLeftWidth = 1;
            this.pnlFormat.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlFormat.Style.BorderRightWidth = 1;
            this.pnlFormat.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlFormat.Style.BorderTopWidth = 1;
            this.pnlFormat.Style.CornerDiameter = 4;
            this.pnlFormat.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlFormat.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlFormat.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFormat.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.pnlFormat.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.pnlFormat.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlFormat.TabIndex = 1;
            this.pnlFormat.Text = "Format";
            this.pnlFormat.Value = 0;
            this.pnlFormat.ValueObject = 0;
            // 
            // spcbUnloading
            // 
            this.spcbUnloading.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "MachinedReceiptDirection", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spcbUnloading.DisplayMember = "Caption";
            this.spcbUnloading.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spcbUnloading.ForeColor = System.Drawing.Color.Black;
            this.spcbUnloading.FormattingEnabled = true;
            this.spcbUnloading.ItemHeight = 14;
            this.spcbUnloading.Location = new System.Drawing.Point(184, 122);
            this.spcbUnloading.Name = "spcbUnloading";
            this.spcbUnloading.Size = new System.Drawing.Size(99, 20);
            this.spcbUnloading.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.spcbUnloading.TabIndex = 111;
            // 
            // spcbCooling
            // 
            this.spcbCooling.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "CoolingType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spcbCooling.DisplayMember = "Caption";
            this.spcbCooling.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spcbCooling.ForeColor = System.Drawing.Color.Black;
            this.spcbCooling.FormattingEnabled = true;
            this.spcbCooling.ItemHeight = 14;
            this.spcbCooling.Location = new System.Drawing.Point(184, 64);
            this.spcbCooling.Name = "spcbCooling";
            this.spcbCooling.Size = new System.Drawing.Size(99, 20);
            this.spcbCooling.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.spcbCooling.TabIndex = 110;
            // 
            // labelX8
            // 
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(296, 90);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(57, 23);
            this.labelX8.TabIndex = 109;
            this.labelX8.Text = "mm";
            // 
            // labelX7
            // 
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(296, 32);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(57, 23);
            this.labelX7.TabIndex = 108;
            this.labelX7.Text = "mm/min";
            // 
            // labelX6
            // 
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(296, 3);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(57, 23);
            this.labelX6.TabIndex = 107;
            this.labelX6.Text = "%";
            // 
            // spdiPincerScrap
            // 
            // 
            // 
            // 
            this.spdiPincerScrap.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spdiPincerScrap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spdiPincerScrap.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spdiPincerScrap.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "PincerScrap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spdiPincerScrap.Increment = 1D;
            this.spdiPincerScrap.Location = new System.Drawing.Point(184, 93);
            this.spdiPincerScrap.Name = "spdiPincerScrap";
            this.spdiPincerScrap.ShowUpDown = true;
            this.spdiPincerScrap.Size = new System.Drawing.Size(99, 20);
            this.spdiPincerScrap.TabIndex = 5;
            // 
            // spidiForwardSpeed
            // 
            // 
            // 
            // 
            this.spidiForwardSpeed.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spidiForwardSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spidiForwardSpeed.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spidiForwardSpeed.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "ForwardSpeed", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spidiForwardSpeed.Increment = 1D;
            this.spidiForwardSpeed.Location = new System.Drawing.Point(184, 35);
            this.spidiForwardSpeed.Name = "spidiForwardSpeed";
            this.spidiForwardSpeed.ShowUpDown = true;
            this.spidiForwardSpeed.Size = new System.Drawing.Size(99, 20);
            this.spidiForwardSpeed.TabIndex = 3;
            // 
            // spdiSpeed
            // 
            // 
            // 
            // 
            this.spdiSpeed.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spdiSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spdiSpeed.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spdiSpeed.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "Speed", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spdiSpeed.Increment = 1D;
            this.spdiSpeed.Location = new System.Drawing.Point(184, 6);
            this.spdiSpeed.Name = "spdiSpeed";
            this.spdiSpeed.ShowUpDown = true;
            this.spdiSpeed.Size = new System.Drawing.Size(99, 20);
            this.spdiSpeed.TabIndex = 2;
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(3, 122);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(206, 23);
            this.labelX5.TabIndex = 106;
            this.labelX5.Text = "Chargement de la machine en usinage par : ";
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(3, 93);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(206, 23);
            this.labelX4.TabIndex = 105;
            this.labelX4.Text = "Chute  côté pinces : ";
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(3, 64);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(206, 23);
            this.labelX3.TabIndex = 104;
            this.labelX3.Text = "Type de refroidissement";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(3, 35);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(206, 23);
            this.labelX2.TabIndex = 103;
            this.labelX2.Text = "Vitesse d'avance : ";
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 6);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(206, 23);
            this.labelX1.TabIndex = 102;
            this.labelX1.Text = "Vitesse machine : ";
            // 
            // tiProfiles
            // 
            this.tiProfiles.AttachedControl = this.panelEx3;
            this.tiProfiles.Name = "tiProfiles";
            this.tiProfiles.Text = "&Options matière";
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx3.Controls.Add(this.dstvSymmetriesExportOptions);
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 27);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(475, 505);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 19;
            // 
            // dstvSymmetriesExportOptions
            // 
            this.dstvSymmetriesExportOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dstvSymmetriesExportOptions.Location = new System.Drawing.Point(0, 0);
            this.dstvSymmetriesExportOptions.Margin = new System.Windows.Forms.Padding(4);
            this.dstvSymmetriesExportOptions.Name = "dstvSymmetriesExportOptions";
            this.dstvSymmetriesExportOptions.Options = null;
            symmetriesControlRow5.AuthorizeNone = true;
            symmetriesControlRow5.AuthorizeRotation = true;
            symmetriesControlRow5.AuthorizeSymmetryX = true;
            symmetriesControlRow5.AuthorizeSymmetryY = true;
            symmetriesControlRow5.ProfileType = Core.Cad.Cam3D.SectionType.Cshape;
            symmetriesControlRow6.AuthorizeNone = true;
            symmetriesControlRow6.AuthorizeRotation = true;
            symmetriesControlRow6.AuthorizeSymmetryX = true;
            symmetriesControlRow6.AuthorizeSymmetryY = true;
            symmetriesControlRow6.ProfileType = Core.Cad.Cam3D.SectionType.Hshape;
            symmetriesControlRow7.AuthorizeNone = true;
            symmetriesControlRow7.AuthorizeRotation = true;
            symmetriesControlRow7.AuthorizeSymmetryX = true;
            symmetriesControlRow7.AuthorizeSymmetryY = true;
            symmetriesControlRow7.ProfileType = Core.Cad.Cam3D.SectionType.Ishape;
            symmetriesControlRow8.AuthorizeNone = true;
            symmetriesControlRow8.AuthorizeRotation = true;
            symmetriesControlRow8.AuthorizeSymmetryX = true;
            symmetriesControlRow8.AuthorizeSymmetryY = true;
            symmetriesControlRow8.ProfileType = Core.Cad.Cam3D.SectionType.LShape;
            symmetriesControlRow9.AuthorizeNone = true;
            symmetriesControlRow9.AuthorizeRotation = true;
            symmetriesControlRow9.AuthorizeSymmetryX = true;
            symmetriesControlRow9.AuthorizeSymmetryY = true;
            symmetriesControlRow9.ProfileType = Core.Cad.Cam3D.SectionType.Tshape;
            symmetriesControlRow10.AuthorizeNone = true;
            symmetriesControlRow10.AuthorizeRotation = true;
            symmetriesControlRow10.AuthorizeSymmetryX = true;
            symmetriesControlRow10.AuthorizeSymmetryY = true;
            symmetriesControlRow10.ProfileType = Core.Cad.Cam3D.SectionType.UShape;
            this.dstvSymmetriesExportOptions.Profiles = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow[] {
        symmetriesControlRow5,
        symmetriesControlRow6,
        symmetriesControlRow7,
        symmetriesControlRow8,
        symmetriesControlRow9,
        symmetriesControlRow10};
            this.dstvSymmetriesExportOptions.Size = new System.Drawing.Size(475, 505);
            this.dstvSymmetriesExportOptions.TabIndex = 0;
            // 
            // pnlMark
            // 
            this.pnlMark.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMark.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlMark.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMark.Location = new System.Drawing.Point(0, 27);
            this.pnlMark.Name = "pnlMark";
            this.pnlMark.Size = new System.Drawing.Size(475, 505);
            this.pnlMark.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMark.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMark.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMark.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMark.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMark.Style.GradientAngle = 90;
            this.pnlMark.TabIndex = 12;
            // 
            // spDblInSRS
            // 
            // 
            // 
            // 
            this.spDblInSRS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDblInSRS.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDblInSRS.Increment = 1D;
            this.spDblInSRS.Location = new System.Drawing.Point(81, 101);
            this.spDblInSRS.Name = "spDblInSRS";
            this.spDblInSRS.Size = new System.Drawing.Size(80, 20);
            this.spDblInSRS.TabIndex = 3;
            // 
            // tiMark
            // 
            this.tiMark.AttachedControl = this.pnlMark;
            this.tiMark.Name = "tiMark";
            this.tiMark.Text = "&Profilé";
            // 
            // drivingQuadrant1
            // 
            this.drivingQuadrant1.DataBindings.Add(new System.Windows.Forms.Binding("QuadrantObject", this.bsOptions, "DriveWheelPosition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.drivingQuadrant1.Location = new System.Drawing.Point(363, 6);
            this.drivingQuadrant1.MaximumSize = new System.Drawing.Size(105, 80);
            this.drivingQuadrant1.MinimumSize = new System.Drawing.Size(105, 80);
            this.drivingQuadrant1.Name = "drivingQuadrant1";
            this.drivingQuadrant1.QuadrantObject = Core.Cad.Cam3D.MultiPassResultData.DriveWheelQuadrant.None;
            this.drivingQuadrant1.Size = new System.Drawing.Size(105, 80);
            this.drivingQuadrant1.TabIndex = 39;
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(475, 532);
            this.Controls.Add(this.pnlGeneral);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.pnlMark);
            this.Controls.Add(this.tsOptions);
            this.HelpId = 154;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.tsOptions, 0);
            this.Controls.SetChildIndex(this.pnlMark, 0);
            this.Controls.SetChildIndex(this.panelEx3, 0);
            this.Controls.SetChildIndex(this.pnlGeneral, 0);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlProfileSpeed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spdgvProfileSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProfileSpeeds)).EndInit();
            this.pnlFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spdiPincerScrap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spidiForwardSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spdiSpeed)).EndInit();
            this.panelEx3.ResumeLayout(false);
            this.pnlMark.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spDblInSRS)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal ElnoRa.RadioButtonPanel pnlProfileSpeed;

        internal ElnoRa.SP_DataGridView spdgvProfileSpeed;
        internal SpComboBox spcbUnloading;
        internal SpComboBox spcbCooling;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX6;
        internal SpDoubleInput spdiPincerScrap;
        internal SpDoubleInput spidiForwardSpeed;
        internal SpDoubleInput spdiSpeed;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.BindingSource bsProfileSpeeds;
        private Common.DrivingQuadrant drivingQuadrant1;
    }
}
