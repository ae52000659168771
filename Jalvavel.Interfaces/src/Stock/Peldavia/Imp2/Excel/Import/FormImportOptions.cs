/*
 * Shows a small options dialog whose editable field, an integer input, is bound to the
 * StartLineIndex property of an ImportOptions object through the bsOptions binding source. At
 * design time the binding source is typed to ImportOptions, and a live instance is assigned later
 * through bsOptions.DataSource. Above the line group sits a header row of labels and thin
 * separator panels, inside the inherited main panel and above the status bar.
 */
#region Using Directives


using DevComponents.DotNetBar;

using Jalvavel.Forms.Data.Link;

#endregion

namespace Jalvavel.Interfaces.Stock.Peldavia.Imp2.Excel.Import
{
    public class FormImportOptions : FormBaseImportOptions
    {
        #region Constructors and Destructors

        public FormImportOptions()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components owns the binding source and tooltip created in InitializeComponent, so
            // disposing it releases both when managed disposal is requested.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.gpLine = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panelEx7 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx8 = new DevComponents.DotNetBar.PanelEx();
            this.lblStartImportLineIndex = new DevComponents.DotNetBar.LabelX();
            this.iiStartImportLineIndex = new ElnoRa.SpIntegerInput();
            this.gpHeader = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panelEx6 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
            this.lblLine = new DevComponents.DotNetBar.LabelX();
            this.lblColumn = new DevComponents.DotNetBar.LabelX();
            this.toolTipMgr = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.gpLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiStartImportLineIndex)).BeginInit();
            this.gpHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 105);
            this.stateBar.Size = new System.Drawing.Size(346, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.gpLine);
            this.pnlPrincipal.Controls.Add(this.gpHeader);
            this.pnlPrincipal.Size = new System.Drawing.Size(346, 105);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // lblStartImportLineIndex
            // 
            this.lblStartImportLineIndex.BackColor = System.Drawing.Color.Transparent;
            this.lblStartImportLineIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStartImportLineIndex.Location = new System.Drawing.Point(8, 9);
            this.lblStartImportLineIndex.Name = "lblStartImportLineIndex";
            this.lblStartImportLineIndex.Size = new System.Drawing.Size(138, 18);
            this.lblStartImportLineIndex.TabIndex = 18;
            this.lblStartImportLineIndex.Text = "Ligne où commence l\'import";
            // 
            // iiStartImportLineIndex
            // 
            this.iiStartImportLineIndex.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiStartImportLineIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiStartImportLineIndex.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiStartImportLineIndex.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "StartLineIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiStartImportLineIndex.Location = new System.Drawing.Point(250, 9);
            this.iiStartImportLineIndex.MinValue = -1;
            this.iiStartImportLineIndex.Name = "iiStartImportLineIndex";
            this.iiStartImportLineIndex.ShowUpDown = true;
            this.iiStartImportLineIndex.Size = new System.Drawing.Size(56, 20);
            this.iiStartImportLineIndex.TabIndex = 0;
            // 
            // gpHeader
            // 
            this.gpHeader.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpHeader.Controls.Add(this.panelEx6);
            this.gpHeader.Controls.Add(this.panelEx5);
            this.gpHeader.Controls.Add(this.lblLine);
            this.gpHeader.Controls.Add(this.lblColumn);
            this.gpHeader.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpHeader.Location = new System.Drawing.Point(12, 13);
            this.gpHeader.Name = "gpHeader";
            this.gpHeader.Size = new System.Drawing.Size(318, 27);
            this.gpHeader.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpHeader.Style.BackColorGradientAngle = 90;
            this.gpHeader.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpHeader.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHeader.Style.BorderBottomWidth = 1;
            this.gpHeader.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpHeader.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHeader.Style.BorderLeftWidth = 1;
            this.gpHeader.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHeader.Style.BorderRightWidth = 1;
            this.gpHeader.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHeader.Style.BorderTopWidth = 1;
            this.gpHeader.Style.CornerDiameter = 4;
            this.gpHeader.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpHeader.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpHeader.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpHeader.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpHeader.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpHeader.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpHeader.TabIndex = 0;
            // 
            // panelEx6
            // 
            this.panelEx6.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx6.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx6.Location = new System.Drawing.Point(237, 0);
            this.panelEx6.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx6.Name = ResourceStringLoader.GetCachedString(11799);
            this.panelEx6.Size = new System.Drawing.Size(4, 21);
            this.panelEx6.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx6.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx6.Style.GradientAngle = 90;
            this.panelEx6.TabIndex = 58;
            // 
            // panelEx5
            // 
            this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx5.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx5.Location = new System.Drawing.Point(159, 0);
            this.panelEx5.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(4, 21);
            this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx5.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx5.Style.GradientAngle = 90;
            this.panelEx5.TabIndex = 57;
            // 
            // lblLine
            // 
            this.lblLine.BackColor = System.Drawing.Color.Transparent;
            this.lblLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLine.Location = new System.Drawing.Point(251, 1);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(63, 18);
            this.lblLine.TabIndex = 0;
            this.lblLine.Text = "Ligne";
            // 
            // lblColumn
            // 
            this.lblColumn.BackColor = System.Drawing.Color.Transparent;
            this.lblColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblColumn.Location = new System.Drawing.Point(172, 1);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Size = new System.Drawing.Size(63, 18);
            this.lblColumn.TabIndex = 0;
            this.lblColumn.Text = "Colonne";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // gpLine
            // 
            this.gpLine.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpLine.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpLine.Controls.Add(this.panelEx7);
            this.gpLine.Controls.Add(this.panelEx8);
            this.gpLine.Controls.Add(this.lblStartImportLineIndex);
            this.gpLine.Controls.Add(this.iiStartImportLineIndex);
            this.gpLine.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpLine.Location = new System.Drawing.Point(11, 46);
            this.gpLine.Name = "gpLine";
            this.gpLine.Size = new System.Drawing.Size(318, 44);
            this.gpLine.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpLine.Style.BackColorGradientAngle = 90;
            this.gpLine.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpLine.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLine.Style.BorderBottomWidth = 1;
            this.gpLine.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpLine.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLine.Style.BorderLeftWidth = 1;
            this.gpLine.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLine.Style.BorderRightWidth = 1;
            this.gpLine.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLine.Style.BorderTopWidth = 1;
            this.gpLine.Style.CornerDiameter = 4;
            this.gpLine.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpLine.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpLine.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpLine.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpLine.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpLine.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpLine.TabIndex = 0;
            // 
            // panelEx7
            // 
            this.panelEx7.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx7.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx7.Location = new System.Drawing.Point(237, 0);
            this.panelEx7.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx7.Name = ResourceStringLoader.GetCachedString(11820);
            this.panelEx7.Size = new System.Drawing.Size(4, 37);
            this.panelEx7.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx7.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx7.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx7.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx7.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx7.Style.GradientAngle = 90;
            this.panelEx7.TabIndex = 60;
            // 
            // panelEx8
            // 
            this.panelEx8.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx8.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx8.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx8.Location = new System.Drawing.Point(159, 0);
            this.panelEx8.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx8.Name = ResourceStringLoader.GetCachedString(12098);
            this.panelEx8.Size = new System.Drawing.Size(4, 37);
            this.panelEx8.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx8.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx8.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx8.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx8.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx8.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx8.Style.GradientAngle = 90;
            this.panelEx8.TabIndex = 59;
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(346, 147);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.gpLine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiStartImportLineIndex)).EndInit();
            this.gpHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Internal so the manager can replace the design-time ImportOptions type with a live
        /// instance; OnPropertyChanged mode writes each edit straight into StartLineIndex.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;

        private DevComponents.DotNetBar.LabelX lblStartImportLineIndex;
        /// <summary>
        /// Its minimum value is -1, so StartLineIndex can receive -1 as well as zero and positive
        /// indexes.
        /// </summary>
        internal ElnoRa.SpIntegerInput iiStartImportLineIndex;
        private DevComponents.DotNetBar.Controls.GroupPanel gpHeader;
        private DevComponents.DotNetBar.LabelX lblLine;
        private DevComponents.DotNetBar.LabelX lblColumn;
        private DevComponents.DotNetBar.PanelEx panelEx7;
        private DevComponents.DotNetBar.PanelEx panelEx8;
        private DevComponents.DotNetBar.PanelEx panelEx6;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpLine;
        internal System.Windows.Forms.ToolTip toolTipMgr;
        private System.ComponentModel.IContainer components;

        #endregion
    }
}
