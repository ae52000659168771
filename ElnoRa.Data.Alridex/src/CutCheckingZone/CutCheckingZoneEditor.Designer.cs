namespace ElnoRa.Data.Alridex.CutCheckingZone
{
    partial class CutCheckingZoneEditor
    {
        ///// <summary> 
        ///// Required designer variable.
        ///// </summary>
        private System.ComponentModel.IContainer components = null;

        ///// <summary> 
        ///// Clean up any resources being used.
        ///// </summary>
        ///// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        ///// <summary> 
        ///// Required method for Designer support - do not modify 
        ///// the contents of this method with the code editor.
        ///// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CutCheckingZoneEditor));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlCut = new DevComponents.DotNetBar.PanelEx();
            this.grpPlate = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.grpViewer = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnRefreshData = new DevComponents.DotNetBar.ButtonX();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.itcLength = new DevComponents.DotNetBar.ItemContainer();
            this.lblLengthOption = new ElnoRa.UntradLabelItem();
            this.cciLength = new DevComponents.DotNetBar.ControlContainerItem();
            this.tbmRefLength = new ElnoRa.TexteBoxMesure();
            this.itcHeigth = new DevComponents.DotNetBar.ItemContainer();
            this.lblHeightOption = new ElnoRa.UntradLabelItem();
            this.cciHeight = new DevComponents.DotNetBar.ControlContainerItem();
            this.tbmRefHeigth = new ElnoRa.TexteBoxMesure();
            this.ucUnit = new ElnoRa.UntradLabel();
            this.lblViewer = new ElnoRa.UntradLabel();
            this.lnViewer = new DevComponents.DotNetBar.Controls.Line();
            this.lnUnit = new DevComponents.DotNetBar.Controls.Line();
            this.grpCutOption = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pnlGrid = new DevComponents.DotNetBar.PanelEx();
            this.DGV_ZoneLoad = new ElnoRa.SP_DataGridViewX();
            this.grpVar = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblEqualVar4 = new ElnoRa.UntradLabel();
            this.lblEqualVar3 = new ElnoRa.UntradLabel();
            this.lblEqualVar2 = new ElnoRa.UntradLabel();
            this.txtVar4 = new ElnoRa.SPTextBox();
            this.txtVar3 = new ElnoRa.SPTextBox();
            this.txtVar2 = new ElnoRa.SPTextBox();
            this.txtVar1 = new ElnoRa.SPTextBox();
            this.txtVar6 = new ElnoRa.SPTextBox();
            this.txtVar5 = new ElnoRa.SPTextBox();
            this.ucVar3 = new DevComponents.DotNetBar.LabelX();
            this.ucVar4 = new DevComponents.DotNetBar.LabelX();
            this.ucVar2 = new ElnoRa.UntradLabel();
            this.ucVar1 = new ElnoRa.UntradLabel();
            this.ucVar5 = new ElnoRa.UntradLabel();
            this.ucVar6 = new ElnoRa.UntradLabel();
            this.lblEqualVar1 = new ElnoRa.UntradLabel();
            this.tbmVar4 = new ElnoRa.TexteBoxMesure();
            this.tbmVar1 = new ElnoRa.TexteBoxMesure();
            this.tbmVar3 = new ElnoRa.TexteBoxMesure();
            this.tbmVar2 = new ElnoRa.TexteBoxMesure();
            this.pnlCutingDrill = new CutCheckingZoneDrillingEditor();
            this.bsZoneManager = new System.Windows.Forms.BindingSource(this.components);
            this.cutCheckingZoneViewer = new CutCheckingZoneViewer();
            this.bsZoneDefList = new System.Windows.Forms.BindingSource(this.components);
            this.Length = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RealLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Width = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RealWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlCut.SuspendLayout();
            this.grpPlate.SuspendLayout();
            this.grpViewer.SuspendLayout();
            this.grpCutOption.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_ZoneLoad)).BeginInit();
            this.grpVar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsZoneManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsZoneDefList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCut
            // 
            this.pnlCut.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCut.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlCut.Controls.Add(this.grpPlate);
            this.pnlCut.Controls.Add(this.grpViewer);
            this.pnlCut.Controls.Add(this.grpCutOption);
            this.pnlCut.Controls.Add(this.grpVar);
            this.pnlCut.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlCut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCut.Location = new System.Drawing.Point(0, 0);
            this.pnlCut.Name = "pnlCut";
            this.pnlCut.Size = new System.Drawing.Size(795, 452);
            // 
            // 
            // 
            this.pnlCut.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCut.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlCut.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCut.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCut.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlCut.Style.GradientAngle = 90;
            this.pnlCut.TabIndex = 0;
            // 
            // grpPlate
            // 
            this.grpPlate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpPlate.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPlate.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPlate.Controls.Add(this.pnlCutingDrill);
            this.grpPlate.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpPlate.Location = new System.Drawing.Point(311, 15);
            this.grpPlate.Name = "grpPlate";
            this.grpPlate.Padding = new System.Windows.Forms.Padding(10);
            this.grpPlate.Size = new System.Drawing.Size(460, 187);
            // 
            // 
            // 
            this.grpPlate.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPlate.Style.BackColorGradientAngle = 90;
            this.grpPlate.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPlate.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlate.Style.BorderBottomWidth = 1;
            this.grpPlate.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPlate.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlate.Style.BorderLeftWidth = 1;
            this.grpPlate.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlate.Style.BorderRightWidth = 1;
            this.grpPlate.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlate.Style.BorderTopWidth = 1;
            this.grpPlate.Style.CornerDiameter = 4;
            this.grpPlate.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPlate.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPlate.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPlate.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPlate.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPlate.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPlate.TabIndex = 1;
            this.grpPlate.Text = "Zone";
            // 
            // grpViewer
            // 
            this.grpViewer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpViewer.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpViewer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpViewer.Controls.Add(this.btnRefreshData);
            this.grpViewer.Controls.Add(this.ucUnit);
            this.grpViewer.Controls.Add(this.lblViewer);
            this.grpViewer.Controls.Add(this.lnViewer);
            this.grpViewer.Controls.Add(this.lnUnit);
            this.grpViewer.Controls.Add(this.cutCheckingZoneViewer);
            this.grpViewer.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpViewer.Location = new System.Drawing.Point(15, 295);
            this.grpViewer.Name = "grpViewer";
            this.grpViewer.Padding = new System.Windows.Forms.Padding(20);
            this.grpViewer.Size = new System.Drawing.Size(756, 139);
            // 
            // 
            // 
            this.grpViewer.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpViewer.Style.BackColorGradientAngle = 90;
            this.grpViewer.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpViewer.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpViewer.Style.BorderBottomWidth = 1;
            this.grpViewer.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpViewer.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpViewer.Style.BorderLeftWidth = 1;
            this.grpViewer.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpViewer.Style.BorderRightWidth = 1;
            this.grpViewer.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpViewer.Style.BorderTopWidth = 1;
            this.grpViewer.Style.CornerDiameter = 4;
            this.grpViewer.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpViewer.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpViewer.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpViewer.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpViewer.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpViewer.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpViewer.TabIndex = 3;
            this.grpViewer.Text = "Viewer";
            // 
            // btnRefreshData
            // 
            this.btnRefreshData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRefreshData.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRefreshData.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshData.Image")));
            this.btnRefreshData.Location = new System.Drawing.Point(702, 0);
            this.btnRefreshData.Name = "btnRefreshData";
            this.btnRefreshData.Size = new System.Drawing.Size(43, 23);
            this.btnRefreshData.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRefreshData.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer3});
            this.btnRefreshData.TabIndex = 0;
            this.btnRefreshData.Tooltip = "Mise a jour";
            // 
            // itemContainer3
            // 
            // 
            // 
            // 
            this.itemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.ItemSpacing = 3;
            this.itemContainer3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itcLength,
            this.itcHeigth});
            // 
            // 
            // 
            this.itemContainer3.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.itemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itcLength
            // 
            // 
            // 
            // 
            this.itcLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itcLength.Name = "itcLength";
            this.itcLength.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblLengthOption,
            this.cciLength});
            // 
            // 
            // 
            this.itcLength.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.itcLength.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblLengthOption
            // 
            this.lblLengthOption.Name = "lblLengthOption";
            this.lblLengthOption.Text = "Longueur ";
            this.lblLengthOption.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblLengthOption.Width = 30;
            // 
            // cciLength
            // 
            this.cciLength.AllowItemResize = true;
            this.cciLength.Control = this.tbmRefLength;
            this.cciLength.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.cciLength.Name = "cciLength";
            // 
            // tbmRefLength
            // 
            this.tbmRefLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmRefLength.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsZoneManager, "PartLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmRefLength.Location = new System.Drawing.Point(34, 3);
            this.tbmRefLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmRefLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmRefLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmRefLength.Name = "tbmRefLength";
            this.tbmRefLength.Size = new System.Drawing.Size(111, 20);
            this.tbmRefLength.TabIndex = 12;
            this.tbmRefLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmRefLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // itcHeigth
            // 
            // 
            // 
            // 
            this.itcHeigth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itcHeigth.Name = "itcHeigth";
            this.itcHeigth.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblHeightOption,
            this.cciHeight});
            // 
            // 
            // 
            this.itcHeigth.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.itcHeigth.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblHeightOption
            // 
            this.lblHeightOption.Name = "lblHeightOption";
            this.lblHeightOption.Text = "Hauteur ";
            this.lblHeightOption.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblHeightOption.Width = 30;
            // 
            // cciHeight
            // 
            this.cciHeight.AllowItemResize = true;
            this.cciHeight.Control = this.tbmRefHeigth;
            this.cciHeight.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.cciHeight.Name = "cciHeight";
            // 
            // tbmRefHeigth
            // 
            this.tbmRefHeigth.BackColor = System.Drawing.Color.Transparent;
            this.tbmRefHeigth.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsZoneManager, "ProfileHeight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmRefHeigth.Location = new System.Drawing.Point(34, 28);
            this.tbmRefHeigth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmRefHeigth.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmRefHeigth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmRefHeigth.Name = "tbmRefHeigth";
            this.tbmRefHeigth.Size = new System.Drawing.Size(111, 20);
            this.tbmRefHeigth.TabIndex = 18;
            this.tbmRefHeigth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmRefHeigth.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // ucUnit
            // 
            // 
            // 
            // 
            this.ucUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ucUnit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucUnit.Location = new System.Drawing.Point(20, 18);
            this.ucUnit.Name = "ucUnit";
            this.ucUnit.Size = new System.Drawing.Size(710, 12);
            this.ucUnit.TabIndex = 4;
            this.ucUnit.Text = "(mm)";
            this.ucUnit.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblViewer
            // 
            // 
            // 
            // 
            this.lblViewer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblViewer.Location = new System.Drawing.Point(738, 57);
            this.lblViewer.Name = "lblViewer";
            this.lblViewer.Size = new System.Drawing.Size(10, 20);
            this.lblViewer.TabIndex = 0;
            this.lblViewer.Text = "X";
            this.lblViewer.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lnViewer
            // 
            this.lnViewer.EndLineCap = DevComponents.DotNetBar.Controls.eLineEndType.Arrow;
            this.lnViewer.Location = new System.Drawing.Point(730, 41);
            this.lnViewer.Name = "lnViewer";
            this.lnViewer.Size = new System.Drawing.Size(10, 56);
            this.lnViewer.StartLineCap = DevComponents.DotNetBar.Controls.eLineEndType.Arrow;
            this.lnViewer.TabIndex = 5;
            this.lnViewer.Text = "line1";
            this.lnViewer.VerticalLine = true;
            // 
            // lnUnit
            // 
            this.lnUnit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lnUnit.EndLineCap = DevComponents.DotNetBar.Controls.eLineEndType.Arrow;
            this.lnUnit.Location = new System.Drawing.Point(20, 30);
            this.lnUnit.Name = "lnUnit";
            this.lnUnit.Size = new System.Drawing.Size(710, 10);
            this.lnUnit.StartLineCap = DevComponents.DotNetBar.Controls.eLineEndType.Arrow;
            this.lnUnit.TabIndex = 3;
            this.lnUnit.Text = "line1";
            // 
            // grpCutOption
            // 
            this.grpCutOption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpCutOption.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpCutOption.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpCutOption.Controls.Add(this.pnlGrid);
            this.grpCutOption.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpCutOption.Location = new System.Drawing.Point(15, 15);
            this.grpCutOption.Name = "grpCutOption";
            this.grpCutOption.Padding = new System.Windows.Forms.Padding(10);
            this.grpCutOption.Size = new System.Drawing.Size(290, 187);
            // 
            // 
            // 
            this.grpCutOption.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpCutOption.Style.BackColorGradientAngle = 90;
            this.grpCutOption.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpCutOption.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCutOption.Style.BorderBottomWidth = 1;
            this.grpCutOption.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpCutOption.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCutOption.Style.BorderLeftWidth = 1;
            this.grpCutOption.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCutOption.Style.BorderRightWidth = 1;
            this.grpCutOption.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCutOption.Style.BorderTopWidth = 1;
            this.grpCutOption.Style.CornerDiameter = 4;
            this.grpCutOption.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpCutOption.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpCutOption.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpCutOption.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpCutOption.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCutOption.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCutOption.TabIndex = 0;
            this.grpCutOption.Text = "Options";
            // 
            // pnlGrid
            // 
            this.pnlGrid.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGrid.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGrid.Controls.Add(this.DGV_ZoneLoad);
            this.pnlGrid.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(10, 10);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(1);
            this.pnlGrid.Size = new System.Drawing.Size(264, 146);
            // 
            // 
            // 
            this.pnlGrid.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGrid.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGrid.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGrid.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGrid.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGrid.Style.GradientAngle = 90;
            this.pnlGrid.TabIndex = 11;
            // 
            // DGV_ZoneLoad
            // 
            this.DGV_ZoneLoad.AllowUserToResizeColumns = false;
            this.DGV_ZoneLoad.AutoGenerateColumns = false;
            this.DGV_ZoneLoad.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.DGV_ZoneLoad.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV_ZoneLoad.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV_ZoneLoad.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_ZoneLoad.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Width,
            this.RealWidth});
            this.DGV_ZoneLoad.DataSource = this.bsZoneDefList;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGV_ZoneLoad.DefaultCellStyle = dataGridViewCellStyle2;
            this.DGV_ZoneLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV_ZoneLoad.EnableHeadersVisualStyles = false;
            this.DGV_ZoneLoad.EnableWaitAnim = false;
            this.DGV_ZoneLoad.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.DGV_ZoneLoad.Location = new System.Drawing.Point(1, 1);
            this.DGV_ZoneLoad.Name = "DGV_ZoneLoad";
            this.DGV_ZoneLoad.OverSelection = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV_ZoneLoad.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DGV_ZoneLoad.Size = new System.Drawing.Size(262, 144);
            this.DGV_ZoneLoad.TabIndex = 0;
            // 
            // grpVar
            // 
            this.grpVar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpVar.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpVar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpVar.Controls.Add(this.txtVar1);
            this.grpVar.Controls.Add(this.lblEqualVar4);
            this.grpVar.Controls.Add(this.lblEqualVar3);
            this.grpVar.Controls.Add(this.lblEqualVar2);
            this.grpVar.Controls.Add(this.txtVar4);
            this.grpVar.Controls.Add(this.txtVar3);
            this.grpVar.Controls.Add(this.txtVar2);
            this.grpVar.Controls.Add(this.txtVar6);
            this.grpVar.Controls.Add(this.txtVar5);
            this.grpVar.Controls.Add(this.ucVar3);
            this.grpVar.Controls.Add(this.ucVar4);
            this.grpVar.Controls.Add(this.ucVar2);
            this.grpVar.Controls.Add(this.ucVar1);
            this.grpVar.Controls.Add(this.ucVar5);
            this.grpVar.Controls.Add(this.ucVar6);
            this.grpVar.Controls.Add(this.lblEqualVar1);
            this.grpVar.Controls.Add(this.tbmVar4);
            this.grpVar.Controls.Add(this.tbmVar1);
            this.grpVar.Controls.Add(this.tbmVar3);
            this.grpVar.Controls.Add(this.tbmVar2);
            this.grpVar.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpVar.Location = new System.Drawing.Point(15, 208);
            this.grpVar.Name = "grpVar";
            this.grpVar.Size = new System.Drawing.Size(756, 78);
            // 
            // 
            // 
            this.grpVar.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpVar.Style.BackColorGradientAngle = 90;
            this.grpVar.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpVar.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpVar.Style.BorderBottomWidth = 1;
            this.grpVar.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpVar.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpVar.Style.BorderLeftWidth = 1;
            this.grpVar.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpVar.Style.BorderRightWidth = 1;
            this.grpVar.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpVar.Style.BorderTopWidth = 1;
            this.grpVar.Style.CornerDiameter = 4;
            this.grpVar.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpVar.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpVar.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpVar.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpVar.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpVar.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpVar.TabIndex = 2;
            this.grpVar.Text = "Man";
            // 
            // lblEqualVar4
            // 
            // 
            // 
            // 
            this.lblEqualVar4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEqualVar4.Location = new System.Drawing.Point(478, 34);
            this.lblEqualVar4.Name = "lblEqualVar4";
            this.lblEqualVar4.Size = new System.Drawing.Size(20, 20);
            this.lblEqualVar4.TabIndex = 17;
            this.lblEqualVar4.Text = "=";
            this.lblEqualVar4.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblEqualVar3
            // 
            // 
            // 
            // 
            this.lblEqualVar3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEqualVar3.Location = new System.Drawing.Point(478, 8);
            this.lblEqualVar3.Name = "lblEqualVar3";
            this.lblEqualVar3.Size = new System.Drawing.Size(20, 20);
            this.lblEqualVar3.TabIndex = 16;
            this.lblEqualVar3.Text = "=";
            this.lblEqualVar3.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblEqualVar2
            // 
            // 
            // 
            // 
            this.lblEqualVar2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEqualVar2.Location = new System.Drawing.Point(244, 30);
            this.lblEqualVar2.Name = "lblEqualVar2";
            this.lblEqualVar2.Size = new System.Drawing.Size(20, 20);
            this.lblEqualVar2.TabIndex = 9;
            this.lblEqualVar2.Text = "=";
            this.lblEqualVar2.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // txtVar4
            // 
            // 
            // 
            // 
            this.txtVar4.Border.Class = "TextBoxBorder";
            this.txtVar4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtVar4.DisabledBackColor = System.Drawing.Color.White;
            this.txtVar4.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.txtVar4.FocusHighlightEnabled = true;
            this.txtVar4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVar4.Location = new System.Drawing.Point(437, 34);
            this.txtVar4.Name = "txtVar4";
            this.txtVar4.PreventEnterBeep = true;
            this.txtVar4.ReadOnly = true;
            this.txtVar4.Size = new System.Drawing.Size(37, 20);
            this.txtVar4.TabIndex = 15;
            this.txtVar4.Text = "HxTest";
            // 
            // txtVar3
            // 
            // 
            // 
            // 
            this.txtVar3.Border.Class = "TextBoxBorder";
            this.txtVar3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtVar3.DisabledBackColor = System.Drawing.Color.White;
            this.txtVar3.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.txtVar3.FocusHighlightEnabled = true;
            this.txtVar3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVar3.Location = new System.Drawing.Point(437, 8);
            this.txtVar3.Name = "txtVar3";
            this.txtVar3.PreventEnterBeep = true;
            this.txtVar3.ReadOnly = true;
            this.txtVar3.Size = new System.Drawing.Size(37, 20);
            this.txtVar3.TabIndex = 14;
            this.txtVar3.Text = "HxFinal";
            // 
            // txtVar2
            // 
            // 
            // 
            // 
            this.txtVar2.Border.Class = "TextBoxBorder";
            this.txtVar2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtVar2.DisabledBackColor = System.Drawing.Color.White;
            this.txtVar2.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.txtVar2.FocusHighlightEnabled = true;
            this.txtVar2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVar2.Location = new System.Drawing.Point(203, 30);
            this.txtVar2.Name = "txtVar2";
            this.txtVar2.PreventEnterBeep = true;
            this.txtVar2.ReadOnly = true;
            this.txtVar2.Size = new System.Drawing.Size(37, 20);
            this.txtVar2.TabIndex = 7;
            this.txtVar2.Text = "LxTest";
            // 
            // txtVar1
            // 
            // 
            // 
            // 
            this.txtVar1.Border.Class = "TextBoxBorder";
            this.txtVar1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtVar1.DisabledBackColor = System.Drawing.Color.White;
            this.txtVar1.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.txtVar1.FocusHighlightEnabled = true;
            this.txtVar1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVar1.Location = new System.Drawing.Point(203, 4);
            this.txtVar1.Name = "txtVar1";
            this.txtVar1.PreventEnterBeep = true;
            this.txtVar1.ReadOnly = true;
            this.txtVar1.Size = new System.Drawing.Size(37, 20);
            this.txtVar1.TabIndex = 6;
            this.txtVar1.Text = "PartWidth";
            // 
            // txtVar6
            // 
            // 
            // 
            // 
            this.txtVar6.Border.Class = "TextBoxBorder";
            this.txtVar6.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtVar6.DisabledBackColor = System.Drawing.Color.White;
            this.txtVar6.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.txtVar6.FocusHighlightEnabled = true;
            this.txtVar6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVar6.Location = new System.Drawing.Point(83, 29);
            this.txtVar6.Name = "txtVar6";
            this.txtVar6.PreventEnterBeep = true;
            this.txtVar6.ReadOnly = true;
            this.txtVar6.Size = new System.Drawing.Size(37, 20);
            this.txtVar6.TabIndex = 3;
            this.txtVar6.Text = "X";
            // 
            // txtVar5
            // 
            // 
            // 
            // 
            this.txtVar5.Border.Class = "TextBoxBorder";
            this.txtVar5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtVar5.DisabledBackColor = System.Drawing.Color.White;
            this.txtVar5.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.txtVar5.FocusHighlightEnabled = true;
            this.txtVar5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVar5.Location = new System.Drawing.Point(83, 3);
            this.txtVar5.Name = "txtVar5";
            this.txtVar5.PreventEnterBeep = true;
            this.txtVar5.ReadOnly = true;
            this.txtVar5.Size = new System.Drawing.Size(37, 20);
            this.txtVar5.TabIndex = 2;
            this.txtVar5.Text = "(mm)";
            // 
            // ucVar3
            // 
            // 
            // 
            // 
            this.ucVar3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ucVar3.Location = new System.Drawing.Point(3, 29);
            this.ucVar3.Name = "ucVar3";
            this.ucVar3.Size = new System.Drawing.Size(70, 20);
            this.ucVar3.TabIndex = 1;
            this.ucVar3.Text = "Largeur";
            this.ucVar3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // ucVar4
            // 
            // 
            // 
            // 
            this.ucVar4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ucVar4.Location = new System.Drawing.Point(3, 3);
            this.ucVar4.Name = "ucVar4";
            this.ucVar4.Size = new System.Drawing.Size(70, 20);
            this.ucVar4.TabIndex = 0;
            this.ucVar4.Text = "Longueur";
            this.ucVar4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // ucVar2
            // 
            // 
            // 
            // 
            this.ucVar2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ucVar2.Location = new System.Drawing.Point(360, 33);
            this.ucVar2.Name = "ucVar2";
            this.ucVar2.Size = new System.Drawing.Size(67, 20);
            this.ucVar2.TabIndex = 13;
            this.ucVar2.Text = "Larg. Util";
            this.ucVar2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // ucVar1
            // 
            // 
            // 
            // 
            this.ucVar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ucVar1.Location = new System.Drawing.Point(360, 7);
            this.ucVar1.Name = "ucVar1";
            this.ucVar1.Size = new System.Drawing.Size(67, 20);
            this.ucVar1.TabIndex = 12;
            this.ucVar1.Text = "Long.Util";
            this.ucVar1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // ucVar5
            // 
            // 
            // 
            // 
            this.ucVar5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ucVar5.Location = new System.Drawing.Point(126, 29);
            this.ucVar5.Name = "ucVar5";
            this.ucVar5.Size = new System.Drawing.Size(67, 20);
            this.ucVar5.TabIndex = 5;
            this.ucVar5.Text = "Hx Final";
            this.ucVar5.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // ucVar6
            // 
            // 
            // 
            // 
            this.ucVar6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ucVar6.Location = new System.Drawing.Point(126, 3);
            this.ucVar6.Name = "ucVar6";
            this.ucVar6.Size = new System.Drawing.Size(67, 20);
            this.ucVar6.TabIndex = 4;
            this.ucVar6.Text = "Lx Final";
            this.ucVar6.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblEqualVar1
            // 
            // 
            // 
            // 
            this.lblEqualVar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEqualVar1.Location = new System.Drawing.Point(244, 4);
            this.lblEqualVar1.Name = "lblEqualVar1";
            this.lblEqualVar1.Size = new System.Drawing.Size(20, 20);
            this.lblEqualVar1.TabIndex = 8;
            this.lblEqualVar1.Text = "=";
            this.lblEqualVar1.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // tbmVar4
            // 
            this.tbmVar4.BackColor = System.Drawing.Color.Transparent;
            this.tbmVar4.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsZoneManager, "HxTest", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmVar4.Location = new System.Drawing.Point(503, 34);
            this.tbmVar4.Margin = new System.Windows.Forms.Padding(0);
            this.tbmVar4.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmVar4.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmVar4.Name = "tbmVar4";
            this.tbmVar4.Size = new System.Drawing.Size(111, 20);
            this.tbmVar4.TabIndex = 19;
            this.tbmVar4.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmVar4.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmVar1
            // 
            this.tbmVar1.BackColor = System.Drawing.Color.Transparent;
            this.tbmVar1.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsZoneManager, "PartWidth", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmVar1.Location = new System.Drawing.Point(269, 4);
            this.tbmVar1.Margin = new System.Windows.Forms.Padding(0);
            this.tbmVar1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmVar1.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmVar1.Name = "tbmVar1";
            this.tbmVar1.Size = new System.Drawing.Size(111, 20);
            this.tbmVar1.TabIndex = 10;
            this.tbmVar1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmVar1.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmVar3
            // 
            this.tbmVar3.BackColor = System.Drawing.Color.Transparent;
            this.tbmVar3.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsZoneManager, "HxFinal", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmVar3.Location = new System.Drawing.Point(503, 8);
            this.tbmVar3.Margin = new System.Windows.Forms.Padding(0);
            this.tbmVar3.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmVar3.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmVar3.Name = "tbmVar3";
            this.tbmVar3.Size = new System.Drawing.Size(111, 20);
            this.tbmVar3.TabIndex = 18;
            this.tbmVar3.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmVar3.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmVar2
            // 
            this.tbmVar2.BackColor = System.Drawing.Color.Transparent;
            this.tbmVar2.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsZoneManager, "LxTest", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmVar2.Location = new System.Drawing.Point(269, 30);
            this.tbmVar2.Margin = new System.Windows.Forms.Padding(0);
            this.tbmVar2.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmVar2.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmVar2.Name = "tbmVar2";
            this.tbmVar2.Size = new System.Drawing.Size(111, 20);
            this.tbmVar2.TabIndex = 11;
            this.tbmVar2.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmVar2.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // pnlCutingDrill
            // 
            this.pnlCutingDrill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCutingDrill.Location = new System.Drawing.Point(10, 10);
            this.pnlCutingDrill.Name = "pnlCutingDrill";
            this.pnlCutingDrill.Size = new System.Drawing.Size(434, 146);
            this.pnlCutingDrill.TabIndex = 0;
            // 
            // bsZoneManager
            // 
            this.bsZoneManager.DataSource = typeof(Jalvavel.Processes.Plm.CutChecking.CutCheckingZoneManager);
            // 
            // cutCheckingZoneViewer
            // 
            this.cutCheckingZoneViewer.BackColor = System.Drawing.Color.Transparent;
            this.cutCheckingZoneViewer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cutCheckingZoneViewer.Location = new System.Drawing.Point(20, 40);
            this.cutCheckingZoneViewer.Name = "cutCheckingZoneViewer";
            this.cutCheckingZoneViewer.Size = new System.Drawing.Size(710, 58);
            this.cutCheckingZoneViewer.TabIndex = 2;
            this.cutCheckingZoneViewer.Text = "cutCheckingZoneViewer";
            // 
            // bsZoneDefList
            // 
            this.bsZoneDefList.DataSource = typeof(Jalvavel.Processes.Plm.CutChecking.CutCheckingZoneDefList);
            // 
            // Length
            // 
            this.Length.DataPropertyName = "W1";
            this.Length.HeaderText = "W1";
            this.Length.Name = "Length";
            this.Length.Width = 110;
            // 
            // RealLength
            // 
            this.RealLength.DataPropertyName = "Length";
            this.RealLength.HeaderText = "Length";
            this.RealLength.Name = "RealLength";
            this.RealLength.Width = 110;
            // 
            // Width
            // 
            this.Width.DataPropertyName = "W1";
            this.Width.HeaderText = "W1";
            this.Width.Name = "Width";
            this.Width.Width = 110;
            // 
            // RealWidth
            // 
            this.RealWidth.DataPropertyName = "Length";
            this.RealWidth.HeaderText = "Length";
            this.RealWidth.Name = "RealWidth";
            this.RealWidth.Width = 110;
            // 
            // CutCheckingZoneEditor
            // 
            this.Controls.Add(this.pnlCut);
            this.Name = "CutCheckingZoneEditor";
            this.Size = new System.Drawing.Size(795, 452);
            this.pnlCut.ResumeLayout(false);
            this.grpPlate.ResumeLayout(false);
            this.grpViewer.ResumeLayout(false);
            this.grpCutOption.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_ZoneLoad)).EndInit();
            this.grpVar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsZoneManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsZoneDefList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevComponents.DotNetBar.PanelEx pnlCut;
        private System.Windows.Forms.BindingSource bsZoneDefList;
        private ElnoRa.SP_DataGridViewX DGV_ZoneLoad;
        private ElnoRa.TexteBoxMesure tbmVar4;
        private ElnoRa.TexteBoxMesure tbmVar3;
        private ElnoRa.TexteBoxMesure tbmVar2;
        private ElnoRa.UntradLabel lblEqualVar1;
        private ElnoRa.TexteBoxMesure tbmVar1;
        private System.Windows.Forms.BindingSource bsZoneManager;
        private DevComponents.DotNetBar.Controls.GroupPanel grpVar;
        private DevComponents.DotNetBar.LabelX ucVar3;
        private DevComponents.DotNetBar.LabelX ucVar4;
        private ElnoRa.UntradLabel ucVar2;
        private ElnoRa.UntradLabel ucVar1;
        private ElnoRa.UntradLabel ucVar5;
        private ElnoRa.UntradLabel ucVar6;
        private ElnoRa.UntradLabel lblEqualVar4;
        private ElnoRa.UntradLabel lblEqualVar3;
        private ElnoRa.UntradLabel lblEqualVar2;
        private ElnoRa.SPTextBox txtVar4;
        private ElnoRa.SPTextBox txtVar3;
        private ElnoRa.SPTextBox txtVar2;
        private ElnoRa.SPTextBox txtVar1;
        private ElnoRa.SPTextBox txtVar6;
        private ElnoRa.SPTextBox txtVar5;
        private DevComponents.DotNetBar.PanelEx pnlGrid;
        private DevComponents.DotNetBar.Controls.GroupPanel grpCutOption;
        private DevComponents.DotNetBar.Controls.GroupPanel grpViewer;
        private CutCheckingZoneViewer cutCheckingZoneViewer;
        private DevComponents.DotNetBar.Controls.Line lnUnit;
        private ElnoRa.TexteBoxMesure tbmRefLength;
        private ElnoRa.TexteBoxMesure tbmRefHeigth;
        private DevComponents.DotNetBar.Controls.Line lnViewer;
        private DevComponents.DotNetBar.ButtonX btnRefreshData;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        private DevComponents.DotNetBar.ItemContainer itcLength;
        private ElnoRa.UntradLabelItem lblLengthOption;
        private DevComponents.DotNetBar.ControlContainerItem cciLength;
        private DevComponents.DotNetBar.ItemContainer itcHeigth;
        private ElnoRa.UntradLabelItem lblHeightOption;
        private DevComponents.DotNetBar.ControlContainerItem cciHeight;
        private DevComponents.DotNetBar.Controls.GroupPanel grpPlate;
        private CutCheckingZoneDrillingEditor pnlCutingDrill;
        private System.Windows.Forms.DataGridViewTextBoxColumn Width;
        private System.Windows.Forms.DataGridViewTextBoxColumn RealWidth;
        private ElnoRa.UntradLabel ucUnit;
        private ElnoRa.UntradLabel lblViewer;
        private System.Windows.Forms.DataGridViewTextBoxColumn Length;
        private System.Windows.Forms.DataGridViewTextBoxColumn RealLength;
    }
}
