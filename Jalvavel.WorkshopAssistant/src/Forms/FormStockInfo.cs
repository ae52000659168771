/*
 * Builds a dialog whose main panel shows three read-only text boxes with labels above them and a
 * tree-table of stock rows. The constructor runs InitializeComponent to create and lay out every
 * control. Dispose frees the components container before handing off to the base dialog.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System.ComponentModel;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormStockInfo : Jalvavel.Forms.Base.WA.FormDialog
    {
        /// <summary>
        /// Nothing shown assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components = null;
        internal LabelX lblMef;
        internal LabelX lblStockList;
        internal LabelX lblBarIdt;
        internal LabelX lblBarBon;
        internal ElnoRa.SPTextBox tbBarIdt;
        internal ElnoRa.SPTextBox tbNesBon;
        internal ElnoRa.SPTextBox tbMef;
        private Cell cellParent;
        private Cell cellName;
        private Cell cellGrade;
        private Cell cellQuantity;
        private Node ndParent;
        /// <summary>
        /// Five fixed-width, unsortable columns; its single design-time node carries placeholder
        /// cells and hosts btnRefreshVWList.
        /// </summary>
        internal AdvTree tvStockInfoList;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader colVWInfoType;
        private ButtonX btnRefreshVWList;
        private Node ndChild;
        private NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        private ElementStyle elementStyle2;
        private ButtonX btnRefresh;
        private ButtonX btnSave;
        private ColumnHeader colParentOriginalQuantity;
        private ColumnHeader colParentGrade;
        private ColumnHeader colParentName;
        private ColumnHeader colParentDrawNumber;
        private ColumnHeader colParentMeta;
        private ColumnHeader colChildGrade;
        private ColumnHeader colChildMeta;
        private ElementStyle childRowStyle;
        private ElementStyle parentRowStyle;

        public FormStockInfo()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout of the tree, the inherited pnlMain and the form is suspended first and resumed at
        /// the end, so it runs once after all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            lblMef = new DevComponents.DotNetBar.LabelX();
            tvStockInfoList = new DevComponents.AdvTree.AdvTree();
            columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
            columnHeader4 = new DevComponents.AdvTree.ColumnHeader();
            colVWInfoType = new DevComponents.AdvTree.ColumnHeader();
            btnRefreshVWList = new DevComponents.DotNetBar.ButtonX();
            ndChild = new DevComponents.AdvTree.Node();
            nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            cellParent = new DevComponents.AdvTree.Cell();
            cellName = new DevComponents.AdvTree.Cell();
            cellGrade = new DevComponents.AdvTree.Cell();
            cellQuantity = new DevComponents.AdvTree.Cell();
            tbMef = new ElnoRa.SPTextBox();
            lblBarBon = new DevComponents.DotNetBar.LabelX();
            tbNesBon = new ElnoRa.SPTextBox();
            tbBarIdt = new ElnoRa.SPTextBox();
            lblBarIdt = new DevComponents.DotNetBar.LabelX();
            lblStockList = new DevComponents.DotNetBar.LabelX();
            ndParent = new DevComponents.AdvTree.Node();
            btnRefresh = new DevComponents.DotNetBar.ButtonX();
            btnSave = new DevComponents.DotNetBar.ButtonX();
            colParentOriginalQuantity = new DevComponents.AdvTree.ColumnHeader();
            colParentGrade = new DevComponents.AdvTree.ColumnHeader();
            colParentName = new DevComponents.AdvTree.ColumnHeader();
            colParentDrawNumber = new DevComponents.AdvTree.ColumnHeader();
            colParentMeta = new DevComponents.AdvTree.ColumnHeader();
            colChildGrade = new DevComponents.AdvTree.ColumnHeader();
            colChildMeta = new DevComponents.AdvTree.ColumnHeader();
            parentRowStyle = new DevComponents.DotNetBar.ElementStyle();
            childRowStyle = new DevComponents.DotNetBar.ElementStyle();
            ((System.ComponentModel.ISupportInitialize)tvStockInfoList).BeginInit();
            tvStockInfoList.SuspendLayout();
            pnlMain.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(tvStockInfoList);
            pnlMain.Controls.Add(lblStockList);
            pnlMain.Controls.Add(lblBarIdt);
            pnlMain.Controls.Add(tbBarIdt);
            pnlMain.Controls.Add(tbNesBon);
            pnlMain.Controls.Add(lblBarBon);
            pnlMain.Controls.Add(tbMef);
            pnlMain.Controls.Add(lblMef);
            pnlMain.Size = new System.Drawing.Size(704, 365);
            pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlMain.Style.BackColor1.Color = System.Drawing.Color.White;
            pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlMain.Style.BorderColor.Color = System.Drawing.Color.White;
            pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlMain.Style.GradientAngle = 90;
            // 
            // lblMef
            // 
            lblMef.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblMef.Location = new System.Drawing.Point(46, 0);
            lblMef.Name = "lblMef";
            lblMef.Size = new System.Drawing.Size(140, 23);
            lblMef.TabIndex = 0;
            lblMef.Text = "ب ‹‌«ڑ»‰—¯ ";
            // 
            // tvStockInfoList
            // 
            tvStockInfoList.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            tvStockInfoList.AllowUserToResizeColumns = false;
            tvStockInfoList.BackColor = System.Drawing.SystemColors.Window;
            tvStockInfoList.BackgroundStyle.Class = "TreeBorderKey";
            tvStockInfoList.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tvStockInfoList.CellEdit = true;
            tvStockInfoList.Columns.Add(columnHeader1);
            tvStockInfoList.Columns.Add(columnHeader2);
            tvStockInfoList.Columns.Add(columnHeader3);
            tvStockInfoList.Columns.Add(columnHeader4);
            tvStockInfoList.Columns.Add(colVWInfoType);
            tvStockInfoList.Controls.Add(btnRefreshVWList);
            tvStockInfoList.DragDropEnabled = false;
            tvStockInfoList.DragDropNodeCopyEnabled = false;
            tvStockInfoList.ExpandWidth = 0;
            tvStockInfoList.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAE78C0FD141";
            tvStockInfoList.Location = new System.Drawing.Point(46, 110);
            tvStockInfoList.MultiNodeDragCountVisible = false;
            tvStockInfoList.MultiNodeDragDropAllowed = false;
            tvStockInfoList.Name = "tvStockInfoList";
            tvStockInfoList.Nodes.AddRange(new DevComponents.AdvTree.Node[] { ndChild });
            tvStockInfoList.NodesConnector = nodeConnector1;
            tvStockInfoList.NodeStyle = elementStyle1;
            tvStockInfoList.PathSeparator = ";";
            tvStockInfoList.Size = new System.Drawing.Size(637, 222);
            tvStockInfoList.Styles.Add(elementStyle1);
            tvStockInfoList.Styles.Add(elementStyle2);
            tvStockInfoList.TabIndex = 11;
            columnHeader1.Name = "colParentLevelCount";
            columnHeader1.SortingEnabled = false;
            columnHeader1.Width.Absolute = 40;
            // 
            // columnHeader2
            // 
            columnHeader2.Editable = false;
            columnHeader2.Name = "colParentMeta";
            columnHeader2.SortingEnabled = false;
            columnHeader2.Text = "⁄‰Ê«‰";
            columnHeader2.Width.Absolute = 198;
            // 
            // columnHeader3
            // 
            columnHeader3.Editable = false;
            columnHeader3.Name = "colParentDrawNumber";
            columnHeader3.SortingEnabled = false;
            columnHeader3.Text = "‘„«—Â ‰ﬁ‘Â";
            columnHeader3.Width.Absolute = 198;
            // 
            // columnHeader4
            // 
            columnHeader4.Editable = false;
            columnHeader4.Name = "colParentOriginalQuantity";
            columnHeader4.SortingEnabled = false;
            columnHeader4.Text = "ÊÌ—«Ì‘";
            columnHeader4.Width.Absolute = 90;
            // 
            // colVWInfoType
            // 
            colVWInfoType.Editable = false;
            colVWInfoType.Name = "colVWInfoType";
            colVWInfoType.SortingEnabled = false;
            colVWInfoType.Text = "‰Ê⁄ „‘Œ’«  ÊÌ—«Ì‘ ";
            colVWInfoType.Width.Absolute = 89;
            // 
            // btnRefreshVWList
            // 
            btnRefreshVWList.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnRefreshVWList.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnRefreshVWList.Location = new System.Drawing.Point(3, 29);
            btnRefreshVWList.Name = "btnRefreshVWList";
            btnRefreshVWList.Size = new System.Drawing.Size(35, 35);
            btnRefreshVWList.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            btnRefreshVWList.Symbol = "";
            btnRefreshVWList.SymbolSize = 22F;
            btnRefreshVWList.TabIndex = 1;
            // 
            // ndChild
            // 
            ndChild.Cells.Add(cellParent);
            ndChild.Cells.Add(cellName);
            ndChild.Cells.Add(cellGrade);
            ndChild.Cells.Add(cellQuantity);
            ndChild.Expanded = true;
            ndChild.HostedControl = btnRefreshVWList;
            ndChild.Name = "ndChild";
            ndChild.Text = "ndChild";
            // 
            // nodeConnector1
            // 
            nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyle1.Name = "elementStyle1";
            elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyle2.Name = "elementStyle2";
            // 
            // cellParent
            // 
            cellParent.Name = "cellParent";
            cellParent.StyleMouseOver = null;
            cellParent.Text = "0";
            // 
            // cellName
            // 
            cellName.Name = "cellName";
            cellName.StyleMouseOver = null;
            cellName.Text = "node1";
            // 
            // cellGrade
            // 
            cellGrade.Name = "cellGrade";
            cellGrade.StyleMouseOver = null;
            cellGrade.Text = "a";
            // 
            // cellQuantity
            // 
            cellQuantity.Name = "cellQuantity";
            cellQuantity.StyleMouseOver = null;
            cellQuantity.Text = "aaa";
            // 
            // tbMef
            // 
            tbMef.BackColor = System.Drawing.Color.White;
            tbMef.Border.Class = "TextBoxBorder";
            tbMef.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbMef.DisabledBackColor = System.Drawing.Color.White;
            tbMef.ForeColor = System.Drawing.Color.Black;
            tbMef.Location = new System.Drawing.Point(46, 29);
            tbMef.Name = "tbMef";
            tbMef.PreventEnterBeep = true;
            tbMef.ReadOnly = true;
            tbMef.Size = new System.Drawing.Size(218, 26);
            tbMef.TabIndex = 3;
            // 
            // lblBarBon
            // 
            lblBarBon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblBarBon.Location = new System.Drawing.Point(287, 0);
            lblBarBon.Name = "lblBarBon";
            lblBarBon.Size = new System.Drawing.Size(140, 23);
            lblBarBon.TabIndex = 1;
            lblBarBon.Text = "‰ ÌÃ Â»—‰«„Â—Ì“";
            // 
            // tbNesBon
            // 
            tbNesBon.BackColor = System.Drawing.Color.White;
            tbNesBon.Border.Class = "TextBoxBorder";
            tbNesBon.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbNesBon.DisabledBackColor = System.Drawing.Color.White;
            tbNesBon.ForeColor = System.Drawing.Color.Black;
            tbNesBon.Location = new System.Drawing.Point(287, 29);
            tbNesBon.Name = "tbNesBon";
            tbNesBon.PreventEnterBeep = true;
            tbNesBon.ReadOnly = true;
            tbNesBon.Size = new System.Drawing.Size(218, 26);
            tbNesBon.TabIndex = 4;
            // 
            // tbBarIdt
            // 
            tbBarIdt.BackColor = System.Drawing.Color.White;
            tbBarIdt.Border.Class = "TextBoxBorder";
            tbBarIdt.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbBarIdt.DisabledBackColor = System.Drawing.Color.White;
            tbBarIdt.ForeColor = System.Drawing.Color.Black;
            tbBarIdt.Location = new System.Drawing.Point(525, 29);
            tbBarIdt.Name = "tbBarIdt";
            tbBarIdt.PreventEnterBeep = true;
            tbBarIdt.ReadOnly = true;
            tbBarIdt.Size = new System.Drawing.Size(80, 26);
            tbBarIdt.TabIndex = 5;
            // 
            // lblBarIdt
            // 
            lblBarIdt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblBarIdt.Location = new System.Drawing.Point(525, 0);
            lblBarIdt.Name = "lblBarIdt";
            lblBarIdt.Size = new System.Drawing.Size(140, 23);
            lblBarIdt.TabIndex = 2;
            lblBarIdt.Text = "ﬂœ Â»—‰«„Â—Ì“";
            // 
            // lblStockList
            // 
            lblStockList.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblStockList.Location = new System.Drawing.Point(46, 81);
            lblStockList.Name = "lblStockList";
            lblStockList.Size = new System.Drawing.Size(140, 23);
            lblStockList.TabIndex = 6;
            lblStockList.Text = "·Ì”  „‘Œ’«  ÊÌ—«Ì‘";
            // 
            // ndParent
            // 
            ndParent.Name = "ndParent";
            // 
            // btnRefresh
            // 
            btnRefresh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnRefresh.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnRefresh.Location = new System.Drawing.Point(3, 67);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new System.Drawing.Size(35, 35);
            btnRefresh.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            btnRefresh.Symbol = "";
            btnRefresh.SymbolSize = 22F;
            btnRefresh.TabIndex = 2;
            // 
            // btnSave
            // 
            btnSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnSave.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnSave.Location = new System.Drawing.Point(3, 105);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(35, 35);
            btnSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            btnSave.Symbol = "";
            btnSave.SymbolSize = 22F;
            btnSave.TabIndex = 3;
            // 
            // colParentOriginalQuantity
            // 
            colParentOriginalQuantity.Name = "colParentOriginalQuantity";
            colParentOriginalQuantity.SortingEnabled = false;
            colParentOriginalQuantity.Width.Absolute = 37;
            // 
            // colParentGrade
            // 
            colParentGrade.Name = "colParentGrade";
            colParentGrade.SortingEnabled = false;
            colParentGrade.Width.Absolute = 72;
            // 
            // colParentName
            // 
            colParentName.Editable = false;
            colParentName.Name = "colParentName";
            colParentName.SortingEnabled = false;
            colParentName.Text = "Name";
            colParentName.Width.Absolute = 75;
            // 
            // colParentDrawNumber
            // 
            colParentDrawNumber.Editable = false;
            colParentDrawNumber.Name = "colParentDrawNumber";
            colParentDrawNumber.SortingEnabled = false;
            colParentDrawNumber.Text = "ﬂœ ‰ﬁ‘Â";
            colParentDrawNumber.Width.Absolute = 152;
            // 
            // colParentMeta
            // 
            colParentMeta.Editable = false;
            colParentMeta.Name = "colParentMeta";
            colParentMeta.SortingEnabled = false;
            colParentMeta.Text = "⁄‰Ê«‰";
            colParentMeta.Width.Absolute = 152;
            // 
            // colChildGrade
            // 
            colChildGrade.Editable = false;
            colChildGrade.Name = "colChildGrade";
            colChildGrade.SortingEnabled = false;
            colChildGrade.Text = "ÃÌ‰…";
            colChildGrade.Width.Absolute = 152;
            // 
            // colChildMeta
            // 
            colChildMeta.Editable = false;
            colChildMeta.Name = "colChildMeta";
            colChildMeta.SortingEnabled = false;
            colChildMeta.Text = "Title";
            colChildMeta.Width.Absolute = 142;
            // 
            // childRowStyle
            // 
            childRowStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            childRowStyle.Name = "childRowStyle";
            // 
            // parentRowStyle
            // 
            parentRowStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            parentRowStyle.Name = "parentRowStyle";
            parentRowStyle.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // FormStockInfo
            // 
            Name = "FormStockInfo";
            Size = new System.Drawing.Size(708, 568);
            Title = "„‘Œ’«  ÊÌ—«Ì‘ ";
            ((System.ComponentModel.ISupportInitialize)tvStockInfoList).EndInit();
            tvStockInfoList.ResumeLayout(false);
            pnlMain.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
