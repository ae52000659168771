/*
 * Builds a tabbed options dialog on top of FormBaseImportOptions. A tab strip switches between
 * docked panels for general options, layers, drillings and header, plus a hidden debug tab, all
 * placed in the inherited main panel. The unit picker and the debug checkbox are bound through
 * bsOptions, whose data source is the ImportOptions type, and push edits on each property change.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Plm.Autocad2D.Import.FormOptions;

namespace Jalvavel.Interfaces.Plm.Autocad2D.Import
{
    public class FormImportOptions : FormBaseImportOptions
    {
        public FormImportOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the tab items and bsOptions created with
            // it.
            if (disposing) if (components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Generated Code

        private IContainer components;
        internal DevComponents.DotNetBar.TabStrip ts;
        internal DevComponents.DotNetBar.TabItem tiOptions;
        internal DevComponents.DotNetBar.PanelEx pnlToolings;
        internal ElnoRa.Data.Cad.Autocad.AutocadLayerOptionControl toolingOptionControl;
        internal DevComponents.DotNetBar.TabItem tiToolings;
        internal DevComponents.DotNetBar.PanelEx pnlHeader;
        public ElnoRa.Data.Cad.Autocad.AutocadHeaderOptionControl headerOptionControl;
        internal DevComponents.DotNetBar.TabItem tiHeader;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.GroupPanel gpOption;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxIgnoreBBox;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        internal DevComponents.DotNetBar.TabItem tiDebug;
        internal DevComponents.DotNetBar.TabItem tiDrilling;
        internal DevComponents.DotNetBar.PanelEx pnlDrilling;
        internal ElnoRa.Data.Alridex.Cad.Autocad.AutocadDrillingOptionControl drillingOptionControl;
        internal DevComponents.DotNetBar.ButtonItem btnSave;
        internal DevComponents.DotNetBar.PanelEx pnlOptions;
        internal Jalvavel.Interfaces.Plm.Autocad2D.Import.FormOptions.AutocadOptionControl optionControl;
        internal ElnoRa.UnitPicker upImportUnit;
        /// <summary>
        /// Binds the checkbox's Checked to IgnoreRepère and the unit picker's Value to ImportUnit.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;

        /// <summary>
        /// Layout is suspended and bsOptions and the inherited stateBar are put in BeginInit before
        /// any property is set, then resumed only after every child is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportOptions));
            this.ts = new DevComponents.DotNetBar.TabStrip();
            this.tiDebug = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.gpOption = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbxIgnoreBBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlOptions = new DevComponents.DotNetBar.PanelEx();
            this.optionControl = new Jalvavel.Interfaces.Plm.Autocad2D.Import.FormOptions.AutocadOptionControl();
            this.upImportUnit = new ElnoRa.UnitPicker();
            this.tiToolings = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlToolings = new DevComponents.DotNetBar.PanelEx();
            this.toolingOptionControl = new ElnoRa.Data.Cad.Autocad.AutocadLayerOptionControl();
            this.tiDrilling = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlDrilling = new DevComponents.DotNetBar.PanelEx();
            this.drillingOptionControl = new ElnoRa.Data.Alridex.Cad.Autocad.AutocadDrillingOptionControl();
            this.tiHeader = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlHeader = new DevComponents.DotNetBar.PanelEx();
            this.headerOptionControl = new ElnoRa.Data.Cad.Autocad.AutocadHeaderOptionControl();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.btnSave = new DevComponents.DotNetBar.ButtonItem();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.gpOption.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.pnlToolings.SuspendLayout();
            this.pnlDrilling.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            //
            // stateBar
            //
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.btnSave});
            this.stateBar.Location = new System.Drawing.Point(0, 424);
            this.stateBar.Size = new System.Drawing.Size(620, 42);
            //
            // pnlPrincipal
            //
            this.pnlPrincipal.Controls.Add(this.pnlDrilling);
            this.pnlPrincipal.Controls.Add(this.panelEx1);
            this.pnlPrincipal.Controls.Add(this.pnlHeader);
            this.pnlPrincipal.Controls.Add(this.pnlToolings);
            this.pnlPrincipal.Controls.Add(this.pnlOptions);
            this.pnlPrincipal.Controls.Add(this.ts);
            // 
            // 
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Size = new System.Drawing.Size(620, 424);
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
            this.ts.SelectedTab = this.tiOptions;
            this.ts.Size = new System.Drawing.Size(620, 27);
            this.ts.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.ts.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.ts.TabIndex = 2;
            this.ts.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.ts.Tabs.Add(this.tiOptions);
            this.ts.Tabs.Add(this.tiToolings);
            this.ts.Tabs.Add(this.tiDrilling);
            this.ts.Tabs.Add(this.tiHeader);
            this.ts.Tabs.Add(this.tiDebug);
            this.ts.Text = "tabStrip1";
            //
            // tiDebug
            //
            this.tiDebug.AttachedControl = this.panelEx1;
            this.tiDebug.Name = "tiDebug";
            this.tiDebug.Text = "Debug";
            this.tiDebug.Visible = false;
            //
            // panelEx1
            //
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.gpOption);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 27);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(620, 397);
            // 
            // 
            // 
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 21;
            //
            // gpOption
            //
            this.gpOption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpOption.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpOption.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpOption.Controls.Add(this.cbxIgnoreBBox);
            this.gpOption.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpOption.Location = new System.Drawing.Point(12, 32);
            this.gpOption.Name = "gpOption";
            this.gpOption.Size = new System.Drawing.Size(596, 124);
            // 
            // 
            // 
            this.gpOption.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpOption.Style.BackColorGradientAngle = 90;
            this.gpOption.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpOption.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOption.Style.BorderBottomWidth = 1;
            this.gpOption.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpOption.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOption.Style.BorderLeftWidth = 1;
            this.gpOption.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOption.Style.BorderRightWidth = 1;
            this.gpOption.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOption.Style.BorderTopWidth = 1;
            this.gpOption.Style.CornerDiameter = 4;
            this.gpOption.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpOption.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpOption.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpOption.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpOption.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOption.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOption.TabIndex = 23;
            this.gpOption.Text = "Options";
            //
            // cbxIgnoreBBox
            //
            // 
            // 
            // 
            this.cbxIgnoreBBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxIgnoreBBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "IgnoreRepère", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxIgnoreBBox.Location = new System.Drawing.Point(3, 23);
            this.cbxIgnoreBBox.Name = "cbxIgnoreBBox";
            this.cbxIgnoreBBox.Size = new System.Drawing.Size(266, 23);
            this.cbxIgnoreBBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbxIgnoreBBox.TabIndex = 22;
            this.cbxIgnoreBBox.Text = "Ignorer les caadres des repères";
            //
            // tiOptions
            //
            this.tiOptions.AttachedControl = this.pnlOptions;
            this.tiOptions.Name = "tiOptions";
            this.tiOptions.Text = "Options";
            //
            // pnlOptions
            //
            this.pnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlOptions.Controls.Add(this.optionControl);
            this.pnlOptions.Controls.Add(this.upImportUnit);
            this.pnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(0, 27);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(620, 397);
            // 
            // 
            // 
            this.pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOptions.Style.GradientAngle = 90;
            this.pnlOptions.TabIndex = 3;
            //
            // optionControl
            //
            this.optionControl.Location = new System.Drawing.Point(0, 32);
            this.optionControl.Name = "optionControl";
            this.optionControl.Size = new System.Drawing.Size(620, 359);
            this.optionControl.TabIndex = 2;
            //
            // upImportUnit
            //
            this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "ImportUnit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new System.Drawing.Point(358, 6);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
            this.upImportUnit.SP_UniteObject = 0;
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.TabIndex = 1;
            //
            // tiToolings
            //
            this.tiToolings.AttachedControl = this.pnlToolings;
            this.tiToolings.Name = "tiToolings";
            this.tiToolings.Text = "Layers";
            //
            // pnlToolings
            //
            this.pnlToolings.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlToolings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlToolings.Controls.Add(this.toolingOptionControl);
            this.pnlToolings.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlToolings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlToolings.Location = new System.Drawing.Point(0, 27);
            this.pnlToolings.Name = "pnlToolings";
            this.pnlToolings.Size = new System.Drawing.Size(620, 397);
            // 
            // 
            // 
            this.pnlToolings.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlToolings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlToolings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlToolings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlToolings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlToolings.Style.GradientAngle = 90;
            this.pnlToolings.TabIndex = 7;
            //
            // toolingOptionControl
            //
            this.toolingOptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolingOptionControl.ExportMode = false;
            this.toolingOptionControl.Location = new System.Drawing.Point(0, 0);
            this.toolingOptionControl.Name = "toolingOptionControl";
            this.toolingOptionControl.Size = new System.Drawing.Size(620, 397);
            this.toolingOptionControl.TabIndex = 0;
            //
            // tiDrilling
            //
            this.tiDrilling.AttachedControl = this.pnlDrilling;
            this.tiDrilling.Name = "tiDrilling";
            this.tiDrilling.Text = "Drillings";
            //
            // pnlDrilling
            //
            this.pnlDrilling.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDrilling.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlDrilling.Controls.Add(this.drillingOptionControl);
            this.pnlDrilling.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDrilling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDrilling.Location = new System.Drawing.Point(0, 27);
            this.pnlDrilling.Name = "pnlDrilling";
            this.pnlDrilling.Size = new System.Drawing.Size(620, 397);
            // 
            // 
            // 
            this.pnlDrilling.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDrilling.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDrilling.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDrilling.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDrilling.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDrilling.Style.GradientAngle = 90;
            this.pnlDrilling.TabIndex = 38;
            //
            // drillingOptionControl
            //
            this.drillingOptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drillingOptionControl.Location = new System.Drawing.Point(0, 0);
            this.drillingOptionControl.Name = "drillingOptionControl";
            this.drillingOptionControl.Size = new System.Drawing.Size(620, 397);
            this.drillingOptionControl.TabIndex = 0;
            //
            // tiHeader
            //
            this.tiHeader.AttachedControl = this.pnlHeader;
            this.tiHeader.Name = "tiHeader";
            this.tiHeader.Text = "Header";
            //
            // pnlHeader
            //
            this.pnlHeader.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlHeader.Controls.Add(this.headerOptionControl);
            this.pnlHeader.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeader.Location = new System.Drawing.Point(0, 27);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(620, 397);
            // 
            // 
            // 
            this.pnlHeader.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlHeader.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlHeader.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlHeader.Style.GradientAngle = 90;
            this.pnlHeader.TabIndex = 11;
            //
            // headerOptionControl
            //
            this.headerOptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerOptionControl.Location = new System.Drawing.Point(0, 0);
            this.headerOptionControl.Name = "headerOptionControl";
            this.headerOptionControl.Size = new System.Drawing.Size(620, 397);
            this.headerOptionControl.TabIndex = 8;
            //
            // elementStyle1
            //
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            //
            // btnSave
            //
            this.btnSave.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSave.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSave.Icon")));
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save as new OIN";
            this.btnSave.Visible = false;
            //
            // bsOptions
            //
            this.bsOptions.DataSource = typeof(ImportOptions);
            //
            // FormImportOptions
            //
            this.ClientSize = new System.Drawing.Size(620, 466);
            this.HelpId = 241;
            this.Name = "FormImportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.gpOption.ResumeLayout(false);
            this.pnlOptions.ResumeLayout(false);
            this.pnlToolings.ResumeLayout(false);
            this.pnlDrilling.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
