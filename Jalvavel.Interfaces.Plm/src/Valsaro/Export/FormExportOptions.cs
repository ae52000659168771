/*
 * Builds a tabbed export options dialog on top of FormBaseExportOptions. InitializeComponent
 * creates the controls and binds the general-tab fields to bsOptions properties. The tab strip has
 * three tabs, each attached to the panel or control it shows. It also resizes and repositions the
 * stateBar and pnlPrincipal inherited from the base form.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Rendering;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.UI.Cad.Controls;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Hmi;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Valsaro.Export
{
    [Serializable]
    public class FormExportOptions : FormBaseExportOptions
    {
        #region Variáveis globais

        /// <summary>
        /// Owns the tab items and bsOptions created with it, so Dispose releases them through this
        /// container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Construtores

        public FormExportOptions()
        {
            InitializeComponent();
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Disposes the owned components first, then lets the base form release its own controls.
        /// </summary>
        protected override void Dispose(System.Boolean disposing)
        {
            if (disposing)
            {
                // components is assigned in InitializeComponent, so this check covers a Dispose that runs before
                // InitializeComponent has set it.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Configurações dos elementos da forma.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

            this.tsOptions = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);

            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);

            this.tbMarkingTool = new DevComponents.DotNetBar.Controls.TextBoxX();
            
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tbPointingTool = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblPointingTool = new DevComponents.DotNetBar.LabelX();
            this.drivingQuadrant1 = new Jalvavel.Interfaces.Plm.Common.DrivingQuadrant();
            this.pnlUnit = new ElnoRa.RadioButtonPanel();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tiMarking = new DevComponents.DotNetBar.TabItem(this.components);
            this.autoMarkProfileOptions = new ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions();
            this.tiProfiles = new DevComponents.DotNetBar.TabItem(this.components);
            this.dstvSymmetriesExportOptions = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl();
            this.spDblInSRS = new ValvoNia.UI.SpDoubleInput();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.grpOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbForce = new DevComponents.DotNetBar.Controls.CheckBoxX();


            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDblInSRS)).BeginInit();
            this.panelEx3.SuspendLayout();
            this.grpOptions.SuspendLayout();

            this.SuspendLayout();

            //
            // stateBar
            //
            this.stateBar.Location = new System.Drawing.Point(0, 324);
            // stateBar and pnlPrincipal are not created in this class. They come from
            // FormBaseExportOptions and must already exist when the constructor calls InitializeComponent.
            this.stateBar.Margin = new System.Windows.Forms.Padding(4);
            this.stateBar.MaximumSize = new System.Drawing.Size(0, 52);
            this.stateBar.MinimumSize = new System.Drawing.Size(0, 52);
            this.stateBar.Size = new System.Drawing.Size(588, 52);
            //
            // tsOptions
            //
            this.tsOptions.CloseButtonVisible = false;
            this.tsOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsOptions.ForeColor = System.Drawing.Color.Black;
            this.tsOptions.Location = new System.Drawing.Point(0, 0);
            this.tsOptions.Name = "tsOptions";
            this.tsOptions.SelectedTab = this.tiGeneral;
            this.tsOptions.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsOptions.Size = new System.Drawing.Size(588, 27);
            this.tsOptions.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tsOptions.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsOptions.TabIndex = 7;
            this.tsOptions.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.SingleLineFit;
            this.tsOptions.Tabs.Add(this.tiGeneral);
            this.tsOptions.Tabs.Add(this.tiMarking);
            this.tsOptions.Tabs.Add(this.tiProfiles);
            this.tsOptions.Text = "SP000Profile_Options";
            //
            // tiGeneral
            //
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiMarcacao";
            this.tiGeneral.Text = "General";
            //
            // pnlGeneral
            //
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.pnlGeneral.Controls.Add(this.grpOptions);
            this.pnlGeneral.Controls.Add(this.drivingQuadrant1);
            this.pnlGeneral.Controls.Add(this.pnlUnit);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 27);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(588, 349);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 29;
            // 
            // tbMarkingTool
            // 
            this.tbMarkingTool.BackColor = System.Drawing.Color.White;
            this.tbMarkingTool.Border.Class = "TextBoxBorder";
            this.tbMarkingTool.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbMarkingTool.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "MarkingTool", true));
            this.tbMarkingTool.DisabledBackColor = System.Drawing.Color.White;
            this.tbMarkingTool.ForeColor = System.Drawing.Color.Black;
            this.tbMarkingTool.Location = new System.Drawing.Point(132, 35);
            this.tbMarkingTool.Name = "tbMarkingTool";
            this.tbMarkingTool.PreventEnterBeep = true;
            this.tbMarkingTool.Size = new System.Drawing.Size(81, 20);
            this.tbMarkingTool.TabIndex = 2;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 32);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "Marking Tool:";
            //
            // tbPointingTool
            //
            this.tbPointingTool.BackColor = System.Drawing.Color.White;
            this.tbPointingTool.Border.Class = "TextBoxBorder";
            this.tbPointingTool.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPointingTool.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "PointingTool", true));
            this.tbPointingTool.DisabledBackColor = System.Drawing.Color.White;
            this.tbPointingTool.ForeColor = System.Drawing.Color.Black;
            this.tbPointingTool.Location = new System.Drawing.Point(132, 6);
            this.tbPointingTool.Name = "tbPointingTool";
            this.tbPointingTool.PreventEnterBeep = true;
            this.tbPointingTool.Size = new System.Drawing.Size(81, 20);
            this.tbPointingTool.TabIndex = 1;
            //
            // lblPointingTool
            //
            this.lblPointingTool.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPointingTool.Location = new System.Drawing.Point(3, 3);
            this.lblPointingTool.Name = "lblPointingTool";
            this.lblPointingTool.Size = new System.Drawing.Size(75, 23);
            this.lblPointingTool.TabIndex = 0;
            this.lblPointingTool.Text = "Pointing Tool:";
            // 
            // drivingQuadrant1
            // 
            this.drivingQuadrant1.DataBindings.Add(new System.Windows.Forms.Binding("QuadrantObject", this.bsOptions, "DrivingQuadrant", true));
            this.drivingQuadrant1.Location = new System.Drawing.Point(12, 92);
            this.drivingQuadrant1.MaximumSize = new System.Drawing.Size(105, 80);
            this.drivingQuadrant1.MinimumSize = new System.Drawing.Size(105, 80);
            this.drivingQuadrant1.Name = "drivingQuadrant1";
            this.drivingQuadrant1.QuadrantObject = 1;
            this.drivingQuadrant1.Size = new System.Drawing.Size(105, 80);
            this.drivingQuadrant1.TabIndex = 4;
            //
            // pnlUnit
            //
            this.pnlUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlUnit.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlUnit.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.pnlUnit.Controls.Add(this.checkBoxX1);
            this.pnlUnit.Controls.Add(this.checkBoxX2);
            this.pnlUnit.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "Unit", true));
            this.pnlUnit.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlUnit.Location = new System.Drawing.Point(12, 6);
            this.pnlUnit.Name = "pnlUnit";
            this.pnlUnit.ShowFocusRectangle = true;
            this.pnlUnit.Size = new System.Drawing.Size(105, 80);
            this.pnlUnit.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlUnit.Style.BackColorGradientAngle = 90;
            this.pnlUnit.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlUnit.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlUnit.Style.BorderBottomWidth = 1;
            this.pnlUnit.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.pnlUnit.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlUnit.Style.BorderLeftWidth = 1;
            this.pnlUnit.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlUnit.Style.BorderRightWidth = 1;
            this.pnlUnit.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlUnit.Style.BorderTopWidth = 1;
            this.pnlUnit.Style.CornerDiameter = 4;
            this.pnlUnit.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlUnit.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlUnit.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.pnlUnit.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pnlUnit.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlUnit.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlUnit.TabIndex = 3;
            this.pnlUnit.Text = "Units";
            this.pnlUnit.Value = ((short)(0));
            this.pnlUnit.ValueObject = 0;
            // 
            // checkBoxX2
            // 
            this.checkBoxX2.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX2.Checked = true;
            this.checkBoxX2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX2.CheckValue = "0";
            this.checkBoxX2.Location = new System.Drawing.Point(9, 3);
            this.checkBoxX2.Name = "checkBoxX2";
            this.checkBoxX2.Size = new System.Drawing.Size(99, 23);
            this.checkBoxX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.checkBoxX2.TabIndex = 0;
            this.checkBoxX2.Text = "Millimeter";
            // 
            // checkBoxX1
            // 
            this.checkBoxX1.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX1.Location = new System.Drawing.Point(9, 32);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new System.Drawing.Size(99, 23);
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.checkBoxX1.TabIndex = 1;
            this.checkBoxX1.TabStop = false;
            this.checkBoxX1.Text = "Inch";
            //
            // tiMarking
            //
            this.tiMarking.AttachedControl = this.autoMarkProfileOptions;
            this.tiMarking.Name = "tiMarking";
            this.tiMarking.Text = "Marking";
            //
            // autoMarkProfileOptions
            //
            this.autoMarkProfileOptions.Location = new System.Drawing.Point(0, 0);
            this.autoMarkProfileOptions.Margin = new System.Windows.Forms.Padding(4);
            this.autoMarkProfileOptions.Name = "autoMarkProfileOptions";
            this.autoMarkProfileOptions.Size = new System.Drawing.Size(589, 359);
            this.autoMarkProfileOptions.TabIndex = 1;
            //
            // tiProfiles
            //
            this.tiProfiles.AttachedControl = this.dstvSymmetriesExportOptions;
            this.tiProfiles.Name = "tiProfiles";
            this.tiProfiles.Text = "Profiles";
            //
            // dstvSymmetriesExportOptions
            //
            this.dstvSymmetriesExportOptions.Location = new System.Drawing.Point(0, 0);
            this.dstvSymmetriesExportOptions.Margin = new System.Windows.Forms.Padding(4);
            this.dstvSymmetriesExportOptions.Name = "dstvSymmetriesExportOptions";
            this.dstvSymmetriesExportOptions.Options = null;
            SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow4 = new SymmetriesExportControl.SymmetriesControlRow();
            symmetriesControlRow4.AuthorizeNone = true;
            symmetriesControlRow4.AuthorizeRotation = true;
            symmetriesControlRow4.AuthorizeSymmetryX = true;
            symmetriesControlRow4.AuthorizeSymmetryY = true;
            symmetriesControlRow4.ProfileType = ValvoNia.Cad.Cam3D.SectionType.C;
            SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow5 = new SymmetriesExportControl.SymmetriesControlRow();
            symmetriesControlRow5.AuthorizeNone = true;
            symmetriesControlRow5.AuthorizeRotation = true;
            symmetriesControlRow5.AuthorizeSymmetryX = true;
            symmetriesControlRow5.AuthorizeSymmetryY = true;
            symmetriesControlRow5.ProfileType = ValvoNia.Cad.Cam3D.SectionType.L;
            SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow6 = new SymmetriesExportControl.SymmetriesControlRow();
            symmetriesControlRow6.AuthorizeNone = true;
            symmetriesControlRow6.AuthorizeRotation = true;
            symmetriesControlRow6.AuthorizeSymmetryX = true;
            symmetriesControlRow6.AuthorizeSymmetryY = true;
            symmetriesControlRow6.ProfileType = ValvoNia.Cad.Cam3D.SectionType.T;
            SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow7 = new SymmetriesExportControl.SymmetriesControlRow();
            symmetriesControlRow7.AuthorizeNone = true;
            symmetriesControlRow7.AuthorizeRotation = true;
            symmetriesControlRow7.AuthorizeSymmetryX = true;
            symmetriesControlRow7.AuthorizeSymmetryY = true;
            symmetriesControlRow7.ProfileType = ValvoNia.Cad.Cam3D.SectionType.U;
            SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow8 = new SymmetriesExportControl.SymmetriesControlRow();
            symmetriesControlRow8.AuthorizeNone = true;
            symmetriesControlRow8.AuthorizeRotation = true;
            symmetriesControlRow8.AuthorizeSymmetryX = true;
            symmetriesControlRow8.AuthorizeSymmetryY = true;
            symmetriesControlRow8.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Z;
            SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow9 = new SymmetriesExportControl.SymmetriesControlRow();
            symmetriesControlRow9.AuthorizeNone = true;
            symmetriesControlRow9.AuthorizeRotation = true;
            symmetriesControlRow9.AuthorizeSymmetryX = true;
            symmetriesControlRow9.AuthorizeSymmetryY = true;
            symmetriesControlRow9.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Other;
            this.dstvSymmetriesExportOptions.Profiles = new SymmetriesExportControl.SymmetriesControlRow[] {
        symmetriesControlRow4,
        symmetriesControlRow5,
        symmetriesControlRow6,
        symmetriesControlRow7,
        symmetriesControlRow8,
        symmetriesControlRow9};
            this.dstvSymmetriesExportOptions.Size = new System.Drawing.Size(589, 359);
            this.dstvSymmetriesExportOptions.TabIndex = 0;
            //
            // spDblInSRS
            //
            this.spDblInSRS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDblInSRS.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDblInSRS.Increment = 1D;
            this.spDblInSRS.Location = new System.Drawing.Point(81, 101);
            this.spDblInSRS.Name = "spDblInSRS";
            this.spDblInSRS.Size = new System.Drawing.Size(80, 20);
            this.spDblInSRS.TabIndex = 3;
            //
            // panelEx3
            //
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.panelEx3.Controls.Add(this.autoMarkProfileOptions);
            this.panelEx3.Controls.Add(this.dstvSymmetriesExportOptions);
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 27);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(588, 349);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 19;
            //
            // grpOptions
            //
            this.grpOptions.BackColor = System.Drawing.Color.White;
            this.grpOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpOptions.Controls.Add(this.cbForce);
            this.grpOptions.Controls.Add(this.lblPointingTool);
            this.grpOptions.Controls.Add(this.tbMarkingTool);
            this.grpOptions.Controls.Add(this.tbPointingTool);
            this.grpOptions.Controls.Add(this.labelX1);
            this.grpOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpOptions.Location = new System.Drawing.Point(12, 178);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(225, 104);
            this.grpOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpOptions.Style.BackColorGradientAngle = 90;
            this.grpOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderBottomWidth = 1;
            this.grpOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.grpOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderLeftWidth = 1;
            this.grpOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderRightWidth = 1;
            this.grpOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderTopWidth = 1;
            this.grpOptions.Style.CornerDiameter = 4;
            this.grpOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpOptions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.grpOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpOptions.TabIndex = 4;
            this.grpOptions.Text = "Options";
            // 
            // cbForce
            // 
            this.cbForce.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbForce.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "FlagForce", true));
            this.cbForce.Location = new System.Drawing.Point(132, 61);
            this.cbForce.Name = "cbForce";
            this.cbForce.Size = new System.Drawing.Size(81, 23);
            this.cbForce.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.cbForce.TabIndex = 5;
            this.cbForce.Text = "Force";
            //
            // FormBaseExportarDSTV
            //

            this.ClientSize = new System.Drawing.Size(588, 376);
            this.Controls.Add(this.pnlGeneral);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.tsOptions);
            this.HelpId = 154;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormBaseExportarDSTV";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Controls.SetChildIndex(this.tsOptions, 0);
            this.Controls.SetChildIndex(this.panelEx3, 0);
            this.Controls.SetChildIndex(this.pnlGeneral, 0);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            //
            // pnlPrincipal
            //
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlPrincipal.Location = new System.Drawing.Point(667, 628);
            this.pnlPrincipal.Margin = new System.Windows.Forms.Padding(4);
            this.pnlPrincipal.Size = new System.Drawing.Size(25, 23);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            //
            // tsOptions
            //
            this.tsOptions.AutoSelectAttachedControl = true;
            this.tsOptions.CanReorderTabs = false;

            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlUnit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spDblInSRS)).EndInit();
            this.panelEx3.ResumeLayout(false);
            this.grpOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Control definition
        internal DevComponents.DotNetBar.TabStrip tsOptions;

        private ValvoNia.UI.SpDoubleInput spDblInSRS;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiProfiles;
        private DevComponents.DotNetBar.PanelEx pnlGeneral;
        /// <summary>
        /// Whatever object is assigned as its data source supplies MarkingTool, PointingTool,
        /// DrivingQuadrant, Unit and FlagForce to the bound controls.
        /// </summary>
        internal BindingSource bsOptions;
        internal ElnoRa.RadioButtonPanel pnlUnit;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
        /// <summary>
        /// Millimeter radio whose CheckValue "0" matches pnlUnit's initial Value 0, so it starts
        /// checked.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX2;
        internal Jalvavel.Interfaces.Plm.Common.DrivingQuadrant drivingQuadrant;
        private Jalvavel.Interfaces.Plm.Common.DrivingQuadrant drivingQuadrant1;
        private DevComponents.DotNetBar.LabelX lblPointingTool;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbPointingTool;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbMarkingTool;
        private DevComponents.DotNetBar.LabelX labelX1;
        /// <summary>
        /// Holds six rows, one per section type, each allowing all four symmetry options.
        /// </summary>
        internal ValvoNia.UI.Cad.Controls.SymmetriesExportControl dstvSymmetriesExportOptions;
        internal ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions autoMarkProfileOptions;
        internal DevComponents.DotNetBar.TabItem tiMarking;
        /// <summary>
        /// Hosts the Marking and Profiles tab controls and fills the same area below the tab strip
        /// as pnlGeneral.
        /// </summary>
        internal DevComponents.DotNetBar.PanelEx panelEx3;
        internal DevComponents.DotNetBar.Controls.GroupPanel grpOptions;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbForce;
        #endregion
    }
}
