/*
 * Builds an export options dialog whose controls are data-bound through bsOptions to an
 * ExportOptions object, so editing a control writes straight to that object. The radio panel holds
 * the export target, and the remaining controls hold the drawing prefix, its one-character
 * separator and the script-command flag.
 */
#pragma warning disable 1591
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using System.Windows.Forms;
using Jalvavel.Forms.Data.Link;
using ElnoRa;

namespace Jalvavel.Interfaces.Plm.Cam
{
    /// <summary>
    /// Export options dialog.
    /// </summary>
    public class FormExportOptions : FormBaseExportOptions
    {
        #region Declarations
        IContainer components;
        public BindingSource bsOptions;
        CheckBoxX rbDisk;
        CheckBoxX rbClipboard;
        CheckBoxX rbAll;
        CheckBoxX rbSelection;
        GroupPanel pnlDrawingPrefix;
        internal SPTextBox tbDrawingPrefixSeparator;
        internal CheckBoxX chbDrawingPrefix;
        LabelX lblDrawingPrefixSeparator;
        /// <summary>
        /// Both Value and ValueObject bind to ExportTo; of its radio buttons, only rbSelection has
        /// a CheckValue set.
        /// </summary>
        internal RadioButtonPanel pnlGroup;
        CheckBoxX rbChangePath;
        /// <summary>
        /// Its binding keeps the default update mode, so OldWinCN is written on validation, not on
        /// each check change.
        /// </summary>
        internal CheckBoxX chbOldWinCN;
        GroupPanel pnlPrePost;
        CheckBoxX chbDoNotExport;
        #endregion

        #region Constructor, Dispose
        /// <summary>Constructor</summary>
        public FormExportOptions()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Clean up resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the container; finalizer calls skip it.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Methods
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chbDrawingPrefix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.tbDrawingPrefixSeparator = new global::ElnoRa.SPTextBox();
            this.pnlDrawingPrefix = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblDrawingPrefixSeparator = new DevComponents.DotNetBar.LabelX();
            this.pnlGroup = new ElnoRa.RadioButtonPanel();
            this.rbChangePath = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbDisk = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbClipboard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbSelection = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbOldWinCN = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlPrePost = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbDoNotExport = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlDrawingPrefix.SuspendLayout();
            this.pnlGroup.SuspendLayout();
            this.pnlPrePost.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 

