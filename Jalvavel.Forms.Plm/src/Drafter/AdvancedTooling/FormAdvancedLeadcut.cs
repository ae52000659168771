/*
 * Lays out a dialog built on FormBaseDialog and has no event handlers or data logic. The
 * constructor runs InitializeComponent, which creates every control and suspends layout while it
 * sets their properties. It then nests the controls: the tab control fills pnlPrincipal, the
 * settings and lead-cut group panels sit on the general tab, and the geometry editor fills the
 * geometry tab. Finally it resumes layout. The OK and Cancel buttons go on the inherited stateBar,
 * and outside code works with the dialog through its internal fields.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data.Alridex.Drafter;
using ValvoNia.Base.Enums;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Drafter.AdvancedTooling
{
    /// <summary>
    /// Dialog for a lead-in/lead-out cutting path: a general tab with settings and lead
    /// types/lengths, and a geometry tab with a GeometryEditor. stateBar and pnlPrincipal come from
    /// FormBaseDialog.
    /// </summary>
    public class FormAdvancedLeadcut : FormBaseDialog
    {
        /// <summary>
        /// Designer container for non-control components; the controls themselves are owned through
        /// the Controls collections and are disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Every control field stays null until this call, so no caller can touch an input before
        /// the form is constructed.
        /// </summary>
        public FormAdvancedLeadcut() => this.InitializeComponent();
        /// <summary>
        /// Releases the designer container, then the base dialog and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is false on the finalizer path, where managed objects must not be touched.
            if (disposing)
            {
                // components is never assigned in this class, so this check is what keeps Dispose
                // from throwing.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs last so the base form disposes its controls after this class has cleaned up.
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout. SelectedTabIndex 1 follows the Tabs order (tiGeneral, tiGeometrie),
        /// so the dialog opens on the geometry tab.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvancedLeadcut));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.lblSequence = new DevComponents.DotNetBar.LabelX();
            this.spiiGroup = new ElnoRa.SpIntegerInput();
            this.lblStatus = new DevComponents.DotNetBar.LabelX();
            this.spcbStatus = new ElnoRa.SpComboboxEnumBinded();
            this.lblProcess = new DevComponents.DotNetBar.LabelX();
            this.spcbCompensation = new ElnoRa.SpComboboxEnumBinded();
            this.lblCompensation = new DevComponents.DotNetBar.LabelX();
            this.lblGroup = new DevComponents.DotNetBar.LabelX();
            this.spcbProcess = new ElnoRa.SpComboboxEnumBinded();
            this.spiiSequence = new ElnoRa.SpIntegerInput();
            this.superTabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.stcpGeneral = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.gpSettings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.stcpGeometry = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.geometryEditor = new ElnoRa.Data.Alridex.Drafter.GeometryEditor();
            this.tiGeometrie = new DevComponents.DotNetBar.SuperTabItem();
            this.tiGeneral = new DevComponents.DotNetBar.SuperTabItem();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gpLeadCut = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.spcbLeadInType = new ElnoRa.SpComboboxEnumBinded();
            this.lblLeadInsTypeLeadIn = new DevComponents.DotNetBar.LabelX();
            this.lblLeadInsTypeLeadOut = new DevComponents.DotNetBar.LabelX();
            this.lblLeadOutDimension = new DevComponents.DotNetBar.LabelX();
            this.lblLeadInDimension = new DevComponents.DotNetBar.LabelX();
            this.spmiDimensionLeadIn = new ElnoRa.SpMeasureInput();
            this.spmiDimensionLeadOut = new ElnoRa.SpMeasureInput();
            this.spcbLeadOutType = new ElnoRa.SpComboboxEnumBinded();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spiiGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spiiSequence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl)).BeginInit();
            this.superTabControl.SuspendLayout();
            this.stcpGeneral.SuspendLayout();
            this.gpSettings.SuspendLayout();
            this.gpLeadCut.SuspendLayout();
            this.stcpGeometry.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 536);
            this.stateBar.Size = new System.Drawing.Size(889, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.superTabControl);
            this.pnlPrincipal.Size = new System.Drawing.Size(889, 536);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuller";
            // 
            // lblSequence
            // 
            this.lblSequence.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblSequence.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSequence.Location = new System.Drawing.Point(318, 44);
            this.lblSequence.Name = "lblEditedBy";
            this.lblSequence.Size = new System.Drawing.Size(75, 23);
            this.lblSequence.TabIndex = 19;
            this.lblSequence.Text = "Sequens";
            // 
            // spiiGroup
            // 
            // 
            // 
            // 
            this.spiiGroup.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spiiGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.spiiGroup.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spiiGroup.Location = new System.Drawing.Point(464, 22);
            this.spiiGroup.LockUpdateCheckedObject = true;
            this.spiiGroup.MinValue = 0;
            this.spiiGroup.Name = "siiGroup";
            this.spiiGroup.ShowUpDown = true;
            this.spiiGroup.Size = new System.Drawing.Size(97, 20);
            this.spiiGroup.TabIndex = 4;
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStatus.Location = new System.Drawing.Point(6, 72);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(75, 23);
            this.lblStatus.TabIndex = 24;
            this.lblStatus.Text = "Status";
            // 
            // spcbStatus
            // 
            this.spcbStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spcbStatus.ExcludedItems = null;
            this.spcbStatus.ForeColor = System.Drawing.Color.Black;
            this.spcbStatus.FormattingEnabled = true;
            this.spcbStatus.ItemHeight = 15;
            this.spcbStatus.Location = new System.Drawing.Point(145, 74);
            this.spcbStatus.Name = "cbStatus";
            this.spcbStatus.Size = new System.Drawing.Size(150, 21);
            this.spcbStatus.SpValue = null;
            this.spcbStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spcbStatus.TabIndex = 3;
            this.spcbStatus.Type = null;
            // 
            // lblProcess
            // 
            this.lblProcess.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblProcess.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProcess.Location = new System.Drawing.Point(6, 45);
            this.lblProcess.Name = "lblProcess";
            this.lblProcess.Size = new System.Drawing.Size(75, 23);
            this.lblProcess.TabIndex = 23;
            this.lblProcess.Text = "Proces";
            // 
            // spcbCompensation
            // 
            this.spcbCompensation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spcbCompensation.ExcludedItems = null;
            this.spcbCompensation.ForeColor = System.Drawing.Color.Black;
            this.spcbCompensation.FormattingEnabled = true;
            this.spcbCompensation.ItemHeight = 15;
            this.spcbCompensation.Location = new System.Drawing.Point(145, 20);
            this.spcbCompensation.Name = "cbCompensation";
            this.spcbCompensation.Size = new System.Drawing.Size(150, 21);
            this.spcbCompensation.SpValue = null;
            this.spcbCompensation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spcbCompensation.TabIndex = 1;
            this.spcbCompensation.Type = null;
            // 
            // lblCompensation
            // 
            this.lblCompensation.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblCompensation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCompensation.Location = new System.Drawing.Point(6, 18);
            this.lblCompensation.Name = "lblCompensation";
            this.lblCompensation.Size = new System.Drawing.Size(75, 23);
            this.lblCompensation.TabIndex = 22;
            this.lblCompensation.Text = "Kompensation";
            // 
            // lblGroup
            // 
            this.lblGroup.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGroup.Location = new System.Drawing.Point(318, 18);
            this.lblGroup.Name = "lblDefineBy";
            this.lblGroup.Size = new System.Drawing.Size(75, 23);
            this.lblGroup.TabIndex = 21;
            this.lblGroup.Text = "Gruppe";
            // 
            // spcbProcess
            // 
            this.spcbProcess.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spcbProcess.ExcludedItems = null;
            this.spcbProcess.ForeColor = System.Drawing.Color.Black;
            this.spcbProcess.FormattingEnabled = true;
            this.spcbProcess.ItemHeight = 15;
            this.spcbProcess.Location = new System.Drawing.Point(145, 47);
            this.spcbProcess.Name = "cbProcess";
            this.spcbProcess.Size = new System.Drawing.Size(150, 21);
            this.spcbProcess.SpValue = null;
            this.spcbProcess.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spcbProcess.TabIndex = 2;
            this.spcbProcess.Type = null;
            // 
            // spiiSequence
            // 
            // 
            // 
            // 
            this.spiiSequence.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spiiSequence.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.spiiSequence.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spiiSequence.Location = new System.Drawing.Point(464, 47);
            this.spiiSequence.LockUpdateCheckedObject = true;
            this.spiiSequence.MinValue = 0;
            this.spiiSequence.Name = "siiSequens";
            this.spiiSequence.ShowUpDown = true;
            this.spiiSequence.Size = new System.Drawing.Size(97, 20);
            this.spiiSequence.TabIndex = 20;
            // 
            // superTabControl
            // 
            this.superTabControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            // 
            // 
            // 
            this.superTabControl.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabControl.ControlBox.MenuBox.Name = "";
            this.superTabControl.ControlBox.Name = "";
            this.superTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl.ControlBox.MenuBox,
            this.superTabControl.ControlBox.CloseBox});
            this.superTabControl.Controls.Add(this.stcpGeneral);
            this.superTabControl.Controls.Add(this.stcpGeometry);
            this.superTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControl.ForeColor = System.Drawing.Color.Black;
            this.superTabControl.Location = new System.Drawing.Point(0, 0);
            this.superTabControl.Name = "superTabControl";
            this.superTabControl.ReorderTabsEnabled = true;
            this.superTabControl.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.superTabControl.SelectedTabIndex = 1;
            this.superTabControl.Size = new System.Drawing.Size(889, 536);
            this.superTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tiGeneral,
            this.tiGeometrie});
            this.superTabControl.TabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTabControl.TabIndex = 28;
            this.superTabControl.Text = "superTabControl1";
            // 
            // stcpGeneral
            // 
            this.stcpGeneral.Controls.Add(this.gpSettings);
            this.stcpGeneral.Controls.Add(this.gpLeadCut);
            this.stcpGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpGeneral.Location = new System.Drawing.Point(0, 25);
            this.stcpGeneral.Name = "stcpGeneral";
            this.stcpGeneral.Size = new System.Drawing.Size(889, 511);
            this.stcpGeneral.TabIndex = 1;
            this.stcpGeneral.TabItem = this.tiGeneral;
            // 
            // gpSettings
            // 
            this.gpSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpSettings.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpSettings.Controls.Add(this.lblCompensation);
            this.gpSettings.Controls.Add(this.lblGroup);
            this.gpSettings.Controls.Add(this.lblSequence);
            this.gpSettings.Controls.Add(this.spcbStatus);
            this.gpSettings.Controls.Add(this.spiiSequence);
            this.gpSettings.Controls.Add(this.lblProcess);
            this.gpSettings.Controls.Add(this.spiiGroup);
            this.gpSettings.Controls.Add(this.spcbProcess);
            this.gpSettings.Controls.Add(this.spcbCompensation);
            this.gpSettings.Controls.Add(this.lblStatus);
            // 
            // 
            // 
            this.gpSettings.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpSettings.Location = new System.Drawing.Point(3, 3);
            this.gpSettings.Name = "GroupBox1";
            this.gpSettings.Size = new System.Drawing.Size(599, 143);
            // 
            // 
            // 
            this.gpSettings.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpSettings.Style.BackColorGradientAngle = 90;
            this.gpSettings.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpSettings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSettings.Style.BorderBottomWidth = 1;
            this.gpSettings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpSettings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSettings.Style.BorderLeftWidth = 1;
            this.gpSettings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSettings.Style.BorderRightWidth = 1;
            this.gpSettings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSettings.Style.BorderTopWidth = 1;
            this.gpSettings.Style.CornerDiameter = 4;
            this.gpSettings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSettings.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpSettings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpSettings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpSettings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSettings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSettings.TabIndex = 29;
            this.gpSettings.Text = "Einstellungen";
            // 
            // stcpGeometry
            // 
            this.stcpGeometry.Controls.Add(this.geometryEditor);
            this.stcpGeometry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpGeometry.Location = new System.Drawing.Point(0, 25);
            this.stcpGeometry.Name = "stcpGeometry";
            this.stcpGeometry.Size = new System.Drawing.Size(889, 511);
            this.stcpGeometry.TabIndex = 0;
            this.stcpGeometry.TabItem = this.tiGeometrie;
            // 
            // geometryEditor
            // 
            this.geometryEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.geometryEditor.ExcludedChamfers = null;
            this.geometryEditor.Location = new System.Drawing.Point(0, 0);
            this.geometryEditor.Name = "geometryEditor";
            this.geometryEditor.SelectedCurveIndex = ((System.Collections.Generic.List<int>)(resources.GetObject("geometryEditor.SelectedCurveIndex")));
            this.geometryEditor.ShowChamferEditor = true;
            this.geometryEditor.Size = new System.Drawing.Size(889, 511);
            this.geometryEditor.TabIndex = 0;
            this.geometryEditor.Unite = ValvoNia.Base.Enums.Unite.mm;
            // 
            // tiGeometrie
            // 
            this.tiGeometrie.AttachedControl = this.stcpGeometry;
            this.tiGeometrie.GlobalItem = false;
            this.tiGeometrie.Name = "tiGeometrie";
            this.tiGeometrie.Text = "Geometrie";
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.stcpGeneral;
            this.tiGeneral.GlobalItem = false;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Allgemein";
            // 
            // colDescription
            // 
            this.colDescription.HeaderText = "Beschreibung";
            this.colDescription.Name = "Description";
            // 
            // gpLeadCut
            // 
            this.gpLeadCut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpLeadCut.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpLeadCut.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpLeadCut.Controls.Add(this.spcbLeadOutType);
            this.gpLeadCut.Controls.Add(this.spmiDimensionLeadIn);
            this.gpLeadCut.Controls.Add(this.lblLeadOutDimension);
            this.gpLeadCut.Controls.Add(this.spmiDimensionLeadOut);
            this.gpLeadCut.Controls.Add(this.lblLeadInDimension);
            this.gpLeadCut.Controls.Add(this.lblLeadInsTypeLeadOut);
            this.gpLeadCut.Controls.Add(this.spcbLeadInType);
            this.gpLeadCut.Controls.Add(this.lblLeadInsTypeLeadIn);
            // 
            // 
            // 
            this.gpLeadCut.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpLeadCut.Location = new System.Drawing.Point(3, 152);
            this.gpLeadCut.Name = "GroupBox2";
            this.gpLeadCut.Size = new System.Drawing.Size(599, 118);
            // 
            // 
            // 
            this.gpLeadCut.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpLeadCut.Style.BackColorGradientAngle = 90;
            this.gpLeadCut.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpLeadCut.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLeadCut.Style.BorderBottomWidth = 1;
            this.gpLeadCut.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpLeadCut.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLeadCut.Style.BorderLeftWidth = 1;
            this.gpLeadCut.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLeadCut.Style.BorderRightWidth = 1;
            this.gpLeadCut.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLeadCut.Style.BorderTopWidth = 1;
            this.gpLeadCut.Style.CornerDiameter = 4;
            this.gpLeadCut.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpLeadCut.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpLeadCut.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpLeadCut.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpLeadCut.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpLeadCut.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpLeadCut.TabIndex = 28;
            this.gpLeadCut.Text = "Ein-/Ausfahrbahn";
            // 
            // spcbLeadInType
            // 
            this.spcbLeadInType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spcbLeadInType.ExcludedItems = null;
            this.spcbLeadInType.ForeColor = System.Drawing.Color.Black;
            this.spcbLeadInType.FormattingEnabled = true;
            this.spcbLeadInType.ItemHeight = 15;
            this.spcbLeadInType.Location = new System.Drawing.Point(145, 21);
            this.spcbLeadInType.Name = "cbLeadInType";
            this.spcbLeadInType.Size = new System.Drawing.Size(150, 21);
            this.spcbLeadInType.SpValue = null;
            this.spcbLeadInType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spcbLeadInType.TabIndex = 5;
            this.spcbLeadInType.Type = null;
            // 
            // lblLeadInsTypeLeadIn
            // 
            this.lblLeadInsTypeLeadIn.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblLeadInsTypeLeadIn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLeadInsTypeLeadIn.Location = new System.Drawing.Point(6, 21);
            this.lblLeadInsTypeLeadIn.Name = "lblLeadInType";
            this.lblLeadInsTypeLeadIn.Size = new System.Drawing.Size(122, 23);
            this.lblLeadInsTypeLeadIn.TabIndex = 29;
            this.lblLeadInsTypeLeadIn.Text = "Bahntyp (ein)";
            // 
            // lblLeadInsTypeLeadOut
            // 
            this.lblLeadInsTypeLeadOut.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblLeadInsTypeLeadOut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLeadInsTypeLeadOut.Location = new System.Drawing.Point(6, 46);
            this.lblLeadInsTypeLeadOut.Name = "lblLeadInType";
            this.lblLeadInsTypeLeadOut.Size = new System.Drawing.Size(133, 23);
            this.lblLeadInsTypeLeadOut.TabIndex = 37;
            this.lblLeadInsTypeLeadOut.Text = "Bahntyp (aus)";
            // 
            // lblLeadOutDimension
            // 
            this.lblLeadOutDimension.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblLeadOutDimension.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLeadOutDimension.Location = new System.Drawing.Point(318, 46);
            this.lblLeadOutDimension.Name = "lblLeadOutDimension";
            this.lblLeadOutDimension.Size = new System.Drawing.Size(143, 23);
            this.lblLeadOutDimension.TabIndex = 35;
            this.lblLeadOutDimension.Text = "Ausfahrbahn Länge";
            // 
            // lblLeadInDimension
            // 
            this.lblLeadInDimension.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblLeadInDimension.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLeadInDimension.Location = new System.Drawing.Point(318, 20);
            this.lblLeadInDimension.Name = "lblLeadInDimension";
            this.lblLeadInDimension.Size = new System.Drawing.Size(143, 23);
            this.lblLeadInDimension.TabIndex = 33;
            this.lblLeadInDimension.Text = "Einfahrbahn Länge";
            // 
            // spmiDimensionLeadIn
            // 
            this.spmiDimensionLeadIn.BackColor = System.Drawing.Color.Transparent;
            this.spmiDimensionLeadIn.Location = new System.Drawing.Point(464, 23);
            this.spmiDimensionLeadIn.Margin = new System.Windows.Forms.Padding(0);
            this.spmiDimensionLeadIn.MaximumSize = new System.Drawing.Size(1000, 20);
            this.spmiDimensionLeadIn.MinimumSize = new System.Drawing.Size(60, 20);
            this.spmiDimensionLeadIn.Name = "mdiDimensionLeadIn";
            this.spmiDimensionLeadIn.Size = new System.Drawing.Size(150, 20);
            this.spmiDimensionLeadIn.TabIndex = 6;
            this.spmiDimensionLeadIn.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.spmiDimensionLeadIn.Value = null;
            // 
            // spmiDimensionLeadOut
            // 
            this.spmiDimensionLeadOut.BackColor = System.Drawing.Color.Transparent;
            this.spmiDimensionLeadOut.Location = new System.Drawing.Point(464, 49);
            this.spmiDimensionLeadOut.Margin = new System.Windows.Forms.Padding(0);
            this.spmiDimensionLeadOut.MaximumSize = new System.Drawing.Size(1000, 20);
            this.spmiDimensionLeadOut.MinimumSize = new System.Drawing.Size(60, 20);
            this.spmiDimensionLeadOut.Name = "mdiDimensionLeadOut";
            this.spmiDimensionLeadOut.Size = new System.Drawing.Size(150, 20);
            this.spmiDimensionLeadOut.TabIndex = 8;
            this.spmiDimensionLeadOut.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.spmiDimensionLeadOut.Value = null;
            // 
            // spcbLeadOutType
            // 
            this.spcbLeadOutType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spcbLeadOutType.ExcludedItems = null;
            this.spcbLeadOutType.ForeColor = System.Drawing.Color.Black;
            this.spcbLeadOutType.FormattingEnabled = true;
            this.spcbLeadOutType.ItemHeight = 15;
            this.spcbLeadOutType.Location = new System.Drawing.Point(145, 48);
            this.spcbLeadOutType.Name = "cbLeadOutType";
            this.spcbLeadOutType.Size = new System.Drawing.Size(150, 21);
            this.spcbLeadOutType.SpValue = null;
            this.spcbLeadOutType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spcbLeadOutType.TabIndex = 7;
            this.spcbLeadOutType.Type = null;
            // 
            // FormAdvancedLeadcut
            // 
            this.ClientSize = new System.Drawing.Size(889, 578);
            this.DoubleBuffered = true;
            this.HelpId = 254;
            this.MinimumSize = new System.Drawing.Size(747, 617);
            this.Name = "FormAdvancedLeadcut";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Erweiterte Bahn";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spiiGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spiiSequence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl)).EndInit();
            this.superTabControl.ResumeLayout(false);
            this.stcpGeneral.ResumeLayout(false);
            this.gpSettings.ResumeLayout(false);
            this.gpLeadCut.ResumeLayout(false);
            this.stcpGeometry.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Internal so code elsewhere in the assembly can fill and read these inputs and hook the
        /// OK and Cancel buttons.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        private DevComponents.DotNetBar.LabelX lblSequence;
        /// <summary>
        /// MinValue is set to 0 in InitializeComponent, so the up/down cannot go below zero; the
        /// same holds for spiiSequence.
        /// </summary>
        internal ElnoRa.SpIntegerInput spiiGroup;
        internal DevComponents.DotNetBar.LabelX lblStatus;
        /// <summary>
        /// Type and SpValue start null in InitializeComponent, so the enum shown is not chosen
        /// here; the same holds for the other enum combos.
        /// </summary>
        internal ElnoRa.SpComboboxEnumBinded spcbStatus;
        internal DevComponents.DotNetBar.LabelX lblProcess;
        internal ElnoRa.SpComboboxEnumBinded spcbCompensation;
        internal DevComponents.DotNetBar.LabelX lblCompensation;
        private DevComponents.DotNetBar.LabelX lblGroup;
        internal ElnoRa.SpComboboxEnumBinded spcbProcess;
        internal ElnoRa.SpIntegerInput spiiSequence;
        internal DevComponents.DotNetBar.SuperTabControl superTabControl;
        internal DevComponents.DotNetBar.SuperTabControlPanel stcpGeneral;
        internal DevComponents.DotNetBar.SuperTabControlPanel stcpGeometry;
        internal DevComponents.DotNetBar.SuperTabItem tiGeometrie;
        internal DevComponents.DotNetBar.SuperTabItem tiGeneral;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        /// <summary>
        /// Works in millimetres, shows the chamfer editor, and takes its initial SelectedCurveIndex
        /// list from the form's resources.
        /// </summary>
        internal ElnoRa.Data.Alridex.Drafter.GeometryEditor geometryEditor;
        private DevComponents.DotNetBar.Controls.GroupPanel gpLeadCut;
        internal ElnoRa.SpComboboxEnumBinded spcbLeadInType;
        internal DevComponents.DotNetBar.LabelX lblLeadInsTypeLeadIn;
        internal DevComponents.DotNetBar.LabelX lblLeadInsTypeLeadOut;
        internal DevComponents.DotNetBar.LabelX lblLeadOutDimension;
        internal DevComponents.DotNetBar.LabelX lblLeadInDimension;
        /// <summary>
        /// Value starts null, so a reader must handle an unset lead-in length; the same holds for
        /// the lead-out length.
        /// </summary>
        internal ElnoRa.SpMeasureInput spmiDimensionLeadIn;
        internal ElnoRa.SpMeasureInput spmiDimensionLeadOut;
        internal ElnoRa.SpComboboxEnumBinded spcbLeadOutType;
        private DevComponents.DotNetBar.Controls.GroupPanel gpSettings;
    }
}
