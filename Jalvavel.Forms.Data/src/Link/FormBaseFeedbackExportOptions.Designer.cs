#region


using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Data.Properties;
using Core = ValvoNia;

#endregion

namespace Jalvavel.Forms.Data.Link
{
    public class FormBaseFeedbackExportOptions : FormBaseExportOptions
    {
        private System.ComponentModel.IContainer components;
        public DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        public DevComponents.DotNetBar.Controls.GroupPanel grpPanelFormat;
        public ElnoRa.UnitPicker upImportUnit;
        public DevComponents.DotNetBar.LabelX lblFormat;
        public DevComponents.DotNetBar.LabelX lblCSVSeparator;
        public ElnoRa.SpComboBox cbFormat;
        public ElnoRa.SPTextBox tbCSVSeparator;
        public DevComponents.DotNetBar.LabelX lblLastId;
        public ElnoRa.SpIntegerInput iiLastId;
        public ButtonX btnEditLastId;
        public System.Windows.Forms.Panel pnlSep;

        public FormBaseFeedbackExportOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.lblLastId = new DevComponents.DotNetBar.LabelX();
            this.iiLastId = new ElnoRa.SpIntegerInput();
            this.lblCSVSeparator = new DevComponents.DotNetBar.LabelX();
            this.tbCSVSeparator = new ElnoRa.SPTextBox();
            this.lblFormat = new DevComponents.DotNetBar.LabelX();
            this.cbFormat = new ElnoRa.SpComboBox();
            this.upImportUnit = new ElnoRa.UnitPicker();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnEditLastId = new DevComponents.DotNetBar.ButtonX();
            this.grpPanelFormat = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pnlSep = new System.Windows.Forms.Panel();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(stateBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.grpPanelFormat.SuspendLayout();
            this.SuspendLayout();
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.groupPanel1);
            this.pnlPrincipal.Controls.Add(this.pnlSep);
            this.pnlPrincipal.Controls.Add(this.grpPanelFormat);
            this.pnlPrincipal.Padding = new Padding(10);
            this.pnlPrincipal.Size = new System.Drawing.Size(563, 502);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // stateBar
            this.stateBar.Location = new System.Drawing.Point(0, 502);
            this.stateBar.Size = new System.Drawing.Size(563, 42);
            // iiLastId
            this.iiLastId.BackgroundStyle.Class = "TextBoxBorder";
            this.iiLastId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLastId.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLastId.Enabled = false;
            this.iiLastId.Location = new System.Drawing.Point(119, 29);
            this.iiLastId.MinValue = 0;
            this.iiLastId.Name = "iiLastId";
            this.iiLastId.ShowUpDown = true;
            this.iiLastId.Size = new System.Drawing.Size(130, 20);
            this.iiLastId.TabIndex = 1;
            // lblLastId
            this.lblLastId.BackColor = System.Drawing.Color.Transparent;
            this.lblLastId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLastId.Location = new System.Drawing.Point(4, 28);
            this.lblLastId.Name = "lblLastId";
            this.lblLastId.Size = new System.Drawing.Size(100, 18);
            this.lblLastId.TabIndex = 0;
            this.lblLastId.Text = "Last ID";
            // lblCSVSeparator
            this.lblCSVSeparator.BackColor = System.Drawing.Color.Transparent;
            this.lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCSVSeparator.Location = new System.Drawing.Point(299, 44);
            this.lblCSVSeparator.Name = "lblCSVSeparator";
            this.lblCSVSeparator.Size = new System.Drawing.Size(90, 18);
            this.lblCSVSeparator.TabIndex = 3;
            this.lblCSVSeparator.Text = "Separator";
            // tbCSVSeparator
            this.tbCSVSeparator.Border.Class = "TextBoxBorder";
            this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCSVSeparator.Enabled = false;
            this.tbCSVSeparator.Location = new System.Drawing.Point(405, 43);
            this.tbCSVSeparator.MaxLength = 1;
            this.tbCSVSeparator.Name = "tbCSVSeparator";
            this.tbCSVSeparator.Size = new System.Drawing.Size(25, 20);
            this.tbCSVSeparator.TabIndex = 4;
            this.tbCSVSeparator.TextAlign = HorizontalAlignment.Center;
            // lblFormat
            this.lblFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFormat.Location = new System.Drawing.Point(4, 42);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(100, 23);
            this.lblFormat.TabIndex = 0;
            this.lblFormat.Text = "Format :";
            // cbFormat
            this.cbFormat.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFormat.FormattingEnabled = true;
            this.cbFormat.ItemHeight = 14;
            this.cbFormat.Location = new System.Drawing.Point(119, 43);
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.Size = new System.Drawing.Size(130, 20);
            this.cbFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.cbFormat.TabIndex = 1;
            // upImportUnit
            this.upImportUnit.Location = new System.Drawing.Point(284, 17);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.SP_Type = Core.Base.Enums.MeasurementType.Length;
            this.upImportUnit.SP_Unite = Core.Base.Enums.Unite.Centimeter;
            this.upImportUnit.SP_UniteObject = 1;
            this.upImportUnit.TabIndex = 2;
            this.upImportUnit.Visible = false;
            // groupPanel1
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.groupPanel1.Controls.Add(this.btnEditLastId);
            this.groupPanel1.Controls.Add(this.iiLastId);
            this.groupPanel1.Controls.Add(this.lblLastId);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Dock = DockStyle.Top;
            this.groupPanel1.Location = new System.Drawing.Point(10, 144);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(543, 94);
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 2;
            this.groupPanel1.Text = "Options";
            // btnEditLastId
            this.btnEditLastId.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEditLastId.AutoCheckOnClick = true;
            this.btnEditLastId.ColorTable = eButtonColor.Office2007WithBackground;
            this.btnEditLastId.Location = new System.Drawing.Point(258, 28);
            this.btnEditLastId.Name = "btnEditLastId";
            this.btnEditLastId.Size = new System.Drawing.Size(101, 22);
            this.btnEditLastId.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.btnEditLastId.TabIndex = 2;
            this.btnEditLastId.Text = "EditLastId";
            // grpPanelFormat
            this.grpPanelFormat.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPanelFormat.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.grpPanelFormat.Controls.Add(this.cbFormat);
            this.grpPanelFormat.Controls.Add(this.upImportUnit);
            this.grpPanelFormat.Controls.Add(this.lblFormat);
            this.grpPanelFormat.Controls.Add(this.tbCSVSeparator);
            this.grpPanelFormat.Controls.Add(this.lblCSVSeparator);
            this.grpPanelFormat.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpPanelFormat.Dock = DockStyle.Top;
            this.grpPanelFormat.Location = new System.Drawing.Point(10, 10);
            this.grpPanelFormat.Name = "grpPanelFormat";
            this.grpPanelFormat.Size = new System.Drawing.Size(543, 124);
            this.grpPanelFormat.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPanelFormat.Style.BackColorGradientAngle = 90;
            this.grpPanelFormat.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPanelFormat.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderBottomWidth = 1;
            this.grpPanelFormat.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPanelFormat.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderLeftWidth = 1;
            this.grpPanelFormat.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderRightWidth = 1;
            this.grpPanelFormat.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderTopWidth = 1;
            this.grpPanelFormat.Style.CornerDiameter = 4;
            this.grpPanelFormat.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPanelFormat.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPanelFormat.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPanelFormat.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPanelFormat.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelFormat.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelFormat.TabIndex = 0;
            this.grpPanelFormat.Text = "Format";
            // pnlSep
            this.pnlSep.Dock = DockStyle.Top;
            this.pnlSep.Location = new System.Drawing.Point(10, 134);
            this.pnlSep.Name = "pnlSep";
            this.pnlSep.Size = new System.Drawing.Size(543, 10);
            this.pnlSep.TabIndex = 1;
            // FormBaseFeedbackExportOptions
            this.ClientSize = new System.Drawing.Size(563, 544);
            this.MinimumSize = new System.Drawing.Size(583, 335);
            this.Name = "FormBaseFeedbackExportOptions";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.grpPanelFormat.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
} // end of namespace