            this.stateBar.Location = new System.Drawing.Point(0, 338);
            this.stateBar.Size = new System.Drawing.Size(304, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlPrePost);
            this.pnlPrincipal.Controls.Add(this.pnlDrawingPrefix);
            this.pnlPrincipal.Controls.Add(this.pnlGroup);
           // 
            // pnlPrincipal.Panel
            // 
            this.pnlPrincipal.Size = new System.Drawing.Size(304, 338);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;

            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // chbDrawingPrefix
            // 
            // 
            // 
            // 
            this.chbDrawingPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDrawingPrefix.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "DrawingPrefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbDrawingPrefix.Location = new System.Drawing.Point(11, 9);
            this.chbDrawingPrefix.Name = "chbDrawingPrefix";
            this.chbDrawingPrefix.Size = new System.Drawing.Size(127, 23);
            this.chbDrawingPrefix.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbDrawingPrefix.TabIndex = 0;
            this.chbDrawingPrefix.Text = "Add prefix";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Plm.Cam.ExportOptions);
            // 
            // tbDrawingPrefixSeparator
            // 
            // 
            // 
            // 
            this.tbDrawingPrefixSeparator.Border.Class = "TextBoxBorder";
            this.tbDrawingPrefixSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDrawingPrefixSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "DrawingPrefixSeparator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDrawingPrefixSeparator.DisabledBackColor = System.Drawing.Color.White;
            this.tbDrawingPrefixSeparator.Enabled = false;
            this.tbDrawingPrefixSeparator.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDrawingPrefixSeparator.FocusHighlightEnabled = true;
            this.tbDrawingPrefixSeparator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDrawingPrefixSeparator.Location = new System.Drawing.Point(234, 12);
            this.tbDrawingPrefixSeparator.MaxLength = 1;
            this.tbDrawingPrefixSeparator.Name = "tbDrawingPrefixSeparator";
            this.tbDrawingPrefixSeparator.Size = new System.Drawing.Size(13, 20);
            this.tbDrawingPrefixSeparator.TabIndex = 2;
            this.tbDrawingPrefixSeparator.Text = "_";
            // 
            // pnlDrawingPrefix
            // 
            this.pnlDrawingPrefix.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlDrawingPrefix.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDrawingPrefix.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlDrawingPrefix.Controls.Add(this.lblDrawingPrefixSeparator);
            this.pnlDrawingPrefix.Controls.Add(this.tbDrawingPrefixSeparator);
            this.pnlDrawingPrefix.Controls.Add(this.chbDrawingPrefix);
            this.pnlDrawingPrefix.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDrawingPrefix.Location = new System.Drawing.Point(17, 191);
            this.pnlDrawingPrefix.Name = "pnlDrawingPrefix";
            this.pnlDrawingPrefix.Size = new System.Drawing.Size(269, 65);
            // 
            // 
            // 
            this.pnlDrawingPrefix.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlDrawingPrefix.Style.BackColorGradientAngle = 90;
            this.pnlDrawingPrefix.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDrawingPrefix.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlDrawingPrefix.Style.BorderBottomWidth = 1;
            this.pnlDrawingPrefix.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDrawingPrefix.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlDrawingPrefix.Style.BorderLeftWidth = 1;
            this.pnlDrawingPrefix.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlDrawingPrefix.Style.BorderRightWidth = 1;
            this.pnlDrawingPrefix.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlDrawingPrefix.Style.BorderTopWidth = 1;
            this.pnlDrawingPrefix.Style.CornerDiameter = 4;
            this.pnlDrawingPrefix.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlDrawingPrefix.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlDrawingPrefix.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDrawingPrefix.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pnlDrawingPrefix.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlDrawingPrefix.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlDrawingPrefix.TabIndex = 1;
            this.pnlDrawingPrefix.Text = "Prefix drawings";
            // 
            // lblDrawingPrefixSeparator
            // 
            // 
            // 
            // 
            this.lblDrawingPrefixSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDrawingPrefixSeparator.Location = new System.Drawing.Point(161, 9);
            this.lblDrawingPrefixSeparator.Name = "lblDrawingPrefixSeparator";
            this.lblDrawingPrefixSeparator.Size = new System.Drawing.Size(67, 23);
            this.lblDrawingPrefixSeparator.TabIndex = 1;
            this.lblDrawingPrefixSeparator.Text = "with separator";
            // 
            // pnlGroup
            // 
            this.pnlGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlGroup.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlGroup.Controls.Add(this.chbDoNotExport);
            this.pnlGroup.Controls.Add(this.rbChangePath);
            this.pnlGroup.Controls.Add(this.rbDisk);
            this.pnlGroup.Controls.Add(this.rbClipboard);
            this.pnlGroup.Controls.Add(this.rbAll);
            this.pnlGroup.Controls.Add(this.rbSelection);
            this.pnlGroup.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "ExportTo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.pnlGroup.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", this.bsOptions, "ExportTo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.pnlGroup.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGroup.Location = new System.Drawing.Point(17, 10);
            this.pnlGroup.Name = "pnlGroup";
            this.pnlGroup.Size = new System.Drawing.Size(269, 175);
            // 
            // 
            // 
            this.pnlGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlGroup.Style.BackColorGradientAngle = 90;
            this.pnlGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlGroup.Style.BorderBottomWidth = 1;
            this.pnlGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlGroup.Style.BorderLeftWidth = 1;
            this.pnlGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlGroup.Style.BorderRightWidth = 1;
            this.pnlGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlGroup.Style.BorderTopWidth = 1;
            this.pnlGroup.Style.CornerDiameter = 4;
            this.pnlGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pnlGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlGroup.TabIndex = 0;
            this.pnlGroup.Text = "Export option";
            this.pnlGroup.Value = 0;
            this.pnlGroup.ValueObject = 0;
            // 
            // rbChangePath
            // 
            this.rbChangePath.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbChangePath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbChangePath.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbChangePath.Location = new System.Drawing.Point(11, 99);
            this.rbChangePath.Name = "rbLastPath";
            this.rbChangePath.Size = new System.Drawing.Size(236, 23);
            this.rbChangePath.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbChangePath.TabIndex = 4;
            this.rbChangePath.TabStop = false;
            this.rbChangePath.Text = "Change Export Path";
            // 
            // rbDisk
            // 
            this.rbDisk.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbDisk.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbDisk.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbDisk.Location = new System.Drawing.Point(11, 75);
            this.rbDisk.Name = "rbDisk";
            this.rbDisk.Size = new System.Drawing.Size(236, 23);
            this.rbDisk.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbDisk.TabIndex = 3;
            this.rbDisk.TabStop = false;
            this.rbDisk.Text = "Disk";
            // 
            // rbClipboard
            // 
            this.rbClipboard.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbClipboard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbClipboard.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbClipboard.Location = new System.Drawing.Point(11, 51);
            this.rbClipboard.Name = "rbClipboard";
            this.rbClipboard.Size = new System.Drawing.Size(236, 23);
            this.rbClipboard.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbClipboard.TabIndex = 2;
            this.rbClipboard.TabStop = false;
            this.rbClipboard.Text = "Clipboard";
            // 
            // rbAll
            // 
            this.rbAll.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbAll.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbAll.Location = new System.Drawing.Point(11, 27);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(236, 23);
            this.rbAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbAll.TabIndex = 1;
            this.rbAll.TabStop = false;
            this.rbAll.Text = "Export all";
            // 
            // rbSelection
            // 
            this.rbSelection.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbSelection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbSelection.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbSelection.Checked = true;
            this.rbSelection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbSelection.CheckValue = "S";
            this.rbSelection.Location = new System.Drawing.Point(11, 3);
            this.rbSelection.Name = "rbSelection";
            this.rbSelection.Size = new System.Drawing.Size(236, 23);
            this.rbSelection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbSelection.TabIndex = 0;
            this.rbSelection.Text = "Export the selection";
            // 
            // chbOldWinCN
            // 
            // 
            // 
            // 
            this.chbOldWinCN.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbOldWinCN.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "OldWinCN", true));
            this.chbOldWinCN.Location = new System.Drawing.Point(11, 8);
            this.chbOldWinCN.Name = "chbOldWinCN";
            this.chbOldWinCN.Size = new System.Drawing.Size(127, 23);
            this.chbOldWinCN.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbOldWinCN.TabIndex = 0;
            this.chbOldWinCN.Text = "Health order";
            // 
            // pnlPrePost
            // 
            this.pnlPrePost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlPrePost.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPrePost.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlPrePost.Controls.Add(this.chbOldWinCN);
            this.pnlPrePost.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPrePost.Location = new System.Drawing.Point(17, 262);
            this.pnlPrePost.Name = "pnlPrePost";
            this.pnlPrePost.Size = new System.Drawing.Size(269, 65);
            // 
            // 
            // 
            this.pnlPrePost.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrePost.Style.BackColorGradientAngle = 90;
            this.pnlPrePost.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrePost.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlPrePost.Style.BorderBottomWidth = 1;
            this.pnlPrePost.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrePost.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlPrePost.Style.BorderLeftWidth = 1;
            this.pnlPrePost.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlPrePost.Style.BorderRightWidth = 1;
            this.pnlPrePost.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlPrePost.Style.BorderTopWidth = 1;
            this.pnlPrePost.Style.CornerDiameter = 4;
            this.pnlPrePost.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlPrePost.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlPrePost.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrePost.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pnlPrePost.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlPrePost.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlPrePost.TabIndex = 2;
            this.pnlPrePost.Text = "Skip Pre/Post script commands";
            // 
            // chbDoNotExport
            // 
            this.chbDoNotExport.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbDoNotExport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDoNotExport.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbDoNotExport.Location = new System.Drawing.Point(11, 123);
            this.chbDoNotExport.Name = "chbDoNotExport";
            this.chbDoNotExport.Size = new System.Drawing.Size(236, 23);
            this.chbDoNotExport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbDoNotExport.TabIndex = 5;
            this.chbDoNotExport.TabStop = false;
            this.chbDoNotExport.Text = "Do not export Pre/Post process commands";
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(304, 380);
            this.HelpId = 154;
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlDrawingPrefix.ResumeLayout(false);
            this.pnlGroup.ResumeLayout(false);
            this.pnlPrePost.ResumeLayout(false);
            this.ResumeLayout(false);


        }
        #endregion
    }
}
#pragma warning restore 1591
