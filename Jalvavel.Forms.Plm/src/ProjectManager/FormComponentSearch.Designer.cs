using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Graphics;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    partial class FormComponentSearch
    {
        /// <summary>
        /// Nécessaire pour la prise en charge et Designer
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Bar _BarResult;
        internal System.Windows.Forms.BindingSource bsResults;

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Code généré par le Concepteur Windows Form
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormComponentSearch));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this._BarResult = new DevComponents.DotNetBar.Bar();
            this.lblResult = new DevComponents.DotNetBar.LabelItem();
            this.btnClose = new DevComponents.DotNetBar.ButtonItem();
            this.CmbFind = new DevComponents.DotNetBar.ContextMenuBar();
            this.cmBtnFind = new DevComponents.DotNetBar.ButtonItem();
            this.btnGoto = new DevComponents.DotNetBar.ButtonItem();
            this.dgvResults = new ElnoRa.SP_DataGridView();
            this.bsResults = new System.Windows.Forms.BindingSource(this.components);
            this.menuBarGeneral = new DevComponents.DotNetBar.Bar();
            this.lblAssembly = new DevComponents.DotNetBar.LabelX();
            this.lblOr = new DevComponents.DotNetBar.LabelX();
            this.lblPart = new DevComponents.DotNetBar.LabelX();
            this.cciAssembly = new DevComponents.DotNetBar.ControlContainerItem();
            this.tbSearchAssemblyPattern = new DevComponents.DotNetBar.TextBoxItem();
            this.cciOr = new DevComponents.DotNetBar.ControlContainerItem();
            this.cciPart = new DevComponents.DotNetBar.ControlContainerItem();
            this.tbSearchPartPattern = new DevComponents.DotNetBar.TextBoxItem();
            this.cciMacro = new DevComponents.DotNetBar.ControlContainerItem();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiMacro = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiProfile = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlOptions = new DevComponents.DotNetBar.PanelEx();
            this.chbCmt2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCmt4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCmt3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCmt1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbDescription = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.btnReset = new DevComponents.DotNetBar.ButtonX();
            this.tbCmt = new ElnoRa.SPTextBox();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.tbPainting = new ElnoRa.SPTextBox();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.tbTreatment = new ElnoRa.SPTextBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.tbMaterial = new ElnoRa.SPTextBox();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.chbExact = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblExact = new DevComponents.DotNetBar.LabelX();
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.btnSearch = new DevComponents.DotNetBar.ButtonX();
            this.pnlSearch = new DevComponents.DotNetBar.PanelEx();
            this.pnlBar = new DevComponents.DotNetBar.PanelEx();
            this.menuBarPhase = new DevComponents.DotNetBar.Bar();
            this.lblPhase = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.lblJob = new DevComponents.DotNetBar.LabelX();
            this.controlContainerItem8 = new DevComponents.DotNetBar.ControlContainerItem();
            this.tbSearchPhasePattern = new DevComponents.DotNetBar.TextBoxItem();
            this.controlContainerItem9 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem10 = new DevComponents.DotNetBar.ControlContainerItem();
            this.tbSearchJobPattern = new DevComponents.DotNetBar.TextBoxItem();
            this.tiPhase = new DevComponents.DotNetBar.TabItem(this.components);
            this.menuBarMacro = new DevComponents.DotNetBar.Bar();
            this.lblMacro = new DevComponents.DotNetBar.LabelX();
            this.controlContainerItem6 = new DevComponents.DotNetBar.ControlContainerItem();
            this.tbSearchMacroPattern = new DevComponents.DotNetBar.TextBoxItem();
            this.menuBarProfile = new DevComponents.DotNetBar.Bar();
            this.lblProfile = new DevComponents.DotNetBar.LabelX();
            this.controlContainerItem7 = new DevComponents.DotNetBar.ControlContainerItem();
            this.tbSearchProfilePattern = new DevComponents.DotNetBar.TextBoxItem();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem2 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem3 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem4 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem5 = new DevComponents.DotNetBar.ControlContainerItem();
            ((System.ComponentModel.ISupportInitialize)(this._BarResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbFind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuBarGeneral)).BeginInit();
            this.menuBarGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.menuBarPhase)).BeginInit();
            this.menuBarPhase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.menuBarMacro)).BeginInit();
            this.menuBarMacro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.menuBarProfile)).BeginInit();
            this.menuBarProfile.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // _BarResult
            // 
            this._BarResult.AntiAlias = true;
            this._BarResult.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this._BarResult.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._BarResult.Font = new System.Drawing.Font("Segoe UI", 9F);
            this._BarResult.IsMaximized = false;
            this._BarResult.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblResult,
            this.btnClose});
            this._BarResult.Location = new System.Drawing.Point(0, 313);
            this._BarResult.Name = "_BarResult";
            this._BarResult.RoundCorners = false;
            this._BarResult.Size = new System.Drawing.Size(909, 44);
            this._BarResult.Stretch = true;
            this._BarResult.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this._BarResult.TabIndex = 0;
            this._BarResult.TabStop = false;
            this._BarResult.Text = "В¤BarTotalProjectDuration";
            // 
            // lblResult
            // 
            this.lblResult.Name = "lblResult";
            this.lblResult.Text = "[Result]";
            this.lblResult.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // btnClose
            // 
            this.btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject("btnClose.Icon")));
            this.btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "[Close]";
            this.btnClose.Tooltip = "[Close]";
            // 
            // CmbFind
            // 
            this.CmbFind.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.CmbFind.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.CmbFind.IsMaximized = false;
            this.CmbFind.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmBtnFind});
            this.CmbFind.Location = new System.Drawing.Point(200, 243);
            this.CmbFind.Name = "CmbFind";
            this.CmbFind.Size = new System.Drawing.Size(171, 27);
            this.CmbFind.Stretch = true;
            this.CmbFind.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.CmbFind.TabIndex = 2;
            this.CmbFind.TabStop = false;
            // 
            // cmBtnFind
            // 
            this.cmBtnFind.AutoExpandOnClick = true;
            this.cmBtnFind.Name = "cmBtnFind";
            this.cmBtnFind.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnGoto});
            this.cmBtnFind.Text = "В¤CBtnCmbBarsSearchActionHold";
            // 
            // btnGoto
            // 
            this.btnGoto.BeginGroup = true;
            this.btnGoto.Icon = ((System.Drawing.Icon)(resources.GetObject("btnGoto.Icon")));
            this.btnGoto.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnGoto.Name = "btnGoto";
            this.btnGoto.Text = global::aps.aicm(303027);
            // 
            // dgvResults
            // 
            this.dgvResults.AllowExpandButtons = false;
            this.dgvResults.AllowUserToAddRows = false;
            this.dgvResults.AllowUserToChangeEditGrid = true;
            this.dgvResults.AllowUserToDeleteRows = false;
            this.dgvResults.AllowUserToResizeColumns = true;
            this.dgvResults.AllowUserToResizeRows = false;
            this.dgvResults.AutoGenerateColumns = false;
            this.dgvResults.BackgroundColor = System.Drawing.Color.White;
            this.dgvResults.CanEditGrid = false;
            this.dgvResults.CanShowToolBar = false;
            this.dgvResults.ColumnHeaderVisible = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvResults.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResults.EditGrid = false;
            this.dgvResults.EnableButtonNewInBar = true;
            this.dgvResults.EnableButtonSupprInBar = true;
            this.dgvResults.EnableWaitAnim = false;
            this.dgvResults.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvResults.Location = new System.Drawing.Point(0, 42);
            this.dgvResults.Margin = new System.Windows.Forms.Padding(4);
            this.dgvResults.MultiSelect = false;
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.RowHeadersVisible = true;
            this.dgvResults.SaveConfig = false;
            this.dgvResults.ShowColumnContextMenu = true;
            this.dgvResults.ShowToolBar = true;
            this.dgvResults.Size = new System.Drawing.Size(909, 244);
            this.dgvResults.SortString = null;
            this.dgvResults.StringAlphaNumeric = true;
            this.dgvResults.SupportFiltering = false;
            this.dgvResults.SupportMove = false;
            this.dgvResults.TabIndex = 0;
            this.dgvResults.TabStop = false;
            this.CmbFind.SetContextMenuEx(this.dgvResults, this.cmBtnFind);
            this.dgvResults.VirtualMode = false;
            this.dgvResults.DataMember = "";
            this.dgvResults.DataSource = this.bsResults;
            // 
            // menuBarGeneral
            // 
            this.menuBarGeneral.CanAutoHide = false;
            this.menuBarGeneral.Controls.Add(this.lblAssembly);
            this.menuBarGeneral.Dock = DockStyle.Fill;
            this.menuBarGeneral.DockSide = eDockSide.Document;
            this.menuBarGeneral.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.menuBarGeneral.IsMaximized = false;
            this.menuBarGeneral.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cciAssembly,
            this.tbSearchAssemblyPattern,
            this.cciOr,
            this.cciPart,
            this.tbSearchPartPattern});
            this.menuBarGeneral.Location = new System.Drawing.Point(0, 0);
            this.menuBarGeneral.Name = "menuBarGeneral";
            this.menuBarGeneral.PaddingBottom = 10;
            this.menuBarGeneral.PaddingLeft = 15;
            this.menuBarGeneral.PaddingRight = 5;
            this.menuBarGeneral.PaddingTop = 10;
            this.menuBarGeneral.Controls.Add(this.lblOr);
            this.menuBarGeneral.Controls.Add(this.lblPart);
            this.menuBarGeneral.RoundCorners = false;
            this.menuBarGeneral.SingleLineColor = System.Drawing.Color.Transparent;
            this.menuBarGeneral.Size = new System.Drawing.Size(909, 48);
            this.menuBarGeneral.Stretch = true;
            this.menuBarGeneral.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.menuBarGeneral.TabIndex = 5;
            this.menuBarGeneral.TabStop = false;
            // 
            // lblAssembly
            // 
            this.lblAssembly.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAssembly.Location = new System.Drawing.Point(17, 12);
            this.lblAssembly.Name = "lblAssembly";
            this.lblAssembly.PaddingLeft = 20;
            this.lblAssembly.PaddingRight = 10;
            this.lblAssembly.Size = new System.Drawing.Size(140, 23);
            this.lblAssembly.TabIndex = 0;
            this.lblAssembly.Text = "[ASM]";
            this.lblAssembly.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblAssembly.Visible = false;
            // 
            // lblOr
            // 
            this.lblOr.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblOr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOr.Location = new System.Drawing.Point(395, 12);
            this.lblOr.Name = "lblor";
            this.lblOr.Size = new System.Drawing.Size(70, 23);
            this.lblOr.TabIndex = 1;
            this.lblOr.Text = global::aps.aicm(303225);
            this.lblOr.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblOr.Visible = false;
            // 
            // lblPart
            // 
            this.lblPart.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPart.Location = new System.Drawing.Point(395, 12);
            this.lblPart.Name = "lblPart";
            this.lblPart.PaddingLeft = 20;
            this.lblPart.PaddingRight = 10;
            this.lblPart.Size = new System.Drawing.Size(140, 23);
            this.lblPart.TabIndex = 3;
            this.lblPart.Text = "[CMP]";
            this.lblPart.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblPart.Visible = false;
            // 
            // cciAssembly
            // 
            this.cciAssembly.AllowItemResize = false;
            this.cciAssembly.Control = this.lblAssembly;
            this.cciAssembly.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleNever;
            this.cciAssembly.Name = "cciAssembly";
            // 
            // tbSearchAssemblyPattern
            // 
            this.tbSearchAssemblyPattern.CanCustomize = false;
            this.tbSearchAssemblyPattern.MaxLength = 100;
            this.tbSearchAssemblyPattern.Name = "tbSearchAssemblyPattern";
            this.tbSearchAssemblyPattern.TextBoxWidth = 230;
            this.tbSearchAssemblyPattern.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // cciOr
            // 
            this.cciOr.AllowItemResize = false;
            this.cciOr.Control = this.lblOr;
            this.cciOr.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleNever;
            this.cciOr.Name = "cciOr";
            // 
            // cciPart
            // 
            this.cciPart.AllowItemResize = false;
            this.cciPart.Control = this.lblPart;
            this.cciPart.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleNever;
            this.cciPart.Name = "cciPart";
            // 
            // tbSearchPartPattern
            // 
            this.tbSearchPartPattern.CanCustomize = false;
            this.tbSearchPartPattern.MaxLength = 100;
            this.tbSearchPartPattern.Name = "tbSearchPartPattern";
            this.tbSearchPartPattern.TextBoxWidth = 230;
            this.tbSearchPartPattern.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // cciMacro
            // 
            this.cciMacro.AllowItemResize = false;
            this.cciMacro.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleNever;
            this.cciMacro.Name = "cciMacro";
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            // 
            // 
            // 
            this.tsGeneral.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.None;
            this.tsGeneral.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.None;
            this.tsGeneral.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.tsGeneral.CanReorderTabs = false;
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(0, 0);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.ShowFocusRectangle = false;
            this.tsGeneral.Size = new System.Drawing.Size(909, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Right;
            this.tsGeneral.TabIndex = 0;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiMacro);
            this.tsGeneral.Tabs.Add(this.tiProfile);
            this.tsGeneral.Tabs.Add(this.tiOptions);
            this.tsGeneral.Tabs.Add(this.tiPhase);
            this.tsGeneral.Text = "tabStrip1";
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.menuBarGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = global::aps.aicm(303279);
            // 
            // tiMacro
            // 
            this.tiMacro.AttachedControl = menuBarMacro;
            this.tiMacro.Name = "tiMacro";
            this.tiMacro.Text = global::aps.aicm(303291);
            // 
            // tiProfile
            // 
            this.tiProfile.AttachedControl = menuBarProfile;
            this.tiProfile.Name = "tiProfile";
            this.tiProfile.Text = global::aps.aicm(303306);
            // 
            // tiOptions
            // 
            this.tiOptions.AttachedControl = this.pnlOptions;
            this.tiOptions.Name = "tiOptions";
            this.tiOptions.Text = global::aps.aicm(303374);
            // 
            // pnlOptions
            // 
            this.pnlOptions.Controls.Add(this.chbCmt2);
            this.pnlOptions.Controls.Add(this.chbCmt4);
            this.pnlOptions.Controls.Add(this.chbCmt3);
            this.pnlOptions.Controls.Add(this.chbCmt1);
            this.pnlOptions.Controls.Add(this.chbDescription);
            this.pnlOptions.Controls.Add(this.panelEx2);
            this.pnlOptions.Controls.Add(this.btnReset);
            this.pnlOptions.Controls.Add(this.tbCmt);
            this.pnlOptions.Controls.Add(this.labelX10);
            this.pnlOptions.Controls.Add(this.tbPainting);
            this.pnlOptions.Controls.Add(this.labelX9);
            this.pnlOptions.Controls.Add(this.tbTreatment);
            this.pnlOptions.Controls.Add(this.labelX8);
            this.pnlOptions.Controls.Add(this.tbMaterial);
            this.pnlOptions.Controls.Add(this.labelX7);
            this.pnlOptions.Controls.Add(this.chbExact);
            this.pnlOptions.Controls.Add(this.lblExact);
            this.pnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(0, 27);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(909, 286);
            this.pnlOptions.TabIndex = 0;
            // 
            // chbCmt2
            // 
            // 
            // 
            // 
            this.chbCmt2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCmt2.Location = new System.Drawing.Point(204, 253);
            this.chbCmt2.Name = "chbCmt2";
            this.chbCmt2.Size = new System.Drawing.Size(144, 23);
            this.chbCmt2.TabIndex = 13;
            this.chbCmt2.Text = "â К‚CmtTwo";
            // 
            // chbCmt4
            // 
            // 
            // 
            // 
            this.chbCmt4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCmt4.Location = new System.Drawing.Point(409, 253);
            this.chbCmt4.Name = "chbCmt4";
            this.chbCmt4.Size = new System.Drawing.Size(144, 23);
            this.chbCmt4.TabIndex = 15;
            this.chbCmt4.Text = "â К‚CmtFour";
            // 
            // chbCmt3
            // 
            // 
            // 
            // 
            this.chbCmt3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCmt3.Location = new System.Drawing.Point(409, 224);
            this.chbCmt3.Name = "chbCmt3";
            this.chbCmt3.Size = new System.Drawing.Size(144, 23);
            this.chbCmt3.TabIndex = 14;
            this.chbCmt3.Text = "â К‚CmtThree";
            // 
            // chbCmt1
            // 
            // 
            // 
            // 
            this.chbCmt1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCmt1.Location = new System.Drawing.Point(204, 224);
            this.chbCmt1.Name = "chbCmt1";
            this.chbCmt1.Size = new System.Drawing.Size(144, 23);
            this.chbCmt1.TabIndex = 12;
            this.chbCmt1.Text = "â К‚CmtOne";
            // 
            // chbDescription
            // 
            // 
            // 
            // 
            this.chbDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDescription.Location = new System.Drawing.Point(204, 195);
            this.chbDescription.Name = "chbDescription";
            this.chbDescription.Size = new System.Drawing.Size(144, 23);
            this.chbDescription.TabIndex = 11;
            this.chbDescription.Text = "â К‚ColDesignation";
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Location = new System.Drawing.Point(23, 143);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(588, 10);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 18;
            // 
            // btnReset
            // 
            this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnReset.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnReset.Image = ((System.Drawing.Image)(resources.GetObject("btnReset.Image")));
            this.btnReset.Location = new System.Drawing.Point(466, 11);
            this.btnReset.Name = "btnReset";
            this.btnReset.PopupSide = DevComponents.DotNetBar.ePopupSide.Bottom;
            this.btnReset.Size = new System.Drawing.Size(25, 22);
            this.btnReset.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.btnReset.TabIndex = 2;
            this.btnReset.Tooltip = "â мBtnResetSearch";
            // 
            // tbCmt
            // 
            this.tbCmt.AutoCompleteCustomSource.AddRange(new string[] {
            "IPN",
            "ABB",
            "..."});
            this.tbCmt.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbCmt.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            // 
            // 
            // 
            this.tbCmt.Border.Class = "TextBoxBorder";
            this.tbCmt.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCmt.DisabledBackColor = System.Drawing.Color.White;
            this.tbCmt.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCmt.FocusHighlightEnabled = true;
            this.tbCmt.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCmt.Location = new System.Drawing.Point(204, 164);
            this.tbCmt.Name = "tbCmt";
            this.tbCmt.Size = new System.Drawing.Size(407, 20);
            this.tbCmt.TabIndex = 10;
            // 
            // labelX10
            // 
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(23, 164);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(95, 20);
            this.labelX10.TabIndex = 9;
            this.labelX10.Text = "â њUniversalFilter";
            // 
            // tbPainting
            // 
            this.tbPainting.AutoCompleteCustomSource.AddRange(new string[] {
            "IPN",
            "ABB",
            "..."});
            this.tbPainting.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbPainting.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            // 
            // 
            // 
            this.tbPainting.Border.Class = "TextBoxBorder";
            this.tbPainting.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPainting.DisabledBackColor = System.Drawing.Color.White;
            this.tbPainting.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPainting.FocusHighlightEnabled = true;
            this.tbPainting.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPainting.Location = new System.Drawing.Point(204, 106);
            this.tbPainting.Name = "tbPainting";
            this.tbPainting.Size = new System.Drawing.Size(222, 20);
            this.tbPainting.TabIndex = 8;
            // 
            // labelX9
            // 
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(23, 106);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(108, 20);
            this.labelX9.TabIndex = 7;
            this.labelX9.Text = "â ЗColPaintingType";
            // 
            // tbTreatment
            // 
            this.tbTreatment.AutoCompleteCustomSource.AddRange(new string[] {
            "IPN",
            "ABB",
            "..."});
            this.tbTreatment.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbTreatment.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            // 
            // 
            // 
            this.tbTreatment.Border.Class = "TextBoxBorder";
            this.tbTreatment.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbTreatment.DisabledBackColor = System.Drawing.Color.White;
            this.tbTreatment.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbTreatment.FocusHighlightEnabled = true;
            this.tbTreatment.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTreatment.Location = new System.Drawing.Point(204, 75);
            this.tbTreatment.Name = "tbTreatment";
            this.tbTreatment.Size = new System.Drawing.Size(222, 20);
            this.tbTreatment.TabIndex = 6;
            // 
            // labelX8
            // 
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(23, 75);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(108, 20);
            this.labelX8.TabIndex = 5;
            this.labelX8.Text = "â ЗГwColTreatmentType";
            // 
            // tbMaterial
            // 
            this.tbMaterial.AutoCompleteCustomSource.AddRange(new string[] {
            "IPN",
            "ABB",
            "..."});
            this.tbMaterial.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbMaterial.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            // 
            // 
            // 
            this.tbMaterial.Border.Class = "TextBoxBorder";
            this.tbMaterial.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbMaterial.DisabledBackColor = System.Drawing.Color.White;
            this.tbMaterial.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbMaterial.FocusHighlightEnabled = true;
            this.tbMaterial.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbMaterial.Location = new System.Drawing.Point(204, 44);
            this.tbMaterial.Name = "tbMaterial";
            this.tbMaterial.Size = new System.Drawing.Size(222, 20);
            this.tbMaterial.TabIndex = 4;
            // 
            // labelX7
            // 
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(23, 44);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(108, 20);
            this.labelX7.TabIndex = 3;
            this.labelX7.Text = "---Material";
            // 
            // chbExact
            // 
            // 
            // 
            // 
            this.chbExact.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbExact.Location = new System.Drawing.Point(204, 10);
            this.chbExact.Name = "chbExact";
            this.chbExact.Size = new System.Drawing.Size(21, 23);
            this.chbExact.TabIndex = 1;
            // 
            // lblExact
            // 
            // 
            // 
            // 
            this.lblExact.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExact.Location = new System.Drawing.Point(23, 11);
            this.lblExact.Name = "lblExact";
            this.lblExact.Size = new System.Drawing.Size(121, 20);
            this.lblExact.TabIndex = 0;
            this.lblExact.Text = "×Exact";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.pnlGeneral.Controls.Add(this.btnSearch);
            this.pnlGeneral.Controls.Add(this.pnlOptions);
            this.pnlGeneral.Controls.Add(this.pnlSearch);
            this.pnlGeneral.Controls.Add(this.tsGeneral);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(909, 313);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 0;
            // 
            // btnSearch
            // 
            this.btnSearch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSearch.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnSearch.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.Location = new System.Drawing.Point(870, 30);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.PopupSide = DevComponents.DotNetBar.ePopupSide.Bottom;
            this.btnSearch.Size = new System.Drawing.Size(35, 35);
            this.btnSearch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Tooltip = global::aps.aicm(303027);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.CmbFind);
            this.pnlSearch.Controls.Add(this.dgvResults);
            this.pnlSearch.Controls.Add(this.pnlBar);
            this.pnlSearch.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSearch.Location = new System.Drawing.Point(0, 27);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(909, 286);
            this.pnlSearch.TabIndex = 4;
            // 
            // pnlBar
            // 
            this.pnlBar.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.pnlBar.Controls.Add(this.menuBarPhase);
            this.pnlBar.Controls.Add(this.menuBarProfile);
            this.pnlBar.Controls.Add(this.menuBarMacro);
            this.pnlBar.Controls.Add(this.menuBarGeneral);
            this.pnlBar.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBar.Location = new System.Drawing.Point(0, 0);
            this.pnlBar.Name = "pnlBar";
            this.pnlBar.Size = new System.Drawing.Size(909, 42);
            this.pnlBar.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBar.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBar.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBar.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBar.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBar.Style.GradientAngle = 90;
            this.pnlBar.TabIndex = 0;
            // 
            // menuBarPhase
            // 
            this.menuBarPhase.CanAutoHide = false;
            this.menuBarPhase.Controls.Add(this.lblPhase);
            this.menuBarPhase.Controls.Add(this.labelX2);
            this.menuBarPhase.Controls.Add(this.lblJob);
            this.menuBarPhase.Dock = DockStyle.Fill;
            this.menuBarPhase.DockSide = eDockSide.Document;
            this.menuBarPhase.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.menuBarPhase.IsMaximized = false;
            this.menuBarPhase.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem8,
            this.tbSearchPhasePattern,
            this.controlContainerItem9,
            this.controlContainerItem10,
            this.tbSearchJobPattern});
            this.menuBarPhase.Location = new System.Drawing.Point(0, 0);
            this.menuBarPhase.Name = "menuBarPhase";
            this.menuBarPhase.PaddingBottom = 10;
            this.menuBarPhase.PaddingLeft = 15;
            this.menuBarPhase.PaddingRight = 5;
            this.menuBarPhase.PaddingTop = 10;
            this.menuBarPhase.RoundCorners = false;
            this.menuBarPhase.SingleLineColor = System.Drawing.Color.Transparent;
            this.menuBarPhase.Size = new System.Drawing.Size(909, 48);
            this.menuBarPhase.Stretch = true;
            this.menuBarPhase.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.menuBarPhase.TabIndex = 8;
            this.menuBarPhase.TabStop = false;
            // 
            // lblPhase
            // 
            this.lblPhase.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblPhase.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPhase.Location = new System.Drawing.Point(17, 12);
            this.lblPhase.Name = "lblPhase";
            this.lblPhase.PaddingLeft = 20;
            this.lblPhase.PaddingRight = 10;
            this.lblPhase.Size = new System.Drawing.Size(140, 23);
            this.lblPhase.TabIndex = 0;
            this.lblPhase.Text = "â№Phase";
            this.lblPhase.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblPhase.Visible = false;
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(395, 12);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(70, 23);
            this.labelX2.TabIndex = 1;
            this.labelX2.Text = global::aps.aicm(303225);
            this.labelX2.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelX2.Visible = false;
            // 
            // lblJob
            // 
            this.lblJob.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblJob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblJob.Location = new System.Drawing.Point(469, 11);
            this.lblJob.Name = "lblJob";
            this.lblJob.PaddingLeft = 20;
            this.lblJob.PaddingRight = 10;
            this.lblJob.Size = new System.Drawing.Size(140, 25);
            this.lblJob.TabIndex = 3;
            this.lblJob.Text = "â cJob";
            this.lblJob.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblJob.Visible = false;
            // 
            // controlContainerItem8
            // 
            this.controlContainerItem8.AllowItemResize = false;
            this.controlContainerItem8.Control = this.lblPhase;
            this.controlContainerItem8.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleNever;
            this.controlContainerItem8.Name = "controlContainerItem8";
            // 
            // tbSearchPhasePattern
            // 
            this.tbSearchPhasePattern.CanCustomize = false;
            this.tbSearchPhasePattern.MaxLength = 100;
            this.tbSearchPhasePattern.Name = "tbSearchPhasePattern";
            this.tbSearchPhasePattern.TextBoxWidth = 230;
            this.tbSearchPhasePattern.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // controlContainerItem9
            // 
            this.controlContainerItem9.AllowItemResize = false;
            this.controlContainerItem9.Control = this.labelX2;
            this.controlContainerItem9.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleNever;
            this.controlContainerItem9.Name = "controlContainerItem9";
            // 
            // controlContainerItem10
            // 
            this.controlContainerItem10.AllowItemResize = false;
            this.controlContainerItem10.Control = this.lblJob;
            this.controlContainerItem10.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleNever;
            this.controlContainerItem10.Name = "controlContainerItem10";
            // 
            // tbSearchJobPattern
            // 
            this.tbSearchJobPattern.CanCustomize = false;
            this.tbSearchJobPattern.MaxLength = 100;
            this.tbSearchJobPattern.Name = "tbSearchJobPattern";
            this.tbSearchJobPattern.TextBoxWidth = 230;
            this.tbSearchJobPattern.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // tiPhase
            // 
            this.tiPhase.AttachedControl = this.menuBarPhase;
            this.tiPhase.Name = "tiPhase";
            this.tiPhase.Text = global::aps.aicm(303287);
            // 
            // menuBarMacro
            // 
            this.menuBarMacro.CanAutoHide = false;
            this.menuBarMacro.Controls.Add(this.lblMacro);
            this.menuBarMacro.Dock = DockStyle.Fill;
            this.menuBarMacro.DockSide = eDockSide.Document;
            this.menuBarMacro.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.menuBarMacro.IsMaximized = false;
            this.menuBarMacro.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem6,
            this.tbSearchMacroPattern});
            this.menuBarMacro.Location = new System.Drawing.Point(0, 0);
            this.menuBarMacro.Name = "menuBarMacro";
            this.menuBarMacro.PaddingBottom = 10;
            this.menuBarMacro.PaddingLeft = 15;
            this.menuBarMacro.PaddingRight = 5;
            this.menuBarMacro.PaddingTop = 10;
            this.menuBarMacro.RoundCorners = false;
            this.menuBarMacro.SingleLineColor = System.Drawing.Color.Transparent;
            this.menuBarMacro.Size = new System.Drawing.Size(909, 48);
            this.menuBarMacro.Stretch = true;
            this.menuBarMacro.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.menuBarMacro.TabIndex = 6;
            this.menuBarMacro.TabStop = false;
            // 
            // lblMacro
            // 
            this.lblMacro.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblMacro.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMacro.Location = new System.Drawing.Point(17, 11);
            this.lblMacro.Name = "lblMacro";
            this.lblMacro.PaddingLeft = 20;
            this.lblMacro.PaddingRight = 10;
            this.lblMacro.Size = new System.Drawing.Size(140, 25);
            this.lblMacro.TabIndex = 4;
            this.lblMacro.Text = "â £Macro";
            this.lblMacro.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblMacro.Visible = false;
            // 
            // controlContainerItem6
            // 
            this.controlContainerItem6.AllowItemResize = false;
            this.controlContainerItem6.Control = this.lblMacro;
            this.controlContainerItem6.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleNever;
            this.controlContainerItem6.Name = "controlContainerItem6";
            // 
            // tbSearchMacroPattern
            // 
            this.tbSearchMacroPattern.CanCustomize = false;
            this.tbSearchMacroPattern.MaxLength = 100;
            this.tbSearchMacroPattern.Name = "tbSearchMacroPattern";
            this.tbSearchMacroPattern.TextBoxWidth = 230;
            this.tbSearchMacroPattern.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // menuBarProfile
            // 
            this.menuBarProfile.CanAutoHide = false;
            this.menuBarProfile.Controls.Add(this.lblProfile);
            this.menuBarProfile.Dock = DockStyle.Fill;
            this.menuBarProfile.DockSide = eDockSide.Document;
            this.menuBarProfile.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.menuBarProfile.IsMaximized = false;
            this.menuBarProfile.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem7,
            this.tbSearchProfilePattern});
            this.menuBarProfile.Location = new System.Drawing.Point(0, 0);
            this.menuBarProfile.Name = "menuBarProfile";
            this.menuBarProfile.PaddingBottom = 10;
            this.menuBarProfile.PaddingLeft = 15;
            this.menuBarProfile.PaddingRight = 5;
            this.menuBarProfile.PaddingTop = 10;
            this.menuBarProfile.RoundCorners = false;
            this.menuBarProfile.SingleLineColor = System.Drawing.Color.Transparent;
            this.menuBarProfile.Size = new System.Drawing.Size(909, 48);
            this.menuBarProfile.Stretch = true;
            this.menuBarProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.menuBarProfile.TabIndex = 7;
            this.menuBarProfile.TabStop = false;
            // 
            // lblProfile
            // 
            this.lblProfile.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProfile.Location = new System.Drawing.Point(17, 11);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.PaddingLeft = 20;
            this.lblProfile.PaddingRight = 10;
            this.lblProfile.Size = new System.Drawing.Size(140, 25);
            this.lblProfile.TabIndex = 4;
            this.lblProfile.Text = "в¬DesignIn";
            this.lblProfile.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblProfile.Visible = false;
            // 
            // controlContainerItem7
            // 
            this.controlContainerItem7.AllowItemResize = false;
            this.controlContainerItem7.Control = this.lblProfile;
            this.controlContainerItem7.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleNever;
            this.controlContainerItem7.Name = "controlContainerItem7";
            // 
            // tbSearchProfilePattern
            // 
            this.tbSearchProfilePattern.CanCustomize = false;
            this.tbSearchProfilePattern.MaxLength = 100;
            this.tbSearchProfilePattern.Name = "tbSearchProfilePattern";
            this.tbSearchProfilePattern.TextBoxWidth = 230;
            this.tbSearchProfilePattern.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = false;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleNever;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // controlContainerItem2
            // 
            this.controlContainerItem2.AllowItemResize = false;
            this.controlContainerItem2.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleNever;
            this.controlContainerItem2.Name = "controlContainerItem2";
            // 
            // controlContainerItem3
            // 
            this.controlContainerItem3.AllowItemResize = false;
            this.controlContainerItem3.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleNever;
            this.controlContainerItem3.Name = "controlContainerItem3";
            // 
            // controlContainerItem4
            // 
            this.controlContainerItem4.AllowItemResize = false;
            this.controlContainerItem4.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleNever;
            this.controlContainerItem4.Name = "controlContainerItem4";
            // 
            // controlContainerItem5
            // 
            this.controlContainerItem5.AllowItemResize = false;
            this.controlContainerItem5.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleNever;
            this.controlContainerItem5.Name = "controlContainerItem5";
            // 
            // FormComponentSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(909, 357);
            this.Controls.Add(this.pnlGeneral);
            this.Controls.Add(this._BarResult);
            this.DoubleBuffered = true;
            this.HelpId = 101;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(271, 256);
            this.Name = "FormComponentSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "В¤BtnFindInRef";
            ((System.ComponentModel.ISupportInitialize)(this._BarResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbFind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuBarGeneral)).EndInit();
            this.menuBarGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.menuBarPhase)).EndInit();
            this.menuBarPhase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.menuBarMacro)).EndInit();
            this.menuBarMacro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.menuBarProfile)).EndInit();
            this.menuBarProfile.ResumeLayout(false);
            this.pnlOptions.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);


            if (!string.IsNullOrWhiteSpace(tbSearchAssemblyPattern.Text))
                tbSearchAssemblyPattern.TextBox.Select();
            else
            if (!string.IsNullOrWhiteSpace(tbSearchPartPattern.Text))
                tbSearchPartPattern.TextBox.Select();
            else
                tbSearchAssemblyPattern.TextBox.Select();
        }
        internal PanelEx pnlGeneral;
        internal ButtonX btnSearch;
        internal PanelEx pnlSearch;
        internal PanelEx pnlOptions;
        internal SP_DataGridView dgvResults;
        internal Bar menuBarGeneral;
        internal ContextMenuBar CmbFind;
        internal ButtonItem cmBtnFind;
        internal ButtonItem btnGoto;
        internal ButtonItem btnClose;
        internal LabelItem lblResult;
        internal ControlContainerItem cciAssembly;
        internal TextBoxItem tbSearchAssemblyPattern;
        internal LabelX lblAssembly;
        internal ControlContainerItem cciOr;
        internal LabelX lblOr;
        internal ControlContainerItem cciPart;
        internal TextBoxItem tbSearchPartPattern;
        internal LabelX lblPart;
        internal ControlContainerItem cciMacro;
        internal TabStrip tsGeneral;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiMacro;
        internal DevComponents.DotNetBar.TabItem tiProfile;
        internal DevComponents.DotNetBar.TabItem tiOptions;
        internal PanelEx pnlBar;
        internal Bar menuBarMacro;
        internal LabelX lblMacro;
        internal ControlContainerItem controlContainerItem6;
        internal TextBoxItem tbSearchMacroPattern;
        internal Bar menuBarProfile;
        internal LabelX lblProfile;
        internal ControlContainerItem controlContainerItem7;
        internal TextBoxItem tbSearchProfilePattern;
        internal ControlContainerItem controlContainerItem1;
        internal ControlContainerItem controlContainerItem2;
        internal ControlContainerItem controlContainerItem3;
        internal ControlContainerItem controlContainerItem4;
        internal ControlContainerItem controlContainerItem5;
        internal ControlContainerItem controlContainerItem8;
        internal TextBoxItem tbSearchPhasePattern;
        internal Bar menuBarPhase;
        internal LabelX lblPhase;
        internal DevComponents.DotNetBar.TabItem tiPhase;
        internal LabelX lblExact;
        internal ControlContainerItem controlContainerItem9;
        internal LabelX labelX2;
        internal ControlContainerItem controlContainerItem10;
        internal LabelX lblJob;
        internal TextBoxItem tbSearchJobPattern;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbExact;
        internal ElnoRa.SPTextBox tbMaterial;
        private LabelX labelX7;
        internal ElnoRa.SPTextBox tbTreatment;
        private LabelX labelX8;
        internal ElnoRa.SPTextBox tbPainting;
        private LabelX labelX9;
        internal ElnoRa.SPTextBox tbCmt;
        private LabelX labelX10;
        internal ButtonX btnReset;
        private PanelEx panelEx2;

        internal DevComponents.DotNetBar.Controls.CheckBoxX chbCmt2;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbCmt4;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbCmt3;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbCmt1;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbDescription;

    }
}
