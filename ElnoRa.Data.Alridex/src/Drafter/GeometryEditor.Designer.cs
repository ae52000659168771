namespace ElnoRa.Data.Alridex.Drafter
{
    partial class GeometryEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlGeometry = new DevComponents.DotNetBar.PanelEx();
            this.cfSelector = new ChamferSelector();
            this.treeView1 = new ElnoRa.SpTreeView();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle3 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle4 = new DevComponents.DotNetBar.ElementStyle();
            this.gpRadius = new System.Windows.Forms.GroupBox();
            this.lblRadius = new DevComponents.DotNetBar.LabelX();
            this.tbRadius = new ElnoRa.SpMeasureInput();
            this.tbEndAngle = new ElnoRa.SpMeasureInput();
            this.lblAngleStart = new DevComponents.DotNetBar.LabelX();
            this.lblAngleEnd = new DevComponents.DotNetBar.LabelX();
            this.tbStartAngle = new ElnoRa.SpMeasureInput();
            this.pnlInfos = new System.Windows.Forms.GroupBox();
            this.tbStartX = new ElnoRa.SpMeasureInput();
            this.lblStartX = new DevComponents.DotNetBar.LabelX();
            this.lblStartY = new DevComponents.DotNetBar.LabelX();
            this.tbStartY = new ElnoRa.SpMeasureInput();
            this.lblStartZ = new DevComponents.DotNetBar.LabelX();
            this.tbStartZ = new ElnoRa.SpMeasureInput();
            this.panelMove = new System.Windows.Forms.GroupBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.tbEndX = new ElnoRa.SpMeasureInput();
            this.tbEndZ = new ElnoRa.SpMeasureInput();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tbEndY = new ElnoRa.SpMeasureInput();
            this.pnlPreview = new DevComponents.DotNetBar.PanelEx();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlGeometry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).BeginInit();
            this.gpRadius.SuspendLayout();
            this.pnlInfos.SuspendLayout();
            this.panelMove.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGeometry
            // 
            this.pnlGeometry.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeometry.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeometry.Controls.Add(this.cfSelector);
            this.pnlGeometry.Controls.Add(this.treeView1);
            this.pnlGeometry.Controls.Add(this.gpRadius);
            this.pnlGeometry.Controls.Add(this.pnlInfos);
            this.pnlGeometry.Controls.Add(this.panelMove);
            this.pnlGeometry.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeometry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeometry.Location = new System.Drawing.Point(0, 0);
            this.pnlGeometry.Name = "pnlGeometry";
            this.pnlGeometry.Size = new System.Drawing.Size(891, 341);
            this.pnlGeometry.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeometry.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeometry.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeometry.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeometry.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeometry.Style.GradientAngle = 90;
            this.pnlGeometry.TabIndex = 20;
            // 
            // cfSelector
            // 
            this.cfSelector.ExcludedChamfers = null;
            this.cfSelector.Location = new System.Drawing.Point(464, 3);
            this.cfSelector.MaximumSize = new System.Drawing.Size(424, 332);
            this.cfSelector.Name = "cfSelector";
            this.cfSelector.Size = new System.Drawing.Size(424, 332);
            this.cfSelector.TabIndex = 4;
            this.cfSelector.Unite = ValvoNia.Base.Enums.Unite.Metrique;
            // 
            // treeView1
            // 
            this.treeView1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeView1.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.treeView1.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.treeView1.BackgroundStyle.Class = "TreeBorderKey";
            this.treeView1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView1.EnableMassageOverlay = false;
            this.treeView1.EnableWaitAnim = false;
            this.treeView1.ExpandLineColor = System.Drawing.Color.Black;
            this.treeView1.ExpandNodeOnDoubleClick = true;
            this.treeView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeView1.GridLinesColor = System.Drawing.Color.Silver;
            this.treeView1.GridRowLines = true;
            this.treeView1.LicenseKey = "YOUR-LICENSE-KEY";
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Menu = null;
            this.treeView1.MessageOverlay = "";
            this.treeView1.MultiSelect = true;
            this.treeView1.Name = "treeView1";
            this.treeView1.NodeHorizontalSpacing = 10;
            this.treeView1.NodesConnector = this.nodeConnector1;
            this.treeView1.NodeSpacing = 5;
            this.treeView1.NodeStyle = this.elementStyle1;
            this.treeView1.PathSeparator = ";";
            this.treeView1.Size = new System.Drawing.Size(196, 341);
            this.treeView1.Styles.Add(this.elementStyle1);
            this.treeView1.Styles.Add(this.elementStyle2);
            this.treeView1.Styles.Add(this.elementStyle3);
            this.treeView1.Styles.Add(this.elementStyle4);
            this.treeView1.SuspendExpandChanging = false;
            this.treeView1.TabIndex = 0;
            this.treeView1.UnfocusedSelectedNodeTextcolor = null;
            this.treeView1.SelectionChanged += new System.EventHandler(this.treeView1_SelectionChanged);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(221, 230, 247);
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(138, 168, 228);
            this.elementStyle2.BackColorGradientAngle = 90;
            this.elementStyle2.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderBottomWidth = 1;
            this.elementStyle2.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle2.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderLeftWidth = 1;
            this.elementStyle2.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderRightWidth = 1;
            this.elementStyle2.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderTopWidth = 1;
            this.elementStyle2.CornerDiameter = 4;
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Description = "Blue";
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.PaddingBottom = 1;
            this.elementStyle2.PaddingLeft = 1;
            this.elementStyle2.PaddingRight = 1;
            this.elementStyle2.PaddingTop = 1;
            this.elementStyle2.TextColor = System.Drawing.Color.Black;
            // 
            // elementStyle3
            // 
            this.elementStyle3.BackColor = System.Drawing.Color.FromArgb(221, 230, 247);
            this.elementStyle3.BackColor2 = System.Drawing.Color.FromArgb(138, 168, 228);
            this.elementStyle3.BackColorGradientAngle = 90;
            this.elementStyle3.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderBottomWidth = 1;
            this.elementStyle3.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle3.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderLeftWidth = 1;
            this.elementStyle3.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderRightWidth = 1;
            this.elementStyle3.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderTopWidth = 1;
            this.elementStyle3.CornerDiameter = 4;
            this.elementStyle3.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle3.Description = "Blue";
            this.elementStyle3.Name = "elementStyle3";
            this.elementStyle3.PaddingBottom = 1;
            this.elementStyle3.PaddingLeft = 1;
            this.elementStyle3.PaddingRight = 1;
            this.elementStyle3.PaddingTop = 1;
            this.elementStyle3.TextColor = System.Drawing.Color.Black;
            // 
            // elementStyle4
            // 
            this.elementStyle4.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.elementStyle4.BackColor2 = System.Drawing.Color.FromArgb(210, 224, 252);
            this.elementStyle4.BackColorGradientAngle = 90;
            this.elementStyle4.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderBottomWidth = 1;
            this.elementStyle4.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle4.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderLeftWidth = 1;
            this.elementStyle4.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderRightWidth = 1;
            this.elementStyle4.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderTopWidth = 1;
            this.elementStyle4.CornerDiameter = 4;
            this.elementStyle4.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle4.Description = "BlueLight";
            this.elementStyle4.Name = "elementStyle4";
            this.elementStyle4.PaddingBottom = 1;
            this.elementStyle4.PaddingLeft = 1;
            this.elementStyle4.PaddingRight = 1;
            this.elementStyle4.PaddingTop = 1;
            this.elementStyle4.TextColor = System.Drawing.Color.FromArgb(69, 84, 115);
            // 
            // gpRadius
            // 
            this.gpRadius.Controls.Add(this.lblRadius);
            this.gpRadius.Controls.Add(this.tbRadius);
            this.gpRadius.Controls.Add(this.tbEndAngle);
            this.gpRadius.Controls.Add(this.lblAngleStart);
            this.gpRadius.Controls.Add(this.lblAngleEnd);
            this.gpRadius.Controls.Add(this.tbStartAngle);
            this.gpRadius.Location = new System.Drawing.Point(202, 223);
            this.gpRadius.Name = "gpRadius";
            this.gpRadius.Size = new System.Drawing.Size(257, 112);
            this.gpRadius.TabIndex = 3;
            this.gpRadius.TabStop = false;
            this.gpRadius.Text = "Radius";
            // 
            // lblRadius
            // 
            this.lblRadius.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRadius.Location = new System.Drawing.Point(6, 19);
            this.lblRadius.Name = "lblRadius";
            this.lblRadius.Size = new System.Drawing.Size(75, 23);
            this.lblRadius.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblRadius.TabIndex = 0;
            this.lblRadius.Text = "Radius";
            // 
            // tbRadius
            // 
            this.tbRadius.BackColor = System.Drawing.Color.Transparent;
            this.tbRadius.Location = new System.Drawing.Point(84, 22);
            this.tbRadius.Margin = new System.Windows.Forms.Padding(0);
            this.tbRadius.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbRadius.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbRadius.Name = "tbRadius";
            this.tbRadius.Size = new System.Drawing.Size(167, 20);
            this.tbRadius.TabIndex = 1;
            this.tbRadius.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbRadius.Value = null;
            this.tbRadius.Validated += new System.EventHandler(this.tbValue_Validated);
            // 
            // tbEndAngle
            // 
            this.tbEndAngle.BackColor = System.Drawing.Color.Transparent;
            this.tbEndAngle.Location = new System.Drawing.Point(84, 80);
            this.tbEndAngle.Margin = new System.Windows.Forms.Padding(0);
            this.tbEndAngle.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbEndAngle.MeasureType = ValvoNia.Base.Enums.MeasurementType.Angle;
            this.tbEndAngle.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbEndAngle.Name = "tbEndAngle";
            this.tbEndAngle.Size = new System.Drawing.Size(167, 20);
            this.tbEndAngle.TabIndex = 5;
            this.tbEndAngle.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbEndAngle.TypeInt = 13;
            this.tbEndAngle.Value = null;
            this.tbEndAngle.Validated += new System.EventHandler(this.tbValue_Validated);
            // 
            // lblAngleStart
            // 
            this.lblAngleStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAngleStart.Location = new System.Drawing.Point(6, 48);
            this.lblAngleStart.Name = "lblAngleStart";
            this.lblAngleStart.Size = new System.Drawing.Size(75, 23);
            this.lblAngleStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblAngleStart.TabIndex = 2;
            this.lblAngleStart.Text = "Start angle";
            // 
            // lblAngleEnd
            // 
            this.lblAngleEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAngleEnd.Location = new System.Drawing.Point(6, 77);
            this.lblAngleEnd.Name = "lblAngleEnd";
            this.lblAngleEnd.Size = new System.Drawing.Size(75, 23);
            this.lblAngleEnd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblAngleEnd.TabIndex = 4;
            this.lblAngleEnd.Text = "End angle";
            // 
            // tbStartAngle
            // 
            this.tbStartAngle.BackColor = System.Drawing.Color.Transparent;
            this.tbStartAngle.Location = new System.Drawing.Point(84, 51);
            this.tbStartAngle.Margin = new System.Windows.Forms.Padding(0);
            this.tbStartAngle.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbStartAngle.MeasureType = ValvoNia.Base.Enums.MeasurementType.Angle;
            this.tbStartAngle.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbStartAngle.Name = "tbStartAngle";
            this.tbStartAngle.Size = new System.Drawing.Size(167, 20);
            this.tbStartAngle.TabIndex = 3;
            this.tbStartAngle.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbStartAngle.TypeInt = 13;
            this.tbStartAngle.Value = null;
            this.tbStartAngle.Validated += new System.EventHandler(this.tbValue_Validated);
            // 
            // pnlInfos
            // 
            this.pnlInfos.Controls.Add(this.tbStartX);
            this.pnlInfos.Controls.Add(this.lblStartX);
            this.pnlInfos.Controls.Add(this.lblStartY);
            this.pnlInfos.Controls.Add(this.tbStartY);
            this.pnlInfos.Controls.Add(this.lblStartZ);
            this.pnlInfos.Controls.Add(this.tbStartZ);
            this.pnlInfos.Location = new System.Drawing.Point(202, 3);
            this.pnlInfos.Name = "pnlInfos";
            this.pnlInfos.Size = new System.Drawing.Size(257, 104);
            this.pnlInfos.TabIndex = 1;
            this.pnlInfos.TabStop = false;
            this.pnlInfos.Text = "Start";
            // 
            // tbStartX
            // 
            this.tbStartX.BackColor = System.Drawing.Color.Transparent;
            this.tbStartX.Location = new System.Drawing.Point(84, 22);
            this.tbStartX.Margin = new System.Windows.Forms.Padding(0);
            this.tbStartX.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbStartX.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbStartX.Name = "tbStartX";
            this.tbStartX.Size = new System.Drawing.Size(167, 20);
            this.tbStartX.TabIndex = 1;
            this.tbStartX.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbStartX.Value = null;
            this.tbStartX.Validated += new System.EventHandler(this.tbValue_Validated);
            // 
            // lblStartX
            // 
            this.lblStartX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStartX.Location = new System.Drawing.Point(6, 19);
            this.lblStartX.Name = "lblStartX";
            this.lblStartX.Size = new System.Drawing.Size(75, 23);
            this.lblStartX.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblStartX.TabIndex = 0;
            this.lblStartX.Text = "X";
            // 
            // lblStartY
            // 
            this.lblStartY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStartY.Location = new System.Drawing.Point(6, 44);
            this.lblStartY.Name = "lblStartY";
            this.lblStartY.Size = new System.Drawing.Size(75, 23);
            this.lblStartY.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblStartY.TabIndex = 2;
            this.lblStartY.Text = "Y";
            // 
            // tbStartY
            // 
            this.tbStartY.AllowNegative = true;
            this.tbStartY.BackColor = System.Drawing.Color.Transparent;
            this.tbStartY.Location = new System.Drawing.Point(84, 47);
            this.tbStartY.Margin = new System.Windows.Forms.Padding(0);
            this.tbStartY.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbStartY.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbStartY.Name = "tbStartY";
            this.tbStartY.Size = new System.Drawing.Size(167, 20);
            this.tbStartY.TabIndex = 3;
            this.tbStartY.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbStartY.Value = null;
            this.tbStartY.Validated += new System.EventHandler(this.tbValue_Validated);
            // 
            // lblStartZ
            // 
            this.lblStartZ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStartZ.Location = new System.Drawing.Point(6, 69);
            this.lblStartZ.Name = "lblStartZ";
            this.lblStartZ.Size = new System.Drawing.Size(75, 23);
            this.lblStartZ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblStartZ.TabIndex = 4;
            this.lblStartZ.Text = "Z";
            // 
            // tbStartZ
            // 
            this.tbStartZ.AllowNegative = true;
            this.tbStartZ.BackColor = System.Drawing.Color.Transparent;
            this.tbStartZ.Location = new System.Drawing.Point(84, 72);
            this.tbStartZ.Margin = new System.Windows.Forms.Padding(0);
            this.tbStartZ.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbStartZ.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbStartZ.Name = "tbStartZ";
            this.tbStartZ.Size = new System.Drawing.Size(167, 20);
            this.tbStartZ.TabIndex = 5;
            this.tbStartZ.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbStartZ.Value = null;
            this.tbStartZ.Validated += new System.EventHandler(this.tbValue_Validated);
            // 
            // panelMove
            // 
            this.panelMove.Controls.Add(this.labelX3);
            this.panelMove.Controls.Add(this.tbEndX);
            this.panelMove.Controls.Add(this.tbEndZ);
            this.panelMove.Controls.Add(this.labelX2);
            this.panelMove.Controls.Add(this.labelX1);
            this.panelMove.Controls.Add(this.tbEndY);
            this.panelMove.Location = new System.Drawing.Point(202, 113);
            this.panelMove.Name = "panelMove";
            this.panelMove.Size = new System.Drawing.Size(257, 104);
            this.panelMove.TabIndex = 2;
            this.panelMove.TabStop = false;
            this.panelMove.Text = "End";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(6, 19);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 23);
            this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX3.TabIndex = 0;
            this.labelX3.Text = "X";
            // 
            // tbEndX
            // 
            this.tbEndX.BackColor = System.Drawing.Color.Transparent;
            this.tbEndX.Location = new System.Drawing.Point(84, 22);
            this.tbEndX.Margin = new System.Windows.Forms.Padding(0);
            this.tbEndX.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbEndX.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbEndX.Name = "tbEndX";
            this.tbEndX.Size = new System.Drawing.Size(167, 20);
            this.tbEndX.TabIndex = 1;
            this.tbEndX.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbEndX.Value = null;
            this.tbEndX.Validated += new System.EventHandler(this.tbValue_Validated);
            // 
            // tbEndZ
            // 
            this.tbEndZ.AllowNegative = true;
            this.tbEndZ.BackColor = System.Drawing.Color.Transparent;
            this.tbEndZ.Location = new System.Drawing.Point(84, 72);
            this.tbEndZ.Margin = new System.Windows.Forms.Padding(0);
            this.tbEndZ.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbEndZ.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbEndZ.Name = "tbEndZ";
            this.tbEndZ.Size = new System.Drawing.Size(167, 20);
            this.tbEndZ.TabIndex = 5;
            this.tbEndZ.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbEndZ.Value = null;
            this.tbEndZ.Validated += new System.EventHandler(this.tbValue_Validated);
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(6, 44);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX2.TabIndex = 2;
            this.labelX2.Text = "Y";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(6, 69);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX1.TabIndex = 4;
            this.labelX1.Text = "Z";
            // 
            // tbEndY
            // 
            this.tbEndY.AllowNegative = true;
            this.tbEndY.BackColor = System.Drawing.Color.Transparent;
            this.tbEndY.Location = new System.Drawing.Point(84, 47);
            this.tbEndY.Margin = new System.Windows.Forms.Padding(0);
            this.tbEndY.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbEndY.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbEndY.Name = "tbEndY";
            this.tbEndY.Size = new System.Drawing.Size(167, 20);
            this.tbEndY.TabIndex = 3;
            this.tbEndY.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbEndY.Value = null;
            this.tbEndY.Validated += new System.EventHandler(this.tbValue_Validated);
            // 
            // pnlPreview
            // 
            this.pnlPreview.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPreview.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPreview.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPreview.Location = new System.Drawing.Point(0, 341);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(891, 173);
            this.pnlPreview.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPreview.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPreview.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPreview.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPreview.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPreview.Style.GradientAngle = 90;
            this.pnlPreview.TabIndex = 0;
            this.pnlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pbReferentiel_Paint);
            // 
            // colId
            // 
            this.colId.HeaderText = "Id";
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            // 
            // GeometryEditor
            // 
            this.Controls.Add(this.pnlGeometry);
            this.Controls.Add(this.pnlPreview);
            this.Name = "GeometryEditor";
            this.Size = new System.Drawing.Size(891, 514);
            this.pnlGeometry.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).EndInit();
            this.gpRadius.ResumeLayout(false);
            this.pnlInfos.ResumeLayout(false);
            this.panelMove.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal DevComponents.DotNetBar.PanelEx pnlGeometry;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        internal System.Windows.Forms.GroupBox gpRadius;
        internal DevComponents.DotNetBar.LabelX lblRadius;
        internal ElnoRa.SpMeasureInput tbRadius;
        internal ElnoRa.SpMeasureInput tbEndAngle;
        internal DevComponents.DotNetBar.LabelX lblAngleStart;
        internal DevComponents.DotNetBar.LabelX lblAngleEnd;
        internal ElnoRa.SpMeasureInput tbStartAngle;
        private System.Windows.Forms.GroupBox pnlInfos;
        internal ElnoRa.SpMeasureInput tbStartX;
        internal DevComponents.DotNetBar.LabelX lblStartX;
        internal DevComponents.DotNetBar.LabelX lblStartY;
        internal ElnoRa.SpMeasureInput tbStartY;
        internal DevComponents.DotNetBar.LabelX lblStartZ;
        internal ElnoRa.SpMeasureInput tbStartZ;
        private System.Windows.Forms.GroupBox panelMove;
        internal DevComponents.DotNetBar.LabelX labelX3;
        internal ElnoRa.SpMeasureInput tbEndX;
        internal ElnoRa.SpMeasureInput tbEndZ;
        internal DevComponents.DotNetBar.LabelX labelX2;
        internal DevComponents.DotNetBar.LabelX labelX1;
        internal ElnoRa.SpMeasureInput tbEndY;
        internal DevComponents.DotNetBar.PanelEx pnlPreview;
        private ElnoRa.SpTreeView treeView1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.ElementStyle elementStyle3;
        private DevComponents.DotNetBar.ElementStyle elementStyle4;
        private ChamferSelector cfSelector;
    }
}
