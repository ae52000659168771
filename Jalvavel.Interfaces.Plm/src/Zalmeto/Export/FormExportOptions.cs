/*
 * Defines a two-tab export options dialog whose General tab edits IX and IY through text boxes
 * bound to bsOptions, and whose Profiles tab hosts a symmetries control. bsOptions is only typed
 * to ExportOptions at design time, so a caller must assign an instance before values show or save.
 */
using ValvoNia.Cad.Dstv.Export;
using Jalvavel.Forms.Data.Link;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.UI.Cad.Controls;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms;
using ValvoNia.UI;

namespace Jalvavel.Interfaces.Plm.Zalmeto.Export
{
    [Serializable]
    public class FormExportOptions : FormBaseExportOptions
    {
        #region Constructors

        public FormExportOptions()
        {
            InitializeComponent();
        }

        #endregion

        #region Private methods

        protected override void Dispose(bool disposing)
        {
            // components owns the tab items and binding source, so disposing it releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow;
            components = new System.ComponentModel.Container();
            symmetriesControlRow = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            tsOptions = new DevComponents.DotNetBar.TabStrip();
            tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            pnlLoading = new DevComponents.DotNetBar.Controls.GroupPanel();
            lblIY = new DevComponents.DotNetBar.LabelX();
            lblIX = new DevComponents.DotNetBar.LabelX();
            tbIY = new ValvoNia.UI.SpTextBox();
            tbIX = new ValvoNia.UI.SpTextBox();
            tiProfiles = new DevComponents.DotNetBar.TabItem(this.components);
            panelEx3 = new DevComponents.DotNetBar.PanelEx();
            SymmetriesExportOptions = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl();
            pnlMark = new DevComponents.DotNetBar.PanelEx();
            spDblInSRS = new ValvoNia.UI.SpDoubleInput();
            bsOptions = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.pnlLoading.SuspendLayout();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDblInSRS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 254);
            this.stateBar.Margin = new System.Windows.Forms.Padding(4);
            this.stateBar.MaximumSize = new System.Drawing.Size(0, 52);
            this.stateBar.MinimumSize = new System.Drawing.Size(0, 52);
            this.stateBar.Size = new System.Drawing.Size(457, 52);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlPrincipal.Location = new System.Drawing.Point(667, 628);
            this.pnlPrincipal.Margin = new System.Windows.Forms.Padding(4);
            this.pnlPrincipal.Size = new System.Drawing.Size(25, 23);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = (DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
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
            this.tsOptions.SelectedTab = this.tiProfiles;
            this.tsOptions.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsOptions.Size = new System.Drawing.Size(457, 27);
            this.tsOptions.Style = DevComponents.DotNetBar.eTabStripStyle.StyleManagerControlled;
            this.tsOptions.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsOptions.TabIndex = 7;
            this.tsOptions.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsOptions.Tabs.Add(this.tiGeneral);
            this.tsOptions.Tabs.Add(this.tiProfiles);
            this.tsOptions.Text = "tsOptions";
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Generales";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.pnlLoading);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 27);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(457, 279);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 29;
            // 
            // pnlLoading
            // 
            this.pnlLoading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlLoading.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlLoading.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlLoading.Controls.Add(this.lblIY);
            this.pnlLoading.Controls.Add(this.lblIX);
            this.pnlLoading.Controls.Add(this.tbIY);
            this.pnlLoading.Controls.Add(this.tbIX);
            this.pnlLoading.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlLoading.Location = new System.Drawing.Point(23, 30);
            this.pnlLoading.Name = "pnlLoading";
            this.pnlLoading.Size = new System.Drawing.Size(264, 133);
            this.pnlLoading.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlLoading.Style.BackColorGradientAngle = 90;
            this.pnlLoading.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.pnlLoading.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlLoading.Style.BorderBottomWidth = 1;
            this.pnlLoading.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlLoading.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlLoading.Style.BorderLeftWidth = 1;
            this.pnlLoading.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlLoading.Style.BorderRightWidth = 1;
            this.pnlLoading.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlLoading.Style.BorderTopWidth = 1;
            this.pnlLoading.Style.CornerDiameter = 4;
            this.pnlLoading.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlLoading.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlLoading.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlLoading.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pnlLoading.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlLoading.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlLoading.TabIndex = 4;
            this.pnlLoading.Text = "Loading";
            // 
            // lblIY
            // 
            this.lblIY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIY.Location = new System.Drawing.Point(26, 63);
            this.lblIY.Name = "lblIY";
            this.lblIY.Size = new System.Drawing.Size(23, 23);
            this.lblIY.TabIndex = 40;
            this.lblIY.Text = "IY";
            // 
            // lblIX
            // 
            this.lblIX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIX.Location = new System.Drawing.Point(26, 26);
            this.lblIX.Name = "lblIX";
            this.lblIX.Size = new System.Drawing.Size(23, 23);
            this.lblIX.TabIndex = 39;
            this.lblIX.Text = "IX";
            // 
            // tbIY
            // 
            this.tbIY.Border.Class = "TextBoxBorder";
            this.tbIY.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbIY.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "IY", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbIY.DisabledBackColor = System.Drawing.Color.White;
            this.tbIY.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbIY.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbIY.FocusHighlightEnabled = true;
            this.tbIY.Location = new System.Drawing.Point(121, 63);
            this.tbIY.Name = "tbIY";
            this.tbIY.PreventEnterBeep = true;
            this.tbIY.Size = new System.Drawing.Size(100, 20);
            this.tbIY.TabIndex = 1;
            // 
            // tbIX
            // 
            this.tbIX.Border.Class = "TextBoxBorder";
            this.tbIX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbIX.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "IX", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbIX.DisabledBackColor = System.Drawing.Color.White;
            this.tbIX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbIX.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbIX.FocusHighlightEnabled = true;
            this.tbIX.Location = new System.Drawing.Point(121, 26);
            this.tbIX.Name = "tbIX";
            this.tbIX.PreventEnterBeep = true;
            this.tbIX.Size = new System.Drawing.Size(100, 20);
            this.tbIX.TabIndex = 0;
            // 
            // tiProfiles
            // 
            this.tiProfiles.AttachedControl = this.panelEx3;
            this.tiProfiles.Name = "tiProfiles";
            this.tiProfiles.Text = "Perfiles";
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.SymmetriesExportOptions);
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 27);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(457, 279);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 19;
            // 
            // SymmetriesExportOptions
            // 
            this.SymmetriesExportOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SymmetriesExportOptions.Location = new System.Drawing.Point(0, 0);
            this.SymmetriesExportOptions.Name = "SymmetriesExportOptions";
            this.SymmetriesExportOptions.Options = null;
            symmetriesControlRow.AuthorizeNone = true;
            symmetriesControlRow.AuthorizeRotation = true;
            symmetriesControlRow.AuthorizeSymmetryX = true;
            symmetriesControlRow.AuthorizeSymmetryY = true;
            symmetriesControlRow.ProfileType = ValvoNia.Cad.Cam3D.SectionType.TUBO;
            this.SymmetriesExportOptions.Profiles = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow[] {
        symmetriesControlRow};
            this.SymmetriesExportOptions.Size = new System.Drawing.Size(457, 279);
            this.SymmetriesExportOptions.TabIndex = 0;
            // 
            // pnlMark
            // 
            this.pnlMark.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMark.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMark.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMark.Location = new System.Drawing.Point(0, 27);
            this.pnlMark.Name = "pnlMark";
            this.pnlMark.Size = new System.Drawing.Size(457, 279);
            this.pnlMark.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMark.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.pnlMark.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMark.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMark.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlMark.Style.GradientAngle = 90;
            this.pnlMark.TabIndex = 12;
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
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ExportOptions);
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(457, 306);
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
            this.pnlLoading.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spDblInSRS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Private variables

        private IContainer components = null;
        /// <summary>
        /// Text boxes bind with OnPropertyChanged, pushing each edit into IX or IY at once.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;

        internal TabStrip tsOptions;

        internal TabItem tiGeneral;

        internal TabItem tiProfiles;

        private PanelEx panelEx3;

        private PanelEx pnlMark;

        private SpDoubleInput spDblInSRS;

        private PanelEx pnlGeneral;

        internal GroupPanel pnlLoading;

        private SpTextBox tbIY;

        private SpTextBox tbIX;

        private LabelX lblIY;

        private LabelX lblIX;

        /// <summary>
        /// Internal so the same assembly can set Options, which InitializeComponent leaves null.
        /// </summary>
        internal SymmetriesExportControl SymmetriesExportOptions;

        #endregion
    }
}
