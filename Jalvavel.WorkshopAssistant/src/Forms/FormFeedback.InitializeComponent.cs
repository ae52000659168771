/*
 * Builds the feedback screen: a collapsible filter panel of database search boxes, a left button
 * column, a tab strip switching five grids, and a bottom action bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.UI;
using ElnoRa.Data;
using Jalvavel.Processes.Api.Model.Enums;

using NormeLin.Base;
using Jalvavel.Edition;
using Jalvavel.Processes.Base;
using Jalvavel.WorkshopAssistant.MyControls;
using System.Xml.Serialization;
using ValvoNia;
using NormeLin;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Processes;
using Jalvavel.WorkshopAssistant.Properties;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public partial class FormFeedback : WaMetroUserControl
    {
        /// <summary>
        /// Layout is suspended on the containers before their properties are set and resumed at the
        /// end, so the tree is laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFeedback));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gpFabrication = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new DoubleBufferedTableLayoutPanel();
            this.tbLocation = new ElnoRa.SPTextBox();
            this.lbFabJob = new DevComponents.DotNetBar.LabelX();
            this.dbstbFabjob = new ElnoRa.Data.DBSearchTextBox();
            this.lblProjectNesting = new DevComponents.DotNetBar.LabelX();
            this.lbWorkstation = new DevComponents.DotNetBar.LabelX();
            this.dbstbWorkstation = new ElnoRa.Data.DBSearchTextBox();
            this.lblThickness = new DevComponents.DotNetBar.LabelX();
            this.lblProfil = new DevComponents.DotNetBar.LabelX();
            this.dbstbAssembly = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbProfile = new ElnoRa.Data.DBSearchTextBox();
            this.lblDrawingBarTyp = new DevComponents.DotNetBar.LabelX();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.dbstbNesting = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbProject = new ElnoRa.Data.DBSearchTextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.dbstbDrawing = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbBarTyp = new ElnoRa.Data.DBSearchTextBox();
            this.tbStorage = new ElnoRa.SPTextBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.chbPartialPrevious = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblPartialPrevious = new DevComponents.DotNetBar.LabelX();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.chbDaySchedule = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblDaySchedule = new DevComponents.DotNetBar.LabelX();
            this.lblAssembly = new DevComponents.DotNetBar.LabelX();
            this.lblPhase = new DevComponents.DotNetBar.LabelX();
            this.lblJob = new DevComponents.DotNetBar.LabelX();
            this.dbstbPhase = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbJob = new ElnoRa.Data.DBSearchTextBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.chbTotalPrevious = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblTotalPrevious = new DevComponents.DotNetBar.LabelX();
            this.dbstbThickness = new ElnoRa.Data.DBSearchTextBox();
            this.ipImportBtn = new DevComponents.DotNetBar.ItemPanel();
            this.btnFabJobProdImport = new DevComponents.DotNetBar.ButtonItem();
            this.dtiTime = new ValvoNia.UI.SpDateTimeInput();
            this.dateInput = new ValvoNia.UI.SpDateTimeInput();
            this.lblDate = new DevComponents.DotNetBar.LabelX();
            this.lblTrackId = new DevComponents.DotNetBar.LabelX();
            this.lciAdd = new DevComponents.DotNetBar.LabelX();
            this.gpValidation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnChangeWorkstation = new DevComponents.DotNetBar.ButtonX();
            this.btnMessage = new DevComponents.DotNetBar.ButtonX();
            this.gbCheckingMode = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnCheckingEdit = new DevComponents.DotNetBar.ButtonX();
            this.btnCheckingCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnCheckingPartialStop = new DevComponents.DotNetBar.ButtonX();
            this.btnCheckingStop = new DevComponents.DotNetBar.ButtonX();
            this.btnCheckingRecordPause = new DevComponents.DotNetBar.ButtonX();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonX();
            this.cbEmployee = new ElnoRa.SpComboBox();
            this.btnClearFilters = new DevComponents.DotNetBar.ButtonX();
            this.btnShowKbd = new DevComponents.DotNetBar.ButtonX();
            this.btnValidate = new DevComponents.DotNetBar.ButtonX();
            this.btnTotal = new DevComponents.DotNetBar.ButtonX();
            this.btnlogOut = new DevComponents.DotNetBar.ButtonX();
            this.lblCheckingStart = new DevComponents.DotNetBar.LabelX();
            this.dgvBars = new ElnoRa.SP_DataGridView();
            this.tsModeChoser = new DevComponents.DotNetBar.TabStrip();
            this.lblCheckingTime = new DevComponents.DotNetBar.LabelX();
            this.tiParts = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlParts = new DevComponents.DotNetBar.PanelEx();
            this.dgvParts = new ElnoRa.SP_DataGridView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlPartPreview = new DevComponents.DotNetBar.PanelEx();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.partPreview = new ElnoRa.Graphics.Preview.PreviewControl();
            this.tiBars = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlBars = new DevComponents.DotNetBar.PanelEx();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.pnlBarPreview = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.barPreview = new ElnoRa.Graphics.Preview.PreviewControl();
            this.tiPlates = new DevComponents.DotNetBar.TabItem(this.components);
            this.dgvPlates = new ElnoRa.SP_DataGridView();
            this.viewFeedbackManPlt_TableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tiBundle = new DevComponents.DotNetBar.TabItem(this.components);
            this.dgvBundles = new ElnoRa.SP_DataGridView();
            this.tiOpsApi = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlOpsApi = new DevComponents.DotNetBar.PanelEx();
            this.dgvOpsApi = new ElnoRa.SP_DataGridView();
            this.lblOpsTodayDuration = new DevComponents.DotNetBar.LabelX();
            this.btnDetails = new DevComponents.DotNetBar.ButtonX();
            this.packTrackId = new DevComponents.DotNetBar.PanelEx();
            this.pnlIconesSelect = new DevComponents.DotNetBar.PanelEx();
            this.rmEmployeeMood = new Jalvavel.WorkshopAssistant.MyControls.MoodSelector();
            this.lcToolBar = new DevComponents.DotNetBar.Layout.LayoutControl();
            this.btnSelectAll = new DevComponents.DotNetBar.ButtonX();
            this.btnUnSelect = new DevComponents.DotNetBar.ButtonX();
            this.btnInvert = new DevComponents.DotNetBar.ButtonX();
            this.packDate = new DevComponents.DotNetBar.PanelEx();
            this.packHour = new DevComponents.DotNetBar.PanelEx();
            this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
            this.cbEnableDateTime = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lciSelectAll = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciUnSelect = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciInvert = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciDate = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciHour = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciEnableDateTime = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciDisplayPreviewAss = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciDisplayPreviewPart = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciTrackId = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.btnPrintLabels = new DevComponents.DotNetBar.ButtonX();
            this.btnDisplayPreviewPart = new DevComponents.DotNetBar.ButtonX();
            this.btnDisplayPreviewAss = new DevComponents.DotNetBar.ButtonX();
            this.btnShowAssemblyInfos = new DevComponents.DotNetBar.ButtonX();
            this.btnShowDocuments = new DevComponents.DotNetBar.ButtonX();
            this.btnTraceability = new DevComponents.DotNetBar.ButtonX();
            this.btnWeld = new DevComponents.DotNetBar.ButtonX();
            this.btnUnselectNext = new DevComponents.DotNetBar.ButtonX();
            this.btnCncSent = new DevComponents.DotNetBar.ButtonX();
            this.btnPreview2D = new DevComponents.DotNetBar.ButtonX();
            this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);
            this.ilChecBoxImages = new System.Windows.Forms.ImageList(this.components);
            this.highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
            this.ilCheckingMode = new System.Windows.Forms.ImageList(this.components);
            this.timerDateTime = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.errorProviderFabJob = new ElnoRa.ErrorProvider(this.components);
            this.viewFeedbackManPce_TableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.viewFeedbackManBar_TableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.viewFeedbackManBundle_TableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panelEx1_3 = new DevComponents.DotNetBar.PanelEx();
            this.sideLeftPanel = new DevComponents.DotNetBar.Layout.LayoutControl();
            this.btnScanMode = new DevComponents.DotNetBar.ButtonX();
            this.btnGuid = new DevComponents.DotNetBar.ButtonX();
            this.lciDisplayPreviewFabJob = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciDisplayPreviewPart1 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciDisplayPreviewAss1 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciDisplayAssemblyInfo = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciDisplayAssemblyDocuments = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciTraceability = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciWeld = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciUnselectNext = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciCncSent = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciPrintLabels = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciScanMode = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.lciGuid = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.pnlSideLeft = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1_2 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1_1_1 = new DevComponents.DotNetBar.PanelEx();
            this.expandablePanelFilter = new DevComponents.DotNetBar.ExpandablePanel();
            this.btnCurrentCheckings = new DevComponents.DotNetBar.ButtonX();
            this.gpFabrication.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateInput)).BeginInit();
            this.gpValidation.SuspendLayout();
            this.gbCheckingMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBars)).BeginInit();
            this.tsModeChoser.SuspendLayout();
            this.pnlParts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParts)).BeginInit();
            this.pnlPartPreview.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.pnlBars.SuspendLayout();
            this.pnlBarPreview.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewFeedbackManPlt_TableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBundles)).BeginInit();
            this.pnlOpsApi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOpsApi)).BeginInit();
            this.panelEx1_1_1.SuspendLayout();
            this.packTrackId.SuspendLayout();
            this.pnlIconesSelect.SuspendLayout();
            this.lcToolBar.SuspendLayout();
            this.packDate.SuspendLayout();
            this.packHour.SuspendLayout();
            this.panelEx5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderFabJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewFeedbackManPce_TableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewFeedbackManBar_TableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewFeedbackManBundle_TableBindingSource)).BeginInit();
            this.panelEx1_3.SuspendLayout();
            this.sideLeftPanel.SuspendLayout();
            this.pnlSideLeft.SuspendLayout();
            this.panelEx1_2.SuspendLayout();
            this.expandablePanelFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpFabrication
            // 
            this.gpFabrication.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpFabrication.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpFabrication.Controls.Add(this.tableLayoutPanel1);
            this.gpFabrication.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpFabrication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpFabrication.Location = new System.Drawing.Point(0, 26);
            this.gpFabrication.Margin = new System.Windows.Forms.Padding(0);
            this.gpFabrication.Name = "gpFabrication";
            this.gpFabrication.Padding = new System.Windows.Forms.Padding(1);
            this.gpFabrication.Size = new System.Drawing.Size(922, 160);
            this.gpFabrication.Style.CornerDiameter = 0;
            this.gpFabrication.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.tbLocation, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbFabJob, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dbstbFabjob, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblProjectNesting, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbWorkstation, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.dbstbWorkstation, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblThickness, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblProfil, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.dbstbAssembly, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.dbstbProfile, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDrawingBarTyp, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblAssembly, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblPhase, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblJob, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.dbstbPhase, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.dbstbJob, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.dbstbThickness, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.ipImportBtn, 5, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(920, 158);
            this.tableLayoutPanel1.TabIndex = 21;
            // 
            // tbLocation
            // 
            // 
            // 
            // 
            this.tbLocation.Border.Class = "TextBoxBorder";
            this.tbLocation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLocation.DisabledBackColor = System.Drawing.Color.White;
            this.tbLocation.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbLocation.FocusHighlightEnabled = true;
            this.tbLocation.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbLocation.Location = new System.Drawing.Point(510, 89);
            this.tbLocation.Margin = new System.Windows.Forms.Padding(0);
            this.tbLocation.Name = "tbLocation";
            this.tbLocation.PreventEnterBeep = true;
            this.tbLocation.Size = new System.Drawing.Size(170, 27);
            this.tbLocation.TabIndex = 25;
            // 
            // lbFabJob
            // 
            this.lbFabJob.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbFabJob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbFabJob.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbFabJob.Location = new System.Drawing.Point(4, 2);
            this.lbFabJob.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.lbFabJob.Name = "lbFabJob";
            this.lbFabJob.Size = new System.Drawing.Size(162, 27);
            this.lbFabJob.TabIndex = 0;
            this.lbFabJob.Text = "Ordre de fabrication";
            // 
            // dbstbFabjob
            // 
            this.dbstbFabjob.AffichageIcone = true;
            this.dbstbFabjob.AllowDBNull = true;
            this.dbstbFabjob.AllowManualBackColor = false;
            this.dbstbFabjob.AutoCreation = false;
            this.dbstbFabjob.bConfirmeCreation = true;
            this.dbstbFabjob.Champ = "FAJ_CODE";
            this.dbstbFabjob.ChampCle = "FAJ_ID";
            this.dbstbFabjob.ChampDefaultSort = null;
            this.dbstbFabjob.Dock = System.Windows.Forms.DockStyle.Left;
            this.dbstbFabjob.ForbiddenChar = null;
            this.dbstbFabjob.GetValRequete = false;
            this.dbstbFabjob.HasEmptyRow = true;
            this.dbstbFabjob.Location = new System.Drawing.Point(0, 31);
            this.dbstbFabjob.MandatoryField = false;
            this.dbstbFabjob.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbFabjob.MaxLength = 32767;
            this.dbstbFabjob.ModeRequete = true;
            this.dbstbFabjob.Name = "dbstbFabjob";
            this.dbstbFabjob.ReadOnly = false;
            this.dbstbFabjob.Requete = null;
            this.dbstbFabjob.SelectionLength = 0;
            this.dbstbFabjob.SelectionStart = 0;
            this.dbstbFabjob.SelectProfileAuto = false;
            this.dbstbFabjob.Size = new System.Drawing.Size(170, 27);
            this.dbstbFabjob.TabIndex = 0;
            this.dbstbFabjob.Table = "T_JOB_FAJ";
            this.dbstbFabjob.Titre = null;
            // 
            // lblProjectNesting
            // 
            this.lblProjectNesting.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblProjectNesting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProjectNesting.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblProjectNesting.Location = new System.Drawing.Point(4, 63);
            this.lblProjectNesting.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblProjectNesting.Name = "lblProjectNesting";
            this.lblProjectNesting.Size = new System.Drawing.Size(162, 21);
            this.lblProjectNesting.TabIndex = 7;
            this.lblProjectNesting.Text = "Nestation / Affaire";
            // 
            // lbWorkstation
            // 
            this.lbWorkstation.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbWorkstation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbWorkstation.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbWorkstation.Location = new System.Drawing.Point(174, 2);
            this.lbWorkstation.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.lbWorkstation.Name = "lbWorkstation";
            this.lbWorkstation.Size = new System.Drawing.Size(162, 27);
            this.lbWorkstation.TabIndex = 0;
            this.lbWorkstation.Text = "Machine";
            // 
            // dbstbWorkstation
            // 
            this.dbstbWorkstation.AffichageIcone = true;
            this.dbstbWorkstation.AllowDBNull = true;
            this.dbstbWorkstation.AllowManualBackColor = false;
            this.dbstbWorkstation.AutoCreation = false;
            this.dbstbWorkstation.bConfirmeCreation = true;
            this.dbstbWorkstation.Champ = "MAC_CODE";
            this.dbstbWorkstation.ChampCle = "MAC_ID";
            this.dbstbWorkstation.ChampDefaultSort = null;
            this.dbstbWorkstation.Dock = System.Windows.Forms.DockStyle.Left;
            this.dbstbWorkstation.ForbiddenChar = null;
            this.dbstbWorkstation.GetValRequete = false;
            this.dbstbWorkstation.HasEmptyRow = true;
            this.dbstbWorkstation.Location = new System.Drawing.Point(170, 31);
            this.dbstbWorkstation.MandatoryField = false;
            this.dbstbWorkstation.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbWorkstation.MaxLength = 32767;
            this.dbstbWorkstation.ModeRequete = true;
            this.dbstbWorkstation.Name = "dbstbWorkstation";
            this.dbstbWorkstation.ReadOnly = false;
            this.dbstbWorkstation.Requete = null;
            this.dbstbWorkstation.SelectionLength = 0;
            this.dbstbWorkstation.SelectionStart = 0;
            this.dbstbWorkstation.SelectProfileAuto = false;
            this.dbstbWorkstation.Size = new System.Drawing.Size(170, 27);
            this.dbstbWorkstation.TabIndex = 1;
            this.dbstbWorkstation.Table = "T_MACHINE_MAC";
            this.dbstbWorkstation.Titre = "";
            // 
            // lblThickness
            // 
            this.lblThickness.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblThickness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblThickness, 2);
            this.lblThickness.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblThickness.Location = new System.Drawing.Point(684, 2);
            this.lblThickness.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.lblThickness.Name = "lblThickness";
            this.lblThickness.Size = new System.Drawing.Size(173, 27);
            this.lblThickness.TabIndex = 13;
            this.lblThickness.Text = "Epaisseur (mm)";
            // 
            // lblProfil
            // 
            this.lblProfil.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblProfil.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProfil.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblProfil.Location = new System.Drawing.Point(344, 2);
            this.lblProfil.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.lblProfil.Name = "lblProfil";
            this.lblProfil.Size = new System.Drawing.Size(162, 27);
            this.lblProfil.TabIndex = 9;
            this.lblProfil.Text = "Profil";
            // 
            // dbstbAssembly
            // 
            this.dbstbAssembly.AffichageIcone = true;
            this.dbstbAssembly.AllowDBNull = true;
            this.dbstbAssembly.AllowManualBackColor = false;
            this.dbstbAssembly.AutoCreation = false;
            this.dbstbAssembly.bConfirmeCreation = true;
            this.dbstbAssembly.Champ = "ASM_CODE";
            this.dbstbAssembly.ChampCle = "ASM_ID";
            this.dbstbAssembly.ChampDefaultSort = null;
            this.dbstbAssembly.Dock = System.Windows.Forms.DockStyle.Left;
            this.dbstbAssembly.ForbiddenChar = null;
            this.dbstbAssembly.GetValRequete = false;
            this.dbstbAssembly.HasEmptyRow = true;
            this.dbstbAssembly.Location = new System.Drawing.Point(340, 89);
            this.dbstbAssembly.MandatoryField = false;
            this.dbstbAssembly.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbAssembly.MaxLength = 32767;
            this.dbstbAssembly.ModeRequete = true;
            this.dbstbAssembly.Name = "dbstbAssembly";
            this.dbstbAssembly.ReadOnly = false;
            this.dbstbAssembly.Requete = null;
            this.dbstbAssembly.SelectionLength = 0;
            this.dbstbAssembly.SelectionStart = 0;
            this.dbstbAssembly.SelectProfileAuto = false;
            this.dbstbAssembly.Size = new System.Drawing.Size(170, 27);
            this.dbstbAssembly.TabIndex = 9;
            this.dbstbAssembly.Table = "T_ASSEMBLY_ASM";
            this.dbstbAssembly.Titre = "";
            // 
            // dbstbProfile
            // 
            this.dbstbProfile.AffichageIcone = true;
            this.dbstbProfile.AllowDBNull = true;
            this.dbstbProfile.AllowManualBackColor = false;
            this.dbstbProfile.AutoCreation = false;
            this.dbstbProfile.bConfirmeCreation = true;
            this.dbstbProfile.Champ = "THI_LABEL";
            this.dbstbProfile.ChampCle = "THI_THICKNESS";
            this.dbstbProfile.ChampDefaultSort = null;
            this.dbstbProfile.Dock = System.Windows.Forms.DockStyle.Left;
            this.dbstbProfile.ForbiddenChar = null;
            this.dbstbProfile.GetValRequete = false;
            this.dbstbProfile.HasEmptyRow = true;
            this.dbstbProfile.Location = new System.Drawing.Point(340, 31);
            this.dbstbProfile.MandatoryField = false;
            this.dbstbProfile.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbProfile.MaxLength = 32767;
            this.dbstbProfile.ModeRequete = true;
            this.dbstbProfile.Name = "dbstbProfile";
            this.dbstbProfile.ReadOnly = false;
            this.dbstbProfile.Requete = null;
            this.dbstbProfile.SelectionLength = 0;
            this.dbstbProfile.SelectionStart = 0;
            this.dbstbProfile.SelectProfileAuto = false;
            this.dbstbProfile.Size = new System.Drawing.Size(170, 27);
            this.dbstbProfile.TabIndex = 2;
            this.dbstbProfile.Table = "TJ_THICKNESS_THI";
            this.dbstbProfile.Titre = "";
            // 
            // lblDrawingBarTyp
            // 
            this.lblDrawingBarTyp.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblDrawingBarTyp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDrawingBarTyp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDrawingBarTyp.Location = new System.Drawing.Point(174, 63);
            this.lblDrawingBarTyp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblDrawingBarTyp.Name = "lblDrawingBarTyp";
            this.lblDrawingBarTyp.Size = new System.Drawing.Size(162, 21);
            this.lblDrawingBarTyp.TabIndex = 15;
            this.lblDrawingBarTyp.Text = "Type de barre / Plan";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.dbstbNesting, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.dbstbProject, 2, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 89);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(170, 38);
            this.tableLayoutPanel3.TabIndex = 21;
            // 
            // dbstbNesting
            // 
            this.dbstbNesting.AffichageIcone = true;
            this.dbstbNesting.AllowDBNull = true;
            this.dbstbNesting.AllowManualBackColor = false;
            this.dbstbNesting.AutoCreation = false;
            this.dbstbNesting.bConfirmeCreation = true;
            this.dbstbNesting.Champ = "NST_CODE";
            this.dbstbNesting.ChampCle = "NST_ID";
            this.dbstbNesting.ChampDefaultSort = null;
            this.dbstbNesting.Dock = System.Windows.Forms.DockStyle.Left;
            this.dbstbNesting.ForbiddenChar = null;
            this.dbstbNesting.GetValRequete = false;
            this.dbstbNesting.HasEmptyRow = true;
            this.dbstbNesting.Location = new System.Drawing.Point(0, 0);
            this.dbstbNesting.MandatoryField = false;
            this.dbstbNesting.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbNesting.MaxLength = 32767;
            this.dbstbNesting.ModeRequete = true;
            this.dbstbNesting.Name = "dbstbNesting";
            this.dbstbNesting.ReadOnly = false;
            this.dbstbNesting.Requete = null;
            this.dbstbNesting.SelectionLength = 0;
            this.dbstbNesting.SelectionStart = 0;
            this.dbstbNesting.SelectProfileAuto = false;
            this.dbstbNesting.Size = new System.Drawing.Size(173, 27);
            this.dbstbNesting.TabIndex = 5;
            this.dbstbNesting.Table = "T_NESTING_NST";
            this.dbstbNesting.Titre = null;
            // 
            // dbstbProject
            // 
            this.dbstbProject.AffichageIcone = true;
            this.dbstbProject.AllowDBNull = true;
            this.dbstbProject.AllowManualBackColor = false;
            this.dbstbProject.AutoCreation = false;
            this.dbstbProject.bConfirmeCreation = true;
            this.dbstbProject.Champ = "PRJ_CODE";
            this.dbstbProject.ChampCle = "PRJ_ID";
            this.dbstbProject.ChampDefaultSort = null;
            this.dbstbProject.Dock = System.Windows.Forms.DockStyle.Left;
            this.dbstbProject.ForbiddenChar = null;
            this.dbstbProject.GetValRequete = false;
            this.dbstbProject.HasEmptyRow = true;
            this.dbstbProject.Location = new System.Drawing.Point(173, 0);
            this.dbstbProject.MandatoryField = false;
            this.dbstbProject.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbProject.MaxLength = 32767;
            this.dbstbProject.ModeRequete = true;
            this.dbstbProject.Name = "dbstbProject";
            this.dbstbProject.ReadOnly = false;
            this.dbstbProject.Requete = null;
            this.dbstbProject.SelectionLength = 0;
            this.dbstbProject.SelectionStart = 0;
            this.dbstbProject.SelectProfileAuto = false;
            this.dbstbProject.Size = new System.Drawing.Size(173, 27);
            this.dbstbProject.TabIndex = 6;
            this.dbstbProject.Table = "T_PROJECT_PRJ";
            this.dbstbProject.Titre = null;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.dbstbDrawing, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.dbstbBarTyp, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.tbStorage, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(170, 89);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(170, 38);
            this.tableLayoutPanel2.TabIndex = 22;
            // 
            // dbstbDrawing
            // 
            this.dbstbDrawing.AffichageIcone = true;
            this.dbstbDrawing.AllowDBNull = true;
            this.dbstbDrawing.AllowManualBackColor = false;
            this.dbstbDrawing.AutoCreation = false;
            this.dbstbDrawing.bConfirmeCreation = true;
            this.dbstbDrawing.Champ = "DRG_LABEL";
            this.dbstbDrawing.ChampCle = "DRG_ID";
            this.dbstbDrawing.ChampDefaultSort = null;
            this.dbstbDrawing.Dock = System.Windows.Forms.DockStyle.Left;
            this.dbstbDrawing.ForbiddenChar = null;
            this.dbstbDrawing.GetValRequete = false;
            this.dbstbDrawing.HasEmptyRow = true;
            this.dbstbDrawing.Location = new System.Drawing.Point(0, 0);
            this.dbstbDrawing.MandatoryField = false;
            this.dbstbDrawing.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbDrawing.MaxLength = 32767;
            this.dbstbDrawing.ModeRequete = true;
            this.dbstbDrawing.Name = "dbstbDrawing";
            this.dbstbDrawing.ReadOnly = false;
            this.dbstbDrawing.Requete = null;
            this.dbstbDrawing.SelectionLength = 0;
            this.dbstbDrawing.SelectionStart = 0;
            this.dbstbDrawing.SelectProfileAuto = false;
            this.dbstbDrawing.Size = new System.Drawing.Size(173, 27);
            this.dbstbDrawing.TabIndex = 7;
            this.dbstbDrawing.Table = "T_DRAWING_DRG";
            this.dbstbDrawing.Titre = "";
            // 
            // dbstbBarTyp
            // 
            this.dbstbBarTyp.AffichageIcone = true;
            this.dbstbBarTyp.AllowDBNull = true;
            this.dbstbBarTyp.AllowManualBackColor = false;
            this.dbstbBarTyp.AutoCreation = false;
            this.dbstbBarTyp.bConfirmeCreation = true;
            this.dbstbBarTyp.Champ = "BTY_LABEL";
            this.dbstbBarTyp.ChampCle = "BTY_ID";
            this.dbstbBarTyp.ChampDefaultSort = null;
            this.dbstbBarTyp.Dock = System.Windows.Forms.DockStyle.Left;
            this.dbstbBarTyp.ForbiddenChar = null;
            this.dbstbBarTyp.GetValRequete = false;
            this.dbstbBarTyp.HasEmptyRow = true;
            this.dbstbBarTyp.Location = new System.Drawing.Point(179, 0);
            this.dbstbBarTyp.MandatoryField = false;
            this.dbstbBarTyp.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbBarTyp.MaxLength = 32767;
            this.dbstbBarTyp.ModeRequete = true;
            this.dbstbBarTyp.Name = "dbstbBarTyp";
            this.dbstbBarTyp.ReadOnly = false;
            this.dbstbBarTyp.Requete = null;
            this.dbstbBarTyp.SelectionLength = 0;
            this.dbstbBarTyp.SelectionStart = 0;
            this.dbstbBarTyp.SelectProfileAuto = false;
            this.dbstbBarTyp.Size = new System.Drawing.Size(173, 27);
            this.dbstbBarTyp.TabIndex = 8;
            this.dbstbBarTyp.Table = "T_BARTYP_BTY";
            this.dbstbBarTyp.Titre = null;
            // 
            // tbStorage
            // 
            // 
            // 
            // 
            this.tbStorage.Border.Class = "TextBoxBorder";
            this.tbStorage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbStorage.DisabledBackColor = System.Drawing.Color.White;
            this.tbStorage.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbStorage.FocusHighlightEnabled = true;
            this.tbStorage.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbStorage.Location = new System.Drawing.Point(0, 27);
            this.tbStorage.Margin = new System.Windows.Forms.Padding(0);
            this.tbStorage.Name = "tbStorage";
            this.tbStorage.PreventEnterBeep = true;
            this.tbStorage.Size = new System.Drawing.Size(179, 27);
            this.tbStorage.TabIndex = 9;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.chbPartialPrevious, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.lblPartialPrevious, 1, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(900, 89);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(20, 38);
            this.tableLayoutPanel5.TabIndex = 24;
            // 
            // chbPartialPrevious
            // 
            this.chbPartialPrevious.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbPartialPrevious.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbPartialPrevious.CheckSignSize = new System.Drawing.Size(25, 25);
            this.chbPartialPrevious.Location = new System.Drawing.Point(0, 0);
            this.chbPartialPrevious.Margin = new System.Windows.Forms.Padding(0);
            this.chbPartialPrevious.Name = "chbPartialPrevious";
            this.chbPartialPrevious.Size = new System.Drawing.Size(25, 33);
            this.chbPartialPrevious.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbPartialPrevious.TabIndex = 12;
            // 
            // lblPartialPrevious
            // 
            this.lblPartialPrevious.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblPartialPrevious.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPartialPrevious.Location = new System.Drawing.Point(29, 2);
            this.lblPartialPrevious.Margin = new System.Windows.Forms.Padding(4, 2, 4, 5);
            this.lblPartialPrevious.Name = "lblPartialPrevious";
            this.lblPartialPrevious.PaddingLeft = 3;
            this.lblPartialPrevious.Size = new System.Drawing.Size(400, 26);
            this.lblPartialPrevious.TabIndex = 20;
            this.lblPartialPrevious.Text = "Afficher les précédentes découpes partielles";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.Controls.Add(this.chbDaySchedule, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.lblDaySchedule, 1, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(680, 120);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel5";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(20, 38);
            this.tableLayoutPanel6.TabIndex = 25;
            // 
            // chbDaySchedule
            // 
            this.chbDaySchedule.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbDaySchedule.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDaySchedule.CheckSignSize = new System.Drawing.Size(25, 25);
            this.chbDaySchedule.Location = new System.Drawing.Point(0, 0);
            this.chbDaySchedule.Margin = new System.Windows.Forms.Padding(0);
            this.chbDaySchedule.Name = "chbDaySchedule";
            this.chbDaySchedule.Size = new System.Drawing.Size(25, 33);
            this.chbDaySchedule.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDaySchedule.TabIndex = 13;
            // 
            // lblDaySchedule
            // 
            this.lblDaySchedule.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblDaySchedule.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDaySchedule.Location = new System.Drawing.Point(29, 2);
            this.lblDaySchedule.Margin = new System.Windows.Forms.Padding(4, 2, 4, 5);
            this.lblDaySchedule.Name = "lblDaySchedule";
            this.lblDaySchedule.PaddingLeft = 3;
            this.lblDaySchedule.Size = new System.Drawing.Size(400, 26);
            this.lblDaySchedule.TabIndex = 20;
            this.lblDaySchedule.Text = "Afficher la journée complète";
            // 
            // lblAssembly
            // 
            this.lblAssembly.AutoSize = true;
            this.lblAssembly.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAssembly.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblAssembly.Location = new System.Drawing.Point(344, 63);
            this.lblAssembly.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblAssembly.Name = "lblAssembly";
            this.lblAssembly.Size = new System.Drawing.Size(91, 21);
            this.lblAssembly.TabIndex = 11;
            this.lblAssembly.Text = "Ensemble SB";
            // 
            // lblPhase
            // 
            this.lblPhase.AutoSize = true;
            this.lblPhase.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblPhase.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPhase.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblPhase.Location = new System.Drawing.Point(514, 5);
            this.lblPhase.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblPhase.Name = "lblPhase";
            this.lblPhase.Size = new System.Drawing.Size(48, 21);
            this.lblPhase.TabIndex = 11;
            this.lblPhase.Text = "Phase";
            // 
            // lblJob
            // 
            this.lblJob.AutoSize = true;
            this.lblJob.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblJob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblJob.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblJob.Location = new System.Drawing.Point(514, 63);
            this.lblJob.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblJob.Name = "lblJob";
            this.lblJob.Size = new System.Drawing.Size(82, 21);
            this.lblJob.TabIndex = 11;
            this.lblJob.Text = "Mission SB";
            // 
            // dbstbPhase
            // 
            this.dbstbPhase.AffichageIcone = true;
            this.dbstbPhase.AllowDBNull = true;
            this.dbstbPhase.AllowManualBackColor = false;
            this.dbstbPhase.AutoCreation = false;
            this.dbstbPhase.bConfirmeCreation = true;
            this.dbstbPhase.Champ = "PHA_CODE";
            this.dbstbPhase.ChampCle = "PHA_ID";
            this.dbstbPhase.ChampDefaultSort = null;
            this.dbstbPhase.Dock = System.Windows.Forms.DockStyle.Left;
            this.dbstbPhase.ForbiddenChar = null;
            this.dbstbPhase.GetValRequete = false;
            this.dbstbPhase.HasEmptyRow = true;
            this.dbstbPhase.Location = new System.Drawing.Point(510, 31);
            this.dbstbPhase.MandatoryField = false;
            this.dbstbPhase.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbPhase.MaxLength = 32767;
            this.dbstbPhase.ModeRequete = true;
            this.dbstbPhase.Name = "dbstbPhase";
            this.dbstbPhase.ReadOnly = false;
            this.dbstbPhase.Requete = null;
            this.dbstbPhase.SelectionLength = 0;
            this.dbstbPhase.SelectionStart = 0;
            this.dbstbPhase.SelectProfileAuto = false;
            this.dbstbPhase.Size = new System.Drawing.Size(170, 27);
            this.dbstbPhase.TabIndex = 3;
            this.dbstbPhase.Table = "T_PHASE_PHA";
            this.dbstbPhase.Titre = "";
            // 
            // dbstbJob
            // 
            this.dbstbJob.AffichageIcone = true;
            this.dbstbJob.AllowDBNull = true;
            this.dbstbJob.AllowManualBackColor = false;
            this.dbstbJob.AutoCreation = false;
            this.dbstbJob.bConfirmeCreation = true;
            this.dbstbJob.Champ = "JOB_CODE";
            this.dbstbJob.ChampCle = "JOB_ID";
            this.dbstbJob.ChampDefaultSort = null;
            this.dbstbJob.Dock = System.Windows.Forms.DockStyle.Left;
            this.dbstbJob.ForbiddenChar = null;
            this.dbstbJob.GetValRequete = false;
            this.dbstbJob.HasEmptyRow = true;
            this.dbstbJob.Location = new System.Drawing.Point(680, 89);
            this.dbstbJob.MandatoryField = false;
            this.dbstbJob.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbJob.MaxLength = 32767;
            this.dbstbJob.ModeRequete = true;
            this.dbstbJob.Name = "dbstbJob";
            this.dbstbJob.ReadOnly = false;
            this.dbstbJob.Requete = null;
            this.dbstbJob.SelectionLength = 0;
            this.dbstbJob.SelectionStart = 0;
            this.dbstbJob.SelectProfileAuto = false;
            this.dbstbJob.Size = new System.Drawing.Size(170, 27);
            this.dbstbJob.TabIndex = 10;
            this.dbstbJob.Table = "T_JOB_JOB";
            this.dbstbJob.Titre = "";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.chbTotalPrevious, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblTotalPrevious, 1, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(680, 58);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(170, 31);
            this.tableLayoutPanel4.TabIndex = 23;
            // 
            // chbTotalPrevious
            // 
            this.chbTotalPrevious.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbTotalPrevious.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbTotalPrevious.CheckSignSize = new System.Drawing.Size(25, 25);
            this.chbTotalPrevious.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbTotalPrevious.Location = new System.Drawing.Point(0, 0);
            this.chbTotalPrevious.Margin = new System.Windows.Forms.Padding(0);
            this.chbTotalPrevious.Name = "chbTotalPrevious";
            this.chbTotalPrevious.Size = new System.Drawing.Size(25, 33);
            this.chbTotalPrevious.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbTotalPrevious.TabIndex = 10;
            // 
            // lblTotalPrevious
            // 
            this.lblTotalPrevious.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblTotalPrevious.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTotalPrevious.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalPrevious.Location = new System.Drawing.Point(29, 2);
            this.lblTotalPrevious.Margin = new System.Windows.Forms.Padding(4, 2, 4, 5);
            this.lblTotalPrevious.Name = "lblTotalPrevious";
            this.lblTotalPrevious.PaddingLeft = 3;
            this.lblTotalPrevious.Size = new System.Drawing.Size(400, 26);
            this.lblTotalPrevious.TabIndex = 18;
            this.lblTotalPrevious.Text = "Afficher les précédentes découpes totales";
            // 
            // dbstbThickness
            // 
            this.dbstbThickness.AffichageIcone = true;
            this.dbstbThickness.AllowDBNull = true;
            this.dbstbThickness.AllowManualBackColor = false;
            this.dbstbThickness.AutoCreation = false;
            this.dbstbThickness.bConfirmeCreation = true;
            this.dbstbThickness.Champ = "THI_LABEL";
            this.dbstbThickness.ChampCle = "THI_THICKNESS";
            this.dbstbThickness.ChampDefaultSort = null;
            this.dbstbThickness.Dock = System.Windows.Forms.DockStyle.Left;
            this.dbstbThickness.ForbiddenChar = null;
            this.dbstbThickness.GetValRequete = false;
            this.dbstbThickness.HasEmptyRow = true;
            this.dbstbThickness.Location = new System.Drawing.Point(680, 31);
            this.dbstbThickness.MandatoryField = false;
            this.dbstbThickness.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbThickness.MaxLength = 32767;
            this.dbstbThickness.ModeRequete = true;
            this.dbstbThickness.Name = "dbstbThickness";
            this.dbstbThickness.ReadOnly = false;
            this.dbstbThickness.Requete = null;
            this.dbstbThickness.SelectionLength = 0;
            this.dbstbThickness.SelectionStart = 0;
            this.dbstbThickness.SelectProfileAuto = false;
            this.dbstbThickness.Size = new System.Drawing.Size(170, 27);
            this.dbstbThickness.TabIndex = 4;
            this.dbstbThickness.Table = "TJ_THICKNESS_THI";
            this.dbstbThickness.Titre = "";
            // 
            // ipImportBtn
            // 
            this.ipImportBtn.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.ipImportBtn.BackgroundStyle.BackColor = System.Drawing.Color.Transparent;
            this.ipImportBtn.BackgroundStyle.BackColor2 = System.Drawing.Color.Transparent;
            this.ipImportBtn.BackgroundStyle.BorderColor = System.Drawing.Color.Transparent;
            this.ipImportBtn.BackgroundStyle.BorderColor2 = System.Drawing.Color.Transparent;
            this.ipImportBtn.BackgroundStyle.Class = "DotNetBarItemContainer";
            this.ipImportBtn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ipImportBtn.ContainerControlProcessDialogKey = true;
            this.ipImportBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ipImportBtn.DragDropSupport = true;
            this.ipImportBtn.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnFabJobProdImport});
            this.ipImportBtn.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ipImportBtn.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ipImportBtn.Location = new System.Drawing.Point(853, 76);
            this.ipImportBtn.Name = "ipImportBtn";
            this.ipImportBtn.Padding = new System.Windows.Forms.Padding(2);
            this.ipImportBtn.ReserveLeftSpace = false;
            this.tableLayoutPanel1.SetRowSpan(this.ipImportBtn, 3);
            this.ipImportBtn.Size = new System.Drawing.Size(44, 48);
            this.ipImportBtn.TabIndex = 5;
            // 
            // btnFabJobProdImport
            // 
            this.btnFabJobProdImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnFabJobProdImport.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFabJobProdImport.Icon")));
            this.btnFabJobProdImport.ImagePaddingVertical = 14;
            this.btnFabJobProdImport.Name = "btnFabJobProdImport";
            this.btnFabJobProdImport.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnFabJobProdImport.Text = "itemContainer1";
            // 
            // dtiTime
            // 
            // 
            // 
            // 
            this.dtiTime.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dtiTime.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiTime.ButtonDropDown.Visible = true;
            this.dtiTime.Format = DevComponents.Editors.eDateTimePickerFormat.Time;
            this.dtiTime.IsPopupCalendarOpen = false;
            this.dtiTime.Location = new System.Drawing.Point(89, 6);
            // 
            // 
            // 
            this.dtiTime.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dtiTime.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiTime.MonthCalendar.ClearButtonVisible = true;
            this.dtiTime.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiTime.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiTime.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiTime.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiTime.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiTime.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiTime.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiTime.MonthCalendar.DisplayMonth = new System.DateTime(2012, 5, 1, 0, 0, 0, 0);
            this.dtiTime.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiTime.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiTime.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiTime.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiTime.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiTime.MonthCalendar.TodayButtonVisible = true;
            this.dtiTime.MonthCalendar.Visible = false;
            this.dtiTime.Name = "dtiTime";
            this.dtiTime.Size = new System.Drawing.Size(134, 26);
            this.dtiTime.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiTime.TabIndex = 10;
            // 
            // dateInput
            // 
            // 
            // 
            // 
            this.dateInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dateInput.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dateInput.ButtonDropDown.Visible = true;
            this.dateInput.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.TimeSelector;
            this.dateInput.IsPopupCalendarOpen = false;
            this.dateInput.Location = new System.Drawing.Point(95, 6);
            this.dateInput.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            // 
            // 
            // 
            this.dateInput.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dateInput.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dateInput.MonthCalendar.ClearButtonVisible = true;
            this.dateInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dateInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateInput.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateInput.MonthCalendar.DaySize = new System.Drawing.Size(48, 30);
            this.dateInput.MonthCalendar.DisplayMonth = new System.DateTime(2012, 5, 1, 0, 0, 0, 0);
            this.dateInput.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dateInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateInput.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateInput.MonthCalendar.TodayButtonVisible = true;
            this.dateInput.Name = "dateInput";
            this.dateInput.Size = new System.Drawing.Size(131, 26);
            this.dateInput.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dateInput.TabIndex = 9;
            this.dateInput.Value = new System.DateTime(2012, 5, 16, 14, 48, 57, 0);
            // 
            // lblDate
            // 
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDate.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDate.Location = new System.Drawing.Point(0, 0);
            this.lblDate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(81, 38);
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = "Date ";
            // 
            // lblTrackId
            // 
            this.lblTrackId.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblTrackId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTrackId.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTrackId.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblTrackId.Location = new System.Drawing.Point(0, 0);
            this.lblTrackId.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblTrackId.Name = "lblTrackId";
            this.lblTrackId.PaddingLeft = 10;
            this.lblTrackId.Size = new System.Drawing.Size(290, 38);
            this.lblTrackId.TabIndex = 0;
            this.lblTrackId.Text = "SCAN1;SCAN2;...;SCAN7";
            // 
            // lciAdd
            // 
            this.lciAdd.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lciAdd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lciAdd.Dock = System.Windows.Forms.DockStyle.Left;
            this.lciAdd.Location = new System.Drawing.Point(0, 0);
            this.lciAdd.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lciAdd.Name = "lciAdd";
            this.lciAdd.Size = new System.Drawing.Size(91, 38);
            this.lciAdd.TabIndex = 0;
            this.lciAdd.Text = "Date";
            // 
            // gpValidation
            // 
            this.gpValidation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpValidation.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpValidation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpValidation.Controls.Add(this.btnChangeWorkstation);
            this.gpValidation.Controls.Add(this.btnMessage);
            this.gpValidation.Controls.Add(this.gbCheckingMode);
            this.gpValidation.Controls.Add(this.btnRefresh);
            this.gpValidation.Controls.Add(this.cbEmployee);
            this.gpValidation.Controls.Add(this.btnClearFilters);
            this.gpValidation.Controls.Add(this.btnShowKbd);
            this.gpValidation.Controls.Add(this.btnValidate);
            this.gpValidation.Controls.Add(this.btnTotal);
            this.gpValidation.Controls.Add(this.btnlogOut);
            this.gpValidation.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpValidation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gpValidation.Location = new System.Drawing.Point(5, 212);
            this.gpValidation.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpValidation.Name = "gpValidation";
            this.gpValidation.Size = new System.Drawing.Size(836, 110);
            // 
            // 
            // 
            this.gpValidation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpValidation.Style.BackColorGradientAngle = 90;
            this.gpValidation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpValidation.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpValidation.Style.BorderBottomWidth = 1;
            this.gpValidation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpValidation.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpValidation.Style.BorderLeftWidth = 1;
            this.gpValidation.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpValidation.Style.BorderRightWidth = 1;
            this.gpValidation.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpValidation.Style.BorderTopWidth = 1;
            this.gpValidation.Style.CornerDiameter = 4;
            this.gpValidation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpValidation.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpValidation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpValidation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpValidation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpValidation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpValidation.TabIndex = 3;
            this.gpValidation.Text = "groupPanel1";
            // 
            // btnChangeWorkstation
            // 
            this.btnChangeWorkstation.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnChangeWorkstation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChangeWorkstation.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnChangeWorkstation.Image = global::Jalvavel.WorkshopAssistant.Properties.Resources.WsSwitch;
            this.btnChangeWorkstation.Location = new System.Drawing.Point(555, 14);
            this.btnChangeWorkstation.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnChangeWorkstation.Name = "btnChangeWorkstation";
            this.btnChangeWorkstation.Size = new System.Drawing.Size(64, 64);
            this.btnChangeWorkstation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnChangeWorkstation.TabIndex = 11;
            // 
            // btnMessage
            // 
            this.btnMessage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMessage.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnMessage.Image = ((System.Drawing.Image)(resources.GetObject("btnMessage.Image")));
            this.btnMessage.Location = new System.Drawing.Point(625, 14);
            this.btnMessage.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.btnMessage.Name = "btnMessage";
            this.btnMessage.Size = new System.Drawing.Size(64, 64);
            this.btnMessage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnMessage.TabIndex = 10;
            // 
            // gbCheckingMode
            // 
            this.gbCheckingMode.BackColor = System.Drawing.Color.Transparent;
            this.gbCheckingMode.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbCheckingMode.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gbCheckingMode.Controls.Add(this.btnCurrentCheckings);
            this.gbCheckingMode.Controls.Add(this.btnCheckingEdit);
            this.gbCheckingMode.Controls.Add(this.btnCheckingCancel);
            this.gbCheckingMode.Controls.Add(this.btnCheckingPartialStop);
            this.gbCheckingMode.Controls.Add(this.btnCheckingStop);
            this.gbCheckingMode.Controls.Add(this.btnCheckingRecordPause);
            this.gbCheckingMode.DisabledBackColor = System.Drawing.Color.Empty;
            this.gbCheckingMode.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.gbCheckingMode.Location = new System.Drawing.Point(217, 0);
            this.gbCheckingMode.Margin = new System.Windows.Forms.Padding(0);
            this.gbCheckingMode.Name = "gbCheckingMode";
            this.gbCheckingMode.Size = new System.Drawing.Size(337, 78);
            // 
            // 
            // 
            this.gbCheckingMode.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbCheckingMode.Style.BackColorGradientAngle = 90;
            this.gbCheckingMode.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbCheckingMode.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbCheckingMode.Style.BorderBottomWidth = 1;
            this.gbCheckingMode.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbCheckingMode.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbCheckingMode.Style.BorderLeftWidth = 1;
            this.gbCheckingMode.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbCheckingMode.Style.BorderRightWidth = 1;
            this.gbCheckingMode.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbCheckingMode.Style.BorderTopWidth = 1;
            this.gbCheckingMode.Style.CornerDiameter = 4;
            this.gbCheckingMode.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbCheckingMode.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbCheckingMode.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbCheckingMode.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbCheckingMode.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbCheckingMode.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbCheckingMode.TabIndex = 8;
            this.gbCheckingMode.Text = "Contrôle capsules machines";
            // 
            // btnCheckingEdit
            // 
            this.btnCheckingEdit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCheckingEdit.AutoCheckOnClick = true;
            this.btnCheckingEdit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCheckingEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnCheckingEdit.Image")));
            this.btnCheckingEdit.ImageFixedSize = new System.Drawing.Size(27, 27);
            this.btnCheckingEdit.Location = new System.Drawing.Point(225, 8);
            this.btnCheckingEdit.Margin = new System.Windows.Forms.Padding(0);
            this.btnCheckingEdit.Name = "btnCheckingEdit";
            this.btnCheckingEdit.Size = new System.Drawing.Size(45, 45);
            this.btnCheckingEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCheckingEdit.TabIndex = 4;
            // 
            // btnCheckingCancel
            // 
            this.btnCheckingCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCheckingCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCheckingCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCheckingCancel.Image")));
            this.btnCheckingCancel.ImageFixedSize = new System.Drawing.Size(27, 27);
            this.btnCheckingCancel.Location = new System.Drawing.Point(170, 8);
            this.btnCheckingCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCheckingCancel.Name = "btnCheckingCancel";
            this.btnCheckingCancel.Size = new System.Drawing.Size(45, 45);
            this.btnCheckingCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCheckingCancel.TabIndex = 3;
            // 
            // btnCheckingPartialStop
            // 
            this.btnCheckingPartialStop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCheckingPartialStop.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCheckingPartialStop.Image = ((System.Drawing.Image)(resources.GetObject("btnCheckingPartialStop.Image")));
            this.btnCheckingPartialStop.Location = new System.Drawing.Point(115, 8);
            this.btnCheckingPartialStop.Margin = new System.Windows.Forms.Padding(0);
            this.btnCheckingPartialStop.Name = "btnCheckingPartialStop";
            this.btnCheckingPartialStop.Size = new System.Drawing.Size(45, 45);
            this.btnCheckingPartialStop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCheckingPartialStop.TabIndex = 2;
            // 
            // btnCheckingStop
            // 
            this.btnCheckingStop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCheckingStop.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCheckingStop.Image = ((System.Drawing.Image)(resources.GetObject("btnCheckingStop.Image")));
            this.btnCheckingStop.Location = new System.Drawing.Point(60, 8);
            this.btnCheckingStop.Margin = new System.Windows.Forms.Padding(0);
            this.btnCheckingStop.Name = "btnCheckingStop";
            this.btnCheckingStop.Size = new System.Drawing.Size(45, 45);
            this.btnCheckingStop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCheckingStop.TabIndex = 1;
            // 
            // btnCheckingRecordPause
            // 
            this.btnCheckingRecordPause.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCheckingRecordPause.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCheckingRecordPause.Image = ((System.Drawing.Image)(resources.GetObject("btnCheckingRecordPause.Image")));
            this.btnCheckingRecordPause.Location = new System.Drawing.Point(5, 8);
            this.btnCheckingRecordPause.Margin = new System.Windows.Forms.Padding(0);
            this.btnCheckingRecordPause.Name = "btnCheckingRecordPause";
            this.btnCheckingRecordPause.Size = new System.Drawing.Size(45, 45);
            this.btnCheckingRecordPause.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCheckingRecordPause.TabIndex = 0;
            // 
            // btnRefresh
            // 
            this.btnRefresh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRefresh.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.Location = new System.Drawing.Point(146, 14);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(64, 64);
            this.btnRefresh.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRefresh.TabIndex = 2;
            // 
            // cbEmployee
            // 
            this.cbEmployee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbEmployee.DisplayMember = "EMP_CODE";
            this.cbEmployee.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbEmployee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEmployee.ForeColor = System.Drawing.Color.Black;
            this.cbEmployee.FormattingEnabled = true;
            this.cbEmployee.ItemHeight = 21;
            this.cbEmployee.Location = new System.Drawing.Point(335, 50);
            this.cbEmployee.Name = "cbEmployee";
            this.cbEmployee.Size = new System.Drawing.Size(213, 27);
            this.cbEmployee.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbEmployee.TabIndex = 4;
            // 
            // btnClearFilters
            // 
            this.btnClearFilters.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClearFilters.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClearFilters.Image = ((System.Drawing.Image)(resources.GetObject("btnClearFilters.Image")));
            this.btnClearFilters.Location = new System.Drawing.Point(75, 14);
            this.btnClearFilters.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnClearFilters.Name = "btnClearFilters";
            this.btnClearFilters.PulseSpeed = 64;
            this.btnClearFilters.Size = new System.Drawing.Size(64, 64);
            this.btnClearFilters.StopPulseOnMouseOver = false;
            this.btnClearFilters.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnClearFilters.TabIndex = 1;
            // 
            // btnShowKbd
            // 
            this.btnShowKbd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnShowKbd.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnShowKbd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnShowKbd.Image = ((System.Drawing.Image)(resources.GetObject("btnShowKbd.Image")));
            this.btnShowKbd.Location = new System.Drawing.Point(360, 14);
            this.btnShowKbd.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnShowKbd.Name = "btnShowKbd";
            this.btnShowKbd.Size = new System.Drawing.Size(108, 63);
            this.btnShowKbd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnShowKbd.TabIndex = 3;
            // 
            // btnValidate
            // 
            this.btnValidate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnValidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnValidate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnValidate.Image = ((System.Drawing.Image)(resources.GetObject("btnValidate.Image")));
            this.btnValidate.Location = new System.Drawing.Point(695, 14);
            this.btnValidate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(64, 64);
            this.btnValidate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnValidate.TabIndex = 5;
            // 
            // btnTotal
            // 
            this.btnTotal.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTotal.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnTotal.Image = ((System.Drawing.Image)(resources.GetObject("btnTotal.Image")));
            this.btnTotal.Location = new System.Drawing.Point(5, 14);
            this.btnTotal.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnTotal.Name = "btnTotal";
            this.btnTotal.Size = new System.Drawing.Size(64, 64);
            this.btnTotal.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnTotal.TabIndex = 0;
            // 
            // btnlogOut
            // 
            this.btnlogOut.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnlogOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnlogOut.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnlogOut.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnlogOut.Image = ((System.Drawing.Image)(resources.GetObject("btnlogOut.Image")));
            this.btnlogOut.Location = new System.Drawing.Point(765, 14);
            this.btnlogOut.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnlogOut.Name = "btnlogOut";
            this.btnlogOut.Size = new System.Drawing.Size(64, 64);
            this.btnlogOut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnlogOut.TabIndex = 6;
            // 
            // lblCheckingStart
            // 
            this.lblCheckingStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCheckingStart.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblCheckingStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCheckingStart.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblCheckingStart.Location = new System.Drawing.Point(429, 0);
            this.lblCheckingStart.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblCheckingStart.Name = "lblCheckingStart";
            this.lblCheckingStart.Size = new System.Drawing.Size(277, 25);
            this.lblCheckingStart.TabIndex = 19;
            this.lblCheckingStart.Text = "89 démarrée(s), 3 cassée(s)";
            this.lblCheckingStart.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // dgvBars
            // 
            this.dgvBars.AllowExpandButtons = false;
            this.dgvBars.AllowUserToAddRows = false;
            this.dgvBars.AllowUserToChangeEditGrid = true;
            this.dgvBars.AllowUserToDeleteRows = false;
            this.dgvBars.AllowUserToResizeColumns = true;
            this.dgvBars.AllowUserToResizeRows = false;
            this.dgvBars.AutoGenerateColumns = false;
            this.dgvBars.BackgroundColor = System.Drawing.Color.White;
            this.dgvBars.CanEditGrid = true;
            this.dgvBars.CanShowToolBar = true;
            this.dgvBars.ColumnHeadersHeight = 26;
            this.dgvBars.ColumnHeaderVisible = true;
            this.dgvBars.DataMember = "";
            this.dgvBars.DataSource = null;
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Segoe UI", 12F);
            dataGridViewCellStyle20.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBars.DefaultCellStyle = dataGridViewCellStyle20;
            this.dgvBars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBars.EditGrid = false;
            this.dgvBars.EnableButtonNewInBar = true;
            this.dgvBars.EnableButtonSupprInBar = true;
            this.dgvBars.EnableWaitAnim = false;
            this.dgvBars.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvBars.Location = new System.Drawing.Point(0, 0);
            this.dgvBars.ManualConfigMode = false;
            this.dgvBars.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dgvBars.MultiSelect = true;
            this.dgvBars.Name = "dgvBars";
            this.dgvBars.OverridedParent = null;
            this.dgvBars.RowHeadersVisible = true;
            this.dgvBars.SaveConfig = true;
            this.dgvBars.ShowColumnContextMenu = true;
            this.dgvBars.ShowToolBar = false;
            this.dgvBars.Size = new System.Drawing.Size(836, 54);
            this.dgvBars.SortString = null;
            this.dgvBars.StringAlphaNumeric = true;
            this.dgvBars.SupportFiltering = false;
            this.dgvBars.SupportMove = false;
            this.dgvBars.TabIndex = 4;
            this.dgvBars.TradContext = 0;
            this.dgvBars.VirtualMode = false;
            // 
            // tsModeChoser
            // 
            this.tsModeChoser.AutoSelectAttachedControl = true;
            this.tsModeChoser.CanReorderTabs = true;
            this.tsModeChoser.CloseButtonVisible = true;
            // 
            // 
            // 
            this.tsModeChoser.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsModeChoser.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsModeChoser.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
                                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
                                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
                                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            // 
            // 
            // 
            this.tsModeChoser.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
                                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
                                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
                                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            // 
            // 
            // 
            this.tsModeChoser.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
                                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
                                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
                                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsModeChoser.Controls.Add(this.lblCheckingStart);
            this.tsModeChoser.Controls.Add(this.lblCheckingTime);
            this.tsModeChoser.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsModeChoser.FixedTabSize = new System.Drawing.Size(100, 0);
            this.tsModeChoser.ForeColor = System.Drawing.Color.Black;
            this.tsModeChoser.Location = new System.Drawing.Point(5, 50);
            this.tsModeChoser.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tsModeChoser.Name = "tsModeChoser";
            this.tsModeChoser.SelectedTab = this.tiParts;
            this.tsModeChoser.SelectedTabFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.tsModeChoser.ShowFocusRectangle = false;
            this.tsModeChoser.Size = new System.Drawing.Size(836, 30);
            this.tsModeChoser.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsModeChoser.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.tsModeChoser.TabIndex = 5;
            this.tsModeChoser.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsModeChoser.Tabs.Add(this.tiParts);
            this.tsModeChoser.Tabs.Add(this.tiBars);
            this.tsModeChoser.Tabs.Add(this.tiPlates);
            this.tsModeChoser.Tabs.Add(this.tiBundle);
            this.tsModeChoser.Tabs.Add(this.tiOpsApi);
            // 
            // lblCheckingTime
            // 
            this.lblCheckingTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCheckingTime.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblCheckingTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCheckingTime.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblCheckingTime.ForeColor = System.Drawing.Color.Red;
            this.lblCheckingTime.Location = new System.Drawing.Point(710, 0);
            this.lblCheckingTime.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblCheckingTime.Name = "lblCheckingTime";
            this.lblCheckingTime.Size = new System.Drawing.Size(124, 25);
            this.lblCheckingTime.TabIndex = 19;
            this.lblCheckingTime.Text = "13:25";
            this.lblCheckingTime.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // tiParts
            // 
            this.tiParts.AttachedControl = this.pnlParts;
            this.tiParts.Name = "tiParts";
            this.tiParts.Text = "Pièces";
            // 
            // pnlParts
            // 
            this.pnlParts.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlParts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlParts.Controls.Add(this.dgvParts);
            this.pnlParts.Controls.Add(this.splitter1);
            this.pnlParts.Controls.Add(this.pnlPartPreview);
            this.pnlParts.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlParts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParts.Location = new System.Drawing.Point(5, 80);
            this.pnlParts.Name = "pnlParts";
            this.pnlParts.Size = new System.Drawing.Size(836, 132);
            this.pnlParts.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlParts.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlParts.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlParts.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlParts.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlParts.Style.GradientAngle = 90;
            this.pnlParts.TabIndex = 17;
            // 
            // dgvParts
            // 
            this.dgvParts.AllowExpandButtons = false;
            this.dgvParts.AllowUserToAddRows = false;
            this.dgvParts.AllowUserToChangeEditGrid = true;
            this.dgvParts.AllowUserToDeleteRows = false;
            this.dgvParts.AllowUserToResizeColumns = true;
            this.dgvParts.AllowUserToResizeRows = false;
            this.dgvParts.AutoGenerateColumns = false;
            this.dgvParts.BackgroundColor = System.Drawing.Color.White;
            this.dgvParts.CanEditGrid = true;
            this.dgvParts.CanShowToolBar = true;
            this.dgvParts.ColumnHeadersHeight = 26;
            this.dgvParts.ColumnHeaderVisible = true;
            this.dgvParts.DataMember = "";
            this.dgvParts.DataSource = null;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Segoe UI", 12F);
            dataGridViewCellStyle21.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvParts.DefaultCellStyle = dataGridViewCellStyle21;
            this.dgvParts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvParts.EditGrid = false;
            this.dgvParts.EnableButtonNewInBar = false;
            this.dgvParts.EnableButtonSupprInBar = false;
            this.dgvParts.EnableWaitAnim = false;
            this.dgvParts.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvParts.Location = new System.Drawing.Point(0, 0);
            this.dgvParts.ManualConfigMode = false;
            this.dgvParts.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dgvParts.MultiSelect = true;
            this.dgvParts.Name = "dgvParts";
            this.dgvParts.OverridedParent = null;
            this.dgvParts.RowHeadersVisible = true;
            this.dgvParts.SaveConfig = true;
            this.dgvParts.ShowColumnContextMenu = true;
            this.dgvParts.ShowToolBar = false;
            this.dgvParts.Size = new System.Drawing.Size(836, 22);
            this.dgvParts.SortString = null;
            this.dgvParts.StringAlphaNumeric = true;
            this.dgvParts.SupportFiltering = false;
            this.dgvParts.SupportMove = false;
            this.dgvParts.TabIndex = 8;
            this.dgvParts.TradContext = 0;
            this.dgvParts.VirtualMode = false;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 22);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(836, 10);
            this.splitter1.TabIndex = 10;
            this.splitter1.TabStop = false;
            this.splitter1.Visible = false;
            // 
            // pnlPartPreview
            // 
            this.pnlPartPreview.CanvasColor = System.Drawing.Color.Black;
            this.pnlPartPreview.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPartPreview.Controls.Add(this.panelEx2);
            this.pnlPartPreview.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPartPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPartPreview.Location = new System.Drawing.Point(0, 32);
            this.pnlPartPreview.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPartPreview.Name = "pnlPartPreview";
            this.pnlPartPreview.Size = new System.Drawing.Size(836, 100);
            this.pnlPartPreview.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPartPreview.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPartPreview.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPartPreview.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPartPreview.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPartPreview.Style.GradientAngle = 90;
            this.pnlPartPreview.TabIndex = 12;
            this.pnlPartPreview.Visible = false;
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.partPreview);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Padding = new System.Windows.Forms.Padding(10);
            this.panelEx2.Size = new System.Drawing.Size(836, 100);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 13;
            this.panelEx2.Text = "panelEx1";
            // 
            // partPreview
            // 
            this.partPreview.BackColor = System.Drawing.SystemColors.Control;
            this.partPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.partPreview.Location = new System.Drawing.Point(10, 10);
            this.partPreview.Margin = new System.Windows.Forms.Padding(10);
            this.partPreview.Name = "partPreview";
            this.partPreview.Padding = new System.Windows.Forms.Padding(10);
            this.partPreview.Size = new System.Drawing.Size(816, 80);
            this.partPreview.TabIndex = 13;
            this.partPreview.Text = "previewControl1";
            // 
            // tiBars
            // 
            this.tiBars.AttachedControl = this.pnlBars;
            this.tiBars.Name = "tiBars";
            this.tiBars.Text = "Barres";
            // 
            // pnlBars
            // 
            this.pnlBars.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBars.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBars.Controls.Add(this.dgvBars);
            this.pnlBars.Controls.Add(this.splitter2);
            this.pnlBars.Controls.Add(this.pnlBarPreview);
            this.pnlBars.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBars.Location = new System.Drawing.Point(5, 80);
            this.pnlBars.Name = "pnlBars";
            this.pnlBars.Size = new System.Drawing.Size(836, 132);
            this.pnlBars.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBars.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBars.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBars.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBars.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBars.Style.GradientAngle = 90;
            this.pnlBars.TabIndex = 21;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.Control;
            this.splitter2.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(0, 54);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(836, 10);
            this.splitter2.TabIndex = 17;
            this.splitter2.TabStop = false;
            this.splitter2.Visible = false;
            // 
            // pnlBarPreview
            // 
            this.pnlBarPreview.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBarPreview.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBarPreview.Controls.Add(this.panelEx1);
            this.pnlBarPreview.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBarPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBarPreview.Location = new System.Drawing.Point(0, 64);
            this.pnlBarPreview.Name = "pnlBarPreview";
            this.pnlBarPreview.Size = new System.Drawing.Size(836, 68);
            this.pnlBarPreview.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBarPreview.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBarPreview.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBarPreview.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBarPreview.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBarPreview.Style.GradientAngle = 90;
            this.pnlBarPreview.TabIndex = 25;
            this.pnlBarPreview.Text = "panelEx1";
            this.pnlBarPreview.Visible = false;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.barPreview);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(10);
            this.panelEx1.Size = new System.Drawing.Size(836, 68);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 17;
            this.panelEx1.Text = "panelEx1";
            // 
            // barPreview
            // 
            this.barPreview.BackColor = System.Drawing.SystemColors.Control;
            this.barPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.barPreview.Location = new System.Drawing.Point(10, 10);
            this.barPreview.Margin = new System.Windows.Forms.Padding(10);
            this.barPreview.Name = "barPreview";
            this.barPreview.Padding = new System.Windows.Forms.Padding(10);
            this.barPreview.Size = new System.Drawing.Size(816, 48);
            this.barPreview.TabIndex = 13;
            this.barPreview.Text = "previewControl1";
            // 
            // tiPlates
            // 
            this.tiPlates.AttachedControl = this.dgvPlates;
            this.tiPlates.Name = "tiPlates";
            this.tiPlates.Text = "Dalles";
            // 
            // dgvPlates
            // 
            this.dgvPlates.AllowExpandButtons = false;
            this.dgvPlates.AllowUserToAddRows = false;
            this.dgvPlates.AllowUserToChangeEditGrid = true;
            this.dgvPlates.AllowUserToDeleteRows = false;
            this.dgvPlates.AllowUserToResizeColumns = true;
            this.dgvPlates.AllowUserToResizeRows = false;
            this.dgvPlates.AutoGenerateColumns = false;
            this.dgvPlates.BackgroundColor = System.Drawing.Color.White;
            this.dgvPlates.CanEditGrid = false;
            this.dgvPlates.CanShowToolBar = true;
            this.dgvPlates.ColumnHeadersHeight = 26;
            this.dgvPlates.ColumnHeaderVisible = true;
            this.dgvPlates.DataMember = "";
            this.dgvPlates.DataSource = this.viewFeedbackManPlt_TableBindingSource;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Segoe UI", 12F);
            dataGridViewCellStyle22.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPlates.DefaultCellStyle = dataGridViewCellStyle22;
            this.dgvPlates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPlates.EditGrid = false;
            this.dgvPlates.EnableButtonNewInBar = true;
            this.dgvPlates.EnableButtonSupprInBar = true;
            this.dgvPlates.EnableWaitAnim = false;
            this.dgvPlates.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvPlates.Location = new System.Drawing.Point(5, 80);
            this.dgvPlates.ManualConfigMode = false;
            this.dgvPlates.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dgvPlates.MultiSelect = true;
            this.dgvPlates.Name = "dgvPlates";
            this.dgvPlates.OverridedParent = null;
            this.dgvPlates.RowHeadersVisible = true;
            this.dgvPlates.SaveConfig = true;
            this.dgvPlates.ShowColumnContextMenu = true;
            this.dgvPlates.ShowToolBar = false;
            this.dgvPlates.Size = new System.Drawing.Size(836, 132);
            this.dgvPlates.SortString = null;
            this.dgvPlates.StringAlphaNumeric = true;
            this.dgvPlates.SupportFiltering = false;
            this.dgvPlates.SupportMove = false;
            this.dgvPlates.TabIndex = 2;
            this.dgvPlates.TradContext = 0;
            this.dgvPlates.VirtualMode = false;
            // 
            // tiBundle
            // 
            this.tiBundle.AttachedControl = this.dgvBundles;
            this.tiBundle.Name = "tiBundle";
            this.tiBundle.Text = "Habillages";
            // 
            // dgvBundles
            // 
            this.dgvBundles.AllowExpandButtons = false;
            this.dgvBundles.AllowUserToAddRows = false;
            this.dgvBundles.AllowUserToChangeEditGrid = true;
            this.dgvBundles.AllowUserToDeleteRows = false;
            this.dgvBundles.AllowUserToResizeColumns = true;
            this.dgvBundles.AllowUserToResizeRows = false;
            this.dgvBundles.AutoGenerateColumns = false;
            this.dgvBundles.BackgroundColor = System.Drawing.Color.White;
            this.dgvBundles.CanEditGrid = true;
            this.dgvBundles.CanShowToolBar = true;
            this.dgvBundles.ColumnHeadersHeight = 26;
            this.dgvBundles.ColumnHeaderVisible = true;
            this.dgvBundles.DataMember = "";
            this.dgvBundles.DataSource = null;
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Segoe UI", 12F);
            dataGridViewCellStyle23.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBundles.DefaultCellStyle = dataGridViewCellStyle23;
            this.dgvBundles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBundles.EditGrid = false;
            this.dgvBundles.EnableButtonNewInBar = false;
            this.dgvBundles.EnableButtonSupprInBar = false;
            this.dgvBundles.EnableWaitAnim = false;
            this.dgvBundles.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvBundles.Location = new System.Drawing.Point(5, 80);
            this.dgvBundles.ManualConfigMode = false;
            this.dgvBundles.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dgvBundles.MultiSelect = true;
            this.dgvBundles.Name = "dgvBundles";
            this.dgvBundles.OverridedParent = null;
            this.dgvBundles.RowHeadersVisible = true;
            this.dgvBundles.SaveConfig = true;
            this.dgvBundles.ShowColumnContextMenu = true;
            this.dgvBundles.ShowToolBar = false;
            this.dgvBundles.Size = new System.Drawing.Size(836, 132);
            this.dgvBundles.SortString = null;
            this.dgvBundles.StringAlphaNumeric = true;
            this.dgvBundles.SupportFiltering = false;
            this.dgvBundles.SupportMove = false;
            this.dgvBundles.TabIndex = 2;
            this.dgvBundles.TradContext = 0;
            this.dgvBundles.VirtualMode = false;
            // 
            // tiOpsApi
            // 
            this.tiOpsApi.AttachedControl = this.pnlOpsApi;
            this.tiOpsApi.Name = "tiOpsApi";
            this.tiOpsApi.Text = "Consommables";
            // 
            // pnlOpsApi
            // 
            this.pnlOpsApi.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOpsApi.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlOpsApi.Controls.Add(this.dgvOpsApi);
            this.pnlOpsApi.Controls.Add(this.panelEx1_1_1);
            this.pnlOpsApi.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOpsApi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOpsApi.Location = new System.Drawing.Point(5, 80);
            this.pnlOpsApi.Name = "pnlOpsApi";
            this.pnlOpsApi.Size = new System.Drawing.Size(836, 132);
            this.pnlOpsApi.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOpsApi.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOpsApi.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOpsApi.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOpsApi.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOpsApi.Style.GradientAngle = 90;
            this.pnlOpsApi.TabIndex = 38;
            // 
            // dgvOpsApi
            // 
            this.dgvOpsApi.AllowExpandButtons = false;
            this.dgvOpsApi.AllowUserToAddRows = false;
            this.dgvOpsApi.AllowUserToChangeEditGrid = true;
            this.dgvOpsApi.AllowUserToDeleteRows = false;
            this.dgvOpsApi.AllowUserToResizeColumns = true;
            this.dgvOpsApi.AllowUserToResizeRows = false;
            this.dgvOpsApi.AutoGenerateColumns = false;
            this.dgvOpsApi.BackgroundColor = System.Drawing.Color.White;
            this.dgvOpsApi.CanEditGrid = true;
            this.dgvOpsApi.CanShowToolBar = true;
            this.dgvOpsApi.ColumnHeadersHeight = 26;
            this.dgvOpsApi.ColumnHeaderVisible = true;
            this.dgvOpsApi.DataMember = "";
            this.dgvOpsApi.DataSource = null;
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Segoe UI", 12F);
            dataGridViewCellStyle24.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOpsApi.DefaultCellStyle = dataGridViewCellStyle24;
            this.dgvOpsApi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOpsApi.EditGrid = false;
            this.dgvOpsApi.EnableButtonNewInBar = false;
            this.dgvOpsApi.EnableButtonSupprInBar = false;
            this.dgvOpsApi.EnableWaitAnim = false;
            this.dgvOpsApi.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvOpsApi.Location = new System.Drawing.Point(0, 45);
            this.dgvOpsApi.ManualConfigMode = false;
            this.dgvOpsApi.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dgvOpsApi.MultiSelect = true;
            this.dgvOpsApi.Name = "dgvOpsApi";
            this.dgvOpsApi.OverridedParent = null;
            this.dgvOpsApi.RowHeadersVisible = true;
            this.dgvOpsApi.SaveConfig = true;
            this.dgvOpsApi.ShowColumnContextMenu = true;
            this.dgvOpsApi.ShowToolBar = false;
            this.dgvOpsApi.Size = new System.Drawing.Size(836, 87);
            this.dgvOpsApi.SortString = null;
            this.dgvOpsApi.StringAlphaNumeric = true;
            this.dgvOpsApi.SupportFiltering = false;
            this.dgvOpsApi.SupportMove = false;
            this.dgvOpsApi.TabIndex = 28;
            this.dgvOpsApi.TradContext = 0;
            this.dgvOpsApi.VirtualMode = false;
            // 
            // lblOpsTodayDuration
            // 
            this.lblOpsTodayDuration.AutoSize = true;
            // 
            // 
            // 
            this.lblOpsTodayDuration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOpsTodayDuration.Location = new System.Drawing.Point(77, 13);
            this.lblOpsTodayDuration.Name = "lblOpsTodayDuration";
            this.lblOpsTodayDuration.Size = new System.Drawing.Size(135, 21);
            this.lblOpsTodayDuration.TabIndex = 4;
            this.lblOpsTodayDuration.Text = "";
            // 
            // btnDetails
            // 
            this.btnDetails.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDetails.AutoCheckOnClick = true;
            this.btnDetails.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDetails.Image = ((System.Drawing.Image)(resources.GetObject("btnDetails.Image")));
            this.btnDetails.Location = new System.Drawing.Point(16, 4);
            this.btnDetails.Margin = new System.Windows.Forms.Padding(0);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(41, 38);
            this.btnDetails.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDetails.TabIndex = 5;
            // 
            // packTrackId
            // 
            this.packTrackId.CanvasColor = System.Drawing.SystemColors.Control;
            this.packTrackId.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.packTrackId.Controls.Add(this.lblTrackId);
            this.packTrackId.DisabledBackColor = System.Drawing.Color.Empty;
            this.packTrackId.Location = new System.Drawing.Point(769, 4);
            this.packTrackId.Margin = new System.Windows.Forms.Padding(0);
            this.packTrackId.Name = "packTrackId";
            this.packTrackId.Size = new System.Drawing.Size(292, 38);
            this.packTrackId.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.packTrackId.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.packTrackId.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.packTrackId.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.packTrackId.Style.GradientAngle = 90;
            this.packTrackId.TabIndex = 8;
            // 
            // pnlIconesSelect
            // 
            this.pnlIconesSelect.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlIconesSelect.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlIconesSelect.Controls.Add(this.rmEmployeeMood);
            this.pnlIconesSelect.Controls.Add(this.lcToolBar);
            this.pnlIconesSelect.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlIconesSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlIconesSelect.Location = new System.Drawing.Point(5, 5);
            this.pnlIconesSelect.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pnlIconesSelect.Name = "pnlIconesSelect";
            this.pnlIconesSelect.Size = new System.Drawing.Size(836, 45);
            this.pnlIconesSelect.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlIconesSelect.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlIconesSelect.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlIconesSelect.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlIconesSelect.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlIconesSelect.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlIconesSelect.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlIconesSelect.Style.GradientAngle = 90;
            this.pnlIconesSelect.TabIndex = 1;
            // 
            // rmEmployeeMood
            // 
            this.rmEmployeeMood.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rmEmployeeMood.BackButtonSymbol = "";
            this.rmEmployeeMood.BackColor = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rmEmployeeMood.Colors.CircularBackColor = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.Colors.CircularBorderColor = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.Colors.CircularForeColor = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.Colors.RadialMenuBackground = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.Colors.RadialMenuBorder = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.Colors.RadialMenuButtonBackground = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.Colors.RadialMenuButtonBorder = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.Colors.RadialMenuExpandForeground = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.Colors.RadialMenuInactiveBorder = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.Colors.RadialMenuItemDisabledForeground = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.Colors.RadialMenuItemForeground = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.Colors.RadialMenuItemMouseOverBackground = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.Colors.RadialMenuItemMouseOverForeground = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.Colors.RadialMenuMouseOverBorder = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.Diameter = 120;
            this.rmEmployeeMood.EmployeeId = -1;
            this.rmEmployeeMood.ForeColor = System.Drawing.Color.Transparent;
            this.rmEmployeeMood.Image = Jalvavel.WorkshopAssistant.Properties.Resources.mood_image_unknown;
            this.rmEmployeeMood.Location = new System.Drawing.Point(737, 0);
            this.rmEmployeeMood.Margin = new System.Windows.Forms.Padding(0);
            this.rmEmployeeMood.MenuType = DevComponents.DotNetBar.eRadialMenuType.Circular;
            this.rmEmployeeMood.Name = "rmEmployeeMood";
            this.rmEmployeeMood.Size = new System.Drawing.Size(41, 41);
            this.rmEmployeeMood.TabIndex = 33;
            this.rmEmployeeMood.Value = ((Jalvavel.Processes.Api.Model.Enums.EmployeeMood)(-1));
            this.rmEmployeeMood.Visible = false;
            // 
            // lcToolBar
            // 
            this.lcToolBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lcToolBar.Controls.Add(this.btnSelectAll);
            this.lcToolBar.Controls.Add(this.btnUnSelect);
            this.lcToolBar.Controls.Add(this.btnInvert);
            this.lcToolBar.Controls.Add(this.packDate);
            this.lcToolBar.Controls.Add(this.packHour);
            this.lcToolBar.Controls.Add(this.panelEx5);
            this.lcToolBar.Controls.Add(this.packTrackId);
            this.lcToolBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.lcToolBar.ForeColor = System.Drawing.Color.Black;
            this.lcToolBar.Location = new System.Drawing.Point(0, 0);
            this.lcToolBar.Name = "lcToolBar";
            // 
            // 
            // 
            this.lcToolBar.RootGroup.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
                                this.lciSelectAll,
                                this.lciUnSelect,
                                this.lciInvert,
                                this.lciDate,
                                this.lciHour,
                                this.lciEnableDateTime,
                                this.lciDisplayPreviewAss,
                                this.lciDisplayPreviewPart,
                                this.lciTrackId});
            this.lcToolBar.Size = new System.Drawing.Size(1219, 45);
            this.lcToolBar.TabIndex = 20;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSelectAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.Image")));
            this.btnSelectAll.Location = new System.Drawing.Point(4, 4);
            this.btnSelectAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(41, 38);
            this.btnSelectAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSelectAll.TabIndex = 0;
            // 
            // btnUnSelect
            // 
            this.btnUnSelect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUnSelect.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnUnSelect.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnUnSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnUnSelect.Image")));
            this.btnUnSelect.Location = new System.Drawing.Point(53, 4);
            this.btnUnSelect.Margin = new System.Windows.Forms.Padding(0);
            this.btnUnSelect.Name = "btnUnSelect";
            this.btnUnSelect.Size = new System.Drawing.Size(41, 38);
            this.btnUnSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnUnSelect.TabIndex = 1;
            // 
            // btnInvert
            // 
            this.btnInvert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnInvert.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnInvert.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnInvert.Image = ((System.Drawing.Image)(resources.GetObject("btnInvert.Image")));
            this.btnInvert.Location = new System.Drawing.Point(102, 4);
            this.btnInvert.Margin = new System.Windows.Forms.Padding(0);
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.Size = new System.Drawing.Size(41, 38);
            this.btnInvert.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnInvert.TabIndex = 2;
            // 
            // packDate
            // 
            this.packDate.CanvasColor = System.Drawing.SystemColors.Control;
            this.packDate.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.packDate.Controls.Add(this.dateInput);
            this.packDate.Controls.Add(this.lciAdd);
            this.packDate.DisabledBackColor = System.Drawing.Color.Empty;
            this.packDate.Location = new System.Drawing.Point(151, 4);
            this.packDate.Margin = new System.Windows.Forms.Padding(0);
            this.packDate.Name = "packDate";
            this.packDate.Size = new System.Drawing.Size(229, 38);
            this.packDate.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.packDate.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.packDate.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.packDate.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.packDate.Style.GradientAngle = 90;
            this.packDate.TabIndex = 3;
            // 
            // packHour
            // 
            this.packHour.CanvasColor = System.Drawing.SystemColors.Control;
            this.packHour.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.packHour.Controls.Add(this.lblDate);
            this.packHour.Controls.Add(this.dtiTime);
            this.packHour.DisabledBackColor = System.Drawing.Color.Empty;
            this.packHour.Location = new System.Drawing.Point(388, 4);
            this.packHour.Margin = new System.Windows.Forms.Padding(0);
            this.packHour.Name = "packHour";
            this.packHour.Size = new System.Drawing.Size(229, 38);
            this.packHour.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.packHour.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.packHour.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.packHour.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.packHour.Style.GradientAngle = 90;
            this.packHour.TabIndex = 4;
            // 
            // panelEx5
            // 
            this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx5.Controls.Add(this.cbEnableDateTime);
            this.panelEx5.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx5.Location = new System.Drawing.Point(625, 4);
            this.panelEx5.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(38, 38);
            this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx5.Style.GradientAngle = 90;
            this.panelEx5.TabIndex = 5;
            // 
            // cbEnableDateTime
            // 
            // 
            // 
            // 
            this.cbEnableDateTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbEnableDateTime.CheckSignSize = new System.Drawing.Size(25, 25);
            this.cbEnableDateTime.Location = new System.Drawing.Point(6, 6);
            this.cbEnableDateTime.Name = "cbEnableDateTime";
            this.cbEnableDateTime.Size = new System.Drawing.Size(25, 25);
            this.cbEnableDateTime.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbEnableDateTime.TabIndex = 11;
            // 
            // lciSelectAll
            // 
            this.lciSelectAll.Control = this.btnSelectAll;
            this.lciSelectAll.Height = 46;
            this.lciSelectAll.MinSize = new System.Drawing.Size(32, 20);
            this.lciSelectAll.Name = "lciSelectAll";
            this.lciSelectAll.Width = 49;
            // 
            // lciUnSelect
            // 
            this.lciUnSelect.Control = this.btnUnSelect;
            this.lciUnSelect.Height = 46;
            this.lciUnSelect.MinSize = new System.Drawing.Size(32, 20);
            this.lciUnSelect.Name = "lciUnSelect";
            this.lciUnSelect.Width = 49;
            // 
            // lciInvert
            // 
            this.lciInvert.Control = this.btnInvert;
            this.lciInvert.Height = 46;
            this.lciInvert.MinSize = new System.Drawing.Size(32, 20);
            this.lciInvert.Name = "lciInvert";
            this.lciInvert.Width = 49;
            // 
            // lciDate
            // 
            this.lciDate.Control = this.packDate;
            this.lciDate.Height = 46;
            this.lciDate.MinSize = new System.Drawing.Size(32, 20);
            this.lciDate.Name = "lciDate";
            this.lciDate.Width = 237;
            // 
            // lciHour
            // 
            this.lciHour.Control = this.packHour;
            this.lciHour.Height = 46;
            this.lciHour.MinSize = new System.Drawing.Size(32, 20);
            this.lciHour.Name = "lciHour";
            this.lciHour.Width = 237;
            // 
            // lciEnableDateTime
            // 
            this.lciEnableDateTime.Control = this.panelEx5;
            this.lciEnableDateTime.Height = 46;
            this.lciEnableDateTime.MinSize = new System.Drawing.Size(32, 20);
            this.lciEnableDateTime.Name = "lciEnableDateTime";
            this.lciEnableDateTime.Width = 46;
            // 
            // lciDisplayPreviewAss
            // 
            this.lciDisplayPreviewAss.Height = 46;
            this.lciDisplayPreviewAss.MinSize = new System.Drawing.Size(32, 20);
            this.lciDisplayPreviewAss.Name = "lciDisplayPreviewAss";
            this.lciDisplayPreviewAss.Width = 49;
            // 
            // lciDisplayPreviewPart
            // 
            this.lciDisplayPreviewPart.Height = 46;
            this.lciDisplayPreviewPart.MinSize = new System.Drawing.Size(32, 20);
            this.lciDisplayPreviewPart.Name = "lciDisplayPreviewPart";
            this.lciDisplayPreviewPart.Width = 49;
            // 
            // lciTrackId
            // 
            this.lciTrackId.Control = this.packTrackId;
            this.lciTrackId.Height = 46;
            this.lciTrackId.MinSize = new System.Drawing.Size(32, 20);
            this.lciTrackId.Name = "lciTrackId";
            this.lciTrackId.Width = 300;
            // 
            // btnPrintLabels
            // 
            this.btnPrintLabels.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPrintLabels.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnPrintLabels.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnPrintLabels.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.btnPrintLabels.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintLabels.Image")));
            this.btnPrintLabels.Location = new System.Drawing.Point(4, 492);
            this.btnPrintLabels.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrintLabels.Name = "btnPrintLabels";
            this.btnPrintLabels.Size = new System.Drawing.Size(41, 38);
            this.btnPrintLabels.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPrintLabels.TabIndex = 9;
            this.btnPrintLabels.Visible = false;
            // 
            // btnDisplayPreviewPart
            // 
            this.btnDisplayPreviewPart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDisplayPreviewPart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDisplayPreviewPart.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDisplayPreviewPart.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.btnDisplayPreviewPart.Image = ((System.Drawing.Image)(resources.GetObject("btnDisplayPreviewPart.Image")));
            this.btnDisplayPreviewPart.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnDisplayPreviewPart.Location = new System.Drawing.Point(4, 54);
            this.btnDisplayPreviewPart.Margin = new System.Windows.Forms.Padding(0);
            this.btnDisplayPreviewPart.Name = "btnDisplayPreviewPart";
            this.btnDisplayPreviewPart.Size = new System.Drawing.Size(41, 48);
            this.btnDisplayPreviewPart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDisplayPreviewPart.TabIndex = 1;
            this.btnDisplayPreviewPart.Text = "Aperçu\r\n Pièce";
            this.btnDisplayPreviewPart.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Right;
            this.btnDisplayPreviewPart.TextColor = System.Drawing.Color.Gray;
            // 
            // btnDisplayPreviewAss
            // 
            this.btnDisplayPreviewAss.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDisplayPreviewAss.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDisplayPreviewAss.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDisplayPreviewAss.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.btnDisplayPreviewAss.Image = ((System.Drawing.Image)(resources.GetObject("btnDisplayPreviewAss.Image")));
            this.btnDisplayPreviewAss.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnDisplayPreviewAss.Location = new System.Drawing.Point(4, 110);
            this.btnDisplayPreviewAss.Margin = new System.Windows.Forms.Padding(0);
            this.btnDisplayPreviewAss.Name = "btnDisplayPreviewAss";
            this.btnDisplayPreviewAss.Size = new System.Drawing.Size(41, 48);
            this.btnDisplayPreviewAss.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDisplayPreviewAss.TabIndex = 2;
            this.btnDisplayPreviewAss.Text = "Aperçu\r\nEnsemble";
            this.btnDisplayPreviewAss.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Right;
            this.btnDisplayPreviewAss.TextColor = System.Drawing.Color.Gray;
            // 
            // btnShowAssemblyInfos
            // 
            this.btnShowAssemblyInfos.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnShowAssemblyInfos.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnShowAssemblyInfos.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnShowAssemblyInfos.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.btnShowAssemblyInfos.Image = ((System.Drawing.Image)(resources.GetObject("btnShowAssemblyInfos.Image")));
            this.btnShowAssemblyInfos.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnShowAssemblyInfos.Location = new System.Drawing.Point(4, 166);
            this.btnShowAssemblyInfos.Margin = new System.Windows.Forms.Padding(0);
            this.btnShowAssemblyInfos.Name = "btnShowAssemblyInfos";
            this.btnShowAssemblyInfos.Size = new System.Drawing.Size(41, 48);
            this.btnShowAssemblyInfos.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnShowAssemblyInfos.TabIndex = 3;
            this.btnShowAssemblyInfos.Text = "Infos\r\nEnsemble";
            this.btnShowAssemblyInfos.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Right;
            this.btnShowAssemblyInfos.TextColor = System.Drawing.Color.Gray;
            // 
            // btnShowDocuments
            // 
            this.btnShowDocuments.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnShowDocuments.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnShowDocuments.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnShowDocuments.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.btnShowDocuments.Image = ((System.Drawing.Image)(resources.GetObject("btnShowDocuments.Image")));
            this.btnShowDocuments.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnShowDocuments.Location = new System.Drawing.Point(4, 222);
            this.btnShowDocuments.Margin = new System.Windows.Forms.Padding(0);
            this.btnShowDocuments.Name = "btnShowDocuments";
            this.btnShowDocuments.Size = new System.Drawing.Size(41, 48);
            this.btnShowDocuments.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnShowDocuments.TabIndex = 4;
            this.btnShowDocuments.Text = "Documents\r\nEnsemble";
            this.btnShowDocuments.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Right;
            this.btnShowDocuments.TextColor = System.Drawing.Color.Gray;
            // 
            // btnTraceability
            // 
            this.btnTraceability.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTraceability.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnTraceability.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnTraceability.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.btnTraceability.Image = ((System.Drawing.Image)(resources.GetObject("btnTraceability.Image")));
            this.btnTraceability.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnTraceability.Location = new System.Drawing.Point(4, 278);
            this.btnTraceability.Margin = new System.Windows.Forms.Padding(0);
            this.btnTraceability.Name = "btnTraceability";
            this.btnTraceability.Size = new System.Drawing.Size(41, 48);
            this.btnTraceability.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnTraceability.TabIndex = 5;
            this.btnTraceability.Text = "Traçabilité";
            this.btnTraceability.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Right;
            this.btnTraceability.TextColor = System.Drawing.Color.Gray;
            // 
            // btnWeld
            // 
            this.btnWeld.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnWeld.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnWeld.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnWeld.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.btnWeld.Image = ((System.Drawing.Image)(resources.GetObject("btnWeld.Image")));
            this.btnWeld.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnWeld.Location = new System.Drawing.Point(4, 334);
            this.btnWeld.Margin = new System.Windows.Forms.Padding(0);
            this.btnWeld.Name = "btnWeld";
            this.btnWeld.Size = new System.Drawing.Size(41, 48);
            this.btnWeld.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnWeld.TabIndex = 6;
            this.btnWeld.Text = "Soudure";
            this.btnWeld.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Right;
            this.btnWeld.TextColor = System.Drawing.Color.Gray;
            // 
            // btnUnselectNext
            // 
            this.btnUnselectNext.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.btnUnselectNext.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnUnselectNext.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnUnselectNext.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.btnUnselectNext.Image = ((System.Drawing.Image)(resources.GetObject("btnUnselectNext.Image")));
            this.btnUnselectNext.Location = new System.Drawing.Point(4, 390);
            this.btnUnselectNext.Margin = new System.Windows.Forms.Padding(0);
            this.btnUnselectNext.Name = "btnUnselectNext";
            this.btnUnselectNext.Size = new System.Drawing.Size(41, 38);
            this.btnUnselectNext.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnUnselectNext.TabIndex = 7;
            // 
            // btnCncSent
            // 
            this.btnCncSent.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCncSent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnCncSent.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCncSent.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.btnCncSent.Image = ((System.Drawing.Image)(resources.GetObject("btnCncSent.Image")));
            this.btnCncSent.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnCncSent.Location = new System.Drawing.Point(4, 436);
            this.btnCncSent.Margin = new System.Windows.Forms.Padding(0);
            this.btnCncSent.Name = "btnCncSent";
            this.btnCncSent.Size = new System.Drawing.Size(41, 48);
            this.btnCncSent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCncSent.TabIndex = 8;
            this.btnCncSent.Text = "CN\r\nenvoyée";
            this.btnCncSent.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Right;
            this.btnCncSent.TextColor = System.Drawing.Color.Gray;
            this.btnCncSent.Visible = false;
            // 
            // btnPreview2D
            // 
            this.btnPreview2D.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.btnPreview2D.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnPreview2D.AutoCheckOnClick = true;
            this.btnPreview2D.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnPreview2D.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.btnPreview2D.Image = ((System.Drawing.Image)(resources.GetObject("btnPreview2D.Image")));
            this.btnPreview2D.Location = new System.Drawing.Point(4, 4);
            this.btnPreview2D.Margin = new System.Windows.Forms.Padding(0);
            this.btnPreview2D.Name = "btnPreview2D";
            this.btnPreview2D.Size = new System.Drawing.Size(41, 42);
            this.btnPreview2D.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPreview2D.TabIndex = 0;
            this.btnPreview2D.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Right;
            this.btnPreview2D.TextColor = System.Drawing.Color.Gray;
            // 
            // errorProviderForm
            // 
            this.errorProviderForm.ContainerControl = this;
            // 
            // ilChecBoxImages
            // 
            this.ilChecBoxImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilChecBoxImages.ImageStream")));
            this.ilChecBoxImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ilChecBoxImages.Images.SetKeyName(0, "");
            this.ilChecBoxImages.Images.SetKeyName(1, "Check1.ico");
            this.ilChecBoxImages.Images.SetKeyName(2, "check0.ico");
            // 
            // highlighter
            // 
            this.highlighter.FocusHighlightColor = DevComponents.DotNetBar.Validator.eHighlightColor.Orange;
            this.highlighter.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // ilCheckingMode
            // 
            this.ilCheckingMode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilCheckingMode.ImageStream")));
            this.ilCheckingMode.TransparentColor = System.Drawing.Color.Transparent;
            this.ilCheckingMode.Images.SetKeyName(0, "STOP_SKIP.png");
            this.ilCheckingMode.Images.SetKeyName(1, "Retour_arriere_active.png");
            // 
            // timerDateTime
            // 
            this.timerDateTime.Interval = 10000;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            // 
            // errorProviderFabJob
            // 
            this.errorProviderFabJob.ContainerControl = this;
            // 
            // panelEx1_3
            // 
            this.panelEx1_3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1_3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1_3.Controls.Add(this.pnlOpsApi);
            this.panelEx1_3.Controls.Add(this.dgvPlates);
            this.panelEx1_3.Controls.Add(this.dgvBundles);
            this.panelEx1_3.Controls.Add(this.pnlParts);
            this.panelEx1_3.Controls.Add(this.pnlBars);
            this.panelEx1_3.Controls.Add(this.tsModeChoser);
            this.panelEx1_3.Controls.Add(this.pnlIconesSelect);
            this.panelEx1_3.Controls.Add(this.gpValidation);
            this.panelEx1_3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1_3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1_3.Location = new System.Drawing.Point(66, 155);
            this.panelEx1_3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panelEx1_3.Name = "panelEx1_3";
            this.panelEx1_3.Padding = new System.Windows.Forms.Padding(5, 5, 15, 5);
            this.panelEx1_3.Size = new System.Drawing.Size(856, 327);
            this.panelEx1_3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1_3.Style.BackColor1.Alpha = ((byte)(0));
            this.panelEx1_3.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx1_3.Style.BackColor2.Alpha = ((byte)(0));
            this.panelEx1_3.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx1_3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1_3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1_3.Style.GradientAngle = 90;
            this.panelEx1_3.TabIndex = 26;
            // 
            // sideLeftPanel
            // 
            this.sideLeftPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.sideLeftPanel.Controls.Add(this.btnPreview2D);
            this.sideLeftPanel.Controls.Add(this.btnDisplayPreviewPart);
            this.sideLeftPanel.Controls.Add(this.btnDisplayPreviewAss);
            this.sideLeftPanel.Controls.Add(this.btnShowAssemblyInfos);
            this.sideLeftPanel.Controls.Add(this.btnShowDocuments);
            this.sideLeftPanel.Controls.Add(this.btnTraceability);
            this.sideLeftPanel.Controls.Add(this.btnWeld);
            this.sideLeftPanel.Controls.Add(this.btnUnselectNext);
            this.sideLeftPanel.Controls.Add(this.btnCncSent);
            this.sideLeftPanel.Controls.Add(this.btnPrintLabels);
            this.sideLeftPanel.Controls.Add(this.btnScanMode);
            this.sideLeftPanel.Controls.Add(this.btnGuid);
            this.sideLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sideLeftPanel.ForeColor = System.Drawing.Color.Black;
            this.sideLeftPanel.Location = new System.Drawing.Point(0, 0);
            this.sideLeftPanel.Name = "sideLeftPanel";
            this.sideLeftPanel.RootGroup.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
                                this.lciDisplayPreviewFabJob,
                                this.lciDisplayPreviewPart1,
                                this.lciDisplayPreviewAss1,
                                this.lciDisplayAssemblyInfo,
                                this.lciDisplayAssemblyDocuments,
                                this.lciTraceability,
                                this.lciWeld,
                                this.lciUnselectNext,
                                this.lciCncSent,
                                this.lciPrintLabels,
                                this.lciScanMode,
                                this.lciGuid});
            this.sideLeftPanel.Size = new System.Drawing.Size(66, 327);
            this.sideLeftPanel.TabIndex = 28;
            // 
            // btnScanMode
            // 
            this.btnScanMode.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnScanMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnScanMode.AutoCheckOnClick = true;
            this.btnScanMode.Checked = true;
            this.btnScanMode.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnScanMode.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.btnScanMode.Image = ((System.Drawing.Image)(resources.GetObject("btnScanMode.Image")));
            this.btnScanMode.Location = new System.Drawing.Point(4, 538);
            this.btnScanMode.Margin = new System.Windows.Forms.Padding(0);
            this.btnScanMode.Name = "btnScanMode";
            this.btnScanMode.Size = new System.Drawing.Size(41, 38);
            this.btnScanMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnScanMode.TabIndex = 10;
            this.btnScanMode.Visible = false;
            // 
            // btnGuid
            // 
            this.btnGuid.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnGuid.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnGuid.AutoCheckOnClick = true;
            this.btnGuid.Checked = true;
            this.btnGuid.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnGuid.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.btnGuid.Image = global::Jalvavel.WorkshopAssistant.Properties.Resources.guid;
            this.btnGuid.Location = new System.Drawing.Point(4, 584);
            this.btnGuid.Margin = new System.Windows.Forms.Padding(0);
            this.btnGuid.Name = "btnGuid";
            this.btnGuid.Size = new System.Drawing.Size(41, 38);
            this.btnGuid.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnGuid.TabIndex = 11;
            this.btnGuid.Visible = false;
            // 
            // lciDisplayPreviewFabJob
            // 
            this.lciDisplayPreviewFabJob.Control = this.btnPreview2D;
            this.lciDisplayPreviewFabJob.Height = 50;
            this.lciDisplayPreviewFabJob.MinSize = new System.Drawing.Size(32, 20);
            this.lciDisplayPreviewFabJob.Name = "lciDisplayPreviewFabJob";
            this.lciDisplayPreviewFabJob.Width = 49;
            // 
            // lciDisplayPreviewPart1
            // 
            this.lciDisplayPreviewPart1.Control = this.btnDisplayPreviewPart;
            this.lciDisplayPreviewPart1.Height = 56;
            this.lciDisplayPreviewPart1.MinSize = new System.Drawing.Size(32, 20);
            this.lciDisplayPreviewPart1.Name = "lciDisplayPreviewPart1";
            this.lciDisplayPreviewPart1.Width = 49;
            // 
            // lciDisplayPreviewAss1
            // 
            this.lciDisplayPreviewAss1.Control = this.btnDisplayPreviewAss;
            this.lciDisplayPreviewAss1.Height = 56;
            this.lciDisplayPreviewAss1.MinSize = new System.Drawing.Size(32, 20);
            this.lciDisplayPreviewAss1.Name = "lciDisplayPreviewAss1";
            this.lciDisplayPreviewAss1.Width = 49;
            // 
            // lciDisplayAssemblyInfo
            // 
            this.lciDisplayAssemblyInfo.Control = this.btnShowAssemblyInfos;
            this.lciDisplayAssemblyInfo.Height = 56;
            this.lciDisplayAssemblyInfo.MinSize = new System.Drawing.Size(32, 20);
            this.lciDisplayAssemblyInfo.Name = "lciDisplayAssemblyInfo";
            this.lciDisplayAssemblyInfo.Width = 49;
            // 
            // lciDisplayAssemblyDocuments
            // 
            this.lciDisplayAssemblyDocuments.Control = this.btnShowDocuments;
            this.lciDisplayAssemblyDocuments.Height = 56;
            this.lciDisplayAssemblyDocuments.MinSize = new System.Drawing.Size(32, 20);
            this.lciDisplayAssemblyDocuments.Name = "lciDisplayAssemblyDocuments";
            this.lciDisplayAssemblyDocuments.Width = 49;
            // 
            // lciTraceability
            // 
            this.lciTraceability.Control = this.btnTraceability;
            this.lciTraceability.Height = 56;
            this.lciTraceability.MinSize = new System.Drawing.Size(32, 20);
            this.lciTraceability.Name = "lciTraceability";
            this.lciTraceability.Width = 49;
            // 
            // lciWeld
            // 
            this.lciWeld.Control = this.btnWeld;
            this.lciWeld.Height = 56;
            this.lciWeld.MinSize = new System.Drawing.Size(32, 20);
            this.lciWeld.Name = "lciWeld";
            this.lciWeld.Width = 49;
            // 
            // lciUnselectNext
            // 
            this.lciUnselectNext.Control = this.btnUnselectNext;
            this.lciUnselectNext.Height = 46;
            this.lciUnselectNext.MinSize = new System.Drawing.Size(32, 20);
            this.lciUnselectNext.Name = "lciUnselectNext";
            this.lciUnselectNext.Width = 49;
            // 
            // lciCncSent
            // 
            this.lciCncSent.Control = this.btnCncSent;
            this.lciCncSent.Height = 56;
            this.lciCncSent.MinSize = new System.Drawing.Size(32, 20);
            this.lciCncSent.Name = "lciCncSent";
            this.lciCncSent.Width = 49;
            // 
            // lciPrintLabels
            // 
            this.lciPrintLabels.Control = this.btnPrintLabels;
            this.lciPrintLabels.Height = 46;
            this.lciPrintLabels.MinSize = new System.Drawing.Size(32, 20);
            this.lciPrintLabels.Name = "lciPrintLabels";
            this.lciPrintLabels.Width = 49;
            // 
            // lciScanMode
            // 
            this.lciScanMode.Control = this.btnScanMode;
            this.lciScanMode.Height = 46;
            this.lciScanMode.MinSize = new System.Drawing.Size(32, 20);
            this.lciScanMode.Name = "lciScanMode";
            this.lciScanMode.Width = 49;
            // 
            // lciGuid
            // 
            this.lciGuid.Control = this.btnGuid;
            this.lciGuid.Height = 46;
            this.lciGuid.MinSize = new System.Drawing.Size(32, 20);
            this.lciGuid.Name = "lciGuid";
            this.lciGuid.Width = 49;
            // 
            // pnlSideLeft
            // 
            this.pnlSideLeft.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSideLeft.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlSideLeft.Controls.Add(this.sideLeftPanel);
            this.pnlSideLeft.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSideLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSideLeft.Location = new System.Drawing.Point(0, 155);
            this.pnlSideLeft.MinimumSize = new System.Drawing.Size(55, 0);
            this.pnlSideLeft.Name = "pnlSideLeft";
            this.pnlSideLeft.Size = new System.Drawing.Size(66, 327);
            this.pnlSideLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSideLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSideLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSideLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSideLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSideLeft.Style.GradientAngle = 90;
            this.pnlSideLeft.TabIndex = 29;
            // 
            // panelEx1_2
            // 
            this.panelEx1_2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1_2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1_2.Controls.Add(this.panelEx1_3);
            this.panelEx1_2.Controls.Add(this.pnlSideLeft);
            this.panelEx1_2.Controls.Add(this.expandablePanelFilter);
            this.panelEx1_2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1_2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1_2.Location = new System.Drawing.Point(10, 10);
            this.panelEx1_2.Name = "panelEx1";
            this.panelEx1_2.Size = new System.Drawing.Size(922, 513);
            this.panelEx1_2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1_2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1_2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1_2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1_2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.panelEx1_2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1_2.Style.GradientAngle = 90;
            this.panelEx1_2.TabIndex = 36;
            // 
            // panelEx1_1_1
            // 
            this.panelEx1_1_1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1_1_1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1_1_1.Controls.Add(this.lblOpsTodayDuration);
            this.panelEx1_1_1.Controls.Add(this.btnDetails);
            this.panelEx1_1_1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1_1_1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1_1_1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1_1_1.Name = "panelEx1_1_1";
            this.panelEx1_1_1.Size = new System.Drawing.Size(836, 45);
            this.panelEx1_1_1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1_1_1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1_1_1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1_1_1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1_1_1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1_1_1.Style.GradientAngle = 90;
            this.panelEx1_1_1.TabIndex = 29;
            // 
            // expandablePanelFilter
            // 
            this.expandablePanelFilter.ButtonImageCollapse = ((System.Drawing.Image)(resources.GetObject("expandablePanelFilter.ButtonImageCollapse")));
            this.expandablePanelFilter.ButtonImageExpand = ((System.Drawing.Image)(resources.GetObject("expandablePanelFilter.ButtonImageExpand")));
            this.expandablePanelFilter.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanelFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expandablePanelFilter.Controls.Add(this.gpFabrication);
            this.expandablePanelFilter.DisabledBackColor = System.Drawing.Color.Empty;
            this.expandablePanelFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandablePanelFilter.HideControlsWhenCollapsed = true;
            this.expandablePanelFilter.Location = new System.Drawing.Point(0, 0);
            this.expandablePanelFilter.Name = "expandablePanelFilter";
            this.expandablePanelFilter.Size = new System.Drawing.Size(922, 186);
            this.expandablePanelFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanelFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanelFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanelFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanelFilter.Style.GradientAngle = 90;
            this.expandablePanelFilter.TabIndex = 0;
            this.expandablePanelFilter.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanelFilter.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RoundCorner;
            this.expandablePanelFilter.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanelFilter.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanelFilter.TitleStyle.GradientAngle = 90;
            this.expandablePanelFilter.TitleStyle.MarginLeft = 10;
            this.expandablePanelFilter.TitleText = "Fabrication";
            // 
            // btnCurrentCheckings
            // 
            this.btnCurrentCheckings.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCurrentCheckings.AutoCheckOnClick = true;
            this.btnCurrentCheckings.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCurrentCheckings.Image = ((System.Drawing.Image)(resources.GetObject("btnCurrentCheckings.Image")));
            this.btnCurrentCheckings.ImageFixedSize = new System.Drawing.Size(27, 27);
            this.btnCurrentCheckings.Location = new System.Drawing.Point(280, 8);
            this.btnCurrentCheckings.Margin = new System.Windows.Forms.Padding(0);
            this.btnCurrentCheckings.Name = "btnCurrentCheckings";
            this.btnCurrentCheckings.Size = new System.Drawing.Size(45, 45);
            this.btnCurrentCheckings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCurrentCheckings.TabIndex = 5;
            // 
            // FormFeedback
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panelEx1_2);
            this.DoubleBuffered = true;
            this.Fill = true;
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FormFeedback";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(942, 502);
            this.gpFabrication.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateInput)).EndInit();
            this.gpValidation.ResumeLayout(false);
            this.gbCheckingMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBars)).EndInit();
            this.tsModeChoser.ResumeLayout(false);
            this.pnlParts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParts)).EndInit();
            this.pnlPartPreview.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.pnlBars.ResumeLayout(false);
            this.pnlBarPreview.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewFeedbackManPlt_TableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBundles)).EndInit();
            this.pnlOpsApi.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOpsApi)).EndInit();
            this.panelEx1_1_1.ResumeLayout(false);
            this.panelEx1_1_1.PerformLayout();
            this.packTrackId.ResumeLayout(false);
            this.pnlIconesSelect.ResumeLayout(false);
            this.lcToolBar.ResumeLayout(false);
            this.packDate.ResumeLayout(false);
            this.packHour.ResumeLayout(false);
            this.panelEx5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderFabJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewFeedbackManPce_TableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewFeedbackManBar_TableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewFeedbackManBundle_TableBindingSource)).EndInit();
            this.panelEx1_3.ResumeLayout(false);
            this.sideLeftPanel.ResumeLayout(false);
            this.pnlSideLeft.ResumeLayout(false);
            this.panelEx1_2.ResumeLayout(false);
            this.expandablePanelFilter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
