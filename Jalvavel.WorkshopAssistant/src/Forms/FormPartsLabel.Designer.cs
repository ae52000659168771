namespace Jalvavel.WorkshopAssistant.Forms
{
    partial class FormPartsLabel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code


        private void InitializeComponent()
        {
            this.tvPartList = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.lblPartList = new DevComponents.DotNetBar.LabelX();
            this.nDesiredLabel = new ElnoRa.SpIntegerInput();
            this.btnSetPartsCount = new DevComponents.DotNetBar.ButtonX();
            this.tbiPartsNumber = new DevComponents.AdvTree.Node();
            this.tbiPartNumber = new DevComponents.AdvTree.Cell();
            this.tbiPartTitle = new DevComponents.AdvTree.Cell();
            this.tbiStock = new DevComponents.AdvTree.Cell();
            this.tbiNeed = new DevComponents.AdvTree.Cell();
            this.tbiDesired = new DevComponents.AdvTree.Cell();
            this.tbiLabelsLeft = new DevComponents.AdvTree.Cell();
            this.nodePartNumber = new DevComponents.AdvTree.Node();
            this.cellPartNumber = new DevComponents.AdvTree.Cell();
            this.cellPartTitle = new DevComponents.AdvTree.Cell();
            this.cellStock = new DevComponents.AdvTree.Cell();
            this.cellNeed = new DevComponents.AdvTree.Cell();
            this.cellDesired = new DevComponents.AdvTree.Cell();
            this.cellLabelsLeft = new DevComponents.AdvTree.Cell();
            this.colPartId = new DevComponents.AdvTree.ColumnHeader();
            this.colPartNumber = new DevComponents.AdvTree.ColumnHeader();
            this.colPartTitle = new DevComponents.AdvTree.ColumnHeader();
            this.colStock = new DevComponents.AdvTree.ColumnHeader();
            this.colNeed = new DevComponents.AdvTree.ColumnHeader();
            this.colDesired = new DevComponents.AdvTree.ColumnHeader();
            this.cellPartId = new DevComponents.AdvTree.Cell();
            this.colSetPartsCount = new DevComponents.AdvTree.ColumnHeader();
            this.colLabelsLeft = new DevComponents.AdvTree.ColumnHeader();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.btnNoLabel = new DevComponents.DotNetBar.ButtonX();
            this.btnAllLabel = new DevComponents.DotNetBar.ButtonX();
            this.btnOneLabel = new DevComponents.DotNetBar.ButtonX();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvPartList)).BeginInit();
            this.tvPartList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nDesiredLabel)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panelEx1);
            this.pnlMain.Controls.Add(this.lblPartList);
            this.pnlMain.Controls.Add(this.tvPartList);
            this.pnlMain.Size = new System.Drawing.Size(882, 365);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.Color = System.Drawing.Color.White;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            // 
            // tvPartList
            // 
            this.tvPartList.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvPartList.AllowUserToResizeColumns = false;
            this.tvPartList.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.tvPartList.BackgroundStyle.Class = "TreeBorderKey";
            this.tvPartList.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvPartList.CellEdit = true;
            this.tvPartList.Columns.Add(this.colPartNumber);
            this.tvPartList.Columns.Add(this.colPartTitle);
            this.tvPartList.Columns.Add(this.colStock);
            this.tvPartList.Columns.Add(this.colNeed);
            this.tvPartList.Columns.Add(this.colPartId);
            this.tvPartList.Columns.Add(this.colSetPartsCount);
            this.tvPartList.Columns.Add(this.colLabelsLeft);
            this.tvPartList.Columns.Add(this.colDesired);
            this.tvPartList.Controls.Add(this.nDesiredLabel);
            this.tvPartList.Controls.Add(this.btnSetPartsCount);
            this.tvPartList.DragDropEnabled = false;
            this.tvPartList.DragDropNodeCopyEnabled = false;
            this.tvPartList.ExpandWidth = 0;
            this.tvPartList.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1C";
            this.tvPartList.Location = new System.Drawing.Point(19, 60);
            this.tvPartList.MultiNodeDragCountVisible = false;
            this.tvPartList.MultiNodeDragDropAllowed = false;
            this.tvPartList.Name = "tvPartList";
            this.tvPartList.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodePartNumber});
            this.tvPartList.NodesConnector = this.nodeConnector1;
            this.tvPartList.NodeStyle = this.elementStyle1;
            this.tvPartList.PathSeparator = ";";
            this.tvPartList.Size = new System.Drawing.Size(839, 288);
            this.tvPartList.Styles.Add(this.elementStyle1);
            this.tvPartList.Styles.Add(this.elementStyle2);
            this.tvPartList.TabIndex = 8;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle2";
            // 
            // lblPartList
            // 
            this.lblPartList.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPartList.Location = new System.Drawing.Point(19, 31);
            this.lblPartList.Name = "lblPartList";
            this.lblPartList.Size = new System.Drawing.Size(140, 23);
            this.lblPartList.TabIndex = 6;
            this.lblPartList.Text = "Anzusetzende Teileliste";
            // 
            // nDesiredLabel
            // 
            // 
            // 
            // 
            this.nDesiredLabel.BackgroundStyle.Class = "DateTimeInputBackground";
            this.nDesiredLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nDesiredLabel.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.nDesiredLabel.Location = new System.Drawing.Point(708, 33);
            this.nDesiredLabel.Name = "nDesiredLabel";
            this.nDesiredLabel.ShowUpDown = true;
            this.nDesiredLabel.Size = new System.Drawing.Size(60, 26);
            this.nDesiredLabel.TabIndex = 0;
            // 
            // btnSetPartsCount
            // 
            this.btnSetPartsCount.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSetPartsCount.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSetPartsCount.Location = new System.Drawing.Point(775, 29);
            this.btnSetPartsCount.Name = "btnSetPartsCount";
            this.btnSetPartsCount.Size = new System.Drawing.Size(35, 35);
            this.btnSetPartsCount.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnSetPartsCount.Symbol = "";
            this.btnSetPartsCount.SymbolSize = 16F;
            this.btnSetPartsCount.TabIndex = 1;
            // 
            // tbiPartsNumber
            // 
            this.tbiPartsNumber.Name = "tbiPartsNumber";
            // 
            // tbiPartNumber
            // 
            this.tbiPartNumber.Name = "tbiPartNumber";
            this.tbiPartNumber.StyleMouseOver = null;
            // 
            // tbiPartTitle
            // 
            this.tbiPartTitle.Name = "tbiPartTitle";
            this.tbiPartTitle.StyleMouseOver = null;
            // 
            // tbiStock
            // 
            this.tbiStock.Name = "tbiStock";
            this.tbiStock.StyleMouseOver = null;
            // 
            // tbiNeed
            // 
            this.tbiNeed.Name = "tbiNeed";
            this.tbiNeed.StyleMouseOver = null;
            // 
            // tbiDesired
            // 
            this.tbiDesired.Name = "tbiDesired";
            this.tbiDesired.StyleMouseOver = null;
            // 
            // tbiLabelsLeft
            // 
            this.tbiLabelsLeft.Name = "tbiLabelsLeft";
            this.tbiLabelsLeft.StyleMouseOver = null;
            // 
            // nodePartNumber
            // 
            this.nodePartNumber.Cells.Add(this.cellPartNumber);
            this.nodePartNumber.Cells.Add(this.cellPartTitle);
            this.nodePartNumber.Cells.Add(this.cellStock);
            this.nodePartNumber.Cells.Add(this.cellPartId);
            this.nodePartNumber.Cells.Add(this.cellNeed);
            this.nodePartNumber.Cells.Add(this.cellDesired);
            this.nodePartNumber.Cells.Add(this.cellLabelsLeft);
            this.nodePartNumber.Expanded = true;
            this.nodePartNumber.Name = "nodePartNumber";
            this.nodePartNumber.Text = "Teilenummer";
            // 
            // cellPartNumber
            // 
            this.cellPartNumber.Name = "cellPartNumber";
            this.cellPartNumber.StyleMouseOver = null;
            this.cellPartNumber.Text = "Teilename";
            // 
            // cellPartTitle
            // 
            this.cellPartTitle.Name = "cellPartTitle";
            this.cellPartTitle.StyleMouseOver = null;
            this.cellPartTitle.Text = "nicht leserlich";
            // 
            // cellStock
            // 
            this.cellStock.Name = "cellStock";
            this.cellStock.StyleMouseOver = null;
            this.cellStock.Text = "nicht leserlich";
            // 
            // cellNeed
            // 
            this.cellNeed.Name = "cellNeed";
            this.cellNeed.StyleMouseOver = null;
            this.cellNeed.Text = "nicht leserlich";
            // 
            // cellDesired
            // 
            this.cellDesired.HostedControl = this.nDesiredLabel;
            this.cellDesired.Name = "cellDesired";
            this.cellDesired.StyleMouseOver = null;
            this.cellDesired.Text = "nicht leserlich";
            // 
            // cellLabelsLeft
            // 
            this.cellLabelsLeft.HostedControl = this.btnSetPartsCount;
            this.cellLabelsLeft.Name = "cellLabelsLeft";
            this.cellLabelsLeft.StyleMouseOver = null;
            // 
            // colPartId
            // 
            this.colPartId.Editable = false;
            this.colPartId.Name = "colPartId";
            this.colPartId.SortingEnabled = false;
            this.colPartId.Text = "PartId";
            this.colPartId.Width.Absolute = 82;
            // 
            // colPartNumber
            // 
            this.colPartNumber.Editable = false;
            this.colPartNumber.Name = "colPartNumber";
            this.colPartNumber.SortingEnabled = false;
            this.colPartNumber.Text = "Nr";
            this.colPartNumber.Width.Absolute = 139;
            // 
            // colPartTitle
            // 
            this.colPartTitle.Editable = false;
            this.colPartTitle.Name = "colPartTitle";
            this.colPartTitle.SortingEnabled = false;
            this.colPartTitle.Text = "Beschriftung";
            this.colPartTitle.Width.Absolute = 139;
            // 
            // colStock
            // 
            this.colStock.Editable = false;
            this.colStock.Name = "colStock";
            this.colStock.SortingEnabled = false;
            this.colStock.Text = "Einbau";
            this.colStock.Width.Absolute = 139;
            // 
            // colNeed
            // 
            this.colNeed.Editable = false;
            this.colNeed.Name = "colNeed";
            this.colNeed.SortingEnabled = false;
            this.colNeed.Text = "Gebraucht";
            this.colNeed.Width.Absolute = 139;
            // 
            // colDesired
            // 
            this.colDesired.Name = "colDesired";
            this.colDesired.SortingEnabled = false;
            this.colDesired.Width.Absolute = 37;
            // 
            // cellPartId
            // 
            this.cellPartId.Name = "cellPartId";
            this.cellPartId.StyleMouseOver = null;
            this.cellPartId.Text = "nicht leserlich";
            // 
            // colSetPartsCount
            // 
            this.colSetPartsCount.Editable = false;
            this.colSetPartsCount.Name = "colSetPartsCount";
            this.colSetPartsCount.SortingEnabled = false;
            this.colSetPartsCount.Text = "";
            this.colSetPartsCount.Width.Absolute = 40;
            // 
            // colLabelsLeft
            // 
            this.colLabelsLeft.Name = "colLabelsLeft";
            this.colLabelsLeft.SortingEnabled = false;
            this.colLabelsLeft.Width.Absolute = 62;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.panelEx1.Controls.Add(this.btnNoLabel);
            this.panelEx1.Controls.Add(this.btnAllLabel);
            this.panelEx1.Controls.Add(this.btnOneLabel);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Location = new System.Drawing.Point(737, 11);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(121, 43);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 7;
            // 
            // btnNoLabel
            // 
            this.btnNoLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNoLabel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnNoLabel.Location = new System.Drawing.Point(4, 4);
            this.btnNoLabel.Name = "btnNoLabel";
            this.btnNoLabel.Size = new System.Drawing.Size(35, 35);
            this.btnNoLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnNoLabel.SymbolSize = 16F;
            this.btnNoLabel.TabIndex = 0;
            this.btnNoLabel.Text = "Tw";
            // 
            // btnAllLabel
            // 
            this.btnAllLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAllLabel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAllLabel.Location = new System.Drawing.Point(82, 4);
            this.btnAllLabel.Name = "btnAllLabel";
            this.btnAllLabel.Size = new System.Drawing.Size(35, 35);
            this.btnAllLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnAllLabel.Symbol = "";
            this.btnAllLabel.SymbolSize = 16F;
            this.btnAllLabel.TabIndex = 2;
            // 
            // btnOneLabel
            // 
            this.btnOneLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOneLabel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOneLabel.Location = new System.Drawing.Point(43, 4);
            this.btnOneLabel.Name = "btnOneLabel";
            this.btnOneLabel.Size = new System.Drawing.Size(35, 35);
            this.btnOneLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnOneLabel.SymbolSize = 16F;
            this.btnOneLabel.TabIndex = 1;
            this.btnOneLabel.Text = "1s";
            // 
            // FormPartsLabel
            // 
            this.Name = "FormPartsLabel";
            this.Size = new System.Drawing.Size(886, 568);
            this.Title = "Label drucken";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvPartList)).EndInit();
            this.tvPartList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nDesiredLabel)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        internal DevComponents.DotNetBar.LabelX lblPartList;
        private DevComponents.AdvTree.ColumnHeader colPartNumber;
        private DevComponents.AdvTree.ColumnHeader colPartTitle;
        private DevComponents.AdvTree.ColumnHeader colStock;
        private DevComponents.AdvTree.ColumnHeader colNeed;
        private DevComponents.AdvTree.ColumnHeader colSetPartsCount;
        private DevComponents.AdvTree.ColumnHeader colLabelsLeft;
        internal DevComponents.AdvTree.AdvTree tvPartList;
        private DevComponents.AdvTree.ColumnHeader colDesired;
        private ElnoRa.SpIntegerInput nDesiredLabel;
        private DevComponents.DotNetBar.ButtonX btnSetPartsCount;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.AdvTree.Node nodePartNumber;
        private DevComponents.AdvTree.Cell cellPartNumber;
        private DevComponents.AdvTree.Cell cellPartTitle;
        private DevComponents.AdvTree.Cell cellStock;
        private DevComponents.AdvTree.Cell cellNeed;
        private DevComponents.AdvTree.Cell cellDesired;
        private DevComponents.AdvTree.Cell cellLabelsLeft;
        private DevComponents.AdvTree.Node tbiPartsNumber;
        private DevComponents.AdvTree.Cell tbiPartNumber;
        private DevComponents.AdvTree.Cell tbiPartTitle;
        private DevComponents.AdvTree.Cell tbiStock;
        private DevComponents.AdvTree.Cell tbiNeed;
        private DevComponents.AdvTree.Cell tbiDesired;
        private DevComponents.AdvTree.Cell tbiLabelsLeft;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        internal DevComponents.DotNetBar.ButtonX btnNoLabel;
        internal DevComponents.DotNetBar.ButtonX btnOneLabel;
        internal DevComponents.DotNetBar.ButtonX btnAllLabel;
        private DevComponents.AdvTree.ColumnHeader colPartId;
        private DevComponents.AdvTree.Cell cellPartId;
    }
}
