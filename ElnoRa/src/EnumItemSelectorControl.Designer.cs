namespace ElnoRa
{
    partial class EnumItemSelectorControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnumItemSelectorControl));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.btnAddValues = new DevComponents.DotNetBar.ButtonX();
            this.btnRemoveValues = new DevComponents.DotNetBar.ButtonX();
            this.pnlValues = new DevComponents.DotNetBar.PanelEx();
            this.lvValues = new ElnoRa.SpTreeView();
            this.chText = new DevComponents.AdvTree.ColumnHeader();
            this.chIntType = new DevComponents.AdvTree.ColumnHeader();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.pnlCurrentValues = new DevComponents.DotNetBar.PanelEx();
            this.pnlCurrentValuesList = new DevComponents.DotNetBar.PanelEx();
            this.lvCurrentValues = new ElnoRa.SpTreeView();
            this.chEnumText = new DevComponents.AdvTree.ColumnHeader();
            this.chIntValue = new DevComponents.AdvTree.ColumnHeader();
            this.chBoolValue = new DevComponents.AdvTree.ColumnHeader();
            this.node2 = new DevComponents.AdvTree.Node();
            this.cell1 = new DevComponents.AdvTree.Cell();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.barOrder = new DevComponents.DotNetBar.Bar();
            this.icMovePriority = new DevComponents.DotNetBar.ItemContainer();
            this.btnUp = new DevComponents.DotNetBar.ButtonItem();
            this.btnDown = new DevComponents.DotNetBar.ButtonItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelEx1.SuspendLayout();
            this.pnlValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvValues)).BeginInit();
            this.pnlCurrentValues.SuspendLayout();
            this.pnlCurrentValuesList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvCurrentValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barOrder)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.panelEx1.Controls.Add(this.btnAddValues);
            this.panelEx1.Controls.Add(this.btnRemoveValues);
            this.panelEx1.Controls.Add(this.pnlValues);
            this.panelEx1.Controls.Add(this.pnlCurrentValues);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(648, 134);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Alpha = ((byte)(0));
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BackColor2.Alpha = ((byte)(0));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // btnAddValues
            // 
            this.btnAddValues.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddValues.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAddValues.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAddValues.Image = ((System.Drawing.Image)(resources.GetObject("btnAddValues.Image")));
            this.btnAddValues.Location = new System.Drawing.Point(289, 11);
            this.btnAddValues.Name = "btnAddValues";
            this.btnAddValues.Size = new System.Drawing.Size(45, 45);
            this.btnAddValues.TabIndex = 1;
            this.btnAddValues.TabStop = false;
            // 
            // btnRemoveValues
            // 
            this.btnRemoveValues.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemoveValues.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRemoveValues.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRemoveValues.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveValues.Image")));
            this.btnRemoveValues.Location = new System.Drawing.Point(289, 75);
            this.btnRemoveValues.Name = "btnRemoveValues";
            this.btnRemoveValues.Size = new System.Drawing.Size(45, 45);
            this.btnRemoveValues.TabIndex = 2;
            this.btnRemoveValues.TabStop = false;
            // 
            // pnlValues
            // 
            this.pnlValues.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlValues.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.pnlValues.Controls.Add(this.lvValues);
            this.pnlValues.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlValues.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlValues.Location = new System.Drawing.Point(0, 0);
            this.pnlValues.Name = "pnlValues";
            this.pnlValues.Padding = new System.Windows.Forms.Padding(1);
            this.pnlValues.Size = new System.Drawing.Size(265, 134);
            this.pnlValues.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlValues.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlValues.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlValues.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlValues.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlValues.Style.GradientAngle = 90;
            this.pnlValues.TabIndex = 0;
            // 
            // lvValues
            // 
            this.lvValues.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.lvValues.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.lvValues.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.lvValues.BackgroundStyle.Class = "TreeBorderKey";
            this.lvValues.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvValues.Columns.Add(this.chText);
            this.lvValues.Columns.Add(this.chIntType);
            this.lvValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvValues.DragDropEnabled = false;
            this.lvValues.DragDropNodeCopyEnabled = false;
            this.lvValues.EnableMassageOverlay = false;
            this.lvValues.EnableWaitAnim = false;
            this.lvValues.ExpandLineColor = System.Drawing.Color.Black;
            this.lvValues.ExpandNodeOnDoubleClick = true;
            this.lvValues.ExpandWidth = 0;
            this.lvValues.LicenseKey = "";
            this.lvValues.Location = new System.Drawing.Point(1, 1);
            this.lvValues.Menu = null;
            this.lvValues.MessageOverlay = "";
            this.lvValues.MultiNodeDragCountVisible = false;
            this.lvValues.MultiSelect = true;
            this.lvValues.Name = "lvValues";
            this.lvValues.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.lvValues.NodesConnector = this.nodeConnector1;
            this.lvValues.NodeStyle = this.elementStyle1;
            this.lvValues.PathSeparator = ";";
            this.lvValues.Size = new System.Drawing.Size(263, 132);
            this.lvValues.Styles.Add(this.elementStyle1);
            this.lvValues.SuspendExpandChanging = false;
            this.lvValues.TabIndex = 9;
            this.lvValues.UnfocusedSelectedNodeTextcolor = null;
            // 
            // chText
            // 
            this.chText.Name = "Text";
            this.chText.StretchToFill = true;
            this.chText.Text = "Before";
            this.chText.Width.Absolute = 200;
            // 
            // chIntType
            // 
            this.chIntType.MinimumWidth = 90;
            this.chIntType.Name = "chIntType";
            this.chIntType.SortingEnabled = false;
            this.chIntType.Visible = false;
            this.chIntType.Width.Absolute = 90;
            // 
            // node1
            // 
            this.node1.Name = "item1";
            this.node1.Text = "item1";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "Style1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // pnlCurrentValues
            // 
            this.pnlCurrentValues.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCurrentValues.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.pnlCurrentValues.Controls.Add(this.pnlCurrentValuesList);
            this.pnlCurrentValues.Controls.Add(this.barOrder);
            this.pnlCurrentValues.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlCurrentValues.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCurrentValues.Location = new System.Drawing.Point(356, 0);
            this.pnlCurrentValues.Name = "pnlCurrentValues";
            this.pnlCurrentValues.Size = new System.Drawing.Size(292, 134);
            this.pnlCurrentValues.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCurrentValues.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlCurrentValues.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCurrentValues.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlCurrentValues.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlCurrentValues.Style.GradientAngle = 90;
            this.pnlCurrentValues.TabIndex = 0;
            this.pnlCurrentValues.Text = "panelEx1";
            // 
            // pnlCurrentValuesList
            // 
            this.pnlCurrentValuesList.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCurrentValuesList.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.pnlCurrentValuesList.Controls.Add(this.lvCurrentValues);
            this.pnlCurrentValuesList.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlCurrentValuesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCurrentValuesList.Location = new System.Drawing.Point(0, 0);
            this.pnlCurrentValuesList.Name = "pnlCurrentValuesList";
            this.pnlCurrentValuesList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlCurrentValuesList.Size = new System.Drawing.Size(261, 134);
            this.pnlCurrentValuesList.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCurrentValuesList.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlCurrentValuesList.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCurrentValuesList.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlCurrentValuesList.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlCurrentValuesList.Style.GradientAngle = 90;
            this.pnlCurrentValuesList.TabIndex = 0;
            // 
            // lvCurrentValues
            // 
            this.lvCurrentValues.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.lvCurrentValues.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.lvCurrentValues.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.lvCurrentValues.BackgroundStyle.Class = "TreeBorderKey";
            this.lvCurrentValues.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvCurrentValues.CellEdit = true;
            this.lvCurrentValues.Columns.Add(this.chEnumText);
            this.lvCurrentValues.Columns.Add(this.chIntValue);
            this.lvCurrentValues.Columns.Add(this.chBoolValue);
            this.lvCurrentValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCurrentValues.DragDropEnabled = false;
            this.lvCurrentValues.DragDropNodeCopyEnabled = false;
            this.lvCurrentValues.EnableMassageOverlay = false;
            this.lvCurrentValues.EnableWaitAnim = false;
            this.lvCurrentValues.ExpandLineColor = System.Drawing.Color.Black;
            this.lvCurrentValues.ExpandNodeOnDoubleClick = true;
            this.lvCurrentValues.ExpandWidth = 0;
            this.lvCurrentValues.ImageList = this.imageList1;
            this.lvCurrentValues.LicenseKey = "";
            this.lvCurrentValues.Location = new System.Drawing.Point(1, 1);
            this.lvCurrentValues.Menu = null;
            this.lvCurrentValues.MessageOverlay = "";
            this.lvCurrentValues.MultiSelect = true;
            this.lvCurrentValues.Name = "lvCurrentValues";
            this.lvCurrentValues.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node2});
            this.lvCurrentValues.NodesConnector = this.nodeConnector2;
            this.lvCurrentValues.NodeStyle = this.elementStyle2;
            this.lvCurrentValues.PathSeparator = ";";
            this.lvCurrentValues.Size = new System.Drawing.Size(259, 132);
            this.lvCurrentValues.Styles.Add(this.elementStyle2);
            this.lvCurrentValues.SuspendExpandChanging = false;
            this.lvCurrentValues.TabIndex = 10;
            this.lvCurrentValues.UnfocusedSelectedNodeTextcolor = null;
            // 
            // chEnumText
            // 
            this.chEnumText.Editable = false;
            this.chEnumText.Name = "colEnumText";
            this.chEnumText.SortingEnabled = false;
            this.chEnumText.StretchToFill = true;
            this.chEnumText.Text = "Enum name";
            this.chEnumText.Width.Absolute = 155;
            // 
            // chIntValue
            // 
            this.chIntValue.MinimumWidth = 90;
            this.chIntValue.Name = "colIntValue";
            this.chIntValue.SortingEnabled = false;
            this.chIntValue.Width.Absolute = 35;
            // 
            // chBoolValue
            // 
            this.chBoolValue.MinimumWidth = 90;
            this.chBoolValue.Name = "colBoolValue";
            this.chBoolValue.SortingEnabled = false;
            this.chBoolValue.Width.Absolute = 60;
            // 
            // node2
            // 
            this.node2.Cells.Add(this.cell1);
            this.node2.Name = "item1";
            this.node2.Text = "item1";
            // 
            // cell1
            // 
            this.cell1.Name = "cell1";
            this.cell1.StyleMouseOver = null;
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "Style1";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // barOrder
            // 
            this.barOrder.AntiAlias = true;
            this.barOrder.BackColor = System.Drawing.Color.Transparent;
            this.barOrder.Dock = System.Windows.Forms.DockStyle.Right;
            this.barOrder.DockOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.barOrder.DockSide = DevComponents.DotNetBar.eDockSide.Right;
            this.barOrder.Font = new System.Drawing.Font("Verdana", 9F);
            this.barOrder.IsMaximized = false;
            this.barOrder.ItemSpacing = 20;
            this.barOrder.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icMovePriority});
            this.barOrder.Location = new System.Drawing.Point(261, 0);
            this.barOrder.Name = "barOrder";
            this.barOrder.PaddingBottom = 2;
            this.barOrder.PaddingRight = 2;
            this.barOrder.PaddingTop = 2;
            this.barOrder.Size = new System.Drawing.Size(31, 134);
            this.barOrder.Stretch = true;
            this.barOrder.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.barOrder.TabIndex = 20;
            this.barOrder.TabStop = false;
            // 
            // icMovePriority
            // 
            this.icMovePriority.BeginGroup = true;
            this.icMovePriority.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icMovePriority.Name = "icMovePriority";
            this.icMovePriority.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnUp,
            this.btnDown});
            this.icMovePriority.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icMovePriority.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icMovePriority.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOrder.Text = "bottomBar1";
            // 
            // btnUp
            // 
            this.btnUp.Icon = ((System.Drawing.Icon)(resources.GetObject("btnUp.Icon")));
            this.btnUp.Name = "btnUp";
            // 
            // btnDown
            // 
            this.btnDown.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDown.Icon")));
            this.btnDown.Name = "btnDown";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("nk.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "move_up_16x16.png");
            this.imageList1.Images.SetKeyName(1, "move_down_16x16.png");
            // 
            // EnumItemSelectorControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelEx1);
            this.Name = "EnumItemSelectorControl";
            this.Size = new System.Drawing.Size(648, 134);
            this.panelEx1.ResumeLayout(false);
            this.pnlValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvValues)).EndInit();
            this.pnlCurrentValues.ResumeLayout(false);
            this.pnlCurrentValuesList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvCurrentValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barOrder)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        protected DevComponents.DotNetBar.PanelEx panelEx1;
        protected DevComponents.DotNetBar.ButtonX btnAddValues;
        protected DevComponents.DotNetBar.ButtonX btnRemoveValues;
        protected DevComponents.DotNetBar.PanelEx pnlValues;
        internal SpTreeView lvValues;
        protected DevComponents.DotNetBar.PanelEx pnlCurrentValues;
        protected DevComponents.DotNetBar.PanelEx pnlCurrentValuesList;
        internal SpTreeView lvCurrentValues;
        protected DevComponents.DotNetBar.Bar barOrder;
        protected DevComponents.DotNetBar.ItemContainer icMovePriority;
        protected DevComponents.DotNetBar.ButtonItem btnUp;
        protected DevComponents.DotNetBar.ButtonItem btnDown;
        private DevComponents.AdvTree.ColumnHeader chText;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.ColumnHeader chEnumText;
        internal DevComponents.AdvTree.ColumnHeader chIntValue, chBoolValue;
        private DevComponents.AdvTree.Node node2;
        private DevComponents.AdvTree.Cell cell1;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.AdvTree.ColumnHeader chIntType;
        private System.Windows.Forms.ImageList imageList1;
    }
}
