using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.UI;
using Jalvavel.Forms;
using System.Drawing;

namespace Jalvavel.Interfaces.Cymerel.PrjExport
{
    public class FormPrjExportGui : FormBaseDialog
    {
        public FormPrjExportGui()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        internal TabStrip tabStripOpt;
        internal TabItem tiGeneral;
        internal TabItem tiParts;
        internal TabItem tiOptions;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        private GroupPanel grpGeneral;
        internal CheckBoxX chExtHol;
        internal LabelX lblPcName;
        internal LabelX labelX1;
        internal CheckBoxX chExtCut;
        internal LabelX labelX3;
        internal SpTextBox tbDescription;
        internal LabelX labelX2;
        internal SpTextBox tbNote;
        internal LabelX labelX5;
        internal SpTextBox tbDeliveryDate;
        internal LabelX labelX4;
        internal SpTextBox tbOrderDate;
        internal ElnoRa.SP_DataGridView dgvPart;
        private GroupPanel grpOptions;
        internal SpTextBox tbFILDesc;
        internal SpTextBox tbCLIDesc;
        internal SpTextBox tbFILCode;
        internal SpTextBox tbCLICode;
        internal ButtonX btnFindFIL;
        internal ButtonX btnFindCLI;
        internal ButtonItem btnSetCost;
        internal ButtonItem buttonItem1;
        internal ButtonItem buttonItem2;
        internal ButtonItem buttonItem3;
        internal ButtonX btnOPTReset;
        internal ButtonX btnOPTReloadCLI;
        internal ButtonX btnOPTSendToInfinity;
        internal ButtonX btnOPTRefreshTooling;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrjExportGui));
            this.tabStripOpt = new DevComponents.DotNetBar.TabStrip();
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            this.grpOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnOPTRefreshTooling = new DevComponents.DotNetBar.ButtonX();
            this.btnOPTSendToInfinity = new DevComponents.DotNetBar.ButtonX();
            this.btnOPTReloadCLI = new DevComponents.DotNetBar.ButtonX();
            this.btnOPTReset = new DevComponents.DotNetBar.ButtonX();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.grpGeneral = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnFindFIL = new DevComponents.DotNetBar.ButtonX();
            this.btnFindCLI = new DevComponents.DotNetBar.ButtonX();
            this.tbFILCode = new ValvoNia.UI.SpTextBox();
            this.tbCLICode = new ValvoNia.UI.SpTextBox();
            this.tbFILDesc = new ValvoNia.UI.SpTextBox();
            this.tbCLIDesc = new ValvoNia.UI.SpTextBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.tbDeliveryDate = new ValvoNia.UI.SpTextBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.tbOrderDate = new ValvoNia.UI.SpTextBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.tbDescription = new ValvoNia.UI.SpTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbNote = new ValvoNia.UI.SpTextBox();
            this.chExtCut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.lblPcName = new DevComponents.DotNetBar.LabelX();
            this.chExtHol = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tiParts = new DevComponents.DotNetBar.TabItem(this.components);
            this.dgvPart = new ElnoRa.SP_DataGridView();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            this.btnSetCost = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.grpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPart)).BeginInit();
            this.SuspendLayout();
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.grpOptions);
            this.pnlPrincipal.Controls.Add(this.dgvPart);
            this.pnlPrincipal.Controls.Add(this.grpGeneral);
            this.pnlPrincipal.Controls.Add(this.tabStripOpt);
            this.pnlPrincipal.Size = new System.Drawing.Size(985, 509);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // stateBar
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSetCost,
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 509);
            this.stateBar.Size = new System.Drawing.Size(985, 42);
            // tabStripOpt
            this.tabStripOpt.AutoSelectAttachedControl = true;
            this.tabStripOpt.CanReorderTabs = true;
            this.tabStripOpt.CloseButtonVisible = true;
            this.tabStripOpt.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabStripOpt.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabStripOpt.ForeColor = System.Drawing.Color.Black;
            this.tabStripOpt.Location = new System.Drawing.Point(0, 0);
            this.tabStripOpt.Name = "tabStripOpt";
            this.tabStripOpt.SelectedTab = this.tiGeneral;
            this.tabStripOpt.Size = new System.Drawing.Size(985, 23);
            this.tabStripOpt.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tabStripOpt.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabStripOpt.TabIndex = 1;
            this.tabStripOpt.Tabs.Add(this.tiGeneral);
            this.tabStripOpt.Tabs.Add(this.tiParts);
            this.tabStripOpt.Tabs.Add(this.tiOptions);
            this.tabStripOpt.Text = "Common";
            // tiOptions
            this.tiOptions.AttachedControl = this.grpOptions;
            this.tiOptions.Name = "tiOptions";
            this.tiOptions.Text = "Options";
            // grpOptions
            this.grpOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpOptions.Controls.Add(this.btnOPTRefreshTooling);
            this.grpOptions.Controls.Add(this.btnOPTSendToInfinity);
            this.grpOptions.Controls.Add(this.btnOPTReloadCLI);
            this.grpOptions.Controls.Add(this.btnOPTReset);
            this.grpOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpOptions.Style.BackColorGradientAngle = 90;
            this.grpOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderBottomWidth = 1;
            this.grpOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderLeftWidth = 1;
            this.grpOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderRightWidth = 1;
            this.grpOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderTopWidth = 1;
            this.grpOptions.Style.CornerDiameter = 4;
            this.grpOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpOptions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpOptions.Location = new System.Drawing.Point(12, 29);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpOptions.Size = new System.Drawing.Size(961, 472);
            this.grpOptions.TabIndex = 26;
            // btnOPTRefreshTooling
            this.btnOPTRefreshTooling.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOPTRefreshTooling.BackColor = System.Drawing.Color.DarkGray;
            this.btnOPTRefreshTooling.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOPTRefreshTooling.Location = new System.Drawing.Point(3, 3);
            this.btnOPTRefreshTooling.Name = "btnOPTRefreshTooling";
            this.btnOPTRefreshTooling.Size = new System.Drawing.Size(243, 46);
            this.btnOPTRefreshTooling.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOPTRefreshTooling.TabIndex = 3;
            this.btnOPTRefreshTooling.Text = "Refresh Tooling Path";
            // btnOPTSendToInfinity
            this.btnOPTSendToInfinity.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOPTSendToInfinity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOPTSendToInfinity.BackColor = System.Drawing.Color.DarkGray;
            this.btnOPTSendToInfinity.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOPTSendToInfinity.Location = new System.Drawing.Point(3, 411);
            this.btnOPTSendToInfinity.Name = "btnOPTSendToInfinity";
            this.btnOPTSendToInfinity.Size = new System.Drawing.Size(243, 46);
            this.btnOPTSendToInfinity.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOPTSendToInfinity.TabIndex = 2;
            this.btnOPTSendToInfinity.Text = "Send to Infinity";
            // btnOPTReloadCLI
            this.btnOPTReloadCLI.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOPTReloadCLI.BackColor = System.Drawing.Color.DarkGray;
            this.btnOPTReloadCLI.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOPTReloadCLI.Location = new System.Drawing.Point(3, 107);
            this.btnOPTReloadCLI.Name = "btnOPTReloadCLI";
            this.btnOPTReloadCLI.Size = new System.Drawing.Size(243, 46);
            this.btnOPTReloadCLI.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOPTReloadCLI.TabIndex = 1;
            this.btnOPTReloadCLI.Text = "Reload CLI";
            // btnOPTReset
            this.btnOPTReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOPTReset.BackColor = System.Drawing.Color.DarkGray;
            this.btnOPTReset.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOPTReset.Location = new System.Drawing.Point(3, 55);
            this.btnOPTReset.Name = "btnOPTReset";
            this.btnOPTReset.Size = new System.Drawing.Size(243, 46);
            this.btnOPTReset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOPTReset.TabIndex = 0;
            this.btnOPTReset.Text = "Reset Collimator";
            // tiGeneral
            this.tiGeneral.AttachedControl = this.grpGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "General";
            // grpGeneral
            this.grpGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpGeneral.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpGeneral.Controls.Add(this.btnFindFIL);
            this.grpGeneral.Controls.Add(this.btnFindCLI);
            this.grpGeneral.Controls.Add(this.tbFILCode);
            this.grpGeneral.Controls.Add(this.tbCLICode);
            this.grpGeneral.Controls.Add(this.tbFILDesc);
            this.grpGeneral.Controls.Add(this.tbCLIDesc);
            this.grpGeneral.Controls.Add(this.labelX5);
            this.grpGeneral.Controls.Add(this.tbDeliveryDate);
            this.grpGeneral.Controls.Add(this.labelX4);
            this.grpGeneral.Controls.Add(this.tbOrderDate);
            this.grpGeneral.Controls.Add(this.labelX3);
            this.grpGeneral.Controls.Add(this.tbDescription);
            this.grpGeneral.Controls.Add(this.labelX2);
            this.grpGeneral.Controls.Add(this.tbNote);
            this.grpGeneral.Controls.Add(this.chExtCut);
            this.grpGeneral.Controls.Add(this.labelX1);
            this.grpGeneral.Controls.Add(this.lblPcName);
            this.grpGeneral.Controls.Add(this.chExtHol);
            this.grpGeneral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpGeneral.Style.BackColorGradientAngle = 90;
            this.grpGeneral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpGeneral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpGeneral.Style.BorderBottomWidth = 1;
            this.grpGeneral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpGeneral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpGeneral.Style.BorderLeftWidth = 1;
            this.grpGeneral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpGeneral.Style.BorderRightWidth = 1;
            this.grpGeneral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpGeneral.Style.BorderTopWidth = 1;
            this.grpGeneral.Style.CornerDiameter = 4;
            this.grpGeneral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpGeneral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpGeneral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpGeneral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpGeneral.Location = new System.Drawing.Point(12, 29);
            this.grpGeneral.Name = "grpGeneral";
            this.grpGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpGeneral.Size = new System.Drawing.Size(965, 472);
            this.grpGeneral.TabIndex = 24;
            // btnFindFIL
            this.btnFindFIL.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFindFIL.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnFindFIL.Image = global::Jalvavel.Interfaces.Cymerel.Properties.Resources.Find;
            this.btnFindFIL.Location = new System.Drawing.Point(301, 35);
            this.btnFindFIL.Name = "btnFindFIL";
            this.btnFindFIL.Size = new System.Drawing.Size(22, 22);
            this.btnFindFIL.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnFindFIL.TabIndex = 24;
            // btnFindCLI
            this.btnFindCLI.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFindCLI.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnFindCLI.Image = global::Jalvavel.Interfaces.Cymerel.Properties.Resources.Find;
            this.btnFindCLI.Location = new System.Drawing.Point(301, 9);
            this.btnFindCLI.Name = "btnFindCLI";
            this.btnFindCLI.Size = new System.Drawing.Size(22, 22);
            this.btnFindCLI.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnFindCLI.TabIndex = 23;
            // tbFILCode
            this.tbFILCode.Border.Class = "TextBoxBorder";
            this.tbFILCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFILCode.DisabledBackColor = System.Drawing.Color.White;
            this.tbFILCode.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbFILCode.FocusHighlightEnabled = true;
            this.tbFILCode.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbFILCode.Location = new System.Drawing.Point(90, 37);
            this.tbFILCode.Name = "tbFILCode";
            this.tbFILCode.PreventEnterBeep = true;
            this.tbFILCode.ReadOnly = true;
            this.tbFILCode.Size = new System.Drawing.Size(211, 20);
            this.tbFILCode.TabIndex = 22;
            // tbCLICode
            this.tbCLICode.Border.Class = "TextBoxBorder";
            this.tbCLICode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCLICode.DisabledBackColor = System.Drawing.Color.White;
            this.tbCLICode.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbCLICode.FocusHighlightEnabled = true;
            this.tbCLICode.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCLICode.Location = new System.Drawing.Point(90, 11);
            this.tbCLICode.Name = "tbCLICode";
            this.tbCLICode.PreventEnterBeep = true;
            this.tbCLICode.ReadOnly = true;
            this.tbCLICode.Size = new System.Drawing.Size(211, 20);
            this.tbCLICode.TabIndex = 21;
            // tbFILDesc
            this.tbFILDesc.Border.Class = "TextBoxBorder";
            this.tbFILDesc.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFILDesc.DisabledBackColor = System.Drawing.Color.White;
            this.tbFILDesc.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbFILDesc.FocusHighlightEnabled = true;
            this.tbFILDesc.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbFILDesc.Location = new System.Drawing.Point(329, 37);
            this.tbFILDesc.Name = "tbFILDesc";
            this.tbFILDesc.PreventEnterBeep = true;
            this.tbFILDesc.ReadOnly = true;
            this.tbFILDesc.Size = new System.Drawing.Size(332, 20);
            this.tbFILDesc.TabIndex = 20;
            // tbCLIDesc
            this.tbCLIDesc.Border.Class = "TextBoxBorder";
            this.tbCLIDesc.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCLIDesc.DisabledBackColor = System.Drawing.Color.White;
            this.tbCLIDesc.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbCLIDesc.FocusHighlightEnabled = true;
            this.tbCLIDesc.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCLIDesc.Location = new System.Drawing.Point(329, 11);
            this.tbCLIDesc.Name = "tbCLIDesc";
            this.tbCLIDesc.PreventEnterBeep = true;
            this.tbCLIDesc.ReadOnly = true;
            this.tbCLIDesc.Size = new System.Drawing.Size(332, 20);
            this.tbCLIDesc.TabIndex = 19;
            // labelX5
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(2, 204);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(75, 23);
            this.labelX5.TabIndex = 17;
            this.labelX5.Text = "Delivery date";
            // tbDeliveryDate
            this.tbDeliveryDate.Border.Class = "TextBoxBorder";
            this.tbDeliveryDate.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDeliveryDate.DisabledBackColor = System.Drawing.Color.White;
            this.tbDeliveryDate.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbDeliveryDate.FocusHighlightEnabled = true;
            this.tbDeliveryDate.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbDeliveryDate.Location = new System.Drawing.Point(90, 207);
            this.tbDeliveryDate.Name = "tbDeliveryDate";
            this.tbDeliveryDate.PreventEnterBeep = true;
            this.tbDeliveryDate.ReadOnly = true;
            this.tbDeliveryDate.Size = new System.Drawing.Size(208, 20);
            this.tbDeliveryDate.TabIndex = 18;
            // labelX4
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(2, 178);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(75, 23);
            this.labelX4.TabIndex = 15;
            this.labelX4.Text = "Order date";
            // tbOrderDate
            this.tbOrderDate.Border.Class = "TextBoxBorder";
            this.tbOrderDate.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOrderDate.DisabledBackColor = System.Drawing.Color.White;
            this.tbOrderDate.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbOrderDate.FocusHighlightEnabled = true;
            this.tbOrderDate.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbOrderDate.Location = new System.Drawing.Point(90, 181);
            this.tbOrderDate.Name = "tbOrderDate";
            this.tbOrderDate.PreventEnterBeep = true;
            this.tbOrderDate.ReadOnly = true;
            this.tbOrderDate.Size = new System.Drawing.Size(208, 20);
            this.tbOrderDate.TabIndex = 16;
            // labelX3
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(2, 152);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 23);
            this.labelX3.TabIndex = 13;
            this.labelX3.Text = "Description";
            // tbDescription
            this.tbDescription.Border.Class = "TextBoxBorder";
            this.tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDescription.DisabledBackColor = System.Drawing.Color.White;
            this.tbDescription.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbDescription.FocusHighlightEnabled = true;
            this.tbDescription.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbDescription.Location = new System.Drawing.Point(90, 155);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.PreventEnterBeep = true;
            this.tbDescription.ReadOnly = true;
            this.tbDescription.Size = new System.Drawing.Size(208, 20);
            this.tbDescription.TabIndex = 14;
            // labelX2
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(2, 126);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 11;
            this.labelX2.Text = "Note";
            // tbNote
            this.tbNote.Border.Class = "TextBoxBorder";
            this.tbNote.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbNote.DisabledBackColor = System.Drawing.Color.White;
            this.tbNote.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbNote.FocusHighlightEnabled = true;
            this.tbNote.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbNote.Location = new System.Drawing.Point(90, 129);
            this.tbNote.Name = "tbNote";
            this.tbNote.PreventEnterBeep = true;
            this.tbNote.ReadOnly = true;
            this.tbNote.Size = new System.Drawing.Size(208, 20);
            this.tbNote.TabIndex = 12;
            // chExtCut
            this.chExtCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chExtCut.Location = new System.Drawing.Point(5, 100);
            this.chExtCut.Name = "chExtCut";
            this.chExtCut.Size = new System.Drawing.Size(318, 23);
            this.chExtCut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chExtCut.TabIndex = 10;
            this.chExtCut.Text = "External Cutouts";
            // labelX1
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 42);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(102, 23);
            this.labelX1.TabIndex = 9;
            this.labelX1.Text = "FIL Code";
            // lblPcName
            this.lblPcName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPcName.Location = new System.Drawing.Point(3, 11);
            this.lblPcName.Name = "lblPcName";
            this.lblPcName.Size = new System.Drawing.Size(102, 23);
            this.lblPcName.TabIndex = 7;
            this.lblPcName.Text = "CLI Code";
            // chExtHol
            this.chExtHol.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chExtHol.Location = new System.Drawing.Point(5, 71);
            this.chExtHol.Name = "chExtHol";
            this.chExtHol.Size = new System.Drawing.Size(318, 23);
            this.chExtHol.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chExtHol.TabIndex = 2;
            this.chExtHol.Text = "External Holes";
            // tiParts
            this.tiParts.AttachedControl = this.dgvPart;
            this.tiParts.Name = "tiParts";
            this.tiParts.Text = "Parts";
            // dgvPart
            this.dgvPart.AllowExpandButtons = false;
            this.dgvPart.AllowUserToAddRows = false;
            this.dgvPart.AllowUserToChangeEditGrid = false;
            this.dgvPart.AllowUserToDeleteRows = false;
            this.dgvPart.AllowUserToResizeColumns = true;
            this.dgvPart.AllowUserToResizeRows = false;
            this.dgvPart.AlternateRowColor = true;
            this.dgvPart.AutoGenerateColumns = false;
            this.dgvPart.BackgroundColor = System.Drawing.Color.White;
            this.dgvPart.CanEditGrid = true;
            this.dgvPart.CanShowToolBar = true;
            this.dgvPart.ColumnHeaderVisible = true;
            this.dgvPart.DataMember = "";
            this.dgvPart.DataSource = null;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPart.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPart.EditGrid = false;
            this.dgvPart.EnableButtonNewInBar = false;
            this.dgvPart.EnableButtonSupprInBar = false;
            this.dgvPart.EnableWaitAnim = false;
            this.dgvPart.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvPart.Location = new System.Drawing.Point(0, 23);
            this.dgvPart.ManualConfigMode = false;
            this.dgvPart.Margin = new System.Windows.Forms.Padding(4);
            this.dgvPart.MultiSelect = true;
            this.dgvPart.Name = "dgvPart";
            this.dgvPart.OverridedParent = null;
            this.dgvPart.RowHeadersVisible = true;
            this.dgvPart.SaveConfig = true;
            this.dgvPart.ShowColumnContextMenu = true;
            this.dgvPart.ShowToolBar = false;
            this.dgvPart.Size = new System.Drawing.Size(985, 486);
            this.dgvPart.SortString = null;
            this.dgvPart.StringAlphaNumeric = true;
            this.dgvPart.SupportFiltering = false;
            this.dgvPart.SupportMove = false;
            this.dgvPart.TabIndex = 25;
            this.dgvPart.TradContext = 0;
            this.dgvPart.VirtualMode = false;
            // btnCancel
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // btnOk
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // buttonItem1
            this.buttonItem1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem1.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem1.Icon")));
            this.buttonItem1.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "Ok";
            // buttonItem2
            this.buttonItem2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem2.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem2.Icon")));
            this.buttonItem2.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.Text = "Ok";
            // buttonItem3
            this.buttonItem3.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem3.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem3.Icon")));
            this.buttonItem3.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonItem3.Name = "buttonItem3";
            this.buttonItem3.Text = "Ok";
            // btnSetCost
            this.btnSetCost.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSetCost.Enabled = false;
            this.btnSetCost.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSetCost.Icon")));
            this.btnSetCost.Name = "btnSetCost";
            this.btnSetCost.Text = "Affecter Prix/Délai";
            // FormPrjExportGui
            this.ClientSize = new System.Drawing.Size(985, 551);
            this.DoubleBuffered = true;
            this.Name = "FormPrjExportGui";
            this.Sizable = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export gabarit";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.grpOptions.ResumeLayout(false);
            this.grpGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPart)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
