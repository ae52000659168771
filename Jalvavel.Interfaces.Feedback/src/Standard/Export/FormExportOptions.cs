/*
 * Builds a tabbed dialog for editing export options, derived from FormBaseExportOptions. The tabs
 * cover general format settings, header options, column positions, and bar and part fields, with a
 * unit picker shown above them. Nearly every input is data-bound through bsOptions, whose
 * design-time source is the ExportOptions type. Most integer inputs accept -1 as their lowest
 * value. When the form is first activated, it switches from the designer's preselected bar tab to
 * the general tab.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Feedback.Standard.Export
{
    public class FormExportOptions : FormBaseExportOptions
    {
        /// <summary>
        /// Owns errorProvider, bsOptions and the tab items created with it, so disposing this
        /// container releases them together.
        /// </summary>
        private global::System.ComponentModel.IContainer components;
        /// <summary>
        /// Most bindings on this source write back OnPropertyChanged, but the nesting, totals and
        /// part-tab inputs use the default update mode, which writes back only on validation.
        /// </summary>
        internal global::System.Windows.Forms.BindingSource bsOptions;

        /// <summary>
        /// Its ContainerControl is set to this form in InitializeComponent.
        /// </summary>
        internal global::ElnoRa.ErrorProvider errorProvider;

        /// <summary>
        /// InitializeComponent also wires the Activated handler, so nothing else is needed for the
        /// first-activation tab switch.
        /// </summary>
        public FormExportOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false (finalizer path), managed components are left alone and only
            // the base cleanup runs.
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Activated fires every time the form regains focus, so this flag limits the tab reset to
        /// the first activation.
        /// </summary>
        bool firstActivation = true;

        private void FormExportOptions_Activated(object sender, EventArgs e)
        {
            if (firstActivation)
            {
                // BeginInvoke posts the call to the message queue, so the tab change runs after
                // the Activated event finishes rather than inside it.
                BeginInvoke(new Action(SelectGeneralTab));
                firstActivation = false;
            }
        }

        /// <summary>
        /// Because AutoSelectAttachedControl is true, selecting this tab also brings pnlGeneral to
        /// the front.
        /// </summary>
        private void SelectGeneralTab()
        {
            this.tsPrincipal.SelectedTab = this.tabGeneral;
        }

        #region Designer

        /// <summary>
        /// stateBar and pnlPrincipal belong to the base form. The BeginInit and SuspendLayout calls
        /// here are paired with EndInit and ResumeLayout(false) at the end, after all properties
        /// are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new global::ElnoRa.ErrorProvider(this.components);
            this.pnlTabs = new global::DevComponents.DotNetBar.PanelEx();
            this.pnlColumns = new global::DevComponents.DotNetBar.PanelEx();
            this.grpColumns = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.iiMaterial = new global::ElnoRa.SpIntegerInput();
            this.bsOptions = new global::System.Windows.Forms.BindingSource(this.components);
            this.lbMaterial = new global::DevComponents.DotNetBar.LabelX();
            this.iiNesting = new global::ElnoRa.SpIntegerInput();
            this.lbNesting = new global::DevComponents.DotNetBar.LabelX();
            this.iiType = new global::ElnoRa.SpIntegerInput();
            this.lblType = new global::DevComponents.DotNetBar.LabelX();
            this.iiDrillingTime = new global::ElnoRa.SpIntegerInput();
            this.lblDrillingTime = new global::DevComponents.DotNetBar.LabelX();
            this.iiCuttingTime = new global::ElnoRa.SpIntegerInput();
            this.lblCuttingTime = new global::DevComponents.DotNetBar.LabelX();
            this.iiLength = new global::ElnoRa.SpIntegerInput();
            this.lblLength = new global::DevComponents.DotNetBar.LabelX();
            this.iiProfile = new global::ElnoRa.SpIntegerInput();
            this.lblProfile = new global::DevComponents.DotNetBar.LabelX();
            this.iiMef = new global::ElnoRa.SpIntegerInput();
            this.lblMef = new global::DevComponents.DotNetBar.LabelX();
            this.iiFinishedTime = new global::ElnoRa.SpIntegerInput();
            this.lblFinishedTime = new global::DevComponents.DotNetBar.LabelX();
            this.iiTotalTime = new global::ElnoRa.SpIntegerInput();
            this.lblTotalTime = new global::DevComponents.DotNetBar.LabelX();
            this.iiOperator = new global::ElnoRa.SpIntegerInput();
            this.lblOperator = new global::DevComponents.DotNetBar.LabelX();
            this.iiWidth = new global::ElnoRa.SpIntegerInput();
            this.lblWidth = new global::DevComponents.DotNetBar.LabelX();
            this.lblFinishedDate = new global::DevComponents.DotNetBar.LabelX();
            this.lblStartTime = new global::DevComponents.DotNetBar.LabelX();
            this.iiWorkstation = new global::ElnoRa.SpIntegerInput();
            this.lblStartDate = new global::DevComponents.DotNetBar.LabelX();
            this.iiStartDate = new global::ElnoRa.SpIntegerInput();
            this.lblWorkstation = new global::DevComponents.DotNetBar.LabelX();
            this.iiStartTime = new global::ElnoRa.SpIntegerInput();
            this.iiFinishedDate = new global::ElnoRa.SpIntegerInput();
            this.pnlGeneral = new global::DevComponents.DotNetBar.PanelEx();
            this.grpPanelFormat = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbpEncoding = new global::ElnoRa.RadioButtonPanel();
            this.rbUTF8NoBom = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbUTF_Eight = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbUnicode = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnEditLastId = new global::DevComponents.DotNetBar.ButtonX();
            this.cbFormat = new global::ElnoRa.SpComboBox();
            this.iiLastId = new global::ElnoRa.SpIntegerInput();
            this.lblFormat = new global::DevComponents.DotNetBar.LabelX();
            this.lblLastId = new global::DevComponents.DotNetBar.LabelX();
            this.tbCSVSeparator = new global::ElnoRa.SPTextBox();
            this.lblCSVSeparator = new global::DevComponents.DotNetBar.LabelX();
            this.pnlHeader = new global::DevComponents.DotNetBar.PanelEx();
            this.grpOptions = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.chkExportHeader = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblPartKey = new global::DevComponents.DotNetBar.LabelX();
            this.tbPartKey = new global::ElnoRa.SPTextBox();
            this.lblBarKey = new global::DevComponents.DotNetBar.LabelX();
            this.tbBarKey = new global::ElnoRa.SPTextBox();
            this.chkExportParts = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkExportBars = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlBar = new global::DevComponents.DotNetBar.PanelEx();
            this.groupPanel1 = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbTotalWeight = new global::DevComponents.DotNetBar.LabelX();
            this.iiTotalWeight = new global::ElnoRa.SpIntegerInput();
            this.lnTotalPartQty = new global::DevComponents.DotNetBar.LabelX();
            this.iiTotalPartQty = new global::ElnoRa.SpIntegerInput();
            this.lblAlarm = new global::DevComponents.DotNetBar.LabelX();
            this.lblCast = new global::DevComponents.DotNetBar.LabelX();
            this.iiRemnant = new global::ElnoRa.SpIntegerInput();
            this.iiCast = new global::ElnoRa.SpIntegerInput();
            this.lblRemnant = new global::DevComponents.DotNetBar.LabelX();
            this.iiAlarm = new global::ElnoRa.SpIntegerInput();
            this.pnlPart = new global::DevComponents.DotNetBar.PanelEx();
            this.groupPanel2 = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.grpPartSource = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX3 = new global::DevComponents.DotNetBar.LabelX();
            this.iiPartSourcePart = new global::ElnoRa.SpIntegerInput();
            this.iiPartSourceProject = new global::ElnoRa.SpIntegerInput();
            this.lblPartSourcePart = new global::DevComponents.DotNetBar.LabelX();
            this.lbWeigth = new global::DevComponents.DotNetBar.LabelX();
            this.iiComment = new global::ElnoRa.SpIntegerInput();
            this.iiWeight = new global::ElnoRa.SpIntegerInput();
            this.lblComment = new global::DevComponents.DotNetBar.LabelX();
            this.lblContract = new global::DevComponents.DotNetBar.LabelX();
            this.labelX2 = new global::DevComponents.DotNetBar.LabelX();
            this.iiPart = new global::ElnoRa.SpIntegerInput();
            this.iiAssembly = new global::ElnoRa.SpIntegerInput();
            this.lblProject = new global::DevComponents.DotNetBar.LabelX();
            this.lblDrawing = new global::DevComponents.DotNetBar.LabelX();
            this.lblPart = new global::DevComponents.DotNetBar.LabelX();
            this.iiDrawing = new global::ElnoRa.SpIntegerInput();
            this.iiContract = new global::ElnoRa.SpIntegerInput();
            this.iiProject = new global::ElnoRa.SpIntegerInput();
            this.tsPrincipal = new global::DevComponents.DotNetBar.TabStrip();
            this.tabGeneral = new global::DevComponents.DotNetBar.TabItem(this.components);
            this.tabHeader = new global::DevComponents.DotNetBar.TabItem(this.components);
            this.tabCol = new global::DevComponents.DotNetBar.TabItem(this.components);
            this.tiBar = new global::DevComponents.DotNetBar.TabItem(this.components);
            this.tiPart = new global::DevComponents.DotNetBar.TabItem(this.components);
            this.upImportUnit = new global::ElnoRa.UnitPicker();
            this.iiPlannedCasting = new global::ElnoRa.SpIntegerInput();
            this.lblBundleNum = new global::DevComponents.DotNetBar.LabelX();
            this.iiLocation = new global::ElnoRa.SpIntegerInput();
            this.lblLocation = new global::DevComponents.DotNetBar.LabelX();
            ((global::System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.pnlTabs.SuspendLayout();
            this.pnlColumns.SuspendLayout();
            this.grpColumns.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiMaterial)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiNesting)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiType)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiDrillingTime)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiCuttingTime)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiLength)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiProfile)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiMef)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiFinishedTime)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiTotalTime)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiOperator)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiWidth)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiWorkstation)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiStartDate)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiStartTime)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiFinishedDate)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.grpPanelFormat.SuspendLayout();
            this.rbpEncoding.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiLastId)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.pnlBar.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiTotalWeight)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiTotalPartQty)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiRemnant)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiCast)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiAlarm)).BeginInit();
            this.pnlPart.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.grpPartSource.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiPartSourcePart)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiPartSourceProject)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiComment)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiWeight)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiPart)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiAssembly)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiDrawing)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiContract)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiProject)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiPlannedCasting)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiLocation)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new global::System.Drawing.Point(0, 285);
            this.stateBar.Size = new global::System.Drawing.Size(636, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlTabs);
            this.pnlPrincipal.Controls.Add(this.upImportUnit);
            this.pnlPrincipal.Size = new global::System.Drawing.Size(636, 285);
            this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // pnlTabs
            // 
            this.pnlTabs.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlTabs.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlTabs.Controls.Add(this.pnlColumns);
            this.pnlTabs.Controls.Add(this.pnlGeneral);
            this.pnlTabs.Controls.Add(this.pnlHeader);
            this.pnlTabs.Controls.Add(this.pnlBar);
            this.pnlTabs.Controls.Add(this.pnlPart);
            this.pnlTabs.Controls.Add(this.tsPrincipal);
            this.pnlTabs.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlTabs.Location = new global::System.Drawing.Point(12, 38);
            this.pnlTabs.Name = z.aey(5186);
            this.pnlTabs.Size = new global::System.Drawing.Size(614, 233);
            this.pnlTabs.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlTabs.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTabs.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlTabs.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTabs.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTabs.Style.GradientAngle = 90;
            this.pnlTabs.TabIndex = 12;
            // 
            // pnlColumns
            // 
            this.pnlColumns.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlColumns.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlColumns.Controls.Add(this.grpColumns);
            this.pnlColumns.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlColumns.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlColumns.Location = new global::System.Drawing.Point(0, 22);
            this.pnlColumns.Name = z.aey(5556);
            this.pnlColumns.Size = new global::System.Drawing.Size(614, 211);
            this.pnlColumns.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlColumns.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlColumns.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlColumns.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlColumns.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlColumns.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlColumns.Style.GradientAngle = 90;
            this.pnlColumns.TabIndex = 20;
            // 
            // grpColumns
            // 
            this.grpColumns.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.grpColumns.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpColumns.Controls.Add(this.iiMaterial);
            this.grpColumns.Controls.Add(this.lbMaterial);
            this.grpColumns.Controls.Add(this.iiNesting);
            this.grpColumns.Controls.Add(this.lbNesting);
            this.grpColumns.Controls.Add(this.iiType);
            this.grpColumns.Controls.Add(this.lblType);
            this.grpColumns.Controls.Add(this.iiDrillingTime);
            this.grpColumns.Controls.Add(this.lblDrillingTime);
            this.grpColumns.Controls.Add(this.iiCuttingTime);
            this.grpColumns.Controls.Add(this.lblCuttingTime);
            this.grpColumns.Controls.Add(this.iiLength);
            this.grpColumns.Controls.Add(this.lblLength);
            this.grpColumns.Controls.Add(this.iiProfile);
            this.grpColumns.Controls.Add(this.lblProfile);
            this.grpColumns.Controls.Add(this.iiMef);
            this.grpColumns.Controls.Add(this.lblMef);
            this.grpColumns.Controls.Add(this.iiFinishedTime);
            this.grpColumns.Controls.Add(this.lblFinishedTime);
            this.grpColumns.Controls.Add(this.iiTotalTime);
            this.grpColumns.Controls.Add(this.lblTotalTime);
            this.grpColumns.Controls.Add(this.iiOperator);
            this.grpColumns.Controls.Add(this.lblOperator);
            this.grpColumns.Controls.Add(this.iiWidth);
            this.grpColumns.Controls.Add(this.lblWidth);
            this.grpColumns.Controls.Add(this.lblFinishedDate);
            this.grpColumns.Controls.Add(this.lblStartTime);
            this.grpColumns.Controls.Add(this.iiWorkstation);
            this.grpColumns.Controls.Add(this.lblStartDate);
            this.grpColumns.Controls.Add(this.iiStartDate);
            this.grpColumns.Controls.Add(this.lblWorkstation);
            this.grpColumns.Controls.Add(this.iiStartTime);
            this.grpColumns.Controls.Add(this.iiFinishedDate);
            this.grpColumns.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.grpColumns.Location = new global::System.Drawing.Point(15, 16);
            this.grpColumns.Name = z.aey(5106);
            this.grpColumns.Size = new global::System.Drawing.Size(583, 180);
            this.grpColumns.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpColumns.Style.BackColorGradientAngle = 90;
            this.grpColumns.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpColumns.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpColumns.Style.BorderBottomWidth = 1;
            this.grpColumns.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpColumns.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpColumns.Style.BorderLeftWidth = 1;
            this.grpColumns.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpColumns.Style.BorderRightWidth = 1;
            this.grpColumns.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpColumns.Style.BorderTopWidth = 1;
            this.grpColumns.Style.CornerDiameter = 4;
            this.grpColumns.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.grpColumns.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpColumns.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpColumns.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpColumns.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.grpColumns.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.grpColumns.TabIndex = 4;
            // 
            // iiMaterial
            // 
            this.iiMaterial.BackgroundStyle.Class = z.aey(24584);
            this.iiMaterial.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiMaterial.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiMaterial.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(5090), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiMaterial.Location = new global::System.Drawing.Point(324, 61);
            this.iiMaterial.MinValue = -1;
            this.iiMaterial.Name = z.aey(5082);
            this.iiMaterial.ShowUpDown = true;
            this.iiMaterial.Size = new global::System.Drawing.Size(56, 20);
            this.iiMaterial.TabIndex = 17;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ExportOptions);
            // 
            // lbMaterial
            // 
            this.lbMaterial.BackColor = global::System.Drawing.Color.Transparent;
            this.lbMaterial.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lbMaterial.Location = new global::System.Drawing.Point(199, 61);
            this.lbMaterial.Name = z.aey(26275);
            this.lbMaterial.Size = new global::System.Drawing.Size(107, 18);
            this.lbMaterial.TabIndex = 30;
            this.lbMaterial.Text = z.aey(26262);
            // 
            // iiNesting
            // 
            this.iiNesting.BackgroundStyle.Class = z.aey(24584);
            this.iiNesting.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiNesting.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiNesting.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(26257), true));
            this.iiNesting.Location = new global::System.Drawing.Point(512, 88);
            this.iiNesting.MinValue = -1;
            this.iiNesting.Name = z.aey(26354);
            this.iiNesting.ShowUpDown = true;
            this.iiNesting.Size = new global::System.Drawing.Size(56, 20);
            this.iiNesting.TabIndex = 31;
            // 
            // lbNesting
            // 
            this.lbNesting.BackColor = global::System.Drawing.Color.Transparent;
            this.lbNesting.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lbNesting.Location = new global::System.Drawing.Point(401, 88);
            this.lbNesting.Name = z.aey(26337);
            this.lbNesting.Size = new global::System.Drawing.Size(100, 18);
            this.lbNesting.TabIndex = 28;
            this.lbNesting.Text = z.aey(26335);
            // 
            // iiType
            // 
            this.iiType.BackgroundStyle.Class = z.aey(24584);
            this.iiType.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiType.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiType.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(26305), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiType.Location = new global::System.Drawing.Point(112, 10);
            this.iiType.MinValue = -1;
            this.iiType.Name = z.aey(26511);
            this.iiType.ShowUpDown = true;
            this.iiType.Size = new global::System.Drawing.Size(56, 20);
            this.iiType.TabIndex = 1;
            // 
            // lblType
            // 
            this.lblType.BackColor = global::System.Drawing.Color.Transparent;
            this.lblType.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblType.Location = new global::System.Drawing.Point(5, 10);
            this.lblType.Name = z.aey(26614);
            this.lblType.Size = new global::System.Drawing.Size(100, 18);
            this.lblType.TabIndex = 0;
            this.lblType.Text = z.aey(26622);
            // 
            // iiDrillingTime
            // 
            this.iiDrillingTime.BackgroundStyle.Class = z.aey(24584);
            this.iiDrillingTime.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiDrillingTime.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiDrillingTime.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(26579), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiDrillingTime.Location = new global::System.Drawing.Point(512, 62);
            this.iiDrillingTime.MinValue = -1;
            this.iiDrillingTime.Name = z.aey(27437);
            this.iiDrillingTime.ShowUpDown = true;
            this.iiDrillingTime.Size = new global::System.Drawing.Size(56, 20);
            this.iiDrillingTime.TabIndex = 29;
            // 
            // lblDrillingTime
            // 
            this.lblDrillingTime.BackColor = global::System.Drawing.Color.Transparent;
            this.lblDrillingTime.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblDrillingTime.Location = new global::System.Drawing.Point(401, 62);
            this.lblDrillingTime.Name = z.aey(25846);
            this.lblDrillingTime.Size = new global::System.Drawing.Size(100, 18);
            this.lblDrillingTime.TabIndex = 26;
            this.lblDrillingTime.Text = z.aey(25832);
            // 
            // iiCuttingTime
            // 
            this.iiCuttingTime.BackgroundStyle.Class = z.aey(24584);
            this.iiCuttingTime.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiCuttingTime.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiCuttingTime.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(25818), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiCuttingTime.Location = new global::System.Drawing.Point(512, 36);
            this.iiCuttingTime.MinValue = -1;
            this.iiCuttingTime.Name = z.aey(25653);
            this.iiCuttingTime.ShowUpDown = true;
            this.iiCuttingTime.Size = new global::System.Drawing.Size(56, 20);
            this.iiCuttingTime.TabIndex = 27;
            // 
            // lblCuttingTime
            // 
            this.lblCuttingTime.BackColor = global::System.Drawing.Color.Transparent;
            this.lblCuttingTime.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblCuttingTime.Location = new global::System.Drawing.Point(401, 36);
            this.lblCuttingTime.Name = z.aey(25629);
            this.lblCuttingTime.Size = new global::System.Drawing.Size(90, 18);
            this.lblCuttingTime.TabIndex = 24;
            this.lblCuttingTime.Text = z.aey(26040);
            // 
            // iiLength
            // 
            this.iiLength.BackgroundStyle.Class = z.aey(24584);
            this.iiLength.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiLength.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiLength.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(25911), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiLength.Location = new global::System.Drawing.Point(324, 88);
            this.iiLength.MinValue = -1;
            this.iiLength.Name = z.aey(25898);
            this.iiLength.ShowUpDown = true;
            this.iiLength.Size = new global::System.Drawing.Size(56, 20);
            this.iiLength.TabIndex = 19;
            // 
            // lblLength
            // 
            this.lblLength.BackColor = global::System.Drawing.Color.Transparent;
            this.lblLength.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new global::System.Drawing.Point(199, 88);
            this.lblLength.Name = z.aey(25865);
            this.lblLength.Size = new global::System.Drawing.Size(90, 18);
            this.lblLength.TabIndex = 16;
            this.lblLength.Text = z.aey(25949);
            // 
            // iiProfile
            // 
            this.iiProfile.BackgroundStyle.Class = z.aey(24584);
            this.iiProfile.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiProfile.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiProfile.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(25922), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiProfile.Location = new global::System.Drawing.Point(324, 36);
            this.iiProfile.MinValue = -1;
            this.iiProfile.Name = z.aey(26301);
            this.iiProfile.ShowUpDown = true;
            this.iiProfile.Size = new global::System.Drawing.Size(56, 20);
            this.iiProfile.TabIndex = 15;
            // 
            // lblProfile
            // 
            this.lblProfile.BackColor = global::System.Drawing.Color.Transparent;
            this.lblProfile.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblProfile.Location = new global::System.Drawing.Point(199, 36);
            this.lblProfile.Name = z.aey(4210);
            this.lblProfile.Size = new global::System.Drawing.Size(90, 18);
            this.lblProfile.TabIndex = 14;
            this.lblProfile.Text = z.aey(4217);
            // 
            // iiMef
            // 
            this.iiMef.BackgroundStyle.Class = z.aey(24584);
            this.iiMef.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiMef.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiMef.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(4192), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiMef.Location = new global::System.Drawing.Point(324, 10);
            this.iiMef.MinValue = -1;
            this.iiMef.Name = z.aey(4160);
            this.iiMef.ShowUpDown = true;
            this.iiMef.Size = new global::System.Drawing.Size(56, 20);
            this.iiMef.TabIndex = 13;
            // 
            // lblMef
            // 
            this.lblMef.BackColor = global::System.Drawing.Color.Transparent;
            this.lblMef.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblMef.Location = new global::System.Drawing.Point(199, 10);
            this.lblMef.Name = z.aey(4169);
            this.lblMef.Size = new global::System.Drawing.Size(100, 18);
            this.lblMef.TabIndex = 12;
            this.lblMef.Text = z.aey(4487);
            // 
            // iiFinishedTime
            // 
            this.iiFinishedTime.BackgroundStyle.Class = z.aey(24584);
            this.iiFinishedTime.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiFinishedTime.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiFinishedTime.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(4600), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiFinishedTime.Location = new global::System.Drawing.Point(112, 138);
            this.iiFinishedTime.MinValue = -1;
            this.iiFinishedTime.Name = z.aey(4560);
            this.iiFinishedTime.ShowUpDown = true;
            this.iiFinishedTime.Size = new global::System.Drawing.Size(56, 20);
            this.iiFinishedTime.TabIndex = 11;
            // 
            // lblFinishedTime
            // 
            this.lblFinishedTime.BackColor = global::System.Drawing.Color.Transparent;
            this.lblFinishedTime.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblFinishedTime.Location = new global::System.Drawing.Point(5, 140);
            this.lblFinishedTime.Name = z.aey(4547);
            this.lblFinishedTime.Size = new global::System.Drawing.Size(100, 18);
            this.lblFinishedTime.TabIndex = 10;
            this.lblFinishedTime.Text = z.aey(4403);
            // 
            // iiTotalTime
            // 
            this.iiTotalTime.BackgroundStyle.Class = z.aey(24584);
            this.iiTotalTime.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiTotalTime.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiTotalTime.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(4409), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiTotalTime.Location = new global::System.Drawing.Point(512, 8);
            this.iiTotalTime.MinValue = -1;
            this.iiTotalTime.Name = z.aey(4370);
            this.iiTotalTime.ShowUpDown = true;
            this.iiTotalTime.Size = new global::System.Drawing.Size(56, 20);
            this.iiTotalTime.TabIndex = 25;
            // 
            // lblTotalTime
            // 
            this.lblTotalTime.BackColor = global::System.Drawing.Color.Transparent;
            this.lblTotalTime.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblTotalTime.Location = new global::System.Drawing.Point(401, 10);
            this.lblTotalTime.Name = z.aey(4358);
            this.lblTotalTime.Size = new global::System.Drawing.Size(100, 18);
            this.lblTotalTime.TabIndex = 22;
            this.lblTotalTime.Text = z.aey(5257);
            // 
            // iiOperator
            // 
            this.iiOperator.BackgroundStyle.Class = z.aey(24584);
            this.iiOperator.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiOperator.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiOperator.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(5362), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiOperator.Location = new global::System.Drawing.Point(324, 140);
            this.iiOperator.MinValue = -1;
            this.iiOperator.Name = z.aey(5354);
            this.iiOperator.ShowUpDown = true;
            this.iiOperator.Size = new global::System.Drawing.Size(56, 20);
            this.iiOperator.TabIndex = 23;
            // 
            // lblOperator
            // 
            this.lblOperator.BackColor = global::System.Drawing.Color.Transparent;
            this.lblOperator.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblOperator.Location = new global::System.Drawing.Point(199, 140);
            this.lblOperator.Name = z.aey(5329);
            this.lblOperator.Size = new global::System.Drawing.Size(100, 18);
            this.lblOperator.TabIndex = 20;
            this.lblOperator.Text = z.aey(5317);
            // 
            // iiWidth
            // 
            this.iiWidth.BackgroundStyle.Class = z.aey(24584);
            this.iiWidth.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiWidth.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiWidth.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(5323), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiWidth.Location = new global::System.Drawing.Point(324, 114);
            this.iiWidth.MinValue = -1;
            this.iiWidth.Name = z.aey(5156);
            this.iiWidth.ShowUpDown = true;
            this.iiWidth.Size = new global::System.Drawing.Size(56, 20);
            this.iiWidth.TabIndex = 21;
            // 
            // lblWidth
            // 
            this.lblWidth.BackColor = global::System.Drawing.Color.Transparent;
            this.lblWidth.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new global::System.Drawing.Point(199, 114);
            this.lblWidth.Name = z.aey(5164);
            this.lblWidth.Size = new global::System.Drawing.Size(90, 18);
            this.lblWidth.TabIndex = 18;
            this.lblWidth.Text = z.aey(5141);
            // 
            // lblFinishedDate
            // 
            this.lblFinishedDate.BackColor = global::System.Drawing.Color.Transparent;
            this.lblFinishedDate.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblFinishedDate.Location = new global::System.Drawing.Point(5, 114);
            this.lblFinishedDate.Name = z.aey(5149);
            this.lblFinishedDate.Size = new global::System.Drawing.Size(100, 18);
            this.lblFinishedDate.TabIndex = 8;
            this.lblFinishedDate.Text = z.aey(5133);
            // 
            // lblStartTime
            // 
            this.lblStartTime.BackColor = global::System.Drawing.Color.Transparent;
            this.lblStartTime.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblStartTime.Location = new global::System.Drawing.Point(5, 88);
            this.lblStartTime.Name = z.aey(5234);
            this.lblStartTime.Size = new global::System.Drawing.Size(100, 18);
            this.lblStartTime.TabIndex = 6;
            this.lblStartTime.Text = z.aey(5223);
            // 
            // iiWorkstation
            // 
            this.iiWorkstation.BackgroundStyle.Class = z.aey(24584);
            this.iiWorkstation.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiWorkstation.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiWorkstation.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(5227), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiWorkstation.Location = new global::System.Drawing.Point(112, 36);
            this.iiWorkstation.MinValue = -1;
            this.iiWorkstation.Name = z.aey(4643);
            this.iiWorkstation.ShowUpDown = true;
            this.iiWorkstation.Size = new global::System.Drawing.Size(56, 20);
            this.iiWorkstation.TabIndex = 3;
            // 
            // lblStartDate
            // 
            this.lblStartDate.BackColor = global::System.Drawing.Color.Transparent;
            this.lblStartDate.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblStartDate.Location = new global::System.Drawing.Point(5, 62);
            this.lblStartDate.Name = z.aey(4629);
            this.lblStartDate.Size = new global::System.Drawing.Size(100, 18);
            this.lblStartDate.TabIndex = 4;
            this.lblStartDate.Text = z.aey(4614);
            // 
            // iiStartDate
            // 
            this.iiStartDate.BackgroundStyle.Class = z.aey(24584);
            this.iiStartDate.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiStartDate.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiStartDate.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(4621), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiStartDate.Location = new global::System.Drawing.Point(112, 60);
            this.iiStartDate.MinValue = -1;
            this.iiStartDate.Name = z.aey(4710);
            this.iiStartDate.ShowUpDown = true;
            this.iiStartDate.Size = new global::System.Drawing.Size(56, 20);
            this.iiStartDate.TabIndex = 5;
            // 
            // lblWorkstation
            // 
            this.lblWorkstation.BackColor = global::System.Drawing.Color.Transparent;
            this.lblWorkstation.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblWorkstation.Location = new global::System.Drawing.Point(5, 36);
            this.lblWorkstation.Name = z.aey(4714);
            this.lblWorkstation.Size = new global::System.Drawing.Size(100, 18);
            this.lblWorkstation.TabIndex = 2;
            this.lblWorkstation.Text = z.aey(4701);
            // 
            // iiStartTime
            // 
            this.iiStartTime.BackgroundStyle.Class = z.aey(24584);
            this.iiStartTime.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiStartTime.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiStartTime.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(4682), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiStartTime.Location = new global::System.Drawing.Point(112, 86);
            this.iiStartTime.MinValue = -1;
            this.iiStartTime.Name = z.aey(5031);
            this.iiStartTime.ShowUpDown = true;
            this.iiStartTime.Size = new global::System.Drawing.Size(56, 20);
            this.iiStartTime.TabIndex = 7;
            // 
            // iiFinishedDate
            // 
            this.iiFinishedDate.BackgroundStyle.Class = z.aey(24584);
            this.iiFinishedDate.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiFinishedDate.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiFinishedDate.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(5035), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiFinishedDate.Location = new global::System.Drawing.Point(112, 112);
            this.iiFinishedDate.MinValue = -1;
            this.iiFinishedDate.Name = z.aey(4995);
            this.iiFinishedDate.ShowUpDown = true;
            this.iiFinishedDate.Size = new global::System.Drawing.Size(56, 20);
            this.iiFinishedDate.TabIndex = 9;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.grpPanelFormat);
            this.pnlGeneral.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new global::System.Drawing.Point(0, 22);
            this.pnlGeneral.Name = z.aey(5465);
            this.pnlGeneral.Size = new global::System.Drawing.Size(614, 211);
            this.pnlGeneral.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlGeneral.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 16;
            // 
            // grpPanelFormat
            // 
            this.grpPanelFormat.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.grpPanelFormat.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpPanelFormat.Controls.Add(this.rbpEncoding);
            this.grpPanelFormat.Controls.Add(this.btnEditLastId);
            this.grpPanelFormat.Controls.Add(this.cbFormat);
            this.grpPanelFormat.Controls.Add(this.iiLastId);
            this.grpPanelFormat.Controls.Add(this.lblFormat);
            this.grpPanelFormat.Controls.Add(this.lblLastId);
            this.grpPanelFormat.Controls.Add(this.tbCSVSeparator);
            this.grpPanelFormat.Controls.Add(this.lblCSVSeparator);
            this.grpPanelFormat.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.grpPanelFormat.Location = new global::System.Drawing.Point(15, 16);
            this.grpPanelFormat.Name = z.aey(5452);
            this.grpPanelFormat.Size = new global::System.Drawing.Size(455, 134);
            this.grpPanelFormat.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPanelFormat.Style.BackColorGradientAngle = 90;
            this.grpPanelFormat.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPanelFormat.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderBottomWidth = 1;
            this.grpPanelFormat.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPanelFormat.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderLeftWidth = 1;
            this.grpPanelFormat.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderRightWidth = 1;
            this.grpPanelFormat.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderTopWidth = 1;
            this.grpPanelFormat.Style.CornerDiameter = 4;
            this.grpPanelFormat.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelFormat.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPanelFormat.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPanelFormat.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPanelFormat.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelFormat.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelFormat.TabIndex = 3;
            // 
            // rbpEncoding
            // 
            this.rbpEncoding.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.rbpEncoding.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbpEncoding.Controls.Add(this.rbUTF8NoBom);
            this.rbpEncoding.Controls.Add(this.rbUTF_Eight);
            this.rbpEncoding.Controls.Add(this.rbUnicode);
            this.rbpEncoding.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.rbpEncoding.Location = new global::System.Drawing.Point(5, 70);
            this.rbpEncoding.Name = z.aey(5823);
            this.rbpEncoding.Size = new global::System.Drawing.Size(434, 51);
            this.rbpEncoding.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rbpEncoding.Style.BackColorGradientAngle = 90;
            this.rbpEncoding.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rbpEncoding.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpEncoding.Style.BorderBottomWidth = 1;
            this.rbpEncoding.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbpEncoding.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpEncoding.Style.BorderLeftWidth = 1;
            this.rbpEncoding.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpEncoding.Style.BorderRightWidth = 1;
            this.rbpEncoding.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpEncoding.Style.BorderTopWidth = 1;
            this.rbpEncoding.Style.CornerDiameter = 4;
            this.rbpEncoding.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbpEncoding.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.rbpEncoding.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rbpEncoding.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.rbpEncoding.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.rbpEncoding.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.rbpEncoding.TabIndex = 4;
            this.rbpEncoding.Text = z.aey(27874);
            this.rbpEncoding.Value = 0;
            this.rbpEncoding.ValueObject = 0;
            // 
            // rbUTF8NoBom
            // 
            this.rbUTF8NoBom.BackColor = global::System.Drawing.Color.Transparent;
            this.rbUTF8NoBom.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.rbUTF8NoBom.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbUTF8NoBom.CheckValue = "";
            this.rbUTF8NoBom.CheckValueChecked = "";
            this.rbUTF8NoBom.CheckValueUnchecked = "";
            this.rbUTF8NoBom.Location = new global::System.Drawing.Point(226, 4);
            this.rbUTF8NoBom.Name = z.aey(5057);
            this.rbUTF8NoBom.Size = new global::System.Drawing.Size(122, 23);
            this.rbUTF8NoBom.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbUTF8NoBom.TabIndex = 2;
            this.rbUTF8NoBom.TabStop = false;
            this.rbUTF8NoBom.Text = z.aey(4917);
            // 
            // rbUTF_Eight
            // 
            this.rbUTF_Eight.BackColor = global::System.Drawing.Color.Transparent;
            this.rbUTF_Eight.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.rbUTF_Eight.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbUTF_Eight.CheckValue = "";
            this.rbUTF_Eight.CheckValueChecked = "";
            this.rbUTF_Eight.CheckValueUnchecked = "";
            this.rbUTF_Eight.Location = new global::System.Drawing.Point(122, 4);
            this.rbUTF_Eight.Name = z.aey(4898);
            this.rbUTF_Eight.Size = new global::System.Drawing.Size(80, 23);
            this.rbUTF_Eight.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbUTF_Eight.TabIndex = 1;
            this.rbUTF_Eight.TabStop = false;
            this.rbUTF_Eight.Text = z.aey(4886);
            // 
            // rbUnicode
            // 
            this.rbUnicode.BackColor = global::System.Drawing.Color.Transparent;
            this.rbUnicode.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.rbUnicode.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbUnicode.Checked = true;
            this.rbUnicode.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.rbUnicode.CheckValue = "";
            this.rbUnicode.CheckValueChecked = "";
            this.rbUnicode.CheckValueUnchecked = "";
            this.rbUnicode.Location = new global::System.Drawing.Point(18, 3);
            this.rbUnicode.Name = z.aey(27407);
            this.rbUnicode.Size = new global::System.Drawing.Size(65, 23);
            this.rbUnicode.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbUnicode.TabIndex = 0;
            this.rbUnicode.Text = z.aey(27509);
            // 
            // btnEditLastId
            // 
            this.btnEditLastId.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEditLastId.AutoCheckOnClick = true;
            this.btnEditLastId.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnEditLastId.Location = new global::System.Drawing.Point(288, 43);
            this.btnEditLastId.Name = z.aey(27826);
            this.btnEditLastId.Size = new global::System.Drawing.Size(101, 22);
            this.btnEditLastId.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnEditLastId.TabIndex = 3;
            this.btnEditLastId.Text = z.aey(27812);
            // 
            // cbFormat
            // 
            this.cbFormat.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFormat.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormat.FormattingEnabled = true;
            this.cbFormat.ItemHeight = 14;
            this.cbFormat.Location = new global::System.Drawing.Point(119, 15);
            this.cbFormat.Name = z.aey(27821);
            this.cbFormat.Size = new global::System.Drawing.Size(130, 20);
            this.cbFormat.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFormat.TabIndex = 0;
            // 
            // iiLastId
            // 
            this.iiLastId.BackgroundStyle.Class = z.aey(24584);
            this.iiLastId.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiLastId.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiLastId.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(27794), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiLastId.Enabled = false;
            this.iiLastId.Location = new global::System.Drawing.Point(119, 44);
            this.iiLastId.MinValue = 0;
            this.iiLastId.Name = z.aey(27786);
            this.iiLastId.ShowUpDown = true;
            this.iiLastId.Size = new global::System.Drawing.Size(130, 20);
            this.iiLastId.TabIndex = 2;
            // 
            // lblFormat
            // 
            this.lblFormat.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblFormat.Location = new global::System.Drawing.Point(5, 14);
            this.lblFormat.Name = z.aey(27891);
            this.lblFormat.Size = new global::System.Drawing.Size(100, 23);
            this.lblFormat.TabIndex = 0;
            this.lblFormat.Text = z.aey(27874);
            // 
            // lblLastId
            // 
            this.lblLastId.BackColor = global::System.Drawing.Color.Transparent;
            this.lblLastId.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblLastId.Location = new global::System.Drawing.Point(5, 43);
            this.lblLastId.Name = z.aey(28419);
            this.lblLastId.Size = new global::System.Drawing.Size(100, 18);
            this.lblLastId.TabIndex = 0;
            this.lblLastId.Text = z.aey(28528);
            // 
            // tbCSVSeparator
            // 
            this.tbCSVSeparator.Border.Class = z.aey(28806);
            this.tbCSVSeparator.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.tbCSVSeparator.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(28808), this.bsOptions, z.aey(28917), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCSVSeparator.Enabled = false;
            this.tbCSVSeparator.Location = new global::System.Drawing.Point(405, 15);
            this.tbCSVSeparator.MaxLength = 1;
            this.tbCSVSeparator.Name = z.aey(5422);
            this.tbCSVSeparator.Size = new global::System.Drawing.Size(25, 20);
            this.tbCSVSeparator.TabIndex = 1;
            this.tbCSVSeparator.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCSVSeparator
            // 
            this.lblCSVSeparator.BackColor = global::System.Drawing.Color.Transparent;
            this.lblCSVSeparator.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblCSVSeparator.Location = new global::System.Drawing.Point(299, 16);
            this.lblCSVSeparator.Name = z.aey(5393);
            this.lblCSVSeparator.Size = new global::System.Drawing.Size(90, 18);
            this.lblCSVSeparator.TabIndex = 1;
            this.lblCSVSeparator.Text = z.aey(5377);
            // 
            // pnlHeader
            // 
            this.pnlHeader.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlHeader.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlHeader.Controls.Add(this.grpOptions);
            this.pnlHeader.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlHeader.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlHeader.Location = new global::System.Drawing.Point(0, 22);
            this.pnlHeader.Name = z.aey(5492);
            this.pnlHeader.Size = new global::System.Drawing.Size(614, 211);
            this.pnlHeader.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlHeader.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlHeader.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlHeader.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlHeader.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlHeader.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlHeader.Style.GradientAngle = 90;
            this.pnlHeader.TabIndex = 16;
            // 
            // grpOptions
            // 
            this.grpOptions.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.grpOptions.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpOptions.Controls.Add(this.chkExportHeader);
            this.grpOptions.Controls.Add(this.lblPartKey);
            this.grpOptions.Controls.Add(this.tbPartKey);
            this.grpOptions.Controls.Add(this.lblBarKey);
            this.grpOptions.Controls.Add(this.tbBarKey);
            this.grpOptions.Controls.Add(this.chkExportParts);
            this.grpOptions.Controls.Add(this.chkExportBars);
            this.grpOptions.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.grpOptions.Location = new global::System.Drawing.Point(15, 16);
            this.grpOptions.Name = z.aey(5498);
            this.grpOptions.Size = new global::System.Drawing.Size(539, 100);
            this.grpOptions.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpOptions.Style.BackColorGradientAngle = 90;
            this.grpOptions.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpOptions.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderBottomWidth = 1;
            this.grpOptions.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpOptions.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderLeftWidth = 1;
            this.grpOptions.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderRightWidth = 1;
            this.grpOptions.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderTopWidth = 1;
            this.grpOptions.Style.CornerDiameter = 4;
            this.grpOptions.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.grpOptions.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpOptions.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpOptions.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpOptions.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.grpOptions.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.grpOptions.TabIndex = 8;
            // 
            // chkExportHeader
            // 
            this.chkExportHeader.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.chkExportHeader.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(1194), this.bsOptions, z.aey(1273), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkExportHeader.Location = new global::System.Drawing.Point(5, 12);
            this.chkExportHeader.Name = z.aey(1238);
            this.chkExportHeader.Size = new global::System.Drawing.Size(162, 18);
            this.chkExportHeader.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkExportHeader.TabIndex = 0;
            this.chkExportHeader.Text = z.aey(1221);
            // 
            // lblPartKey
            // 
            this.lblPartKey.BackColor = global::System.Drawing.Color.Transparent;
            this.lblPartKey.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblPartKey.Location = new global::System.Drawing.Point(199, 60);
            this.lblPartKey.Name = z.aey(1950);
            this.lblPartKey.Size = new global::System.Drawing.Size(70, 18);
            this.lblPartKey.TabIndex = 5;
            this.lblPartKey.Text = z.aey(1934);
            // 
            // tbPartKey
            // 
            this.tbPartKey.Border.Class = z.aey(28806);
            this.tbPartKey.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.tbPartKey.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(28808), this.bsOptions, z.aey(2341), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPartKey.Location = new global::System.Drawing.Point(292, 59);
            this.tbPartKey.Name = z.aey(2773);
            this.tbPartKey.Size = new global::System.Drawing.Size(199, 20);
            this.tbPartKey.TabIndex = 6;
            // 
            // lblBarKey
            // 
            this.lblBarKey.BackColor = global::System.Drawing.Color.Transparent;
            this.lblBarKey.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblBarKey.Location = new global::System.Drawing.Point(199, 36);
            this.lblBarKey.Name = z.aey(2779);
            this.lblBarKey.Size = new global::System.Drawing.Size(70, 18);
            this.lblBarKey.TabIndex = 2;
            this.lblBarKey.Text = z.aey(1934);
            // 
            // tbBarKey
            // 
            this.tbBarKey.Border.Class = z.aey(28806);
            this.tbBarKey.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.tbBarKey.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(28808), this.bsOptions, z.aey(2877), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbBarKey.Location = new global::System.Drawing.Point(292, 35);
            this.tbBarKey.Name = z.aey(2852);
            this.tbBarKey.Size = new global::System.Drawing.Size(199, 20);
            this.tbBarKey.TabIndex = 3;
            // 
            // chkExportParts
            // 
            this.chkExportParts.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.chkExportParts.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(1194), this.bsOptions, z.aey(4152), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkExportParts.Location = new global::System.Drawing.Point(5, 60);
            this.chkExportParts.Name = z.aey(4113);
            this.chkExportParts.Size = new global::System.Drawing.Size(162, 18);
            this.chkExportParts.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkExportParts.TabIndex = 4;
            this.chkExportParts.Text = z.aey(4096);
            // 
            // chkExportBars
            // 
            this.chkExportBars.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.chkExportBars.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(1194), this.bsOptions, z.aey(4363), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkExportBars.Location = new global::System.Drawing.Point(5, 36);
            this.chkExportBars.Name = z.aey(4478);
            this.chkExportBars.Size = new global::System.Drawing.Size(162, 18);
            this.chkExportBars.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkExportBars.TabIndex = 1;
            this.chkExportBars.Text = z.aey(4448);
            // 
            // pnlBar
            // 
            this.pnlBar.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlBar.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBar.Controls.Add(this.groupPanel1);
            this.pnlBar.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlBar.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlBar.Location = new global::System.Drawing.Point(0, 22);
            this.pnlBar.Name = z.aey(4434);
            this.pnlBar.Padding = new global::System.Windows.Forms.Padding(20);
            this.pnlBar.Size = new global::System.Drawing.Size(614, 211);
            this.pnlBar.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlBar.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBar.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlBar.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBar.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBar.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBar.Style.GradientAngle = 90;
            this.pnlBar.TabIndex = 0;
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.lbTotalWeight);
            this.groupPanel1.Controls.Add(this.iiTotalWeight);
            this.groupPanel1.Controls.Add(this.lnTotalPartQty);
            this.groupPanel1.Controls.Add(this.iiTotalPartQty);
            this.groupPanel1.Controls.Add(this.lblAlarm);
            this.groupPanel1.Controls.Add(this.lblLocation);
            this.groupPanel1.Controls.Add(this.lblBundleNum);
            this.groupPanel1.Controls.Add(this.lblCast);
            this.groupPanel1.Controls.Add(this.iiRemnant);
            this.groupPanel1.Controls.Add(this.iiLocation);
            this.groupPanel1.Controls.Add(this.iiPlannedCasting);
            this.groupPanel1.Controls.Add(this.iiCast);
            this.groupPanel1.Controls.Add(this.lblRemnant);
            this.groupPanel1.Controls.Add(this.iiAlarm);
            this.groupPanel1.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.groupPanel1.Location = new global::System.Drawing.Point(15, 16);
            this.groupPanel1.Name = z.aey(4445);
            this.groupPanel1.Size = new global::System.Drawing.Size(576, 172);
            this.groupPanel1.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 6;
            // 
            // lbTotalWeight
            // 
            this.lbTotalWeight.BackColor = global::System.Drawing.Color.Transparent;
            this.lbTotalWeight.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lbTotalWeight.Location = new global::System.Drawing.Point(5, 120);
            this.lbTotalWeight.Name = z.aey(4881);
            this.lbTotalWeight.Size = new global::System.Drawing.Size(90, 18);
            this.lbTotalWeight.TabIndex = 8;
            this.lbTotalWeight.Text = z.aey(4867);
            // 
            // iiTotalWeight
            // 
            this.iiTotalWeight.BackgroundStyle.Class = z.aey(24584);
            this.iiTotalWeight.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiTotalWeight.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiTotalWeight.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(4983), true));
            this.iiTotalWeight.Location = new global::System.Drawing.Point(133, 120);
            this.iiTotalWeight.MinValue = -1;
            this.iiTotalWeight.Name = z.aey(4970);
            this.iiTotalWeight.ShowUpDown = true;
            this.iiTotalWeight.Size = new global::System.Drawing.Size(56, 20);
            this.iiTotalWeight.TabIndex = 9;
            // 
            // lnTotalPartQty
            // 
            this.lnTotalPartQty.BackColor = global::System.Drawing.Color.Transparent;
            this.lnTotalPartQty.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lnTotalPartQty.Location = new global::System.Drawing.Point(5, 94);
            this.lnTotalPartQty.Name = z.aey(4956);
            this.lnTotalPartQty.Size = new global::System.Drawing.Size(122, 18);
            this.lnTotalPartQty.TabIndex = 6;
            this.lnTotalPartQty.Text = z.aey(4943);
            // 
            // iiTotalPartQty
            // 
            this.iiTotalPartQty.BackgroundStyle.Class = z.aey(24584);
            this.iiTotalPartQty.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiTotalPartQty.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiTotalPartQty.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(5308), true));
            this.iiTotalPartQty.Location = new global::System.Drawing.Point(133, 94);
            this.iiTotalPartQty.MinValue = -1;
            this.iiTotalPartQty.Name = z.aey(5268);
            this.iiTotalPartQty.ShowUpDown = true;
            this.iiTotalPartQty.Size = new global::System.Drawing.Size(56, 20);
            this.iiTotalPartQty.TabIndex = 7;
            // 
            // lblAlarm
            // 
            this.lblAlarm.BackColor = global::System.Drawing.Color.Transparent;
            this.lblAlarm.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblAlarm.Location = new global::System.Drawing.Point(5, 15);
            this.lblAlarm.Name = z.aey(5255);
            this.lblAlarm.Size = new global::System.Drawing.Size(100, 18);
            this.lblAlarm.TabIndex = 0;
            this.lblAlarm.Text = z.aey(5260);
            // 
            // lblCast
            // 
            this.lblCast.BackColor = global::System.Drawing.Color.Transparent;
            this.lblCast.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblCast.Location = new global::System.Drawing.Point(5, 68);
            this.lblCast.Name = z.aey(30394);
            this.lblCast.Size = new global::System.Drawing.Size(90, 18);
            this.lblCast.TabIndex = 4;
            this.lblCast.Text = z.aey(32332);
            // 
            // iiRemnant
            // 
            this.iiRemnant.BackgroundStyle.Class = z.aey(24584);
            this.iiRemnant.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiRemnant.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiRemnant.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(651), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiRemnant.Location = new global::System.Drawing.Point(133, 42);
            this.iiRemnant.MinValue = -1;
            this.iiRemnant.Name = z.aey(748);
            this.iiRemnant.ShowUpDown = true;
            this.iiRemnant.Size = new global::System.Drawing.Size(56, 20);
            this.iiRemnant.TabIndex = 3;
            // 
            // iiCast
            // 
            this.iiCast.BackgroundStyle.Class = z.aey(24584);
            this.iiCast.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiCast.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiCast.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(517), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiCast.Location = new global::System.Drawing.Point(133, 68);
            this.iiCast.MinValue = -1;
            this.iiCast.Name = z.aey(635);
            this.iiCast.ShowUpDown = true;
            this.iiCast.Size = new global::System.Drawing.Size(56, 20);
            this.iiCast.TabIndex = 5;
            // 
            // lblRemnant
            // 
            this.lblRemnant.BackColor = global::System.Drawing.Color.Transparent;
            this.lblRemnant.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblRemnant.Location = new global::System.Drawing.Point(5, 42);
            this.lblRemnant.Name = z.aey(610);
            this.lblRemnant.Size = new global::System.Drawing.Size(90, 18);
            this.lblRemnant.TabIndex = 2;
            this.lblRemnant.Text = z.aey(617);
            // 
            // iiAlarm
            // 
            this.iiAlarm.BackgroundStyle.Class = z.aey(24584);
            this.iiAlarm.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiAlarm.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiAlarm.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(595), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiAlarm.Location = new global::System.Drawing.Point(133, 15);
            this.iiAlarm.MinValue = -1;
            this.iiAlarm.Name = z.aey(584);
            this.iiAlarm.ShowUpDown = true;
            this.iiAlarm.Size = new global::System.Drawing.Size(56, 20);
            this.iiAlarm.TabIndex = 1;
            // 
            // pnlPart
            // 
            this.pnlPart.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlPart.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPart.Controls.Add(this.groupPanel2);
            this.pnlPart.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlPart.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlPart.Location = new global::System.Drawing.Point(0, 22);
            this.pnlPart.Name = z.aey(942);
            this.pnlPart.Size = new global::System.Drawing.Size(614, 211);
            this.pnlPart.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlPart.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPart.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPart.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPart.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPart.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPart.Style.GradientAngle = 90;
            this.pnlPart.TabIndex = 0;
            // 
            // groupPanel2
            // 
            this.groupPanel2.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel2.Controls.Add(this.grpPartSource);
            this.groupPanel2.Controls.Add(this.lbWeigth);
            this.groupPanel2.Controls.Add(this.iiComment);
            this.groupPanel2.Controls.Add(this.iiWeight);
            this.groupPanel2.Controls.Add(this.lblComment);
            this.groupPanel2.Controls.Add(this.lblContract);
            this.groupPanel2.Controls.Add(this.labelX2);
            this.groupPanel2.Controls.Add(this.iiPart);
            this.groupPanel2.Controls.Add(this.iiAssembly);
            this.groupPanel2.Controls.Add(this.lblProject);
            this.groupPanel2.Controls.Add(this.lblDrawing);
            this.groupPanel2.Controls.Add(this.lblPart);
            this.groupPanel2.Controls.Add(this.iiDrawing);
            this.groupPanel2.Controls.Add(this.iiContract);
            this.groupPanel2.Controls.Add(this.iiProject);
            this.groupPanel2.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.groupPanel2.Location = new global::System.Drawing.Point(15, 16);
            this.groupPanel2.Name = z.aey(5473);
            this.groupPanel2.Size = new global::System.Drawing.Size(437, 170);
            this.groupPanel2.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 47;
            // 
            // grpPartSource
            // 
            this.grpPartSource.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.grpPartSource.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpPartSource.Controls.Add(this.labelX3);
            this.grpPartSource.Controls.Add(this.iiPartSourcePart);
            this.grpPartSource.Controls.Add(this.iiPartSourceProject);
            this.grpPartSource.Controls.Add(this.lblPartSourcePart);
            this.grpPartSource.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.grpPartSource.Location = new global::System.Drawing.Point(192, 63);
            this.grpPartSource.Name = z.aey(5461);
            this.grpPartSource.Size = new global::System.Drawing.Size(229, 82);
            this.grpPartSource.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPartSource.Style.BackColorGradientAngle = 90;
            this.grpPartSource.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPartSource.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPartSource.Style.BorderBottomWidth = 1;
            this.grpPartSource.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPartSource.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPartSource.Style.BorderLeftWidth = 1;
            this.grpPartSource.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPartSource.Style.BorderRightWidth = 1;
            this.grpPartSource.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPartSource.Style.BorderTopWidth = 1;
            this.grpPartSource.Style.CornerDiameter = 4;
            this.grpPartSource.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPartSource.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPartSource.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPartSource.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPartSource.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.grpPartSource.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.grpPartSource.TabIndex = 7;
            this.grpPartSource.Text = z.aey(24735);
            // 
            // labelX3
            // 
            this.labelX3.BackColor = global::System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new global::System.Drawing.Point(20, 3);
            this.labelX3.Name = z.aey(24790);
            this.labelX3.Size = new global::System.Drawing.Size(90, 18);
            this.labelX3.TabIndex = 52;
            this.labelX3.Text = z.aey(24798);
            // 
            // iiPartSourcePart
            // 
            this.iiPartSourcePart.BackgroundStyle.Class = z.aey(24584);
            this.iiPartSourcePart.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiPartSourcePart.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiPartSourcePart.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(25462), true));
            this.iiPartSourcePart.Location = new global::System.Drawing.Point(132, 29);
            this.iiPartSourcePart.MinValue = -1;
            this.iiPartSourcePart.Name = z.aey(25452);
            this.iiPartSourcePart.ShowUpDown = true;
            this.iiPartSourcePart.Size = new global::System.Drawing.Size(56, 20);
            this.iiPartSourcePart.TabIndex = 1;
            // 
            // iiPartSourceProject
            // 
            this.iiPartSourceProject.BackgroundStyle.Class = z.aey(24584);
            this.iiPartSourceProject.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiPartSourceProject.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiPartSourceProject.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(25433), true));
            this.iiPartSourceProject.Location = new global::System.Drawing.Point(132, 2);
            this.iiPartSourceProject.MinValue = -1;
            this.iiPartSourceProject.Name = z.aey(25786);
            this.iiPartSourceProject.ShowUpDown = true;
            this.iiPartSourceProject.Size = new global::System.Drawing.Size(56, 20);
            this.iiPartSourceProject.TabIndex = 0;
            // 
            // lblPartSourcePart
            // 
            this.lblPartSourcePart.BackColor = global::System.Drawing.Color.Transparent;
            this.lblPartSourcePart.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblPartSourcePart.Location = new global::System.Drawing.Point(20, 30);
            this.lblPartSourcePart.Name = z.aey(25734);
            this.lblPartSourcePart.Size = new global::System.Drawing.Size(90, 18);
            this.lblPartSourcePart.TabIndex = 54;
            this.lblPartSourcePart.Text = z.aey(30179);
            // 
            // lbWeigth
            // 
            this.lbWeigth.BackColor = global::System.Drawing.Color.Transparent;
            this.lbWeigth.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lbWeigth.Location = new global::System.Drawing.Point(215, 15);
            this.lbWeigth.Name = z.aey(908);
            this.lbWeigth.Size = new global::System.Drawing.Size(109, 18);
            this.lbWeigth.TabIndex = 50;
            this.lbWeigth.Text = z.aey(1013);
            // 
            // iiComment
            // 
            this.iiComment.BackgroundStyle.Class = z.aey(24584);
            this.iiComment.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiComment.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiComment.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(1023), true));
            this.iiComment.Location = new global::System.Drawing.Point(327, 38);
            this.iiComment.MinValue = -1;
            this.iiComment.Name = z.aey(1002);
            this.iiComment.ShowUpDown = true;
            this.iiComment.Size = new global::System.Drawing.Size(56, 20);
            this.iiComment.TabIndex = 6;
            // 
            // iiWeight
            // 
            this.iiWeight.BackgroundStyle.Class = z.aey(24584);
            this.iiWeight.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiWeight.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiWeight.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(972), true));
            this.iiWeight.Location = new global::System.Drawing.Point(327, 14);
            this.iiWeight.MinValue = -1;
            this.iiWeight.Name = z.aey(806);
            this.iiWeight.ShowUpDown = true;
            this.iiWeight.Size = new global::System.Drawing.Size(56, 20);
            this.iiWeight.TabIndex = 5;
            // 
            // lblComment
            // 
            this.lblComment.BackColor = global::System.Drawing.Color.Transparent;
            this.lblComment.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment.Location = new global::System.Drawing.Point(215, 39);
            this.lblComment.Name = z.aey(815);
            this.lblComment.Size = new global::System.Drawing.Size(90, 18);
            this.lblComment.TabIndex = 49;
            this.lblComment.Text = z.aey(789);
            // 
            // lblContract
            // 
            this.lblContract.BackColor = global::System.Drawing.Color.Transparent;
            this.lblContract.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblContract.Location = new global::System.Drawing.Point(5, 15);
            this.lblContract.Name = z.aey(782);
            this.lblContract.Size = new global::System.Drawing.Size(100, 18);
            this.lblContract.TabIndex = 40;
            this.lblContract.Text = z.aey(868);
            // 
            // labelX2
            // 
            this.labelX2.BackColor = global::System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new global::System.Drawing.Point(6, 93);
            this.labelX2.Name = z.aey(876);
            this.labelX2.Size = new global::System.Drawing.Size(109, 18);
            this.labelX2.TabIndex = 46;
            this.labelX2.Text = z.aey(861);
            // 
            // iiPart
            // 
            this.iiPart.BackgroundStyle.Class = z.aey(24584);
            this.iiPart.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiPart.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiPart.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(840), true));
            this.iiPart.Location = new global::System.Drawing.Point(118, 116);
            this.iiPart.MinValue = -1;
            this.iiPart.Name = z.aey(28887);
            this.iiPart.ShowUpDown = true;
            this.iiPart.Size = new global::System.Drawing.Size(56, 20);
            this.iiPart.TabIndex = 4;
            // 
            // iiAssembly
            // 
            this.iiAssembly.BackgroundStyle.Class = z.aey(24584);
            this.iiAssembly.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiAssembly.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiAssembly.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(29484), true));
            this.iiAssembly.Location = new global::System.Drawing.Point(118, 92);
            this.iiAssembly.MinValue = -1;
            this.iiAssembly.Name = z.aey(29453);
            this.iiAssembly.ShowUpDown = true;
            this.iiAssembly.Size = new global::System.Drawing.Size(56, 20);
            this.iiAssembly.TabIndex = 3;
            // 
            // lblProject
            // 
            this.lblProject.BackColor = global::System.Drawing.Color.Transparent;
            this.lblProject.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblProject.Location = new global::System.Drawing.Point(5, 42);
            this.lblProject.Name = z.aey(29856);
            this.lblProject.Size = new global::System.Drawing.Size(90, 18);
            this.lblProject.TabIndex = 42;
            this.lblProject.Text = z.aey(24798);
            // 
            // lblDrawing
            // 
            this.lblDrawing.BackColor = global::System.Drawing.Color.Transparent;
            this.lblDrawing.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblDrawing.Location = new global::System.Drawing.Point(5, 68);
            this.lblDrawing.Name = z.aey(29771);
            this.lblDrawing.Size = new global::System.Drawing.Size(100, 18);
            this.lblDrawing.TabIndex = 44;
            this.lblDrawing.Text = z.aey(30117);
            // 
            // lblPart
            // 
            this.lblPart.BackColor = global::System.Drawing.Color.Transparent;
            this.lblPart.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblPart.Location = new global::System.Drawing.Point(6, 117);
            this.lblPart.Name = z.aey(30108);
            this.lblPart.Size = new global::System.Drawing.Size(90, 18);
            this.lblPart.TabIndex = 42;
            this.lblPart.Text = z.aey(30179);
            // 
            // iiDrawing
            // 
            this.iiDrawing.BackgroundStyle.Class = z.aey(24584);
            this.iiDrawing.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiDrawing.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiDrawing.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(30185), true));
            this.iiDrawing.Location = new global::System.Drawing.Point(118, 67);
            this.iiDrawing.MinValue = -1;
            this.iiDrawing.Name = z.aey(29991);
            this.iiDrawing.ShowUpDown = true;
            this.iiDrawing.Size = new global::System.Drawing.Size(56, 20);
            this.iiDrawing.TabIndex = 2;
            // 
            // iiContract
            // 
            this.iiContract.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiContract.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiContract.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(29970), true));
            this.iiContract.Location = new global::System.Drawing.Point(118, 14);
            this.iiContract.MinValue = -1;
            this.iiContract.Name = z.aey(30034);
            this.iiContract.ShowUpDown = true;
            this.iiContract.Size = new global::System.Drawing.Size(56, 20);
            this.iiContract.TabIndex = 0;
            // 
            // iiProject
            // 
            this.iiProject.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiProject.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiProject.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(5626), true));
            this.iiProject.Location = new global::System.Drawing.Point(118, 41);
            this.iiProject.MinValue = -1;
            this.iiProject.Name = z.aey(5583);
            this.iiProject.ShowUpDown = true;
            this.iiProject.Size = new global::System.Drawing.Size(56, 20);
            this.iiProject.TabIndex = 1;
            // 
            // tsPrincipal
            // 
            this.tsPrincipal.AutoSelectAttachedControl = true;
            this.tsPrincipal.CanReorderTabs = false;
            this.tsPrincipal.CloseButtonVisible = false;
            this.tsPrincipal.ColorScheme.TabBackground = global::System.Drawing.Color.Transparent;
            this.tsPrincipal.ColorScheme.TabBackground2 = global::System.Drawing.Color.Transparent;
            this.tsPrincipal.ColorScheme.TabItemBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[]
            {
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(215, 230, 249), 0f),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(199, 220, 248), 0.45f),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(179, 208, 245), 0.45f),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(215, 229, 247), 1f)
            });
            this.tsPrincipal.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[]
            {
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 253, 235), 0f),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 236, 168), 0.45f),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 218, 89), 0.45f),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 230, 141), 1f)
            });
            this.tsPrincipal.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[]
            {
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.White, 0f),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(253, 253, 254), 1f)
            });
            this.tsPrincipal.Cursor = global::System.Windows.Forms.Cursors.Default;
            this.tsPrincipal.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.tsPrincipal.Location = new global::System.Drawing.Point(0, 0);
            this.tsPrincipal.Name = z.aey(5567);
            this.tsPrincipal.SelectedTab = this.tiBar;
            this.tsPrincipal.SelectedTabFont = new global::System.Drawing.Font(z.aey(5429), 8.25f, global::System.Drawing.FontStyle.Bold);
            this.tsPrincipal.Size = new global::System.Drawing.Size(614, 22);
            this.tsPrincipal.Style = global::DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tsPrincipal.TabAlignment = global::DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsPrincipal.TabIndex = 0;
            this.tsPrincipal.TabLayoutType = global::DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsPrincipal.Tabs.Add(this.tabGeneral);
            this.tsPrincipal.Tabs.Add(this.tabHeader);
            this.tsPrincipal.Tabs.Add(this.tabCol);
            this.tsPrincipal.Tabs.Add(this.tiBar);
            this.tsPrincipal.Tabs.Add(this.tiPart);
            // 
            // tabGeneral
            // 
            this.tabGeneral.AttachedControl = this.pnlGeneral;
            this.tabGeneral.Name = z.aey(5539);
            this.tabGeneral.Text = z.aey(5526);
            // 
            // tabHeader
            // 
            this.tabHeader.AttachedControl = this.pnlHeader;
            this.tabHeader.Name = z.aey(5589);
            this.tabHeader.Text = z.aey(1221);
            // 
            // tabCol
            // 
            this.tabCol.AttachedControl = this.pnlColumns;
            this.tabCol.Name = z.aey(5504);
            this.tabCol.Text = z.aey(5515);
            // 
            // tiBar
            // 
            this.tiBar.AttachedControl = this.pnlBar;
            this.tiBar.Name = z.aey(5595);
            this.tiBar.Text = z.aey(5573);
            // 
            // tiPart
            // 
            this.tiPart.AttachedControl = this.pnlPart;
            this.tiPart.Name = z.aey(5619);
            this.tiPart.Text = z.aey(30179);
            this.tiPart.Visible = false;
            // 
            // upImportUnit
            // 
            this.upImportUnit.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(5534), this.bsOptions, z.aey(5511), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new global::System.Drawing.Point(199, 12);
            this.upImportUnit.MaximumSize = new global::System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new global::System.Drawing.Size(250, 20);
            this.upImportUnit.Name = z.aey(4417);
            this.upImportUnit.Size = new global::System.Drawing.Size(250, 20);
            this.upImportUnit.SP_Type = MeasurementType.Length;
            this.upImportUnit.SP_Unite = Unite.Millimetre;
            this.upImportUnit.SP_UniteObject = 1;
            this.upImportUnit.TabIndex = 0;
            // 
            // iiPlannedCasting
            // 
            this.iiPlannedCasting.BackgroundStyle.Class = z.aey(24584);
            this.iiPlannedCasting.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiPlannedCasting.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiPlannedCasting.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(4786), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiPlannedCasting.Location = new global::System.Drawing.Point(344, 15);
            this.iiPlannedCasting.MinValue = -1;
            this.iiPlannedCasting.Name = z.aey(4776);
            this.iiPlannedCasting.ShowUpDown = true;
            this.iiPlannedCasting.Size = new global::System.Drawing.Size(56, 20);
            this.iiPlannedCasting.TabIndex = 11;
            // 
            // lblBundleNum
            // 
            this.lblBundleNum.BackColor = global::System.Drawing.Color.Transparent;
            this.lblBundleNum.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblBundleNum.Location = new global::System.Drawing.Point(216, 15);
            this.lblBundleNum.Name = z.aey(4761);
            this.lblBundleNum.Size = new global::System.Drawing.Size(90, 18);
            this.lblBundleNum.TabIndex = 10;
            this.lblBundleNum.Text = z.aey(4746);
            // 
            // iiLocation
            // 
            this.iiLocation.BackgroundStyle.Class = z.aey(24584);
            this.iiLocation.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.iiLocation.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            this.iiLocation.DataBindings.Add(new global::System.Windows.Forms.Binding(z.aey(24644), this.bsOptions, z.aey(4854), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiLocation.Location = new global::System.Drawing.Point(344, 42);
            this.iiLocation.MinValue = -1;
            this.iiLocation.Name = z.aey(4845);
            this.iiLocation.ShowUpDown = true;
            this.iiLocation.Size = new global::System.Drawing.Size(56, 20);
            this.iiLocation.TabIndex = 13;
            // 
            // lblLocation
            // 
            this.lblLocation.BackColor = global::System.Drawing.Color.Transparent;
            this.lblLocation.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocation.Location = new global::System.Drawing.Point(216, 42);
            this.lblLocation.Name = z.aey(4816);
            this.lblLocation.Size = new global::System.Drawing.Size(90, 18);
            this.lblLocation.TabIndex = 12;
            this.lblLocation.Text = z.aey(4804);
            // 
            // FormExportOptions
            // 
            this.ClientSize = new global::System.Drawing.Size(636, 327);
            this.Name = z.aey(4661);
            this.Activated += new global::System.EventHandler(this.FormExportOptions_Activated);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.pnlTabs.ResumeLayout(false);
            this.pnlColumns.ResumeLayout(false);
            this.grpColumns.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.iiMaterial)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiNesting)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiType)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiDrillingTime)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiCuttingTime)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiLength)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiProfile)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiMef)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiFinishedTime)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiTotalTime)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiOperator)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiWidth)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiWorkstation)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiStartDate)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiStartTime)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiFinishedDate)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.grpPanelFormat.ResumeLayout(false);
            this.rbpEncoding.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.iiLastId)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.grpOptions.ResumeLayout(false);
            this.pnlBar.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.iiTotalWeight)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiTotalPartQty)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiRemnant)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiCast)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiAlarm)).EndInit();
            this.pnlPart.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.grpPartSource.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.iiPartSourcePart)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiPartSourceProject)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiComment)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiWeight)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiPart)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiAssembly)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiDrawing)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiContract)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiProject)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiPlannedCasting)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiLocation)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

		#region Panel principal

		/// <summary>
		/// Holds five fill-docked panels under tsPrincipal, and each tab's AttachedControl decides
		/// which panel is visible.
		/// </summary>
		private PanelEx pnlTabs;

		private PanelEx pnlBar;

		internal SpIntegerInput iiAlarm;
		private LabelX lblRemnant;
		internal SpIntegerInput iiRemnant;
		private LabelX lblAlarm;
		private PanelEx pnlPart;
		internal SpIntegerInput iiContract;
		private LabelX lblPart;
		private LabelX lblProject;
		internal SpIntegerInput iiPart;

		internal SpIntegerInput iiProject;
		private LabelX lblContract;
		internal DevComponents.DotNetBar.TabStrip tsPrincipal;
		internal DevComponents.DotNetBar.TabItem tiBar;
		/// <summary>
		/// Visible is false in the designer, so pnlPart cannot be reached through the tab strip
		/// unless code shows this tab.
		/// </summary>
		internal DevComponents.DotNetBar.TabItem tiPart;
		private LabelX lblCast;
		internal SpIntegerInput iiCast;
		private LabelX labelX2;
		internal SpIntegerInput iiAssembly;
		private LabelX lblDrawing;
		internal SpIntegerInput iiDrawing;
		internal DevComponents.DotNetBar.Controls.GroupPanel grpOptions;
		internal DevComponents.DotNetBar.Controls.CheckBoxX chkExportHeader;
		internal DevComponents.DotNetBar.LabelX lblPartKey;
		internal SPTextBox tbPartKey;
		internal DevComponents.DotNetBar.LabelX lblBarKey;
		internal SPTextBox tbBarKey;
		internal DevComponents.DotNetBar.Controls.CheckBoxX chkExportParts;
		internal DevComponents.DotNetBar.Controls.CheckBoxX chkExportBars;
		internal DevComponents.DotNetBar.TabItem tabHeader;
		internal DevComponents.DotNetBar.TabItem tabGeneral;
		private DevComponents.DotNetBar.TabItem tabCol;
		private PanelEx pnlGeneral;
		/// <summary>
		/// AutoCheckOnClick toggles the button's checked state on each click, and no handler is
		/// attached here.
		/// </summary>
		public DevComponents.DotNetBar.ButtonX btnEditLastId;
		/// <summary>
		/// Starts disabled and, unlike the -1 column inputs, has a MinValue of 0.
		/// </summary>
		public SpIntegerInput iiLastId;

		public DevComponents.DotNetBar.LabelX lblLastId;
		public DevComponents.DotNetBar.Controls.GroupPanel grpPanelFormat;
		public SpComboBox cbFormat;

		/// <summary>
		/// Bound with OnPropertyChanged, and set by default to millimetres as a length unit.
		/// </summary>
		public UnitPicker upImportUnit;

		public DevComponents.DotNetBar.LabelX lblFormat;

		/// <summary>
		/// Starts disabled, and MaxLength of 1 limits it to a single separator character.
		/// </summary>
		public SPTextBox tbCSVSeparator;
		public DevComponents.DotNetBar.LabelX lblCSVSeparator;
		private PanelEx pnlColumns;
		private PanelEx pnlHeader;
		private DevComponents.DotNetBar.Controls.GroupPanel grpColumns;
		internal SpIntegerInput iiType;
		private DevComponents.DotNetBar.LabelX lblType;
		internal SpIntegerInput iiDrillingTime;
		private DevComponents.DotNetBar.LabelX lblDrillingTime;
		internal SpIntegerInput iiCuttingTime;
		private DevComponents.DotNetBar.LabelX lblCuttingTime;
		internal SpIntegerInput iiLength;
		private DevComponents.DotNetBar.LabelX lblLength;
		internal SpIntegerInput iiProfile;
		private DevComponents.DotNetBar.LabelX lblProfile;
		internal SpIntegerInput iiMef;
		private DevComponents.DotNetBar.LabelX lblMef;
		internal SpIntegerInput iiFinishedTime;
		private DevComponents.DotNetBar.LabelX lblFinishedTime;
		internal SpIntegerInput iiTotalTime;
		private DevComponents.DotNetBar.LabelX lblTotalTime;
		internal SpIntegerInput iiOperator;
		private DevComponents.DotNetBar.LabelX lblOperator;
		internal SpIntegerInput iiWidth;
		private DevComponents.DotNetBar.LabelX lblWidth;
		private DevComponents.DotNetBar.LabelX lblFinishedDate;
		private DevComponents.DotNetBar.LabelX lblStartTime;
		internal SpIntegerInput iiWorkstation;
		private DevComponents.DotNetBar.LabelX lblStartDate;
		internal SpIntegerInput iiStartDate;
		private DevComponents.DotNetBar.LabelX lblWorkstation;
		internal SpIntegerInput iiStartTime;
		internal SpIntegerInput iiFinishedDate;
		public DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
		public DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
		internal SpIntegerInput iiNesting;
		private DevComponents.DotNetBar.LabelX lbNesting;
		internal SpIntegerInput iiTotalPartQty;
		private DevComponents.DotNetBar.LabelX lbTotalWeight;
		internal SpIntegerInput iiTotalWeight;
		private DevComponents.DotNetBar.LabelX lnTotalPartQty;
		internal SpIntegerInput iiComment;
		private DevComponents.DotNetBar.LabelX lblComment;
		internal SpIntegerInput iiWeight;
		private DevComponents.DotNetBar.LabelX lbWeigth;
		internal SpIntegerInput iiPartSourcePart;
		private DevComponents.DotNetBar.LabelX lblPartSourcePart;
		internal SpIntegerInput iiPartSourceProject;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.Controls.GroupPanel grpPartSource;
		/// <summary>
		/// rbUnicode starts checked, with the panel's Value and ValueObject set to 0.
		/// </summary>
		internal ElnoRa.RadioButtonPanel rbpEncoding;
		internal DevComponents.DotNetBar.Controls.CheckBoxX rbUTF_Eight;
		internal DevComponents.DotNetBar.Controls.CheckBoxX rbUnicode;
		internal DevComponents.DotNetBar.Controls.CheckBoxX rbUTF8NoBom;
		internal SpIntegerInput iiMaterial;
		private DevComponents.DotNetBar.LabelX lbMaterial;
		private DevComponents.DotNetBar.LabelX lblLocation;
		private DevComponents.DotNetBar.LabelX lblBundleNum;
		internal SpIntegerInput iiLocation;
		internal SpIntegerInput iiPlannedCasting;

		#endregion
    }
}
