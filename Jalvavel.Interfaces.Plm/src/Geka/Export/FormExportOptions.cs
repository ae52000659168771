/*
 * Builds the export options dialog: six tabs each show one docked panel, and many inputs bind
 * through bsOptions to ExportOptions properties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Cad.Export;
using ValvoNia.UI;
using Jalvavel.Forms;
using ValvoNia.Cad;
using ValvoNia.UI.Cad.Controls;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Geka.Export
{
    public partial class FormExportOptions : FormBaseExportOptions
    {
        /// <summary>
        /// Layout and ISupportInitialize are suspended before properties are set and resumed
        /// afterwards, so each added BeginInit needs its matching EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow1 = new SymmetriesExportControl.SymmetriesControlRow();
            SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow2 = new SymmetriesExportControl.SymmetriesControlRow();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();

            components = new System.ComponentModel.Container();
            this.tsOptions = new DevComponents.DotNetBar.TabStrip();
            this.tiProfiles = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.dstvSymmetriesExportOptions = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.drivingQuadrant = new Jalvavel.Interfaces.Plm.Common.DrivingQuadrant();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.gpMarkingCode = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbMarkingToolCode = new ValvoNia.UI.SpTextBox();
            this.lblToolCode = new DevComponents.DotNetBar.LabelX();
            this.tbMarkingToolOffset = new ValvoNia.UI.SpTextBox();
            this.lblToolOffset = new DevComponents.DotNetBar.LabelX();
            this.pnlUnit = new ElnoRa.RadioButtonPanel();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpPunchingDevice = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tlpPunchingDevice = new System.Windows.Forms.TableLayoutPanel();
            
            this.tbDiameter8 = new ValvoNia.UI.SpTextBox();
            this.tbGcode8 = new ValvoNia.UI.SpTextBox();
            this.tbPcode8 = new ValvoNia.UI.SpTextBox();
            this.tbYcode8 = new ValvoNia.UI.SpTextBox();
            this.tbLev8 = new ValvoNia.UI.SpTextBox();
            this.tbDiameter7 = new ValvoNia.UI.SpTextBox();
            this.tbGcode7 = new ValvoNia.UI.SpTextBox();
            this.tbPcode7 = new ValvoNia.UI.SpTextBox();
            this.tbYcode7 = new ValvoNia.UI.SpTextBox();
            this.tbLev7 = new ValvoNia.UI.SpTextBox();
            this.tbYcode6 = new ValvoNia.UI.SpTextBox();
            this.tbDiameter1 = new ValvoNia.UI.SpTextBox();
            this.tbDiameter3 = new ValvoNia.UI.SpTextBox();
            this.tbDiameter2 = new ValvoNia.UI.SpTextBox();
            this.tbDiameter4 = new ValvoNia.UI.SpTextBox();
            this.tbLev6 = new ValvoNia.UI.SpTextBox();
            this.tbPcode6 = new ValvoNia.UI.SpTextBox();
            this.tbDiameter6 = new ValvoNia.UI.SpTextBox();
            this.lblLevel = new DevComponents.DotNetBar.LabelX();
            this.lblYcode = new DevComponents.DotNetBar.LabelX();
            this.lblPcodePD = new DevComponents.DotNetBar.LabelX();
            this.lblDiameter = new DevComponents.DotNetBar.LabelX();
            this.tbGcode6 = new ValvoNia.UI.SpTextBox();
            this.lblGcodePD = new DevComponents.DotNetBar.LabelX();
            this.tbLev1 = new ValvoNia.UI.SpTextBox();
            this.tbYcode1 = new ValvoNia.UI.SpTextBox();
            this.tbLev2 = new ValvoNia.UI.SpTextBox();
            this.tbLev3 = new ValvoNia.UI.SpTextBox();
            this.tbLev4 = new ValvoNia.UI.SpTextBox();
            this.tbLev5 = new ValvoNia.UI.SpTextBox();
            this.tbYcode2 = new ValvoNia.UI.SpTextBox();
            this.tbYcode3 = new ValvoNia.UI.SpTextBox();
            this.tbYcode4 = new ValvoNia.UI.SpTextBox();
            this.tbYcode5 = new ValvoNia.UI.SpTextBox();
            this.tbPcode1 = new ValvoNia.UI.SpTextBox();
            this.tbPcode2 = new ValvoNia.UI.SpTextBox();
            this.tbPcode3 = new ValvoNia.UI.SpTextBox();
            this.tbPcode4 = new ValvoNia.UI.SpTextBox();
            this.tbPcode5 = new ValvoNia.UI.SpTextBox();
            this.tbGcode1 = new ValvoNia.UI.SpTextBox();
            this.tbGcode2 = new ValvoNia.UI.SpTextBox();
            this.tbGcode3 = new ValvoNia.UI.SpTextBox();
            this.tbGcode4 = new ValvoNia.UI.SpTextBox();
            this.tbGcode5 = new ValvoNia.UI.SpTextBox();
            this.tbDiameter5 = new ValvoNia.UI.SpTextBox();
            this.gpCuttingCode = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.cbAuto = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbSaw = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbShear = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbCuttingTechnoVal = new ValvoNia.UI.SpTextBox();
            this.sptbGcodeSaw = new ValvoNia.UI.SpTextBox();
            this.sptbPcodeSaw = new ValvoNia.UI.SpTextBox();
            this.lblGCodeSaw = new DevComponents.DotNetBar.LabelX();
            this.lblPCodeSaw = new DevComponents.DotNetBar.LabelX();
            this.sptbGcodeShear = new ValvoNia.UI.SpTextBox();
            this.sptbPcodeShear = new ValvoNia.UI.SpTextBox();
            this.lblGCodeShear = new DevComponents.DotNetBar.LabelX();
            this.lblPCodeShear = new DevComponents.DotNetBar.LabelX();
            this.gpnlOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblLigne = new DevComponents.DotNetBar.LabelX();
            this.cbLineNumbering = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlMachine = new ElnoRa.RadioButtonPanel();
            this.rbGT250 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbAlfa500 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbDPS150 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tiOffsets = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlOffsets = new DevComponents.DotNetBar.PanelEx();
            this.gpDisk = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.spdgvDiskMark = new ElnoRa.SP_DataGridView();
            this.gpOffsets = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblOffsetsSaw = new DevComponents.DotNetBar.LabelX();
            this.spDiSaw = new ValvoNia.UI.SpDoubleInput();
            this.lblOffsetsMarking = new DevComponents.DotNetBar.LabelX();
            this.lblOffsetsShear = new DevComponents.DotNetBar.LabelX();
            this.spDiMarking = new ValvoNia.UI.SpDoubleInput();
            this.spDiShear = new ValvoNia.UI.SpDoubleInput();
            this.gpXPunching = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.spDi8 = new ValvoNia.UI.SpDoubleInput();
            this.spDi7 = new ValvoNia.UI.SpDoubleInput();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.spDi6 = new ValvoNia.UI.SpDoubleInput();
            this.spDi5 = new ValvoNia.UI.SpDoubleInput();
            this.spDi4 = new ValvoNia.UI.SpDoubleInput();
            this.spDi3 = new ValvoNia.UI.SpDoubleInput();
            this.spDi2 = new ValvoNia.UI.SpDoubleInput();
            this.spDi1 = new ValvoNia.UI.SpDoubleInput();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.tiMark = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlMark = new DevComponents.DotNetBar.PanelEx();
            this.lblNbChar = new DevComponents.DotNetBar.LabelX();
            this.tbNbCharMark = new ElnoRa.SPTextBox();
            this.cbAutoMarkPLM = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblAutomarkPLM = new DevComponents.DotNetBar.LabelX();
            this.autoMarkProfileOptions = new ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions();
            this.tiNibbling = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlNibbling = new DevComponents.DotNetBar.PanelEx();
            this.nibblingOptionControl = new ValvoNia.UI.Cad.Controls.NibblingOptionControl();
            this.tiUnloading = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlUnloading = new DevComponents.DotNetBar.PanelEx();
            this.spdgvUnloading = new ElnoRa.SP_DataGridView();
            this.unloadingBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wheelItemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.spDblInSRS = new ValvoNia.UI.SpDoubleInput();
            this.exportOptionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.panelEx3.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.gpMarkingCode.SuspendLayout();
            this.pnlUnit.SuspendLayout();
            this.gpPunchingDevice.SuspendLayout();
            this.tlpPunchingDevice.SuspendLayout();
            this.gpCuttingCode.SuspendLayout();
            this.gpnlOptions.SuspendLayout();
            this.pnlMachine.SuspendLayout();
            this.pnlOffsets.SuspendLayout();
            this.gpDisk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spdgvDiskMark)).BeginInit();
            this.gpOffsets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDiSaw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDiMarking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDiShear)).BeginInit();
            this.gpXPunching.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDi8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi1)).BeginInit();
            this.pnlMark.SuspendLayout();
            this.pnlNibbling.SuspendLayout();
            this.pnlUnloading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spdgvUnloading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unloadingBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wheelItemsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDblInSRS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportOptionsBindingSource)).BeginInit();
            this.SuspendLayout();
            
            this.stateBar.Location = new System.Drawing.Point(0, 562);
            this.stateBar.Margin = new System.Windows.Forms.Padding(4);
            this.stateBar.MaximumSize = new System.Drawing.Size(0, 52);
            this.stateBar.MinimumSize = new System.Drawing.Size(0, 52);
            this.stateBar.Size = new System.Drawing.Size(630, 52);
            
            this.pnlPrincipal.Dock = DockStyle.None;
            this.pnlPrincipal.Location = new System.Drawing.Point(667, 628);
            this.pnlPrincipal.Margin = new System.Windows.Forms.Padding(4);
            this.pnlPrincipal.Size = new System.Drawing.Size(25, 23);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            
            this.tsOptions.AutoSelectAttachedControl = true;
            this.tsOptions.CanReorderTabs = false;
            this.tsOptions.CloseButtonVisible = false;
            this.tsOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsOptions.ForeColor = System.Drawing.Color.Black;
            this.tsOptions.Location = new System.Drawing.Point(0, 0);
            this.tsOptions.Name = "tsOptions";
            this.tsOptions.SelectedTab = this.tiGeneral;
            this.tsOptions.SelectedTabFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsOptions.Size = new System.Drawing.Size(630, 27);
            this.tsOptions.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005Document;
            this.tsOptions.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.tsOptions.TabIndex = 7;
            this.tsOptions.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsOptions.Tabs.Add(this.tiGeneral);
            this.tsOptions.Tabs.Add(this.tiOffsets);
            this.tsOptions.Tabs.Add(this.tiMark);
            this.tsOptions.Tabs.Add(this.tiNibbling);
            this.tsOptions.Tabs.Add(this.tiUnloading);
            this.tsOptions.Tabs.Add(this.tiProfiles);
            this.tsOptions.Text = "Sélection de propriétés";
            
            this.tiProfiles.AttachedControl = this.panelEx3;
            this.tiProfiles.Name = "tiProfiles";
            this.tiProfiles.Text = "Contre-empreintes";
            
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.dstvSymmetriesExportOptions);
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 27);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(630, 587);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 19;
            
            this.dstvSymmetriesExportOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dstvSymmetriesExportOptions.Location = new System.Drawing.Point(0, 0);
            this.dstvSymmetriesExportOptions.Margin = new System.Windows.Forms.Padding(4);
            this.dstvSymmetriesExportOptions.Name = "dstvSymmetriesExportOptions";
            this.dstvSymmetriesExportOptions.Options = null;
            symmetriesControlRow1.AuthorizeNone = true;
            symmetriesControlRow1.AuthorizeRotation = true;
            symmetriesControlRow1.AuthorizeSymmetryX = true;
            symmetriesControlRow1.AuthorizeSymmetryY = true;
            symmetriesControlRow1.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Flange;
            symmetriesControlRow2.AuthorizeNone = true;
            symmetriesControlRow2.AuthorizeRotation = true;
            symmetriesControlRow2.AuthorizeSymmetryX = true;
            symmetriesControlRow2.AuthorizeSymmetryY = true;
            symmetriesControlRow2.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Web;
            this.dstvSymmetriesExportOptions.Profiles = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow[] {
        symmetriesControlRow1,
        symmetriesControlRow2};
            this.dstvSymmetriesExportOptions.Size = new System.Drawing.Size(630, 587);
            this.dstvSymmetriesExportOptions.TabIndex = 0;
            
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.drivingQuadrant);
            this.pnlGeneral.Controls.Add(this.gpMarkingCode);
            this.pnlGeneral.Controls.Add(this.pnlUnit);
            this.pnlGeneral.Controls.Add(this.gpPunchingDevice);
            this.pnlGeneral.Controls.Add(this.gpCuttingCode);
            this.pnlGeneral.Controls.Add(this.gpnlOptions);
            this.pnlGeneral.Controls.Add(this.pnlMachine);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 27);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(630, 587);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 29;
            
            this.drivingQuadrant.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "CuttingDrivingQuadrant", true));
            this.drivingQuadrant.Location = new System.Drawing.Point(285, 199);
            this.drivingQuadrant.MaximumSize = new System.Drawing.Size(105, 80);
            this.drivingQuadrant.MinimumSize = new System.Drawing.Size(105, 80);
            this.drivingQuadrant.Name = "drivingQuadrant";
            this.drivingQuadrant.QuadrantObject = 1;
            this.drivingQuadrant.Size = new System.Drawing.Size(105, 80);
            this.drivingQuadrant.TabIndex = 6;
            
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Plm.Geka.Export.ExportOptions);
            
            this.gpMarkingCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpMarkingCode.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpMarkingCode.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpMarkingCode.Controls.Add(this.tbMarkingToolCode);
            this.gpMarkingCode.Controls.Add(this.lblToolCode);
            this.gpMarkingCode.Controls.Add(this.tbMarkingToolOffset);
            this.gpMarkingCode.Controls.Add(this.lblToolOffset);
            this.gpMarkingCode.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpMarkingCode.Location = new System.Drawing.Point(12, 199);
            this.gpMarkingCode.Name = "gpMarkingCode";
            this.gpMarkingCode.Size = new System.Drawing.Size(199, 77);
            this.gpMarkingCode.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpMarkingCode.Style.BackColorGradientAngle = 90;
            this.gpMarkingCode.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpMarkingCode.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMarkingCode.Style.BorderBottomWidth = 1;
            this.gpMarkingCode.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpMarkingCode.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMarkingCode.Style.BorderLeftWidth = 1;
            this.gpMarkingCode.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMarkingCode.Style.BorderRightWidth = 1;
            this.gpMarkingCode.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMarkingCode.Style.BorderTopWidth = 1;
            this.gpMarkingCode.Style.CornerDiameter = 4;
            this.gpMarkingCode.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpMarkingCode.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpMarkingCode.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpMarkingCode.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpMarkingCode.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMarkingCode.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMarkingCode.TabIndex = 1;
            this.gpMarkingCode.Text = "Poinçonnage";
            
            this.tbMarkingToolCode.Border.Class = "TextBoxBorder";
            this.tbMarkingToolCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbMarkingToolCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "MarkingTool", true));
            this.tbMarkingToolCode.DisabledBackColor = System.Drawing.Color.White;
            this.tbMarkingToolCode.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbMarkingToolCode.FocusHighlightEnabled = true;
            this.tbMarkingToolCode.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbMarkingToolCode.Location = new System.Drawing.Point(134, 30);
            this.tbMarkingToolCode.Name = "tbMarkingToolCode";
            this.tbMarkingToolCode.PreventEnterBeep = true;
            this.tbMarkingToolCode.Size = new System.Drawing.Size(50, 20);
            this.tbMarkingToolCode.TabIndex = 4;
            this.tbMarkingToolCode.Text = "1999";
            
            this.lblToolCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblToolCode.Location = new System.Drawing.Point(6, 27);
            this.lblToolCode.Name = "lblToolCode";
            this.lblToolCode.Size = new System.Drawing.Size(122, 23);
            this.lblToolCode.TabIndex = 8;
            this.lblToolCode.Text = "G-Code :";
            
            this.tbMarkingToolOffset.Border.Class = "TextBoxBorder";
            this.tbMarkingToolOffset.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbMarkingToolOffset.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "MarkingToolOffset", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbMarkingToolOffset.DisabledBackColor = System.Drawing.Color.White;
            this.tbMarkingToolOffset.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbMarkingToolOffset.FocusHighlightEnabled = true;
            this.tbMarkingToolOffset.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbMarkingToolOffset.Location = new System.Drawing.Point(134, 4);
            this.tbMarkingToolOffset.Name = "tbMarkingToolOffset";
            this.tbMarkingToolOffset.PreventEnterBeep = true;
            this.tbMarkingToolOffset.Size = new System.Drawing.Size(50, 20);
            this.tbMarkingToolOffset.TabIndex = 3;
            this.tbMarkingToolOffset.Text = "58.3";
            
            this.lblToolOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblToolOffset.Location = new System.Drawing.Point(6, 1);
            this.lblToolOffset.Name = "lblToolOffset";
            this.lblToolOffset.Size = new System.Drawing.Size(122, 23);
            this.lblToolOffset.TabIndex = 2;
            this.lblToolOffset.Text = "Offset outil :";
            
            this.pnlUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlUnit.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlUnit.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlUnit.Controls.Add(this.checkBoxX1);
            this.pnlUnit.Controls.Add(this.checkBoxX2);
            this.pnlUnit.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "PunchingDevice", true));
            this.pnlUnit.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlUnit.Location = new System.Drawing.Point(221, 74);
            this.pnlUnit.Name = "pnlUnit";
            this.pnlUnit.ShowFocusRectangle = true;
            this.pnlUnit.Size = new System.Drawing.Size(225, 52);
            this.pnlUnit.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlUnit.Style.BackColorGradientAngle = 90;
            this.pnlUnit.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlUnit.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlUnit.Style.BorderBottomWidth = 1;
            this.pnlUnit.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlUnit.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlUnit.Style.BorderLeftWidth = 1;
            this.pnlUnit.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlUnit.Style.BorderRightWidth = 1;
            this.pnlUnit.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlUnit.Style.BorderTopWidth = 1;
            this.pnlUnit.Style.CornerDiameter = 4;
            this.pnlUnit.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlUnit.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlUnit.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlUnit.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pnlUnit.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlUnit.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlUnit.TabIndex = 3;
            this.pnlUnit.Text = "Unité de poinçonnage";
            this.pnlUnit.Value = 0;
            this.pnlUnit.ValueObject = ((object)(0));
            
            this.checkBoxX1.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX1.Location = new System.Drawing.Point(129, 3);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new System.Drawing.Size(99, 23);
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX1.TabIndex = 1;
            this.checkBoxX1.TabStop = false;
            this.checkBoxX1.Text = "TCRP-AS 300";
            
            this.checkBoxX2.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX2.Checked = true;
            this.checkBoxX2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX2.CheckValue = "70";
            this.checkBoxX2.Location = new System.Drawing.Point(9, 3);
            this.checkBoxX2.Name = "checkBoxX2";
            this.checkBoxX2.Size = new System.Drawing.Size(99, 23);
            this.checkBoxX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX2.TabIndex = 0;
            this.checkBoxX2.Text = "TCRP-AS 250";
            
            this.gpPunchingDevice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpPunchingDevice.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPunchingDevice.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPunchingDevice.Controls.Add(this.tlpPunchingDevice);
            this.gpPunchingDevice.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpPunchingDevice.Location = new System.Drawing.Point(12, 282);
            this.gpPunchingDevice.Name = "gpPunchingDevice";
            this.gpPunchingDevice.Size = new System.Drawing.Size(434, 240);
            this.gpPunchingDevice.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPunchingDevice.Style.BackColorGradientAngle = 90;
            this.gpPunchingDevice.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPunchingDevice.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPunchingDevice.Style.BorderBottomWidth = 1;
            this.gpPunchingDevice.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPunchingDevice.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPunchingDevice.Style.BorderLeftWidth = 1;
            this.gpPunchingDevice.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPunchingDevice.Style.BorderRightWidth = 1;
            this.gpPunchingDevice.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPunchingDevice.Style.BorderTopWidth = 1;
            this.gpPunchingDevice.Style.CornerDiameter = 4;
            this.gpPunchingDevice.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPunchingDevice.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPunchingDevice.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPunchingDevice.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpPunchingDevice.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPunchingDevice.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPunchingDevice.TabIndex = 5;
            this.gpPunchingDevice.Text = "Perçage";
            
            
            this.tlpPunchingDevice.ColumnCount = 5;
            this.tlpPunchingDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpPunchingDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpPunchingDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpPunchingDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpPunchingDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            
            

            #region 8 lignes

            this.tlpPunchingDevice.Controls.Add(this.tbLev1, 0, 1);
            this.tlpPunchingDevice.Controls.Add(this.tbYcode1, 1, 1);
            this.tlpPunchingDevice.Controls.Add(this.tbLev2, 0, 2);
            this.tlpPunchingDevice.Controls.Add(this.tbLev3, 0, 3);
            this.tlpPunchingDevice.Controls.Add(this.tbLev4, 0, 4);
            this.tlpPunchingDevice.Controls.Add(this.tbLev5, 0, 5);
            this.tlpPunchingDevice.Controls.Add(this.tbYcode2, 1, 2);
            this.tlpPunchingDevice.Controls.Add(this.tbYcode3, 1, 3);
            this.tlpPunchingDevice.Controls.Add(this.tbYcode4, 1, 4);
            this.tlpPunchingDevice.Controls.Add(this.tbYcode5, 1, 5);
            this.tlpPunchingDevice.Controls.Add(this.tbPcode1, 2, 1);
            this.tlpPunchingDevice.Controls.Add(this.tbPcode2, 2, 2);
            this.tlpPunchingDevice.Controls.Add(this.tbPcode3, 2, 3);
            this.tlpPunchingDevice.Controls.Add(this.tbPcode4, 2, 4);
            this.tlpPunchingDevice.Controls.Add(this.tbPcode5, 2, 5);
            this.tlpPunchingDevice.Controls.Add(this.tbGcode1, 3, 1);
            this.tlpPunchingDevice.Controls.Add(this.tbGcode2, 3, 2);
            this.tlpPunchingDevice.Controls.Add(this.tbGcode3, 3, 3);
            this.tlpPunchingDevice.Controls.Add(this.tbGcode4, 3, 4);
            this.tlpPunchingDevice.Controls.Add(this.tbGcode5, 3, 5);
            this.tlpPunchingDevice.Controls.Add(this.tbDiameter5, 4, 5);
                       
            this.tlpPunchingDevice.Controls.Add(this.tbLev6, 0, 6);
            this.tlpPunchingDevice.Controls.Add(this.tbYcode6, 1, 6);
            this.tlpPunchingDevice.Controls.Add(this.tbDiameter1, 4, 1);
            this.tlpPunchingDevice.Controls.Add(this.tbDiameter3, 4, 3);
            this.tlpPunchingDevice.Controls.Add(this.tbDiameter2, 4, 2);
            this.tlpPunchingDevice.Controls.Add(this.tbDiameter4, 4, 4);
            this.tlpPunchingDevice.Controls.Add(this.tbLev7, 0, 7);
            this.tlpPunchingDevice.Controls.Add(this.tbDiameter7, 4, 7);
            this.tlpPunchingDevice.Controls.Add(this.tbGcode7, 3, 7);
            this.tlpPunchingDevice.Controls.Add(this.tbPcode6, 2, 6);
            this.tlpPunchingDevice.Controls.Add(this.tbPcode7, 2, 7);
            this.tlpPunchingDevice.Controls.Add(this.tbYcode7, 1, 7);
            this.tlpPunchingDevice.Controls.Add(this.tbDiameter6, 4, 6);
            this.tlpPunchingDevice.Controls.Add(this.tbLev8, 0, 8);
            this.tlpPunchingDevice.Controls.Add(this.tbDiameter8, 4, 8);
            this.tlpPunchingDevice.Controls.Add(this.tbGcode8, 3, 8);
            this.tlpPunchingDevice.Controls.Add(this.tbPcode8, 2, 8);
            this.tlpPunchingDevice.Controls.Add(this.tbYcode8, 1, 8);
            this.tlpPunchingDevice.Controls.Add(this.lblLevel, 0, 0);
            this.tlpPunchingDevice.Controls.Add(this.lblYcode);
            this.tlpPunchingDevice.Controls.Add(this.lblPcodePD, 2, 0);
            this.tlpPunchingDevice.Controls.Add(this.lblDiameter, 4, 0);
            this.tlpPunchingDevice.Controls.Add(this.tbGcode6, 3, 6);
            this.tlpPunchingDevice.Controls.Add(this.lblGcodePD, 3, 0);

            #endregion




            
            this.tlpPunchingDevice.Location = new System.Drawing.Point(0, 0);
            this.tlpPunchingDevice.Name = "tlpPunchingDevice";
            this.tlpPunchingDevice.RowCount = 9;
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));            
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpPunchingDevice.Dock = DockStyle.Fill;
            this.tlpPunchingDevice.Size = new System.Drawing.Size(428, 219);
            this.tlpPunchingDevice.TabIndex = 76;

            //
            // tbLev1
            //
            this.tbLev1.Border.Class = "TextBoxBorder";
            this.tbLev1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLev1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Lev1", true));
            this.tbLev1.DisabledBackColor = System.Drawing.Color.White;
            this.tbLev1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLev1.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbLev1.FocusHighlightEnabled = true;
            this.tbLev1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbLev1.Location = new System.Drawing.Point(3, 27);
            this.tbLev1.Name = "tbLev1";
            this.tbLev1.PreventEnterBeep = true;
            this.tbLev1.Size = new System.Drawing.Size(79, 20);
            this.tbLev1.TabIndex = 0;
            //
            // tbYcode1
            //
            this.tbYcode1.Border.Class = "TextBoxBorder";
            this.tbYcode1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbYcode1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Pcode1", true));
            this.tbYcode1.DisabledBackColor = System.Drawing.Color.White;
            this.tbYcode1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbYcode1.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbYcode1.FocusHighlightEnabled = true;
            this.tbYcode1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbYcode1.Location = new System.Drawing.Point(88, 27);
            this.tbYcode1.Name = "tbYcode1";
            this.tbYcode1.PreventEnterBeep = true;
            this.tbYcode1.Size = new System.Drawing.Size(79, 20);
            this.tbYcode1.TabIndex = 1;
            //
            // tbLev2
            //
            this.tbLev2.Border.Class = "TextBoxBorder";
            this.tbLev2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLev2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Ycode1", true));
            this.tbLev2.DisabledBackColor = System.Drawing.Color.White;
            this.tbLev2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLev2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbLev2.FocusHighlightEnabled = true;
            this.tbLev2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbLev2.Location = new System.Drawing.Point(3, 51);
            this.tbLev2.Name = "tbLev2";
            this.tbLev2.PreventEnterBeep = true;
            this.tbLev2.Size = new System.Drawing.Size(79, 20);
            this.tbLev2.TabIndex = 5;
            //
            // tbLev3
            //
            this.tbLev3.Border.Class = "TextBoxBorder";
            this.tbLev3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLev3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Lev3", true));
            this.tbLev3.DisabledBackColor = System.Drawing.Color.White;
            this.tbLev3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLev3.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbLev3.FocusHighlightEnabled = true;
            this.tbLev3.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbLev3.Location = new System.Drawing.Point(3, 75);
            this.tbLev3.Name = "tbLev3";
            this.tbLev3.PreventEnterBeep = true;
            this.tbLev3.Size = new System.Drawing.Size(79, 20);
            this.tbLev3.TabIndex = 10;
            //
            // tbLev4
            //
            this.tbLev4.Border.Class = "TextBoxBorder";
            this.tbLev4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLev4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Lev4", true));
            this.tbLev4.DisabledBackColor = System.Drawing.Color.White;
            this.tbLev4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLev4.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbLev4.FocusHighlightEnabled = true;
            this.tbLev4.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbLev4.Location = new System.Drawing.Point(3, 99);
            this.tbLev4.Name = "tbLev4";
            this.tbLev4.PreventEnterBeep = true;
            this.tbLev4.Size = new System.Drawing.Size(79, 20);
            this.tbLev4.TabIndex = 15;
            //
            // tbLev5
            //
            this.tbLev5.Border.Class = "TextBoxBorder";
            this.tbLev5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLev5.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Ycode2", true));
            this.tbLev5.DisabledBackColor = System.Drawing.Color.White;
            this.tbLev5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLev5.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbLev5.FocusHighlightEnabled = true;
            this.tbLev5.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbLev5.Location = new System.Drawing.Point(3, 123);
            this.tbLev5.Name = "tbLev5";
            this.tbLev5.PreventEnterBeep = true;
            this.tbLev5.Size = new System.Drawing.Size(79, 20);
            this.tbLev5.TabIndex = 20;
            //
            // tbYcode2
            //
            this.tbYcode2.Border.Class = "TextBoxBorder";
            this.tbYcode2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbYcode2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Pcode2", true));
            this.tbYcode2.DisabledBackColor = System.Drawing.Color.White;
            this.tbYcode2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbYcode2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbYcode2.FocusHighlightEnabled = true;
            this.tbYcode2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbYcode2.Location = new System.Drawing.Point(88, 51);
            this.tbYcode2.Name = "tbYcode2";
            this.tbYcode2.PreventEnterBeep = true;
            this.tbYcode2.Size = new System.Drawing.Size(79, 20);
            this.tbYcode2.TabIndex = 6;
            //
            // tbYcode3
            //
            this.tbYcode3.Border.Class = "TextBoxBorder";
            this.tbYcode3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbYcode3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Pcode2", true));
            this.tbYcode3.DisabledBackColor = System.Drawing.Color.White;
            this.tbYcode3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbYcode3.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbYcode3.FocusHighlightEnabled = true;
            this.tbYcode3.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbYcode3.Location = new System.Drawing.Point(88, 75);
            this.tbYcode3.Name = "tbYcode3";
            this.tbYcode3.PreventEnterBeep = true;
            this.tbYcode3.Size = new System.Drawing.Size(79, 20);
            this.tbYcode3.TabIndex = 11;
            //
            // tbYcode4
            //
            this.tbYcode4.Border.Class = "TextBoxBorder";
            this.tbYcode4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbYcode4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Ycode2", true));
            this.tbYcode4.DisabledBackColor = System.Drawing.Color.White;
            this.tbYcode4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbYcode4.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbYcode4.FocusHighlightEnabled = true;
            this.tbYcode4.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbYcode4.Location = new System.Drawing.Point(88, 99);
            this.tbYcode4.Name = "tbYcode4";
            this.tbYcode4.PreventEnterBeep = true;
            this.tbYcode4.Size = new System.Drawing.Size(79, 20);
            this.tbYcode4.TabIndex = 16;
            //
            // tbYcode5
            //
            this.tbYcode5.Border.Class = "TextBoxBorder";
            this.tbYcode5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbYcode5.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Xcode1", true));
            this.tbYcode5.DisabledBackColor = System.Drawing.Color.White;
            this.tbYcode5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbYcode5.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbYcode5.FocusHighlightEnabled = true;
            this.tbYcode5.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbYcode5.Location = new System.Drawing.Point(88, 123);
            this.tbYcode5.Name = "tbYcode5";
            this.tbYcode5.PreventEnterBeep = true;
            this.tbYcode5.Size = new System.Drawing.Size(79, 20);
            this.tbYcode5.TabIndex = 21;
            //
            // tbPcode1
            //
            this.tbPcode1.Border.Class = "TextBoxBorder";
            this.tbPcode1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPcode1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Gcode1", true));
            this.tbPcode1.DisabledBackColor = System.Drawing.Color.White;
            this.tbPcode1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPcode1.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPcode1.FocusHighlightEnabled = true;
            this.tbPcode1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbPcode1.Location = new System.Drawing.Point(173, 27);
            this.tbPcode1.Name = "tbPcode1";
            this.tbPcode1.PreventEnterBeep = true;
            this.tbPcode1.Size = new System.Drawing.Size(79, 20);
            this.tbPcode1.TabIndex = 2;
            //
            // tbPcode2
            //
            this.tbPcode2.Border.Class = "TextBoxBorder";
            this.tbPcode2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPcode2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Gcode1", true));
            this.tbPcode2.DisabledBackColor = System.Drawing.Color.White;
            this.tbPcode2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPcode2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPcode2.FocusHighlightEnabled = true;
            this.tbPcode2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbPcode2.Location = new System.Drawing.Point(173, 51);
            this.tbPcode2.Name = "tbPcode2";
            this.tbPcode2.PreventEnterBeep = true;
            this.tbPcode2.Size = new System.Drawing.Size(79, 20);
            this.tbPcode2.TabIndex = 7;
            //
            // tbPcode3
            //
            this.tbPcode3.Border.Class = "TextBoxBorder";
            this.tbPcode3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPcode3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Gcode2", true));
            this.tbPcode3.DisabledBackColor = System.Drawing.Color.White;
            this.tbPcode3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPcode3.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPcode3.FocusHighlightEnabled = true;
            this.tbPcode3.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbPcode3.Location = new System.Drawing.Point(173, 75);
            this.tbPcode3.Name = "tbPcode3";
            this.tbPcode3.PreventEnterBeep = true;
            this.tbPcode3.Size = new System.Drawing.Size(79, 20);
            this.tbPcode3.TabIndex = 12;
            //
            // tbPcode4
            //
            this.tbPcode4.Border.Class = "TextBoxBorder";
            this.tbPcode4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPcode4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Gcode2", true));
            this.tbPcode4.DisabledBackColor = System.Drawing.Color.White;
            this.tbPcode4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPcode4.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPcode4.FocusHighlightEnabled = true;
            this.tbPcode4.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbPcode4.Location = new System.Drawing.Point(173, 99);
            this.tbPcode4.Name = "tbPcode4";
            this.tbPcode4.PreventEnterBeep = true;
            this.tbPcode4.Size = new System.Drawing.Size(79, 20);
            this.tbPcode4.TabIndex = 17;
            //
            // tbPcode5
            //
            this.tbPcode5.Border.Class = "TextBoxBorder";
            this.tbPcode5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPcode5.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Gcode3", true));
            this.tbPcode5.DisabledBackColor = System.Drawing.Color.White;
            this.tbPcode5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPcode5.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPcode5.FocusHighlightEnabled = true;
            this.tbPcode5.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbPcode5.Location = new System.Drawing.Point(173, 123);
            this.tbPcode5.Name = "tbPcode5";
            this.tbPcode5.PreventEnterBeep = true;
            this.tbPcode5.Size = new System.Drawing.Size(79, 20);
            this.tbPcode5.TabIndex = 22;
            //
            // tbGcode1
            //
            this.tbGcode1.Border.Class = "TextBoxBorder";
            this.tbGcode1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbGcode1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Hpos5", true));
            this.tbGcode1.DisabledBackColor = System.Drawing.Color.White;
            this.tbGcode1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbGcode1.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbGcode1.FocusHighlightEnabled = true;
            this.tbGcode1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbGcode1.Location = new System.Drawing.Point(258, 27);
            this.tbGcode1.Name = "tbGcode1";
            this.tbGcode1.PreventEnterBeep = true;
            this.tbGcode1.Size = new System.Drawing.Size(79, 20);
            this.tbGcode1.TabIndex = 3;
            //
            // tbGcode2
            //
            this.tbGcode2.Border.Class = "TextBoxBorder";
            this.tbGcode2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbGcode2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Hpos6", true));
            this.tbGcode2.DisabledBackColor = System.Drawing.Color.White;
            this.tbGcode2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbGcode2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbGcode2.FocusHighlightEnabled = true;
            this.tbGcode2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbGcode2.Location = new System.Drawing.Point(258, 51);
            this.tbGcode2.Name = "tbGcode2";
            this.tbGcode2.PreventEnterBeep = true;
            this.tbGcode2.Size = new System.Drawing.Size(79, 20);
            this.tbGcode2.TabIndex = 8;
            //
            // tbGcode3
            //
            this.tbGcode3.Border.Class = "TextBoxBorder";
            this.tbGcode3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbGcode3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Hpos7", true));
            this.tbGcode3.DisabledBackColor = System.Drawing.Color.White;
            this.tbGcode3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbGcode3.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbGcode3.FocusHighlightEnabled = true;
            this.tbGcode3.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbGcode3.Location = new System.Drawing.Point(258, 75);
            this.tbGcode3.Name = "tbGcode3";
            this.tbGcode3.PreventEnterBeep = true;
            this.tbGcode3.Size = new System.Drawing.Size(79, 20);
            this.tbGcode3.TabIndex = 13;
            //
            // tbGcode4
            //
            this.tbGcode4.Border.Class = "TextBoxBorder";
            this.tbGcode4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbGcode4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Hpos20", true));
            this.tbGcode4.DisabledBackColor = System.Drawing.Color.White;
            this.tbGcode4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbGcode4.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbGcode4.FocusHighlightEnabled = true;
            this.tbGcode4.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbGcode4.Location = new System.Drawing.Point(258, 99);
            this.tbGcode4.Name = "tbGcode4";
            this.tbGcode4.PreventEnterBeep = true;
            this.tbGcode4.Size = new System.Drawing.Size(79, 20);
            this.tbGcode4.TabIndex = 18;
            //
            // tbGcode5
            //
            this.tbGcode5.Border.Class = "TextBoxBorder";
            this.tbGcode5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbGcode5.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Hpos21", true));
            this.tbGcode5.DisabledBackColor = System.Drawing.Color.White;
            this.tbGcode5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbGcode5.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbGcode5.FocusHighlightEnabled = true;
            this.tbGcode5.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbGcode5.Location = new System.Drawing.Point(258, 123);
            this.tbGcode5.Name = "tbGcode5";
            this.tbGcode5.PreventEnterBeep = true;
            this.tbGcode5.Size = new System.Drawing.Size(79, 20);
            this.tbGcode5.TabIndex = 23;
            //
            // tbDiameter5
            //
            this.tbDiameter5.Border.Class = "TextBoxBorder";
            this.tbDiameter5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDiameter5.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "YDrill2", true));
            this.tbDiameter5.DisabledBackColor = System.Drawing.Color.White;
            this.tbDiameter5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDiameter5.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDiameter5.FocusHighlightEnabled = true;
            this.tbDiameter5.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbDiameter5.Location = new System.Drawing.Point(343, 123);
            this.tbDiameter5.Name = "tbDiameter5";
            this.tbDiameter5.PreventEnterBeep = true;
            this.tbDiameter5.Size = new System.Drawing.Size(82, 20);
            this.tbDiameter5.TabIndex = 24;
            //
            // tbDiameter8
            //
            this.tbDiameter8.Border.Class = "TextBoxBorder";
            this.tbDiameter8.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDiameter8.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Diameter8", true));
            this.tbDiameter8.DisabledBackColor = System.Drawing.Color.White;
            this.tbDiameter8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDiameter8.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDiameter8.FocusHighlightEnabled = true;
            this.tbDiameter8.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbDiameter8.Location = new System.Drawing.Point(343, 195);
            this.tbDiameter8.Name = "tbDiameter8";
            this.tbDiameter8.PreventEnterBeep = true;
            this.tbDiameter8.Size = new System.Drawing.Size(82, 20);
            this.tbDiameter8.TabIndex = 39;
            //
            // tbGcode8
            //
            this.tbGcode8.Border.Class = "TextBoxBorder";
            this.tbGcode8.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbGcode8.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Gcode8", true));
            this.tbGcode8.DisabledBackColor = System.Drawing.Color.White;
            this.tbGcode8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbGcode8.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbGcode8.FocusHighlightEnabled = true;
            this.tbGcode8.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbGcode8.Location = new System.Drawing.Point(258, 195);
            this.tbGcode8.Name = "tbGcode8";
            this.tbGcode8.PreventEnterBeep = true;
            this.tbGcode8.Size = new System.Drawing.Size(79, 20);
            this.tbGcode8.TabIndex = 38;
            //
            // tbPcode8
            //
            this.tbPcode8.Border.Class = "TextBoxBorder";
            this.tbPcode8.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPcode8.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Pcode8", true));
            this.tbPcode8.DisabledBackColor = System.Drawing.Color.White;
            this.tbPcode8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPcode8.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPcode8.FocusHighlightEnabled = true;
            this.tbPcode8.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbPcode8.Location = new System.Drawing.Point(173, 195);
            this.tbPcode8.Name = "tbPcode8";
            this.tbPcode8.PreventEnterBeep = true;
            this.tbPcode8.Size = new System.Drawing.Size(79, 20);
            this.tbPcode8.TabIndex = 37;
            //
            // tbYcode8
            //
            this.tbYcode8.Border.Class = "TextBoxBorder";
            this.tbYcode8.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbYcode8.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Ycode8", true));
            this.tbYcode8.DisabledBackColor = System.Drawing.Color.White;
            this.tbYcode8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbYcode8.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbYcode8.FocusHighlightEnabled = true;
            this.tbYcode8.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbYcode8.Location = new System.Drawing.Point(88, 195);
            this.tbYcode8.Name = "tbYcode8";
            this.tbYcode8.PreventEnterBeep = true;
            this.tbYcode8.Size = new System.Drawing.Size(79, 20);
            this.tbYcode8.TabIndex = 36;
            //
            // tbLev8
            //
            this.tbLev8.Border.Class = "TextBoxBorder";
            this.tbLev8.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLev8.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Lev8", true));
            this.tbLev8.DisabledBackColor = System.Drawing.Color.White;
            this.tbLev8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLev8.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbLev8.FocusHighlightEnabled = true;
            this.tbLev8.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbLev8.Location = new System.Drawing.Point(3, 195);
            this.tbLev8.Name = "tbLev8";
            this.tbLev8.PreventEnterBeep = true;
            this.tbLev8.Size = new System.Drawing.Size(79, 20);
            this.tbLev8.TabIndex = 35;
            //
            // tbDiameter7
            //
            this.tbDiameter7.Border.Class = "TextBoxBorder";
            this.tbDiameter7.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDiameter7.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Diameter7", true));
            this.tbDiameter7.DisabledBackColor = System.Drawing.Color.White;
            this.tbDiameter7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDiameter7.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDiameter7.FocusHighlightEnabled = true;
            this.tbDiameter7.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbDiameter7.Location = new System.Drawing.Point(343, 171);
            this.tbDiameter7.Name = "tbDiameter7";
            this.tbDiameter7.PreventEnterBeep = true;
            this.tbDiameter7.Size = new System.Drawing.Size(82, 20);
            this.tbDiameter7.TabIndex = 34;
            //
            // tbGcode7
            //
            this.tbGcode7.Border.Class = "TextBoxBorder";
            this.tbGcode7.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbGcode7.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Gcode7", true));
            this.tbGcode7.DisabledBackColor = System.Drawing.Color.White;
            this.tbGcode7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbGcode7.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbGcode7.FocusHighlightEnabled = true;
            this.tbGcode7.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbGcode7.Location = new System.Drawing.Point(258, 171);
            this.tbGcode7.Name = "tbGcode7";
            this.tbGcode7.PreventEnterBeep = true;
            this.tbGcode7.Size = new System.Drawing.Size(79, 20);
            this.tbGcode7.TabIndex = 33;
            //
            // tbPcode7
            //
            this.tbPcode7.Border.Class = "TextBoxBorder";
            this.tbPcode7.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPcode7.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Pcode7", true));
            this.tbPcode7.DisabledBackColor = System.Drawing.Color.White;
            this.tbPcode7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPcode7.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPcode7.FocusHighlightEnabled = true;
            this.tbPcode7.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbPcode7.Location = new System.Drawing.Point(173, 171);
            this.tbPcode7.Name = "tbPcode7";
            this.tbPcode7.PreventEnterBeep = true;
            this.tbPcode7.Size = new System.Drawing.Size(79, 20);
            this.tbPcode7.TabIndex = 32;
            //
            // tbYcode7
            //
            this.tbYcode7.Border.Class = "TextBoxBorder";
            this.tbYcode7.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbYcode7.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Ycode7", true));
            this.tbYcode7.DisabledBackColor = System.Drawing.Color.White;
            this.tbYcode7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbYcode7.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbYcode7.FocusHighlightEnabled = true;
            this.tbYcode7.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbYcode7.Location = new System.Drawing.Point(88, 171);
            this.tbYcode7.Name = "tbYcode7";
            this.tbYcode7.PreventEnterBeep = true;
            this.tbYcode7.Size = new System.Drawing.Size(79, 20);
            this.tbYcode7.TabIndex = 31;
            //
            // tbLev7
            //
            this.tbLev7.Border.Class = "TextBoxBorder";
            this.tbLev7.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLev7.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Lev7", true));
            this.tbLev7.DisabledBackColor = System.Drawing.Color.White;
            this.tbLev7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLev7.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbLev7.FocusHighlightEnabled = true;
            this.tbLev7.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbLev7.Location = new System.Drawing.Point(3, 171);
            this.tbLev7.Name = "tbLev7";
            this.tbLev7.PreventEnterBeep = true;
            this.tbLev7.Size = new System.Drawing.Size(79, 20);
            this.tbLev7.TabIndex = 30;
            //
            // tbYcode6
            //
            this.tbYcode6.Border.Class = "TextBoxBorder";
            this.tbYcode6.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbYcode6.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Ycode6", true));
            this.tbYcode6.DisabledBackColor = System.Drawing.Color.White;
            this.tbYcode6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbYcode6.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbYcode6.FocusHighlightEnabled = true;
            this.tbYcode6.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbYcode6.Location = new System.Drawing.Point(88, 147);
            this.tbYcode6.Name = "tbYcode6";
            this.tbYcode6.PreventEnterBeep = true;
            this.tbYcode6.Size = new System.Drawing.Size(79, 20);
            this.tbYcode6.TabIndex = 26;
            //
            // tbDiameter1
            //
            this.tbDiameter1.Border.Class = "TextBoxBorder";
            this.tbDiameter1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDiameter1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Diameter1", true));
            this.tbDiameter1.DisabledBackColor = System.Drawing.Color.White;
            this.tbDiameter1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDiameter1.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDiameter1.FocusHighlightEnabled = true;
            this.tbDiameter1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbDiameter1.Location = new System.Drawing.Point(343, 27);
            this.tbDiameter1.Name = "tbDiameter1";
            this.tbDiameter1.PreventEnterBeep = true;
            this.tbDiameter1.Size = new System.Drawing.Size(82, 20);
            this.tbDiameter1.TabIndex = 4;
            //
            // tbDiameter3
            //
            this.tbDiameter3.Border.Class = "TextBoxBorder";
            this.tbDiameter3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDiameter3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Diameter3", true));
            this.tbDiameter3.DisabledBackColor = System.Drawing.Color.White;
            this.tbDiameter3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDiameter3.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDiameter3.FocusHighlightEnabled = true;
            this.tbDiameter3.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbDiameter3.Location = new System.Drawing.Point(343, 75);
            this.tbDiameter3.Name = "tbDiameter3";
            this.tbDiameter3.PreventEnterBeep = true;
            this.tbDiameter3.Size = new System.Drawing.Size(82, 20);
            this.tbDiameter3.TabIndex = 14;
            //
            // tbDiameter2
            //
            this.tbDiameter2.Border.Class = "TextBoxBorder";
            this.tbDiameter2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDiameter2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Diameter2", true));
            this.tbDiameter2.DisabledBackColor = System.Drawing.Color.White;
            this.tbDiameter2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDiameter2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDiameter2.FocusHighlightEnabled = true;
            this.tbDiameter2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbDiameter2.Location = new System.Drawing.Point(343, 51);
            this.tbDiameter2.Name = "tbDiameter2";
            this.tbDiameter2.PreventEnterBeep = true;
            this.tbDiameter2.Size = new System.Drawing.Size(82, 20);
            this.tbDiameter2.TabIndex = 9;
            //
            // tbDiameter4
            //
            this.tbDiameter4.Border.Class = "TextBoxBorder";
            this.tbDiameter4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDiameter4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Diameter4", true));
            this.tbDiameter4.DisabledBackColor = System.Drawing.Color.White;
            this.tbDiameter4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDiameter4.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDiameter4.FocusHighlightEnabled = true;
            this.tbDiameter4.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbDiameter4.Location = new System.Drawing.Point(343, 99);
            this.tbDiameter4.Name = "tbDiameter4";
            this.tbDiameter4.PreventEnterBeep = true;
            this.tbDiameter4.Size = new System.Drawing.Size(82, 20);
            this.tbDiameter4.TabIndex = 19;
            
            this.tbLev6.Border.Class = "TextBoxBorder";
            this.tbLev6.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLev6.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Xcode3", true));
            this.tbLev6.DisabledBackColor = System.Drawing.Color.White;
            this.tbLev6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLev6.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbLev6.FocusHighlightEnabled = true;
            this.tbLev6.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbLev6.Location = new System.Drawing.Point(3, 147);
            this.tbLev6.Name = "tbLev6";
            this.tbLev6.PreventEnterBeep = true;
            this.tbLev6.Size = new System.Drawing.Size(79, 20);
            this.tbLev6.TabIndex = 25;
            //
            // tbPcode6
            //
            this.tbPcode6.Border.Class = "TextBoxBorder";
            this.tbPcode6.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPcode6.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Pcode3", true));
            this.tbPcode6.DisabledBackColor = System.Drawing.Color.White;
            this.tbPcode6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPcode6.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPcode6.FocusHighlightEnabled = true;
            this.tbPcode6.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbPcode6.Location = new System.Drawing.Point(173, 147);
            this.tbPcode6.Name = "tbPcode6";
            this.tbPcode6.PreventEnterBeep = true;
            this.tbPcode6.Size = new System.Drawing.Size(79, 20);
            this.tbPcode6.TabIndex = 27;
            //
            // tbDiameter6
            //
            this.tbDiameter6.Border.Class = "TextBoxBorder";
            this.tbDiameter6.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDiameter6.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "YDrill3", true));
            this.tbDiameter6.DisabledBackColor = System.Drawing.Color.White;
            this.tbDiameter6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDiameter6.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDiameter6.FocusHighlightEnabled = true;
            this.tbDiameter6.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbDiameter6.Location = new System.Drawing.Point(343, 147);
            this.tbDiameter6.Name = "tbDiameter6";
            this.tbDiameter6.PreventEnterBeep = true;
            this.tbDiameter6.Size = new System.Drawing.Size(82, 20);
            this.tbDiameter6.TabIndex = 29;
            //
            // lblLevel
            //
            this.lblLevel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLevel.Location = new System.Drawing.Point(3, 3);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(78, 18);
            this.lblLevel.TabIndex = 72;
            this.lblLevel.Text = "Niveau";
            //
            // lblYcode
            //
            this.lblYcode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblYcode.Location = new System.Drawing.Point(88, 3);
            this.lblYcode.Name = "lblYcode";
            this.lblYcode.Size = new System.Drawing.Size(48, 18);
            this.lblYcode.TabIndex = 73;
            this.lblYcode.Text = "Y code";
            //
            // lblPcodePD
            //
            this.lblPcodePD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPcodePD.Location = new System.Drawing.Point(173, 3);
            this.lblPcodePD.Name = "lblPcodePD";
            this.lblPcodePD.Size = new System.Drawing.Size(48, 18);
            this.lblPcodePD.TabIndex = 74;
            this.lblPcodePD.Text = "P code";
            //
            // lblDiameter
            //
            this.lblDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDiameter.Location = new System.Drawing.Point(343, 3);
            this.lblDiameter.Name = "lblDiameter";
            this.lblDiameter.Size = new System.Drawing.Size(78, 18);
            this.lblDiameter.TabIndex = 76;
            this.lblDiameter.Text = "Diamètre";
            //
            // tbGcode6
            //
            this.tbGcode6.Border.Class = "TextBoxBorder";
            this.tbGcode6.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbGcode6.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Hpos3", true));
            this.tbGcode6.DisabledBackColor = System.Drawing.Color.White;
            this.tbGcode6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbGcode6.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbGcode6.FocusHighlightEnabled = true;
            this.tbGcode6.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbGcode6.Location = new System.Drawing.Point(258, 147);
            this.tbGcode6.Name = "tbGcode6";
            this.tbGcode6.PreventEnterBeep = true;
            this.tbGcode6.Size = new System.Drawing.Size(79, 20);
            this.tbGcode6.TabIndex = 28;
            //
            // lblGcodePD
            //
            this.lblGcodePD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGcodePD.Location = new System.Drawing.Point(258, 3);
            this.lblGcodePD.Name = "lblGcodePD";
            this.lblGcodePD.Size = new System.Drawing.Size(48, 18);
            this.lblGcodePD.TabIndex = 75;
            this.lblGcodePD.Text = "G code";

            this.gpCuttingCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpCuttingCode.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpCuttingCode.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpCuttingCode.Controls.Add(this.labelX3);
            this.gpCuttingCode.Controls.Add(this.labelX4);
            this.gpCuttingCode.Controls.Add(this.labelX11);
            this.gpCuttingCode.Controls.Add(this.labelX12);
            this.gpCuttingCode.Controls.Add(this.cbAuto);
            this.gpCuttingCode.Controls.Add(this.cbSaw);
            this.gpCuttingCode.Controls.Add(this.cbShear);
            this.gpCuttingCode.Controls.Add(this.tbCuttingTechnoVal);
            this.gpCuttingCode.Controls.Add(this.sptbGcodeSaw);
            this.gpCuttingCode.Controls.Add(this.sptbPcodeSaw);
            this.gpCuttingCode.Controls.Add(this.lblGCodeSaw);
            this.gpCuttingCode.Controls.Add(this.lblPCodeSaw);
            this.gpCuttingCode.Controls.Add(this.sptbGcodeShear);
            this.gpCuttingCode.Controls.Add(this.sptbPcodeShear);
            this.gpCuttingCode.Controls.Add(this.lblGCodeShear);
            this.gpCuttingCode.Controls.Add(this.lblPCodeShear);
            this.gpCuttingCode.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpCuttingCode.Location = new System.Drawing.Point(12, 6);
            this.gpCuttingCode.Name = "gpCuttingCode";
            this.gpCuttingCode.Size = new System.Drawing.Size(199, 187);
            this.gpCuttingCode.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpCuttingCode.Style.BackColorGradientAngle = 90;
            this.gpCuttingCode.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpCuttingCode.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCuttingCode.Style.BorderBottomWidth = 1;
            this.gpCuttingCode.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpCuttingCode.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCuttingCode.Style.BorderLeftWidth = 1;
            this.gpCuttingCode.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCuttingCode.Style.BorderRightWidth = 1;
            this.gpCuttingCode.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCuttingCode.Style.BorderTopWidth = 1;
            this.gpCuttingCode.Style.CornerDiameter = 4;
            this.gpCuttingCode.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpCuttingCode.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpCuttingCode.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpCuttingCode.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpCuttingCode.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpCuttingCode.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpCuttingCode.TabIndex = 0;
            this.gpCuttingCode.Text = "Coupe";

            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(9, 85);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(57, 23);
            this.labelX3.TabIndex = 18;
            this.labelX3.Text = "Scie";

            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(9, 59);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(57, 23);
            this.labelX4.TabIndex = 17;
            this.labelX4.Text = "Scie";

            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(9, 30);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(57, 23);
            this.labelX11.TabIndex = 16;
            this.labelX11.Text = "Cisaille";

            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(9, 4);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(57, 23);
            this.labelX12.TabIndex = 15;
            this.labelX12.Text = "Cisaille";

            this.cbAuto.BackColor = System.Drawing.Color.Transparent;
            this.cbAuto.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbAuto.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbAuto.Checked = true;
            this.cbAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAuto.CheckValue = "70";
            this.cbAuto.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Auto", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbAuto.Location = new System.Drawing.Point(133, 112);
            this.cbAuto.Name = "cbAuto";
            this.cbAuto.Size = new System.Drawing.Size(57, 23);
            this.cbAuto.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbAuto.TabIndex = 14;
            this.cbAuto.Text = "Auto";

            this.cbSaw.BackColor = System.Drawing.Color.Transparent;
            this.cbSaw.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbSaw.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbSaw.Checked = true;
            this.cbSaw.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSaw.CheckValue = "70";
            this.cbSaw.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "SawCutting", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSaw.Location = new System.Drawing.Point(9, 138);
            this.cbSaw.Name = "cbSaw";
            this.cbSaw.Size = new System.Drawing.Size(63, 23);
            this.cbSaw.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbSaw.TabIndex = 13;
            this.cbSaw.Text = "Scie";

            this.cbShear.BackColor = System.Drawing.Color.Transparent;
            this.cbShear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbShear.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbShear.Checked = true;
            this.cbShear.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShear.CheckValue = "70";
            this.cbShear.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ShearCutting", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbShear.Location = new System.Drawing.Point(9, 112);
            this.cbShear.Name = "cbShear";
            this.cbShear.Size = new System.Drawing.Size(63, 23);
            this.cbShear.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbShear.TabIndex = 12;
            this.cbShear.Text = "Cisaille";

            this.tbCuttingTechnoVal.Border.Class = "TextBoxBorder";
            this.tbCuttingTechnoVal.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCuttingTechnoVal.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "CuttingTechnoValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "0", "N0"));
            this.tbCuttingTechnoVal.DisabledBackColor = System.Drawing.Color.White;
            this.tbCuttingTechnoVal.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCuttingTechnoVal.FocusHighlightEnabled = true;
            this.tbCuttingTechnoVal.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbCuttingTechnoVal.Location = new System.Drawing.Point(134, 141);
            this.tbCuttingTechnoVal.Name = "tbCuttingTechnoVal";
            this.tbCuttingTechnoVal.PreventEnterBeep = true;
            this.tbCuttingTechnoVal.Size = new System.Drawing.Size(50, 20);
            this.tbCuttingTechnoVal.TabIndex = 11;
            this.tbCuttingTechnoVal.Text = "0";

            this.sptbGcodeSaw.Border.Class = "TextBoxBorder";
            this.sptbGcodeSaw.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sptbGcodeSaw.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "GcodeSaw", true));
            this.sptbGcodeSaw.DisabledBackColor = System.Drawing.Color.White;
            this.sptbGcodeSaw.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.sptbGcodeSaw.FocusHighlightEnabled = true;
            this.sptbGcodeSaw.Font = new System.Drawing.Font("Arial", 8.25F);
            this.sptbGcodeSaw.Location = new System.Drawing.Point(134, 85);
            this.sptbGcodeSaw.Name = "sptbGcodeSaw";
            this.sptbGcodeSaw.PreventEnterBeep = true;
            this.sptbGcodeSaw.Size = new System.Drawing.Size(50, 20);
            this.sptbGcodeSaw.TabIndex = 3;
            this.sptbGcodeSaw.Text = "0";

            this.sptbPcodeSaw.Border.Class = "TextBoxBorder";
            this.sptbPcodeSaw.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sptbPcodeSaw.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "PcodeSaw", true));
            this.sptbPcodeSaw.DisabledBackColor = System.Drawing.Color.White;
            this.sptbPcodeSaw.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.sptbPcodeSaw.FocusHighlightEnabled = true;
            this.sptbPcodeSaw.Font = new System.Drawing.Font("Arial", 8.25F);
            this.sptbPcodeSaw.Location = new System.Drawing.Point(134, 59);
            this.sptbPcodeSaw.Name = "sptbPcodeSaw";
            this.sptbPcodeSaw.PreventEnterBeep = true;
            this.sptbPcodeSaw.Size = new System.Drawing.Size(50, 20);
            this.sptbPcodeSaw.TabIndex = 2;
            this.sptbPcodeSaw.Text = "0";

            this.lblGCodeSaw.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGCodeSaw.Location = new System.Drawing.Point(72, 85);
            this.lblGCodeSaw.Name = "lblGCodeSaw";
            this.lblGCodeSaw.Size = new System.Drawing.Size(46, 23);
            this.lblGCodeSaw.TabIndex = 7;
            this.lblGCodeSaw.Text = "G :";

            this.lblPCodeSaw.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPCodeSaw.Location = new System.Drawing.Point(72, 59);
            this.lblPCodeSaw.Name = "lblPCodeSaw";
            this.lblPCodeSaw.Size = new System.Drawing.Size(46, 23);
            this.lblPCodeSaw.TabIndex = 6;
            this.lblPCodeSaw.Text = "P :";

            this.sptbGcodeShear.Border.Class = "TextBoxBorder";
            this.sptbGcodeShear.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sptbGcodeShear.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "GcodeShear", true));
            this.sptbGcodeShear.DisabledBackColor = System.Drawing.Color.White;
            this.sptbGcodeShear.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.sptbGcodeShear.FocusHighlightEnabled = true;
            this.sptbGcodeShear.Font = new System.Drawing.Font("Arial", 8.25F);
            this.sptbGcodeShear.Location = new System.Drawing.Point(134, 30);
            this.sptbGcodeShear.Name = "sptbGcodeShear";
            this.sptbGcodeShear.PreventEnterBeep = true;
            this.sptbGcodeShear.Size = new System.Drawing.Size(50, 20);
            this.sptbGcodeShear.TabIndex = 1;
            this.sptbGcodeShear.Text = "0";

            this.sptbPcodeShear.Border.Class = "TextBoxBorder";
            this.sptbPcodeShear.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sptbPcodeShear.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "PcodeShear", true));
            this.sptbPcodeShear.DisabledBackColor = System.Drawing.Color.White;
            this.sptbPcodeShear.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.sptbPcodeShear.FocusHighlightEnabled = true;
            this.sptbPcodeShear.Font = new System.Drawing.Font("Arial", 8.25F);
            this.sptbPcodeShear.Location = new System.Drawing.Point(134, 4);
            this.sptbPcodeShear.Name = "sptbPcodeShear";
            this.sptbPcodeShear.PreventEnterBeep = true;
            this.sptbPcodeShear.Size = new System.Drawing.Size(50, 20);
            this.sptbPcodeShear.TabIndex = 0;
            this.sptbPcodeShear.Text = "0";

            this.lblGCodeShear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGCodeShear.Location = new System.Drawing.Point(72, 30);
            this.lblGCodeShear.Name = "lblGCodeShear";
            this.lblGCodeShear.Size = new System.Drawing.Size(46, 23);
            this.lblGCodeShear.TabIndex = 3;
            this.lblGCodeShear.Text = "G :";

            this.lblPCodeShear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPCodeShear.Location = new System.Drawing.Point(72, 4);
            this.lblPCodeShear.Name = "lblPCodeShear";
            this.lblPCodeShear.Size = new System.Drawing.Size(46, 23);
            this.lblPCodeShear.TabIndex = 2;
            this.lblPCodeShear.Text = "P :";

            this.gpnlOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpnlOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpnlOptions.Controls.Add(this.lblLigne);
            this.gpnlOptions.Controls.Add(this.cbLineNumbering);
            this.gpnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpnlOptions.Location = new System.Drawing.Point(221, 141);
            this.gpnlOptions.Name = "gpnlOptions";
            this.gpnlOptions.Size = new System.Drawing.Size(225, 52);
            this.gpnlOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpnlOptions.Style.BackColorGradientAngle = 90;
            this.gpnlOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpnlOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlOptions.Style.BorderBottomWidth = 1;
            this.gpnlOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpnlOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlOptions.Style.BorderLeftWidth = 1;
            this.gpnlOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlOptions.Style.BorderRightWidth = 1;
            this.gpnlOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlOptions.Style.BorderTopWidth = 1;
            this.gpnlOptions.Style.CornerDiameter = 4;
            this.gpnlOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpnlOptions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpnlOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpnlOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpnlOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpnlOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpnlOptions.TabIndex = 4;
            this.gpnlOptions.Text = "Options";

            this.lblLigne.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLigne.Location = new System.Drawing.Point(6, 3);
            this.lblLigne.Name = "lblLigne";
            this.lblLigne.Size = new System.Drawing.Size(75, 23);
            this.lblLigne.TabIndex = 7;
            this.lblLigne.Text = "Lignes";

            this.cbLineNumbering.BackColor = System.Drawing.Color.Transparent;
            this.cbLineNumbering.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbLineNumbering.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "LineNumbering", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbLineNumbering.Location = new System.Drawing.Point(129, 3);
            this.cbLineNumbering.Name = "cbLineNumbering";
            this.cbLineNumbering.Size = new System.Drawing.Size(83, 23);
            this.cbLineNumbering.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbLineNumbering.TabIndex = 0;
            this.cbLineNumbering.TabStop = false;
            this.cbLineNumbering.Text = "Numérotées";

            this.pnlMachine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlMachine.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMachine.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMachine.Controls.Add(this.rbGT250);
            this.pnlMachine.Controls.Add(this.rbAlfa500);
            this.pnlMachine.Controls.Add(this.rbDPS150);
            this.pnlMachine.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "Machine", true));
            this.pnlMachine.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMachine.Location = new System.Drawing.Point(221, 6);
            this.pnlMachine.Name = "pnlMachine";
            this.pnlMachine.ShowFocusRectangle = true;
            this.pnlMachine.Size = new System.Drawing.Size(225, 52);
            this.pnlMachine.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlMachine.Style.BackColorGradientAngle = 90;
            this.pnlMachine.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMachine.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlMachine.Style.BorderBottomWidth = 1;
            this.pnlMachine.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMachine.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlMachine.Style.BorderLeftWidth = 1;
            this.pnlMachine.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlMachine.Style.BorderRightWidth = 1;
            this.pnlMachine.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlMachine.Style.BorderTopWidth = 1;
            this.pnlMachine.Style.CornerDiameter = 4;
            this.pnlMachine.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlMachine.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlMachine.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMachine.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pnlMachine.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlMachine.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlMachine.TabIndex = 2;
            this.pnlMachine.Text = "Machine";
            this.pnlMachine.Value = 0;
            this.pnlMachine.ValueObject = ((object)(0));
            this.pnlMachine.Click += new System.EventHandler(this.pnlMachine_Click);

            this.rbGT250.BackColor = System.Drawing.Color.Transparent;
            this.rbGT250.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbGT250.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbGT250.Location = new System.Drawing.Point(149, 3);
            this.rbGT250.Name = "rbGT250";
            this.rbGT250.Size = new System.Drawing.Size(70, 23);
            this.rbGT250.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbGT250.TabIndex = 2;
            this.rbGT250.TabStop = false;
            this.rbGT250.Text = "GT 250";
            this.rbGT250.CheckedChanged += new System.EventHandler(this.rbMachine_CheckedChanged);

            this.rbAlfa500.BackColor = System.Drawing.Color.Transparent;
            this.rbAlfa500.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbAlfa500.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbAlfa500.Location = new System.Drawing.Point(73, 3);
            this.rbAlfa500.Name = "rbAlfa500";
            this.rbAlfa500.Size = new System.Drawing.Size(70, 23);
            this.rbAlfa500.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbAlfa500.TabIndex = 1;
            this.rbAlfa500.TabStop = false;
            this.rbAlfa500.Text = "Alfa 500";
            this.rbAlfa500.CheckedChanged += new System.EventHandler(this.rbMachine_CheckedChanged);

            this.rbDPS150.BackColor = System.Drawing.Color.Transparent;
            this.rbDPS150.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbDPS150.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbDPS150.Checked = true;
            this.rbDPS150.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbDPS150.CheckValue = "70";
            this.rbDPS150.Location = new System.Drawing.Point(3, 3);
            this.rbDPS150.Name = "rbDPS150";
            this.rbDPS150.Size = new System.Drawing.Size(63, 23);
            this.rbDPS150.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbDPS150.TabIndex = 0;
            this.rbDPS150.Text = "DPS 150";
            this.rbDPS150.CheckedChanged += new System.EventHandler(this.rbMachine_CheckedChanged);

            this.tiOffsets.AttachedControl = this.pnlOffsets;
            this.tiOffsets.Name = "tiOffsets";
            this.tiOffsets.Text = "Offsets";

            this.pnlOffsets.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOffsets.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlOffsets.Controls.Add(this.gpDisk);
            this.pnlOffsets.Controls.Add(this.gpOffsets);
            this.pnlOffsets.Controls.Add(this.gpXPunching);
            this.pnlOffsets.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOffsets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOffsets.Location = new System.Drawing.Point(0, 27);
            this.pnlOffsets.Name = "pnlOffsets";
            this.pnlOffsets.Size = new System.Drawing.Size(630, 587);
            this.pnlOffsets.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOffsets.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOffsets.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOffsets.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOffsets.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOffsets.Style.GradientAngle = 90;
            this.pnlOffsets.TabIndex = 46;

            this.gpDisk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpDisk.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpDisk.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpDisk.Controls.Add(this.spdgvDiskMark);
            this.gpDisk.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpDisk.Location = new System.Drawing.Point(189, 21);
            this.gpDisk.Name = "gpDisk";
            this.gpDisk.Size = new System.Drawing.Size(257, 368);
            this.gpDisk.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpDisk.Style.BackColorGradientAngle = 90;
            this.gpDisk.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpDisk.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDisk.Style.BorderBottomWidth = 1;
            this.gpDisk.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpDisk.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDisk.Style.BorderLeftWidth = 1;
            this.gpDisk.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDisk.Style.BorderRightWidth = 1;
            this.gpDisk.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDisk.Style.BorderTopWidth = 1;
            this.gpDisk.Style.CornerDiameter = 4;
            this.gpDisk.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpDisk.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpDisk.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpDisk.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpDisk.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDisk.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDisk.TabIndex = 2;
            this.gpDisk.Text = "Disque";

            this.spdgvDiskMark.AllowExpandButtons = false;
            this.spdgvDiskMark.AllowUserToAddRows = true;
            this.spdgvDiskMark.AllowUserToChangeEditGrid = true;
            this.spdgvDiskMark.AllowUserToDeleteRows = true;
            this.spdgvDiskMark.AllowUserToResizeColumns = true;
            this.spdgvDiskMark.AllowUserToResizeRows = true;
            this.spdgvDiskMark.AutoGenerateColumns = false;
            this.spdgvDiskMark.BackgroundColor = System.Drawing.Color.White;
            this.spdgvDiskMark.CanEditGrid = true;
            this.spdgvDiskMark.CanShowToolBar = true;
            this.spdgvDiskMark.ColumnHeaderVisible = true;
            this.spdgvDiskMark.DataMember = "";
            this.spdgvDiskMark.DataSource = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.spdgvDiskMark.DefaultCellStyle = dataGridViewCellStyle1;
            this.spdgvDiskMark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spdgvDiskMark.EditGrid = false;
            this.spdgvDiskMark.EnableButtonNewInBar = true;
            this.spdgvDiskMark.EnableButtonSupprInBar = true;
            this.spdgvDiskMark.EnableWaitAnim = false;
            this.spdgvDiskMark.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.spdgvDiskMark.Location = new System.Drawing.Point(0, 0);
            this.spdgvDiskMark.ManualConfigMode = false;
            this.spdgvDiskMark.Margin = new System.Windows.Forms.Padding(5);
            this.spdgvDiskMark.MultiSelect = true;
            this.spdgvDiskMark.Name = "spdgvDiskMark";
            this.spdgvDiskMark.OverridedParent = null;
            this.spdgvDiskMark.RowHeadersVisible = true;
            this.spdgvDiskMark.SaveConfig = false;
            this.spdgvDiskMark.ShowColumnContextMenu = true;
            this.spdgvDiskMark.ShowToolBar = true;
            this.spdgvDiskMark.Size = new System.Drawing.Size(251, 347);
            this.spdgvDiskMark.SortString = null;
            this.spdgvDiskMark.StringAlphaNumeric = true;
            this.spdgvDiskMark.SupportFiltering = false;
            this.spdgvDiskMark.SupportMove = false;
            this.spdgvDiskMark.TabIndex = 2;
            this.spdgvDiskMark.TradContext = 0;
            this.spdgvDiskMark.VirtualMode = false;

            this.gpOffsets.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpOffsets.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpOffsets.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpOffsets.Controls.Add(this.lblOffsetsSaw);
            this.gpOffsets.Controls.Add(this.spDiSaw);
            this.gpOffsets.Controls.Add(this.lblOffsetsMarking);
            this.gpOffsets.Controls.Add(this.lblOffsetsShear);
            this.gpOffsets.Controls.Add(this.spDiMarking);
            this.gpOffsets.Controls.Add(this.spDiShear);
            this.gpOffsets.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpOffsets.Location = new System.Drawing.Point(12, 281);
            this.gpOffsets.Name = "gpOffsets";
            this.gpOffsets.Size = new System.Drawing.Size(170, 108);
            this.gpOffsets.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpOffsets.Style.BackColorGradientAngle = 90;
            this.gpOffsets.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpOffsets.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOffsets.Style.BorderBottomWidth = 1;
            this.gpOffsets.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpOffsets.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOffsets.Style.BorderLeftWidth = 1;
            this.gpOffsets.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOffsets.Style.BorderRightWidth = 1;
            this.gpOffsets.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOffsets.Style.BorderTopWidth = 1;
            this.gpOffsets.Style.CornerDiameter = 4;
            this.gpOffsets.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpOffsets.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpOffsets.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpOffsets.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpOffsets.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOffsets.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOffsets.TabIndex = 1;
            this.gpOffsets.Text = "Offsets";

            this.lblOffsetsSaw.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOffsetsSaw.Location = new System.Drawing.Point(3, 29);
            this.lblOffsetsSaw.Name = "lblOffsetsSaw";
            this.lblOffsetsSaw.Size = new System.Drawing.Size(80, 23);
            this.lblOffsetsSaw.TabIndex = 71;
            this.lblOffsetsSaw.Text = "Scie";

            this.spDiSaw.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDiSaw.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDiSaw.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDiSaw.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "SawOffset", true));
            this.spDiSaw.Increment = 1;
            this.spDiSaw.Location = new System.Drawing.Point(89, 32);
            this.spDiSaw.Name = "spDiSaw";
            this.spDiSaw.ShowUpDown = true;
            this.spDiSaw.Size = new System.Drawing.Size(69, 20);
            this.spDiSaw.TabIndex = 2;

            this.lblOffsetsMarking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOffsetsMarking.Location = new System.Drawing.Point(3, 55);
            this.lblOffsetsMarking.Name = "lblOffsetsMarking";
            this.lblOffsetsMarking.Size = new System.Drawing.Size(80, 23);
            this.lblOffsetsMarking.TabIndex = 69;
            this.lblOffsetsMarking.Text = "Poinçonnage";

            this.lblOffsetsShear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOffsetsShear.Location = new System.Drawing.Point(3, 3);
            this.lblOffsetsShear.Name = "lblOffsetsShear";
            this.lblOffsetsShear.Size = new System.Drawing.Size(80, 23);
            this.lblOffsetsShear.TabIndex = 68;
            this.lblOffsetsShear.Text = "Cisaille";

            this.spDiMarking.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDiMarking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDiMarking.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDiMarking.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "MarkingOffset", true));
            this.spDiMarking.Increment = 1;
            this.spDiMarking.Location = new System.Drawing.Point(89, 58);
            this.spDiMarking.Name = "spDiMarking";
            this.spDiMarking.ShowUpDown = true;
            this.spDiMarking.Size = new System.Drawing.Size(69, 20);
            this.spDiMarking.TabIndex = 3;

            this.spDiShear.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDiShear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDiShear.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDiShear.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "ShearOffset", true));
            this.spDiShear.Increment = 1;
            this.spDiShear.Location = new System.Drawing.Point(89, 6);
            this.spDiShear.Name = "spDiShear";
            this.spDiShear.ShowUpDown = true;
            this.spDiShear.Size = new System.Drawing.Size(69, 20);
            this.spDiShear.TabIndex = 1;

            this.gpXPunching.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpXPunching.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpXPunching.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpXPunching.Controls.Add(this.spDi8);
            this.gpXPunching.Controls.Add(this.spDi7);
            this.gpXPunching.Controls.Add(this.labelX1);
            this.gpXPunching.Controls.Add(this.labelX2);
            this.gpXPunching.Controls.Add(this.spDi6);
            this.gpXPunching.Controls.Add(this.spDi5);
            this.gpXPunching.Controls.Add(this.spDi4);
            this.gpXPunching.Controls.Add(this.spDi3);
            this.gpXPunching.Controls.Add(this.spDi2);
            this.gpXPunching.Controls.Add(this.spDi1);
            this.gpXPunching.Controls.Add(this.labelX9);
            this.gpXPunching.Controls.Add(this.labelX10);
            this.gpXPunching.Controls.Add(this.labelX7);
            this.gpXPunching.Controls.Add(this.labelX8);
            this.gpXPunching.Controls.Add(this.labelX6);
            this.gpXPunching.Controls.Add(this.labelX5);
            this.gpXPunching.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpXPunching.Location = new System.Drawing.Point(12, 21);
            this.gpXPunching.Name = "gpXPunching";
            this.gpXPunching.Size = new System.Drawing.Size(170, 254);
            this.gpXPunching.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpXPunching.Style.BackColorGradientAngle = 90;
            this.gpXPunching.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpXPunching.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpXPunching.Style.BorderBottomWidth = 1;
            this.gpXPunching.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpXPunching.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpXPunching.Style.BorderLeftWidth = 1;
            this.gpXPunching.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpXPunching.Style.BorderRightWidth = 1;
            this.gpXPunching.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpXPunching.Style.BorderTopWidth = 1;
            this.gpXPunching.Style.CornerDiameter = 4;
            this.gpXPunching.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpXPunching.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpXPunching.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpXPunching.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpXPunching.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpXPunching.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpXPunching.TabIndex = 0;
            this.gpXPunching.Text = "Perçage";

            this.spDi8.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDi8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDi8.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDi8.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "XOffset8", true));
            this.spDi8.Increment = 1;
            this.spDi8.Location = new System.Drawing.Point(68, 203);
            this.spDi8.Name = "spDi8";
            this.spDi8.ShowUpDown = true;
            this.spDi8.Size = new System.Drawing.Size(80, 20);
            this.spDi8.TabIndex = 8;

            this.spDi7.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDi7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDi7.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDi7.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "XOffset7", true));
            this.spDi7.Increment = 1;
            this.spDi7.Location = new System.Drawing.Point(68, 174);
            this.spDi7.Name = "spDi7";
            this.spDi7.ShowUpDown = true;
            this.spDi7.Size = new System.Drawing.Size(80, 20);
            this.spDi7.TabIndex = 7;

            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(9, 203);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(44, 23);
            this.labelX1.TabIndex = 67;
            this.labelX1.Text = "8 :";

            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(9, 174);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(44, 23);
            this.labelX2.TabIndex = 66;
            this.labelX2.Text = "7 :";

            this.spDi6.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDi6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDi6.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDi6.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "XOffset6", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spDi6.Increment = 1;
            this.spDi6.Location = new System.Drawing.Point(68, 148);
            this.spDi6.Name = "spDi6";
            this.spDi6.ShowUpDown = true;
            this.spDi6.Size = new System.Drawing.Size(80, 20);
            this.spDi6.TabIndex = 6;

            this.spDi5.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDi5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDi5.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDi5.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "XOffset5", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spDi5.Increment = 1;
            this.spDi5.Location = new System.Drawing.Point(68, 119);
            this.spDi5.Name = "spDi5";
            this.spDi5.ShowUpDown = true;
            this.spDi5.Size = new System.Drawing.Size(80, 20);
            this.spDi5.TabIndex = 5;

            this.spDi4.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDi4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDi4.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDi4.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "XOffset4", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spDi4.Increment = 1;
            this.spDi4.Location = new System.Drawing.Point(68, 90);
            this.spDi4.Name = "spDi4";
            this.spDi4.ShowUpDown = true;
            this.spDi4.Size = new System.Drawing.Size(80, 20);
            this.spDi4.TabIndex = 4;

            this.spDi3.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDi3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDi3.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDi3.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "XOffset3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spDi3.Increment = 1;
            this.spDi3.Location = new System.Drawing.Point(68, 64);
            this.spDi3.Name = "spDi3";
            this.spDi3.ShowUpDown = true;
            this.spDi3.Size = new System.Drawing.Size(80, 20);
            this.spDi3.TabIndex = 3;

            this.spDi2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDi2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDi2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDi2.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "XOffset2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spDi2.Increment = 1;
            this.spDi2.Location = new System.Drawing.Point(68, 35);
            this.spDi2.Name = "spDi2";
            this.spDi2.ShowUpDown = true;
            this.spDi2.Size = new System.Drawing.Size(80, 20);
            this.spDi2.TabIndex = 2;

            this.spDi1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDi1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDi1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDi1.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "XOffset1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spDi1.Increment = 1;
            this.spDi1.Location = new System.Drawing.Point(68, 6);
            this.spDi1.Name = "spDi1";
            this.spDi1.ShowUpDown = true;
            this.spDi1.Size = new System.Drawing.Size(80, 20);
            this.spDi1.TabIndex = 1;

            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(9, 148);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(44, 23);
            this.labelX9.TabIndex = 59;
            this.labelX9.Text = "6 :";

            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(9, 119);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(44, 23);
            this.labelX10.TabIndex = 58;
            this.labelX10.Text = "5 :";

            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(9, 90);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(44, 23);
            this.labelX7.TabIndex = 57;
            this.labelX7.Text = "4 :";

            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(9, 61);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(44, 23);
            this.labelX8.TabIndex = 56;
            this.labelX8.Text = "3 :";

            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(9, 32);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(44, 23);
            this.labelX6.TabIndex = 55;
            this.labelX6.Text = "2 :";

            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(9, 3);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(44, 23);
            this.labelX5.TabIndex = 54;
            this.labelX5.Text = "1 :";

            this.tiMark.AttachedControl = this.pnlMark;
            this.tiMark.Name = "tiMark";
            this.tiMark.Text = "Poinçonnage";

            this.pnlMark.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMark.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMark.Controls.Add(this.lblNbChar);
            this.pnlMark.Controls.Add(this.tbNbCharMark);
            this.pnlMark.Controls.Add(this.cbAutoMarkPLM);
            this.pnlMark.Controls.Add(this.lblAutomarkPLM);
            this.pnlMark.Controls.Add(this.autoMarkProfileOptions);
            this.pnlMark.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMark.Location = new System.Drawing.Point(0, 27);
            this.pnlMark.Name = "pnlMark";
            this.pnlMark.Size = new System.Drawing.Size(630, 587);
            this.pnlMark.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMark.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMark.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMark.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMark.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMark.Style.GradientAngle = 90;
            this.pnlMark.TabIndex = 12;

            this.lblNbChar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNbChar.Location = new System.Drawing.Point(8, 300);
            this.lblNbChar.Name = "lblNbChar";
            this.lblNbChar.Size = new System.Drawing.Size(122, 23);
            this.lblNbChar.TabIndex = 71;
            this.lblNbChar.Text = "Nb caractères :";

            this.tbNbCharMark.Border.Class = "TextBoxBorder";
            this.tbNbCharMark.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbNbCharMark.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "NbCharMark", true));
            this.tbNbCharMark.DisabledBackColor = System.Drawing.Color.White;
            this.tbNbCharMark.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbNbCharMark.FocusHighlightEnabled = true;
            this.tbNbCharMark.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbNbCharMark.Location = new System.Drawing.Point(150, 300);
            this.tbNbCharMark.Name = "tbNbCharMark";
            this.tbNbCharMark.PreventEnterBeep = true;
            this.tbNbCharMark.Size = new System.Drawing.Size(94, 20);
            this.tbNbCharMark.TabIndex = 70;

            this.cbAutoMarkPLM.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbAutoMarkPLM.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "AutoMarkPLM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbAutoMarkPLM.Location = new System.Drawing.Point(188, 323);
            this.cbAutoMarkPLM.Name = "cbAutoMarkPLM";
            this.cbAutoMarkPLM.Size = new System.Drawing.Size(100, 23);
            this.cbAutoMarkPLM.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbAutoMarkPLM.TabIndex = 2;

            this.lblAutomarkPLM.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAutomarkPLM.Location = new System.Drawing.Point(8, 323);
            this.lblAutomarkPLM.Name = "lblAutomarkPLM";
            this.lblAutomarkPLM.Size = new System.Drawing.Size(174, 23);
            this.lblAutomarkPLM.TabIndex = 1;
            this.lblAutomarkPLM.Text = "Marquage automatique PLM :";

            this.autoMarkProfileOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoMarkProfileOptions.Location = new System.Drawing.Point(0, 0);
            this.autoMarkProfileOptions.Margin = new System.Windows.Forms.Padding(4);
            this.autoMarkProfileOptions.Name = "autoMarkProfileOptions";
            this.autoMarkProfileOptions.Size = new System.Drawing.Size(630, 587);
            this.autoMarkProfileOptions.TabIndex = 0;

            this.tiNibbling.AttachedControl = this.pnlNibbling;
            this.tiNibbling.Name = "tiNibbling";
            this.tiNibbling.Text = "Grignotage";

            this.pnlNibbling.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlNibbling.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlNibbling.Controls.Add(this.nibblingOptionControl);
            this.pnlNibbling.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlNibbling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNibbling.Location = new System.Drawing.Point(0, 27);
            this.pnlNibbling.Name = "pnlNibbling";
            this.pnlNibbling.Size = new System.Drawing.Size(630, 587);
            this.pnlNibbling.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlNibbling.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlNibbling.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlNibbling.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlNibbling.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlNibbling.Style.GradientAngle = 90;
            this.pnlNibbling.TabIndex = 42;

            this.nibblingOptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nibblingOptionControl.Location = new System.Drawing.Point(0, 0);
            this.nibblingOptionControl.Margin = new System.Windows.Forms.Padding(4);
            this.nibblingOptionControl.Name = "nibblingOptionControl";
            this.nibblingOptionControl.Size = new System.Drawing.Size(630, 587);
            this.nibblingOptionControl.TabIndex = 0;

            this.tiUnloading.AttachedControl = this.pnlUnloading;
            this.tiUnloading.Name = "tiUnloading";
            this.tiUnloading.Text = "Déchargement";

            this.pnlUnloading.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlUnloading.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlUnloading.Controls.Add(this.spdgvUnloading);
            this.pnlUnloading.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlUnloading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUnloading.Location = new System.Drawing.Point(0, 27);
            this.pnlUnloading.Name = "pnlUnloading";
            this.pnlUnloading.Size = new System.Drawing.Size(630, 587);
            this.pnlUnloading.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlUnloading.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlUnloading.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlUnloading.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlUnloading.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlUnloading.Style.GradientAngle = 90;
            this.pnlUnloading.TabIndex = 50;

            this.spdgvUnloading.AllowExpandButtons = false;
            this.spdgvUnloading.AllowUserToAddRows = true;
            this.spdgvUnloading.AllowUserToChangeEditGrid = true;
            this.spdgvUnloading.AllowUserToDeleteRows = true;
            this.spdgvUnloading.AllowUserToResizeColumns = true;
            this.spdgvUnloading.AllowUserToResizeRows = true;
            this.spdgvUnloading.AutoGenerateColumns = false;
            this.spdgvUnloading.BackgroundColor = System.Drawing.Color.White;
            this.spdgvUnloading.CanEditGrid = true;
            this.spdgvUnloading.CanShowToolBar = true;
            this.spdgvUnloading.ColumnHeaderVisible = true;
            this.spdgvUnloading.DataMember = "";
            this.spdgvUnloading.DataSource = this.unloadingBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.spdgvUnloading.DefaultCellStyle = dataGridViewCellStyle2;
            this.spdgvUnloading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spdgvUnloading.EditGrid = false;
            this.spdgvUnloading.EnableButtonNewInBar = true;
            this.spdgvUnloading.EnableButtonSupprInBar = true;
            this.spdgvUnloading.EnableWaitAnim = false;
            this.spdgvUnloading.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.spdgvUnloading.Location = new System.Drawing.Point(0, 0);
            this.spdgvUnloading.ManualConfigMode = false;
            this.spdgvUnloading.Margin = new System.Windows.Forms.Padding(5);
            this.spdgvUnloading.MultiSelect = true;
            this.spdgvUnloading.Name = "spdgvUnloading";
            this.spdgvUnloading.OverridedParent = null;
            this.spdgvUnloading.RowHeadersVisible = true;
            this.spdgvUnloading.SaveConfig = false;
            this.spdgvUnloading.ShowColumnContextMenu = true;
            this.spdgvUnloading.ShowToolBar = true;
            this.spdgvUnloading.Size = new System.Drawing.Size(630, 587);
            this.spdgvUnloading.SortString = null;
            this.spdgvUnloading.StringAlphaNumeric = true;
            this.spdgvUnloading.SupportFiltering = false;
            this.spdgvUnloading.SupportMove = false;
            this.spdgvUnloading.TabIndex = 0;
            this.spdgvUnloading.TradContext = 0;
            this.spdgvUnloading.VirtualMode = false;

            this.unloadingBindingSource.DataMember = "Unloading";
            this.unloadingBindingSource.DataSource = this.bsOptions;

            this.wheelItemsBindingSource.DataMember = "WheelItems";
            this.wheelItemsBindingSource.DataSource = this.bsOptions;

            this.spDblInSRS.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDblInSRS.Increment = 1;
            this.spDblInSRS.Location = new System.Drawing.Point(81, 101);
            this.spDblInSRS.Name = "spDblInSRS";
            this.spDblInSRS.Size = new System.Drawing.Size(80, 20);
            this.spDblInSRS.TabIndex = 3;
            this.spDblInSRS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.exportOptionsBindingSource.DataSource = typeof(Jalvavel.Interfaces.Plm.Geka.Export.ExportOptions);
            this.ClientSize = new System.Drawing.Size(630, 614);

            this.Controls.Add(this.pnlUnloading);
            this.Controls.Add(this.pnlOffsets);
            this.Controls.Add(this.pnlNibbling);
            this.Controls.Add(this.pnlGeneral);
            
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.pnlMark);
            this.Controls.Add(this.tsOptions);
            this.HelpId = 154;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "NestingExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.tsOptions, 0);
            this.Controls.SetChildIndex(this.pnlMark, 0);
            
            this.Controls.SetChildIndex(this.panelEx3, 0);
            this.Controls.SetChildIndex(this.pnlGeneral, 0);
            this.Controls.SetChildIndex(this.pnlNibbling, 0);
            this.Controls.SetChildIndex(this.pnlOffsets, 0);
            this.Controls.SetChildIndex(this.pnlUnloading, 0);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.panelEx3.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.gpMarkingCode.ResumeLayout(false);
            this.pnlUnit.ResumeLayout(false);
            this.gpPunchingDevice.ResumeLayout(false);
            this.tlpPunchingDevice.ResumeLayout(false);
            this.gpCuttingCode.ResumeLayout(false);
            this.gpnlOptions.ResumeLayout(false);
            this.pnlMachine.ResumeLayout(false);
            this.pnlOffsets.ResumeLayout(false);
            this.gpDisk.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spdgvDiskMark)).EndInit();
            this.gpOffsets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spDiSaw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDiMarking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDiShear)).EndInit();
            this.gpXPunching.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spDi8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi1)).EndInit();
            this.pnlMark.ResumeLayout(false);
            this.pnlNibbling.ResumeLayout(false);
            this.pnlUnloading.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spdgvUnloading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unloadingBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wheelItemsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDblInSRS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportOptionsBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
