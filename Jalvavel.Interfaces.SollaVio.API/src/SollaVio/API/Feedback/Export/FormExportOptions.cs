/*
 * Options dialog with two tabs: a connection tab holding fsApiBaseOptionsView, and a feedback tab
 * whose controls bind through bsOptions to ExportOptions properties. The bindings are two-way and
 * update on each property change. Two radio-style check boxes bind to BarTFSCutEnabled and
 * PartsShopFloorSaveEnabled, and the separator box is enabled only when InfoIn2ndNeedsSeparator is
 * true. The constructor builds the controls, forces a handle early, opens the connection tab and
 * defaults the result to Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.SollaVio.API;
using StringAlignment = System.Drawing.StringAlignment;

namespace Jalvavel.Interfaces.SollaVio.API.Feedback.Export {
   /// <summary>
   /// FSAPI2 export options form.
   /// </summary>
   public class FormExportOptions : FormBaseExportOptions {
      #region Fields
      private IContainer components;
      internal ToolTip toolTipMgr;
      internal FsApiBaseOptionsView fsApiBaseOptionsView;
      private SuperTabControl superTabControl;
      private SuperTabControlPanel superTabControlPanel1;
      private SuperTabItem superTabItemBaseOptions;
      private SuperTabControlPanel superTabControlPanel2;
      private SuperTabItem superTabItemFeedbackExport;
      /// <summary>
      /// At design time its DataSource is only the ExportOptions type, so the caller must assign an
      /// ExportOptions object before the bound controls show real values.
      /// </summary>
      public BindingSource bsOptions;
      public ButtonX btnEditLastId;
      /// <summary>
      /// Starts disabled, so the last processed id is read-only until something enables it.
      /// </summary>
      internal SpIntegerInput iiLastId;
      private LabelX labelX2;
      internal LabelX lblFFC_FOContent;
      internal SpComboBox cbSupplierFieldContent;
      private SPTextBox stxtSeparator;
      internal LabelX lblSeparator;
      internal PanelEx pnlExpTFSCut;
      internal PanelEx pnlExpShopFloorSave;
      internal PanelEx pnlExpModeChooser;
      internal CheckBoxX cbSFSMode;
      internal CheckBoxX cbTFSMode;
      private LabelX lblChooseMode;
      internal LabelX labelX4;
      internal LabelX labelX3;
      internal LabelX labelX1;
      internal SP_DataGridView dgvWsMappings;
      internal SP_DataGridView dgvEmpMappings;
      internal SPTextBox tbDefaultEmp;
      #endregion

      /// <summary>
      /// Constructor. You can select and show tabs among our two export features through this form.
      /// </summary>
      public FormExportOptions() {
         InitializeComponent();
         // Reading Handle creates the panel's window handle at once; the value itself is not used.
         var x = pnlExpTFSCut.Handle; //fire the data sources sooner with wrong values because datagridviews are not fully initialized at first, which initializes stuff and prevents errors when granting access later
         if (pnlExpShopFloorSave == null) {
            throw new Exception("NO HANDLE");
         }

         // InitializeComponent leaves SelectedTabIndex at 1, the Feedback tab, so this switches
         // the form to open on Connexion.
         this.superTabControl.SelectedTab = this.superTabItemBaseOptions;
         // Closing the form without setting another result reports Cancel to the caller.
         this.DialogResult = DialogResult.Cancel;
      }

      #region Window Designer initialization

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing) {
            if (components != null) {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
          this.components = new System.ComponentModel.Container();
          System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
          System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
          this.toolTipMgr = new System.Windows.Forms.ToolTip(this.components);
          this.superTabControl = new DevComponents.DotNetBar.SuperTabControl();
          this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
          this.pnlExpShopFloorSave = new DevComponents.DotNetBar.PanelEx();
          this.labelX4 = new DevComponents.DotNetBar.LabelX();
          this.labelX3 = new DevComponents.DotNetBar.LabelX();
          this.labelX1 = new DevComponents.DotNetBar.LabelX();
          this.tbDefaultEmp = new ElnoRa.SPTextBox();
          this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
          this.dgvEmpMappings = new ElnoRa.SP_DataGridView();
          this.dgvWsMappings = new ElnoRa.SP_DataGridView();
          this.pnlExpTFSCut = new DevComponents.DotNetBar.PanelEx();
          this.btnEditLastId = new DevComponents.DotNetBar.ButtonX();
          this.stxtSeparator = new ElnoRa.SPTextBox();
          this.lblSeparator = new DevComponents.DotNetBar.LabelX();
          this.labelX2 = new DevComponents.DotNetBar.LabelX();
          this.lblFFC_FOContent = new DevComponents.DotNetBar.LabelX();
          this.iiLastId = new ElnoRa.SpIntegerInput();
          this.cbSupplierFieldContent = new ElnoRa.SpComboBox();
          this.pnlExpModeChooser = new DevComponents.DotNetBar.PanelEx();
          this.cbSFSMode = new DevComponents.DotNetBar.Controls.CheckBoxX();
          this.cbTFSMode = new DevComponents.DotNetBar.Controls.CheckBoxX();
          this.lblChooseMode = new DevComponents.DotNetBar.LabelX();
          this.superTabItemFeedbackExport = new DevComponents.DotNetBar.SuperTabItem();
          this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
          this.fsApiBaseOptionsView = new Jalvavel.Interfaces.SollaVio.API.FsApiBaseOptionsView();
          this.superTabItemBaseOptions = new DevComponents.DotNetBar.SuperTabItem();
          ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
          this.pnlPrincipal.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.superTabControl)).BeginInit();
          this.superTabControl.SuspendLayout();
          this.superTabControlPanel2.SuspendLayout();
          this.pnlExpShopFloorSave.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.dgvEmpMappings)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.dgvWsMappings)).BeginInit();
          this.pnlExpTFSCut.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).BeginInit();
          this.pnlExpModeChooser.SuspendLayout();
          this.superTabControlPanel1.SuspendLayout();
          this.SuspendLayout();
          // 
          // stateBar
          // 
          this.stateBar.Location = new System.Drawing.Point(0, 464);
          this.stateBar.Size = new System.Drawing.Size(546, 42);
          // 
          // pnlPrincipal
          // 
          this.pnlPrincipal.AutoSize = true;
          this.pnlPrincipal.Controls.Add(this.superTabControl);
          this.pnlPrincipal.Size = new System.Drawing.Size(546, 464);
          this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
          this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
          this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
          this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
          this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
          this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
          this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
          this.pnlPrincipal.Style.GradientAngle = 90;
          // 
          // superTabControl
          // 
          this.superTabControl.ControlBox.CloseBox.Name = "";
          this.superTabControl.ControlBox.MenuBox.Name = "";
          this.superTabControl.ControlBox.Name = "";
          this.superTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl.ControlBox.MenuBox,
            this.superTabControl.ControlBox.CloseBox});
          this.superTabControl.Controls.Add(this.superTabControlPanel2);
          this.superTabControl.Controls.Add(this.superTabControlPanel1);
          this.superTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
          this.superTabControl.Location = new System.Drawing.Point(0, 0);
          this.superTabControl.Name = "superTabControl";
          this.superTabControl.ReorderTabsEnabled = true;
          this.superTabControl.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
          this.superTabControl.SelectedTabIndex = 1;
          this.superTabControl.Size = new System.Drawing.Size(546, 464);
          this.superTabControl.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.superTabControl.TabIndex = 37;
          this.superTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabItemBaseOptions,
            this.superTabItemFeedbackExport});
          this.superTabControl.Text = "superTabControl1";
          // 
          // superTabControlPanel2
          // 
          this.superTabControlPanel2.Controls.Add(this.pnlExpShopFloorSave);
          this.superTabControlPanel2.Controls.Add(this.pnlExpTFSCut);
          this.superTabControlPanel2.Controls.Add(this.pnlExpModeChooser);
          this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
          this.superTabControlPanel2.Location = new System.Drawing.Point(0, 25);
          this.superTabControlPanel2.Name = "superTabControlPanel2";
          this.superTabControlPanel2.Size = new System.Drawing.Size(546, 439);
          this.superTabControlPanel2.TabIndex = 0;
          this.superTabControlPanel2.TabItem = this.superTabItemFeedbackExport;
          // 
          // pnlExpShopFloorSave
          // 
          this.pnlExpShopFloorSave.Style.Alignment = System.Drawing.StringAlignment.Center;
          this.pnlExpShopFloorSave.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
          this.pnlExpShopFloorSave.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
          this.pnlExpShopFloorSave.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
          this.pnlExpShopFloorSave.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
          this.pnlExpShopFloorSave.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
          this.pnlExpShopFloorSave.Style.GradientAngle = 90;
          this.pnlExpShopFloorSave.CanvasColor = System.Drawing.SystemColors.Control;
          this.pnlExpShopFloorSave.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
          this.pnlExpShopFloorSave.Controls.Add(this.labelX4);
          this.pnlExpShopFloorSave.Controls.Add(this.labelX3);
          this.pnlExpShopFloorSave.Controls.Add(this.labelX1);
          this.pnlExpShopFloorSave.Controls.Add(this.tbDefaultEmp);
          this.pnlExpShopFloorSave.Controls.Add(this.dgvEmpMappings);
          this.pnlExpShopFloorSave.Controls.Add(this.dgvWsMappings);
          this.pnlExpShopFloorSave.DisabledBackColor = System.Drawing.Color.Empty;
          this.pnlExpShopFloorSave.Dock = System.Windows.Forms.DockStyle.Top;
          this.pnlExpShopFloorSave.Location = new System.Drawing.Point(0, 129);
          this.pnlExpShopFloorSave.Name = "pnlExpShopFloorSave";
          this.pnlExpShopFloorSave.Size = new System.Drawing.Size(546, 243);
          this.pnlExpShopFloorSave.TabIndex = 15;
          // 
          // labelX4
          // 
          this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.labelX4.Location = new System.Drawing.Point(7, 195);
          this.labelX4.Name = "labelX4";
          this.labelX4.Size = new System.Drawing.Size(96, 44);
          this.labelX4.TabIndex = 12;
          this.labelX4.Text = "Employe-par defaut";
          this.labelX4.TextAlignment = System.Drawing.StringAlignment.Far;
          // 
          // labelX3
          // 
          this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.labelX3.Location = new System.Drawing.Point(7, 106);
          this.labelX3.Name = "labelX3";
          this.labelX3.Size = new System.Drawing.Size(96, 44);
          this.labelX3.TabIndex = 11;
          this.labelX3.Text = "Correspondances-employes";
          this.labelX3.TextAlignment = System.Drawing.StringAlignment.Far;
          // 
          // labelX1
          // 
          this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.labelX1.Location = new System.Drawing.Point(7, 6);
          this.labelX1.Name = "labelX1";
          this.labelX1.Size = new System.Drawing.Size(96, 44);
          this.labelX1.TabIndex = 10;
          this.labelX1.Text = "Correspondances-machines";
          this.labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
          // 
          // tbDefaultEmp
          // 
          this.tbDefaultEmp.Border.Class = "TextBoxBorder";
          this.tbDefaultEmp.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.tbDefaultEmp.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "DefaultEmployee", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
          this.tbDefaultEmp.Location = new System.Drawing.Point(109, 207);
          this.tbDefaultEmp.Name = "tbDefaultEmp";
          this.tbDefaultEmp.PreventEnterBeep = true;
          this.tbDefaultEmp.Size = new System.Drawing.Size(139, 20);
          this.tbDefaultEmp.TabIndex = 2;
          // 
          // bsOptions
          // 
          this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.SollaVio.API.Feedback.Export.ExportOptions);
          // 
          // dgvEmpMappings
          // 
          this.dgvEmpMappings.AllowExpandButtons = false;
          this.dgvEmpMappings.AllowUserToAddRows = false;
          this.dgvEmpMappings.AllowUserToChangeEditGrid = true;
          this.dgvEmpMappings.AllowUserToDeleteRows = false;
          this.dgvEmpMappings.AllowUserToResizeColumns = true;
          this.dgvEmpMappings.AllowUserToResizeRows = true;
          this.dgvEmpMappings.AutoGenerateColumns = true;
          this.dgvEmpMappings.BackgroundColor = System.Drawing.Color.White;
          this.dgvEmpMappings.CanEditGrid = true;
          this.dgvEmpMappings.CanShowToolBar = true;
          this.dgvEmpMappings.ColumnHeadersHeight = 18;
          this.dgvEmpMappings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
          this.dgvEmpMappings.ColumnHeaderVisible = true;
          this.dgvEmpMappings.DataMember = "";
          this.dgvEmpMappings.DataSource = null;
          dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
          dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
          dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
          dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
          dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
          dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
          this.dgvEmpMappings.DefaultCellStyle = dataGridViewCellStyle1;
          this.dgvEmpMappings.EditGrid = false;
          this.dgvEmpMappings.EnableButtonNewInBar = true;
          this.dgvEmpMappings.EnableButtonSupprInBar = true;
          this.dgvEmpMappings.EnableWaitAnim = false;
          this.dgvEmpMappings.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
          this.dgvEmpMappings.Location = new System.Drawing.Point(109, 106);
          this.dgvEmpMappings.Margin = new System.Windows.Forms.Padding(4);
          this.dgvEmpMappings.MultiSelect = true;
          this.dgvEmpMappings.Name = "dgvEmpMappings";
          this.dgvEmpMappings.RowHeadersVisible = true;
          this.dgvEmpMappings.SaveConfig = false;
          this.dgvEmpMappings.ShowColumnContextMenu = false;
          this.dgvEmpMappings.ShowToolBar = false;
          this.dgvEmpMappings.Size = new System.Drawing.Size(425, 94);
          this.dgvEmpMappings.SortString = null;
          this.dgvEmpMappings.SupportFiltering = false;
          this.dgvEmpMappings.TabIndex = 1;
          this.dgvEmpMappings.VirtualMode = false;
          // 
          // dgvWsMappings
          // 
          this.dgvWsMappings.AllowExpandButtons = false;
          this.dgvWsMappings.AllowUserToAddRows = false;
          this.dgvWsMappings.AllowUserToChangeEditGrid = true;
          this.dgvWsMappings.AllowUserToDeleteRows = false;
          this.dgvWsMappings.AllowUserToResizeColumns = true;
          this.dgvWsMappings.AllowUserToResizeRows = true;
          this.dgvWsMappings.AutoGenerateColumns = true;
          this.dgvWsMappings.BackgroundColor = System.Drawing.Color.White;
          this.dgvWsMappings.CanEditGrid = true;
          this.dgvWsMappings.CanShowToolBar = true;
          this.dgvWsMappings.ColumnHeadersHeight = 18;
          this.dgvWsMappings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
          this.dgvWsMappings.ColumnHeaderVisible = true;
          this.dgvWsMappings.DataMember = "";
          this.dgvWsMappings.DataSource = null;
          dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
          dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
          dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
          dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
          dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
          dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
          this.dgvWsMappings.DefaultCellStyle = dataGridViewCellStyle2;
          this.dgvWsMappings.EditGrid = false;
          this.dgvWsMappings.EnableButtonNewInBar = true;
          this.dgvWsMappings.EnableButtonSupprInBar = true;
          this.dgvWsMappings.EnableWaitAnim = false;
          this.dgvWsMappings.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
          this.dgvWsMappings.Location = new System.Drawing.Point(109, 6);
          this.dgvWsMappings.Margin = new System.Windows.Forms.Padding(4);
          this.dgvWsMappings.MultiSelect = true;
          this.dgvWsMappings.Name = "dgvWsMappings";
          this.dgvWsMappings.RowHeadersVisible = true;
          this.dgvWsMappings.SaveConfig = false;
          this.dgvWsMappings.ShowColumnContextMenu = false;
          this.dgvWsMappings.ShowToolBar = false;
          this.dgvWsMappings.Size = new System.Drawing.Size(425, 94);
          this.dgvWsMappings.SortString = null;
          this.dgvWsMappings.SupportFiltering = false;
          this.dgvWsMappings.TabIndex = 0;
          this.dgvWsMappings.VirtualMode = false;
          // 
          // pnlExpTFSCut
          // 
          this.pnlExpTFSCut.CanvasColor = System.Drawing.SystemColors.Control;
          this.pnlExpTFSCut.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
          this.pnlExpTFSCut.Controls.Add(this.btnEditLastId);
          this.pnlExpTFSCut.Controls.Add(this.stxtSeparator);
          this.pnlExpTFSCut.Controls.Add(this.lblSeparator);
          this.pnlExpTFSCut.Controls.Add(this.labelX2);
          this.pnlExpTFSCut.Controls.Add(this.lblFFC_FOContent);
          this.pnlExpTFSCut.Controls.Add(this.iiLastId);
          this.pnlExpTFSCut.Controls.Add(this.cbSupplierFieldContent);
          this.pnlExpTFSCut.DisabledBackColor = System.Drawing.Color.Empty;
          this.pnlExpTFSCut.Dock = System.Windows.Forms.DockStyle.Top;
          this.pnlExpTFSCut.Location = new System.Drawing.Point(0, 28);
          this.pnlExpTFSCut.Name = "pnlExpTFSCut";
          this.pnlExpTFSCut.Size = new System.Drawing.Size(546, 101);
          this.pnlExpTFSCut.Style.Alignment = System.Drawing.StringAlignment.Center;
          this.pnlExpTFSCut.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
          this.pnlExpTFSCut.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
          this.pnlExpTFSCut.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
          this.pnlExpTFSCut.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
          this.pnlExpTFSCut.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
          this.pnlExpTFSCut.Style.GradientAngle = 90;
          this.pnlExpTFSCut.TabIndex = 11;
          // 
          // btnEditLastId
          // 
          this.btnEditLastId.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
          this.btnEditLastId.AutoCheckOnClick = true;
          this.btnEditLastId.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
          this.btnEditLastId.Location = new System.Drawing.Point(301, 71);
          this.btnEditLastId.Name = "btnEditLastId";
          this.btnEditLastId.Size = new System.Drawing.Size(101, 22);
          this.btnEditLastId.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
          this.btnEditLastId.TabIndex = 6;
          this.btnEditLastId.Text = "Modifier";
          // 
          // stxtSeparator
          // 
          this.stxtSeparator.Border.Class = "TextBoxBorder";
          this.stxtSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.stxtSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "InfoIn2ndFieldSeparator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
          this.stxtSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "InfoIn2ndNeedsSeparator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
          this.stxtSeparator.Location = new System.Drawing.Point(165, 43);
          this.stxtSeparator.Name = "textBoxX1";
          this.stxtSeparator.PreventEnterBeep = true;
          this.stxtSeparator.Size = new System.Drawing.Size(72, 20);
          this.stxtSeparator.TabIndex = 10;
          // 
          // lblSeparator
          // 
          this.lblSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.lblSeparator.Location = new System.Drawing.Point(84, 40);
          this.lblSeparator.Name = "lblSeparator";
          this.lblSeparator.Size = new System.Drawing.Size(75, 23);
          this.lblSeparator.TabIndex = 9;
          this.lblSeparator.Text = "Separateur";
          this.lblSeparator.TextAlignment = System.Drawing.StringAlignment.Far;
          // 
          // labelX2
          // 
          this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.labelX2.Location = new System.Drawing.Point(11, 71);
          this.labelX2.Name = "labelX2";
          this.labelX2.Size = new System.Drawing.Size(148, 23);
          this.labelX2.TabIndex = 4;
          this.labelX2.Text = "IDENTIFIANT                                       ";
          this.labelX2.TextAlignment = System.Drawing.StringAlignment.Far;
          // 
          // lblFFC_FOContent
          // 
          this.lblFFC_FOContent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.lblFFC_FOContent.Location = new System.Drawing.Point(11, 13);
          this.lblFFC_FOContent.Name = "lblFFC_FOContent";
          this.lblFFC_FOContent.Size = new System.Drawing.Size(148, 23);
          this.lblFFC_FOContent.TabIndex = 8;
          this.lblFFC_FOContent.Text = "Contenu champ fournisseur";
          this.lblFFC_FOContent.TextAlignment = System.Drawing.StringAlignment.Far;
          // 
          // iiLastId
          // 
          this.iiLastId.BackgroundStyle.Class = "DateTimeInputBackground";
          this.iiLastId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.iiLastId.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
          this.iiLastId.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", this.bsOptions, "LastProcessedFeedbackId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
          this.iiLastId.Enabled = false;
          this.iiLastId.Location = new System.Drawing.Point(165, 71);
          this.iiLastId.LockUpdateCheckedObject = true;
          this.iiLastId.Name = "iiLastId";
          this.iiLastId.ShowUpDown = true;
          this.iiLastId.Size = new System.Drawing.Size(104, 20);
          this.iiLastId.TabIndex = 5;
          // 
          // cbSupplierFieldContent
          // 
          this.cbSupplierFieldContent.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "BindableInfoIn2ndField", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
          this.cbSupplierFieldContent.DisplayMember = "Text";
          this.cbSupplierFieldContent.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
          this.cbSupplierFieldContent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cbSupplierFieldContent.FormattingEnabled = true;
          this.cbSupplierFieldContent.ItemHeight = 15;
          this.cbSupplierFieldContent.Location = new System.Drawing.Point(165, 14);
          this.cbSupplierFieldContent.Name = "cbSupplierFieldContent";
          this.cbSupplierFieldContent.Size = new System.Drawing.Size(237, 21);
          this.cbSupplierFieldContent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
          this.cbSupplierFieldContent.TabIndex = 7;
          // 
          // pnlExpModeChooser
          // 
          this.pnlExpModeChooser.CanvasColor = System.Drawing.SystemColors.Control;
          this.pnlExpModeChooser.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
          this.pnlExpModeChooser.Controls.Add(this.cbSFSMode);
          this.pnlExpModeChooser.Controls.Add(this.cbTFSMode);
          this.pnlExpModeChooser.Controls.Add(this.lblChooseMode);
          this.pnlExpModeChooser.DisabledBackColor = System.Drawing.Color.Empty;
          this.pnlExpModeChooser.Dock = System.Windows.Forms.DockStyle.Top;
          this.pnlExpModeChooser.Location = new System.Drawing.Point(0, 0);
          this.pnlExpModeChooser.Name = "pnlExpModeChooser";
          this.pnlExpModeChooser.Size = new System.Drawing.Size(546, 28);
          this.pnlExpModeChooser.Style.Alignment = System.Drawing.StringAlignment.Center;
          this.pnlExpModeChooser.Style.BackColor1.Alpha = 0;
          this.pnlExpModeChooser.Style.BackColor1.Color = System.Drawing.Color.Transparent;
          this.pnlExpModeChooser.Style.BackColor2.Alpha = 0;
          this.pnlExpModeChooser.Style.BackColor2.Color = System.Drawing.Color.Transparent;
          this.pnlExpModeChooser.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
          this.pnlExpModeChooser.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
          this.pnlExpModeChooser.Style.GradientAngle = 90;
          this.pnlExpModeChooser.TabIndex = 22;
          // 
          // cbSFSMode
          // 
          this.cbSFSMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.cbSFSMode.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
          this.cbSFSMode.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "PartsShopFloorSaveEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
          this.cbSFSMode.Location = new System.Drawing.Point(346, 1);
          this.cbSFSMode.Name = "cbSFSMode";
          this.cbSFSMode.Size = new System.Drawing.Size(163, 23);
          this.cbSFSMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
          this.cbSFSMode.TabIndex = 2;
          this.cbSFSMode.Text = "Transmettre pieces usinees";
          // 
          // cbTFSMode
          // 
          this.cbTFSMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.cbTFSMode.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
          this.cbTFSMode.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "BarTFSCutEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
          this.cbTFSMode.Location = new System.Drawing.Point(132, 1);
          this.cbTFSMode.Name = "cbTFSMode";
          this.cbTFSMode.Size = new System.Drawing.Size(181, 23);
          this.cbTFSMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
          this.cbTFSMode.TabIndex = 1;
          this.cbTFSMode.Text = "Transmettre barres coupees";
          // 
          // lblChooseMode
          // 
          this.lblChooseMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.lblChooseMode.Location = new System.Drawing.Point(12, 6);
          this.lblChooseMode.Name = "lblChooseMode";
          this.lblChooseMode.Size = new System.Drawing.Size(69, 15);
          this.lblChooseMode.TabIndex = 0;
          this.lblChooseMode.Text = "Mode export :";
          this.lblChooseMode.TextAlignment = System.Drawing.StringAlignment.Far;
          // 
          // superTabItemFeedbackExport
          // 
          this.superTabItemFeedbackExport.AttachedControl = this.superTabControlPanel2;
          this.superTabItemFeedbackExport.GlobalItem = false;
          this.superTabItemFeedbackExport.Name = "stiFbkExp";
          this.superTabItemFeedbackExport.Text = "Feedback";
          // 
          // superTabControlPanel1
          // 
          this.superTabControlPanel1.AutoSize = true;
          this.superTabControlPanel1.Controls.Add(this.fsApiBaseOptionsView);
          this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.superTabControlPanel1.Location = new System.Drawing.Point(0, 25);
          this.superTabControlPanel1.Name = "superTabControlPanel1";
          this.superTabControlPanel1.Size = new System.Drawing.Size(546, 439);
          this.superTabControlPanel1.TabIndex = 1;
          this.superTabControlPanel1.TabItem = this.superTabItemBaseOptions;
          // 
          // fsApiBaseOptionsView
          // 
          this.fsApiBaseOptionsView.AutoSize = true;
          this.fsApiBaseOptionsView.Location = new System.Drawing.Point(3, 3);
          this.fsApiBaseOptionsView.Name = "fsApiBaseOptionsView";
          this.fsApiBaseOptionsView.Size = new System.Drawing.Size(540, 218);
          this.fsApiBaseOptionsView.TabIndex = 36;
          // 
          // superTabItemBaseOptions
          // 
          this.superTabItemBaseOptions.AttachedControl = this.superTabControlPanel1;
          this.superTabItemBaseOptions.GlobalItem = false;
          this.superTabItemBaseOptions.Name = "stiCnx";
          this.superTabItemBaseOptions.Text = "Connexion";
          // 
          // FormExportOptions
          // 
          this.AutoSize = true;
          this.ClientSize = new System.Drawing.Size(546, 506);
          this.HelpId = 165;
          this.Name = "FormExportOptions";
          this.ShowInTaskbar = false;
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
          this.Controls.SetChildIndex(this.stateBar, 0);
          this.Controls.SetChildIndex(this.pnlPrincipal, 0);
          ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
          this.pnlPrincipal.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.superTabControl)).EndInit();
          this.superTabControl.ResumeLayout(false);
          this.superTabControl.PerformLayout();
          this.superTabControlPanel2.ResumeLayout(false);
          this.pnlExpShopFloorSave.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.dgvEmpMappings)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.dgvWsMappings)).EndInit();
          this.pnlExpTFSCut.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).EndInit();
          this.pnlExpModeChooser.ResumeLayout(false);
          this.superTabControlPanel1.ResumeLayout(false);
          this.superTabControlPanel1.PerformLayout();
          this.ResumeLayout(false);
          this.PerformLayout();
      }
      #endregion
      #endregion
   }
}
