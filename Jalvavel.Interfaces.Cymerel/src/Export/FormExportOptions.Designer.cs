using DevComponents.DotNetBar;

namespace Jalvavel.Interfaces.Cymerel.Export
{
    partial class FormExportOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal LabelX     labelX1;
        internal LabelX     lblPortNum;
        internal LabelX     lblPcName;
        internal ElnoRa.SpIntegerInput iiPortNum;
        internal ValvoNia.UI.SpTextBox    tbPcName;
        internal ValvoNia.UI.SpTextBox tbPartId;
        internal LabelX labelX2;
        internal ValvoNia.UI.SpTextBox tbNesting;
        internal System.Windows.Forms.BindingSource exportOptionsBindingSource;
        private DevComponents.DotNetBar.Controls.GroupPanel grpPnl2;
        private DevComponents.DotNetBar.Controls.GroupPanel grpPnl1;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.exportOptionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.lblPortNum = new DevComponents.DotNetBar.LabelX();
            this.lblPcName = new DevComponents.DotNetBar.LabelX();
            this.iiPortNum = new ElnoRa.SpIntegerInput();
            this.tbPcName = new ValvoNia.UI.SpTextBox();
            this.tbNesting = new ValvoNia.UI.SpTextBox();
            this.tbPartId = new ValvoNia.UI.SpTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.grpPnl1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.grpPnl2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.tbUrl = new ValvoNia.UI.SpTextBox();
            this.chSaveIfEmpty = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpPnl3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.tbWasteBeam = new ValvoNia.UI.SpTextBox();
            this.tbWasteTube = new ValvoNia.UI.SpTextBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.btnOPTResendJSon = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiPortNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportOptionsBindingSource)).BeginInit();
            this.grpPnl1.SuspendLayout();
            this.grpPnl2.SuspendLayout();
            this.grpPnl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 249);
            this.stateBar.Size = new System.Drawing.Size(429, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.btnOPTResendJSon);
            this.pnlPrincipal.Controls.Add(this.grpPnl3);
            this.pnlPrincipal.Controls.Add(this.chSaveIfEmpty);
            this.pnlPrincipal.Controls.Add(this.tbUrl);
            this.pnlPrincipal.Controls.Add(this.labelX3);
            this.pnlPrincipal.Controls.Add(this.grpPnl2);
            this.pnlPrincipal.Controls.Add(this.grpPnl1);
            this.pnlPrincipal.Size = new System.Drawing.Size(429, 249);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 10;
            this.labelX1.Text = "<name destination pc>";
            // 
            // lblPortNum
            // 
            // 
            // 
            // 
            this.lblPortNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPortNum.Location = new System.Drawing.Point(3, 32);
            this.lblPortNum.Name = "lblPortNum";
            this.lblPortNum.Size = new System.Drawing.Size(75, 23);
            this.lblPortNum.TabIndex = 8;
            this.lblPortNum.Text = "<number port>";
            // 
            // lblPcName
            // 
            // 
            // 
            // 
            this.lblPcName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPcName.Location = new System.Drawing.Point(3, 3);
            this.lblPcName.Name = "lblPcName";
            this.lblPcName.Size = new System.Drawing.Size(75, 23);
            this.lblPcName.TabIndex = 6;
            this.lblPcName.Text = "<name destination pc>";
            // 
            // iiPortNum
            // 
            this.iiPortNum.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiPortNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.iiPortNum.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiPortNum.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.exportOptionsBindingSource, "ExamplePortNumDestPc", true));
            this.iiPortNum.Location = new System.Drawing.Point(91, 35);
            this.iiPortNum.LockUpdateCheckedObject = true;
            this.iiPortNum.MaxValue = 65535;
            this.iiPortNum.MinValue = 1;
            this.iiPortNum.Name = "iiPortNum";
            this.iiPortNum.ShowUpDown = true;
            this.iiPortNum.Size = new System.Drawing.Size(100, 20);
            this.iiPortNum.TabIndex = 9;
            this.iiPortNum.Value = 1;
            // 
            // exportOptionsBindingSource
            // 
            this.exportOptionsBindingSource.DataSource = typeof(ExportOptions);
            // 
            // tbPcName
            // 
            // 
            // 
            // 
            this.tbPcName.Border.Class = "TextBoxBorder";
            this.tbPcName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPcName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "NamePcDesk", true));
            this.tbPcName.DisabledBackColor = System.Drawing.Color.White;
            this.tbPcName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPcName.FocusHighlightEnabled = true;
            this.tbPcName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPcName.Location = new System.Drawing.Point(91, 6);
            this.tbPcName.Name = "tbPcName";
            this.tbPcName.PreventEnterBeep = true;
            this.tbPcName.Size = new System.Drawing.Size(100, 20);
            this.tbPcName.TabIndex = 7;
            // 
            // tbNesting
            // 
            // 
            // 
            // 
            this.tbNesting.Border.Class = "TextBoxBorder";
            this.tbNesting.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbNesting.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "Nesting", true));
            this.tbNesting.DisabledBackColor = System.Drawing.Color.White;
            this.tbNesting.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbNesting.FocusHighlightEnabled = true;
            this.tbNesting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNesting.Location = new System.Drawing.Point(91, 6);
            this.tbNesting.Name = "tbNesting";
            this.tbNesting.PreventEnterBeep = true;
            this.tbNesting.Size = new System.Drawing.Size(100, 20);
            this.tbNesting.TabIndex = 11;
            // 
            // tbPartId
            // 
            // 
            // 
            // 
            this.tbPartId.Border.Class = "TextBoxBorder";
            this.tbPartId.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPartId.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "PartId", true));
            this.tbPartId.DisabledBackColor = System.Drawing.Color.White;
            this.tbPartId.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPartId.FocusHighlightEnabled = true;
            this.tbPartId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPartId.Location = new System.Drawing.Point(91, 32);
            this.tbPartId.Name = "tbPartId";
            this.tbPartId.PreventEnterBeep = true;
            this.tbPartId.Size = new System.Drawing.Size(100, 20);
            this.tbPartId.TabIndex = 13;
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(3, 32);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 12;
            this.labelX2.Text = "<part id>";
            // 
            // grpPnl1
            // 
            this.grpPnl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.grpPnl1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPnl1.Style.BackColorGradientAngle = 90;
            this.grpPnl1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPnl1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl1.Style.BorderBottomWidth = 1;
            this.grpPnl1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPnl1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl1.Style.BorderLeftWidth = 1;
            this.grpPnl1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl1.Style.BorderRightWidth = 1;
            this.grpPnl1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl1.Style.BorderTopWidth = 1;
            this.grpPnl1.Style.CornerDiameter = 4;
            this.grpPnl1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPnl1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPnl1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPnl1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPnl1.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPnl1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPnl1.Controls.Add(this.lblPcName);
            this.grpPnl1.Controls.Add(this.tbPcName);
            this.grpPnl1.Controls.Add(this.lblPortNum);
            this.grpPnl1.Controls.Add(this.iiPortNum);
            // 
            // 
            // 
            this.grpPnl1.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpPnl1.Location = new System.Drawing.Point(12, 14);
            this.grpPnl1.Name = "grpPnl1";
            this.grpPnl1.Size = new System.Drawing.Size(200, 83);
            // 
            // 
            // 
            this.grpPnl1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpPnl1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPnl1.TabIndex = 15;
            this.grpPnl1.Text = "Name Destination Pc";
            // 
            // grpPnl2
            // 
            this.grpPnl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.grpPnl2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPnl2.Style.BackColorGradientAngle = 90;
            this.grpPnl2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPnl2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl2.Style.BorderBottomWidth = 1;
            this.grpPnl2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPnl2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl2.Style.BorderLeftWidth = 1;
            this.grpPnl2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl2.Style.BorderRightWidth = 1;
            this.grpPnl2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl2.Style.BorderTopWidth = 1;
            this.grpPnl2.Style.CornerDiameter = 4;
            this.grpPnl2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPnl2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPnl2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPnl2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPnl2.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPnl2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPnl2.Controls.Add(this.labelX1);
            this.grpPnl2.Controls.Add(this.tbNesting);
            this.grpPnl2.Controls.Add(this.tbPartId);
            this.grpPnl2.Controls.Add(this.labelX2);
            // 
            // 
            // 
            this.grpPnl2.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpPnl2.Location = new System.Drawing.Point(218, 14);
            this.grpPnl2.Name = "grpPnl2";
            this.grpPnl2.Size = new System.Drawing.Size(200, 83);
            // 
            // 
            // 
            this.grpPnl2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpPnl2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPnl2.TabIndex = 16;
            this.grpPnl2.Text = "Name Jobs.";
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(12, 193);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(194, 23);
            this.labelX3.TabIndex = 17;
            this.labelX3.Text = "Url Web Services  (.../{0}/.../{1}/...)";
            // 
            // tbUrl
            // 
            // 
            // 
            // 
            this.tbUrl.Border.Class = "TextBoxBorder";
            this.tbUrl.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbUrl.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "Url", true));
            this.tbUrl.DisabledBackColor = System.Drawing.Color.White;
            this.tbUrl.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbUrl.FocusHighlightEnabled = true;
            this.tbUrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUrl.Location = new System.Drawing.Point(12, 222);
            this.tbUrl.Name = "tbUrl";
            this.tbUrl.PreventEnterBeep = true;
            this.tbUrl.Size = new System.Drawing.Size(406, 20);
            this.tbUrl.TabIndex = 18;
            // 
            // chSaveIfEmpty
            // 
            // 
            // 
            // 
            this.chSaveIfEmpty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chSaveIfEmpty.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.exportOptionsBindingSource, "FlagSaveIfEmpty", true));
            this.chSaveIfEmpty.Location = new System.Drawing.Point(193, 193);
            this.chSaveIfEmpty.Name = "chSaveIfEmpty";
            this.chSaveIfEmpty.Size = new System.Drawing.Size(225, 23);
            this.chSaveIfEmpty.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chSaveIfEmpty.TabIndex = 19;
            this.chSaveIfEmpty.Text = "Save requests to send files empty";
            // 
            // grpPnl3
            // 
            this.grpPnl3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.grpPnl3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPnl3.Style.BackColorGradientAngle = 90;
            this.grpPnl3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPnl3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl3.Style.BorderBottomWidth = 1;
            this.grpPnl3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPnl3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl3.Style.BorderLeftWidth = 1;
            this.grpPnl3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl3.Style.BorderRightWidth = 1;
            this.grpPnl3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl3.Style.BorderTopWidth = 1;
            this.grpPnl3.Style.CornerDiameter = 4;
            this.grpPnl3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPnl3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPnl3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPnl3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPnl3.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPnl3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPnl3.Controls.Add(this.labelX4);
            this.grpPnl3.Controls.Add(this.tbWasteBeam);
            this.grpPnl3.Controls.Add(this.tbWasteTube);
            this.grpPnl3.Controls.Add(this.labelX5);
            // 
            // 
            // 
            this.grpPnl3.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpPnl3.Location = new System.Drawing.Point(12, 103);
            this.grpPnl3.Name = "grpPnl3";
            this.grpPnl3.Size = new System.Drawing.Size(200, 83);
            // 
            // 
            // 
            this.grpPnl3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpPnl3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPnl3.TabIndex = 20;
            this.grpPnl3.Text = "Offset Waste";
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(3, 3);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(75, 23);
            this.labelX4.TabIndex = 10;
            this.labelX4.Text = "Beam";
            // 
            // tbWasteBeam
            // 
            // 
            // 
            // 
            this.tbWasteBeam.Border.Class = "TextBoxBorder";
            this.tbWasteBeam.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbWasteBeam.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "BeamWaste", true));
            this.tbWasteBeam.DisabledBackColor = System.Drawing.Color.White;
            this.tbWasteBeam.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbWasteBeam.FocusHighlightEnabled = true;
            this.tbWasteBeam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbWasteBeam.Location = new System.Drawing.Point(91, 6);
            this.tbWasteBeam.Name = "tbWasteBeam";
            this.tbWasteBeam.PreventEnterBeep = true;
            this.tbWasteBeam.Size = new System.Drawing.Size(100, 20);
            this.tbWasteBeam.TabIndex = 11;
            // 
            // tbWasteTube
            // 
            // 
            // 
            // 
            this.tbWasteTube.Border.Class = "TextBoxBorder";
            this.tbWasteTube.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbWasteTube.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "TubeWaste", true));
            this.tbWasteTube.DisabledBackColor = System.Drawing.Color.White;
            this.tbWasteTube.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbWasteTube.FocusHighlightEnabled = true;
            this.tbWasteTube.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbWasteTube.Location = new System.Drawing.Point(91, 32);
            this.tbWasteTube.Name = "tbWasteTube";
            this.tbWasteTube.PreventEnterBeep = true;
            this.tbWasteTube.Size = new System.Drawing.Size(100, 20);
            this.tbWasteTube.TabIndex = 13;
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(3, 32);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(75, 23);
            this.labelX5.TabIndex = 12;
            this.labelX5.Text = "Tube";
            // 
            // btnOPTResendJSon
            // 
            this.btnOPTResendJSon.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOPTResendJSon.BackColor = System.Drawing.Color.DarkGray;
            this.btnOPTResendJSon.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOPTResendJSon.Location = new System.Drawing.Point(218, 114);
            this.btnOPTResendJSon.Name = "btnOPTResendJSon";
            this.btnOPTResendJSon.Size = new System.Drawing.Size(200, 72);
            this.btnOPTResendJSon.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOPTResendJSon.TabIndex = 21;
            this.btnOPTResendJSon.Text = "Rigenera invio nesting non inviati.";
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(429, 291);
            this.Name = "FormExportOptions";
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.Controls.SetChildIndex(this.stateBar, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiPortNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportOptionsBindingSource)).EndInit();
            this.grpPnl1.ResumeLayout(false);
            this.grpPnl2.ResumeLayout(false);
            this.grpPnl3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        internal ValvoNia.UI.SpTextBox tbUrl;
        internal DevComponents.DotNetBar.LabelX labelX3;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chSaveIfEmpty;
        private DevComponents.DotNetBar.Controls.GroupPanel grpPnl3;
        internal DevComponents.DotNetBar.LabelX labelX4;
        internal ValvoNia.UI.SpTextBox tbWasteBeam;
        internal ValvoNia.UI.SpTextBox tbWasteTube;
        internal DevComponents.DotNetBar.LabelX labelX5;
        internal DevComponents.DotNetBar.ButtonX btnOPTResendJSon;

        #endregion
    }
}
