namespace Jalvavel.Forms.Base
{
    partial class CompareControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareControl));
			this.barComparaison = new DevComponents.DotNetBar.Bar();
			this.btnExpand = new DevComponents.DotNetBar.ButtonItem();
			this.btnCollapse = new DevComponents.DotNetBar.ButtonItem();
			this.btnDiff = new DevComponents.DotNetBar.ButtonItem();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.layoutControl1 = new DevComponents.DotNetBar.Layout.LayoutControl();
			this.lblRight = new DevComponents.DotNetBar.LabelX();
			this.lblLeft = new DevComponents.DotNetBar.LabelX();
			this.pnlLeft = new DevComponents.DotNetBar.PanelEx();
			this.splitContainerLeft = new System.Windows.Forms.SplitContainer();
			this.advTreeLeft = new ElnoRa.SpTreeView();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.pnlBasLeft = new DevComponents.DotNetBar.PanelEx();
			this.pnlRight = new DevComponents.DotNetBar.PanelEx();
			this.splitContainerRight = new System.Windows.Forms.SplitContainer();
			this.advTreeRight = new ElnoRa.SpTreeView();
			this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
			this.pnlBasRight = new DevComponents.DotNetBar.PanelEx();
			this.layoutGroup2 = new DevComponents.DotNetBar.Layout.LayoutGroup();
			this.layoutControlItem2 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
			this.layoutControlItem3 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
			this.layoutGroup1 = new DevComponents.DotNetBar.Layout.LayoutGroup();
			this.layoutControlItem1 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
			this.layoutControlItem4 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.barComparaison)).BeginInit();
			this.layoutControl1.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft)).BeginInit();
			this.splitContainerLeft.Panel1.SuspendLayout();
			this.splitContainerLeft.Panel2.SuspendLayout();
			this.splitContainerLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.advTreeLeft)).BeginInit();
			this.pnlRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerRight)).BeginInit();
			this.splitContainerRight.Panel1.SuspendLayout();
			this.splitContainerRight.Panel2.SuspendLayout();
			this.splitContainerRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.advTreeRight)).BeginInit();
			this.SuspendLayout();
			// 
			// barComparaison
			// 
			this.barComparaison.AntiAlias = true;
			this.barComparaison.Dock = System.Windows.Forms.DockStyle.Top;
			this.barComparaison.Font = new System.Drawing.Font("Arial", 9F);
			this.barComparaison.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnExpand,
            this.btnCollapse,
            this.btnDiff});
			this.barComparaison.Location = new System.Drawing.Point(0, 0);
			this.barComparaison.Name = "barComparaison";
			this.barComparaison.RoundCorners = false;
			this.barComparaison.Size = new System.Drawing.Size(460, 41);
			this.barComparaison.Stretch = true;
			this.barComparaison.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.barComparaison.TabIndex = 12;
			this.barComparaison.TabStop = false;
			this.barComparaison.Text = "Arbre:";
			// 
			// btnExpand
			// 
			this.btnExpand.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnExpand.Icon = ((System.Drawing.Icon)(resources.GetObject("btnExpand.Icon")));
			this.btnExpand.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnExpand.Name = "btnExpand";
			this.btnExpand.Text = "Déplier";
			this.btnExpand.Tooltip = "Déplier";
			// 
			// btnCollapse
			// 
			this.btnCollapse.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCollapse.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCollapse.Icon")));
			this.btnCollapse.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnCollapse.Name = "btnCollapse";
			this.btnCollapse.Text = "Replier";
			this.btnCollapse.Tooltip = "Replier";
			// 
			// btnDiff
			// 
			this.btnDiff.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnDiff.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDiff.Icon")));
			this.btnDiff.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnDiff.Name = "btnDiff";
			this.btnDiff.Text = "Différence";
			this.btnDiff.Tooltip = "Différence";
			// 
			// elementStyle1
			// 
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// layoutControl1
			// 
			this.layoutControl1.Controls.Add(this.lblRight);
			this.layoutControl1.Controls.Add(this.lblLeft);
			this.layoutControl1.Controls.Add(this.pnlLeft);
			this.layoutControl1.Controls.Add(this.pnlRight);
			this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl1.Location = new System.Drawing.Point(0, 41);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.RootGroup.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
            this.layoutGroup2,
            this.layoutGroup1});
			this.layoutControl1.Size = new System.Drawing.Size(460, 229);
			this.layoutControl1.TabIndex = 17;
			this.layoutControl1.MinimumSize = new System.Drawing.Size(200, 200);
			// 
			// lblRight
			// 
			this.lblRight.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblRight.Location = new System.Drawing.Point(238, 8);
			this.lblRight.Margin = new System.Windows.Forms.Padding(0);
			this.lblRight.Name = "lblRight";
			this.lblRight.Size = new System.Drawing.Size(214, 15);
			this.lblRight.TabIndex = 10000;
			this.lblRight.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// lblLeft
			// 
			this.lblLeft.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblLeft.Location = new System.Drawing.Point(8, 8);
			this.lblLeft.Margin = new System.Windows.Forms.Padding(0);
			this.lblLeft.Name = "lblLeft";
			this.lblLeft.Size = new System.Drawing.Size(214, 15);
			this.lblLeft.TabIndex = 0;
			this.lblLeft.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// pnlLeft
			// 
			this.pnlLeft.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlLeft.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlLeft.Controls.Add(this.splitContainerLeft);
			this.pnlLeft.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlLeft.Location = new System.Drawing.Point(8, 31);
			this.pnlLeft.Margin = new System.Windows.Forms.Padding(0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(214, 190);
			this.pnlLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlLeft.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlLeft.Style.GradientAngle = 90;
			this.pnlLeft.TabIndex = 1;
			// 
			// splitContainerLeft
			// 
			this.splitContainerLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerLeft.Location = new System.Drawing.Point(0, 0);
			this.splitContainerLeft.Name = "splitContainerLeft";
			this.splitContainerLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerLeft.Panel1
			// 
			this.splitContainerLeft.Panel1.Controls.Add(this.advTreeLeft);
			// 
			// splitContainerLeft.Panel2
			// 
			this.splitContainerLeft.Panel2.Controls.Add(this.pnlBasLeft);
			this.splitContainerLeft.Size = new System.Drawing.Size(214, 190);
			this.splitContainerLeft.SplitterDistance = 113;
			this.splitContainerLeft.TabIndex = 0;
			// 
			// advTreeLeft
			// 
			this.advTreeLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.advTreeLeft.AllowDrop = true;
			this.advTreeLeft.BackColor = System.Drawing.SystemColors.Window;
			// 
			// 
			// 
			this.advTreeLeft.BackgroundStyle.Class = "TreeBorderKey";
			this.advTreeLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.advTreeLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advTreeLeft.DragDropNodeCopyEnabled = false;
			this.advTreeLeft.DragDropEnabled = false;
			this.advTreeLeft.EnableMassageOverlay = false;
			this.advTreeLeft.EnableWaitAnim = false;
			this.advTreeLeft.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.advTreeLeft.Location = new System.Drawing.Point(0, 0);
			this.advTreeLeft.MessageOverlay = "";
			this.advTreeLeft.Name = "advTreeLeft";
			this.advTreeLeft.NodesConnector = this.nodeConnector1;
			this.advTreeLeft.NodeStyle = this.elementStyle1;
			this.advTreeLeft.PathSeparator = ";";
			this.advTreeLeft.Size = new System.Drawing.Size(214, 113);
			this.advTreeLeft.SuspendExpandChanging = false;
			this.advTreeLeft.TabIndex = 6;
			this.advTreeLeft.VScrollBarVisible = false;
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// pnlBasLeft
			// 
			this.pnlBasLeft.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlBasLeft.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlBasLeft.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlBasLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBasLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlBasLeft.Name = "pnlBasLeft";
			this.pnlBasLeft.Size = new System.Drawing.Size(214, 73);
			this.pnlBasLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlBasLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlBasLeft.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlBasLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlBasLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlBasLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlBasLeft.Style.GradientAngle = 90;
			this.pnlBasLeft.TabIndex = 0;
			// 
			// pnlRight
			// 
			this.pnlRight.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlRight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlRight.Controls.Add(this.splitContainerRight);
			this.pnlRight.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlRight.Location = new System.Drawing.Point(238, 31);
			this.pnlRight.Margin = new System.Windows.Forms.Padding(0);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(214, 190);
			this.pnlRight.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlRight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlRight.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlRight.Style.GradientAngle = 90;
			this.pnlRight.TabIndex = 10001;
			// 
			// splitContainerRight
			// 
			this.splitContainerRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerRight.Location = new System.Drawing.Point(0, 0);
			this.splitContainerRight.Name = "splitContainerRight";
			this.splitContainerRight.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerRight.Panel1
			// 
			this.splitContainerRight.Panel1.Controls.Add(this.advTreeRight);
			// 
			// splitContainerRight.Panel2
			// 
			this.splitContainerRight.Panel2.Controls.Add(this.pnlBasRight);
			this.splitContainerRight.Size = new System.Drawing.Size(214, 190);
			this.splitContainerRight.SplitterDistance = 113;
			this.splitContainerRight.TabIndex = 0;
			// 
			// advTreeRight
			// 
			this.advTreeRight.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.advTreeRight.AllowDrop = true;
			this.advTreeRight.BackColor = System.Drawing.SystemColors.Window;
			// 
			// 
			// 
			this.advTreeRight.BackgroundStyle.Class = "TreeBorderKey";
			this.advTreeRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.advTreeRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advTreeRight.DragDropNodeCopyEnabled = false;
			this.advTreeRight.DragDropEnabled = false;
			this.advTreeRight.EnableMassageOverlay = false;
			this.advTreeRight.EnableWaitAnim = false;
			this.advTreeRight.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.advTreeRight.Location = new System.Drawing.Point(0, 0);
			this.advTreeRight.Margin = new System.Windows.Forms.Padding(0);
			this.advTreeRight.MessageOverlay = "";
			this.advTreeRight.Name = "advTreeRight";
			this.advTreeRight.NodesConnector = this.nodeConnector2;
			this.advTreeRight.NodeStyle = this.elementStyle1;
			this.advTreeRight.PathSeparator = ";";
			this.advTreeRight.Size = new System.Drawing.Size(214, 113);
			this.advTreeRight.SuspendExpandChanging = false;
			this.advTreeRight.TabIndex = 5;
			// 
			// nodeConnector2
			// 
			this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// pnlBasRight
			// 
			this.pnlBasRight.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlBasRight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlBasRight.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlBasRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBasRight.Location = new System.Drawing.Point(0, 0);
			this.pnlBasRight.Name = "pnlBasRight";
			this.pnlBasRight.Size = new System.Drawing.Size(214, 73);
			this.pnlBasRight.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlBasRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlBasRight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlBasRight.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlBasRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlBasRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlBasRight.Style.GradientAngle = 90;
			this.pnlBasRight.TabIndex = 0;
			// 
			// layoutGroup2
			// 
			this.layoutGroup2.Height = 100;
			this.layoutGroup2.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			this.layoutGroup2.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
            this.layoutControlItem2,
            this.layoutControlItem3});
			this.layoutGroup2.MinSize = new System.Drawing.Size(100, 200);
			this.layoutGroup2.Name = "layoutGroup2";
			this.layoutGroup2.TextPosition = DevComponents.DotNetBar.Layout.eLayoutPosition.Top;
			this.layoutGroup2.Width = 50;
			this.layoutGroup2.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.lblLeft;
			this.layoutControlItem2.Height = 23;
			this.layoutControlItem2.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Width = 100;
			this.layoutControlItem2.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.pnlLeft;
			this.layoutControlItem3.Height = 100;
			this.layoutControlItem3.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			this.layoutControlItem3.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Width = 100;
			this.layoutControlItem3.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutGroup1
			// 
			this.layoutGroup1.Height = 100;
			this.layoutGroup1.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			this.layoutGroup1.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
            this.layoutControlItem1,
            this.layoutControlItem4});
			this.layoutGroup1.MinSize = new System.Drawing.Size(100, 200);
			this.layoutGroup1.Name = "layoutGroup1";
			this.layoutGroup1.TextPosition = DevComponents.DotNetBar.Layout.eLayoutPosition.Top;
			this.layoutGroup1.Width = 50;
			this.layoutGroup1.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.lblRight;
			this.layoutControlItem1.Height = 23;
			this.layoutControlItem1.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Width = 100;
			this.layoutControlItem1.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.pnlRight;
			this.layoutControlItem4.Height = 100;
			this.layoutControlItem4.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			this.layoutControlItem4.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Width = 100;
			this.layoutControlItem4.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// CompareControl
			// 
			this.Controls.Add(this.layoutControl1);
			this.Controls.Add(this.barComparaison);
			this.MinimumSize = new System.Drawing.Size(460, 270);
			this.Name = "CompareControl";
			this.Size = new System.Drawing.Size(460, 270);
			((System.ComponentModel.ISupportInitialize)(this.barComparaison)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.splitContainerLeft.Panel1.ResumeLayout(false);
			this.splitContainerLeft.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft)).EndInit();
			this.splitContainerLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.advTreeLeft)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.splitContainerRight.Panel1.ResumeLayout(false);
			this.splitContainerRight.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerRight)).EndInit();
			this.splitContainerRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.advTreeRight)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

        protected DevComponents.DotNetBar.Bar barComparaison;
        protected DevComponents.DotNetBar.ButtonItem btnExpand;
        protected DevComponents.DotNetBar.ButtonItem btnCollapse;
        protected DevComponents.DotNetBar.ButtonItem btnDiff;
        protected DevComponents.DotNetBar.Layout.LayoutControl layoutControl1;
        protected DevComponents.DotNetBar.LabelX lblRight;
        protected DevComponents.DotNetBar.LabelX lblLeft;
        protected DevComponents.DotNetBar.PanelEx pnlLeft;
        protected System.Windows.Forms.SplitContainer splitContainerLeft;
        protected ElnoRa.SpTreeView advTreeLeft;
        protected DevComponents.AdvTree.NodeConnector nodeConnector1;
        protected DevComponents.DotNetBar.PanelEx pnlBasLeft;
        protected DevComponents.DotNetBar.PanelEx pnlRight;
        protected System.Windows.Forms.SplitContainer splitContainerRight;
        protected ElnoRa.SpTreeView advTreeRight;
        protected DevComponents.AdvTree.NodeConnector nodeConnector2;
        protected DevComponents.DotNetBar.PanelEx pnlBasRight;
        protected DevComponents.DotNetBar.Layout.LayoutGroup layoutGroup2;
        protected DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem2;
        protected DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem3;
        protected DevComponents.DotNetBar.Layout.LayoutGroup layoutGroup1;
        protected DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem1;
        protected DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem4;
		protected DevComponents.DotNetBar.ElementStyle elementStyle1;
    }
}
