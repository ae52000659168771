using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
	[global::System.ComponentModel.DesignTimeVisible(false)]
	public class FormFamily : Jalvavel.Forms.Data.FormStandard
	{
		public FormFamily()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = null;
			this.components = new System.ComponentModel.Container();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFamily));
			this.tsFamilyMain = new DevComponents.DotNetBar.TabStrip();
			this.pnlFamily = new DevComponents.DotNetBar.PanelEx();
			this.pnlArbo = new DevComponents.DotNetBar.PanelEx();
			this.sptvBranches = new ElnoRa.SpTreeView();
			this.nodeBranchRoot = new DevComponents.AdvTree.Node();
			this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
			this.barArbo = new DevComponents.DotNetBar.Bar();
			this.lblBranches = new DevComponents.DotNetBar.LabelItem();
			this.biDelBranch = new DevComponents.DotNetBar.ButtonItem();
			this.spltArboSpec = new DevComponents.DotNetBar.ExpandableSplitter();
			this.pnlSpecValues = new DevComponents.DotNetBar.PanelEx();
			this.barSpecValues = new DevComponents.DotNetBar.Bar();
			this.lblSpec = new DevComponents.DotNetBar.LabelItem();
			this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
			this.spltListArbo = new DevComponents.DotNetBar.ExpandableSplitter();
			this.pnlFamilyList = new DevComponents.DotNetBar.PanelEx();
			this.sptvFamilies = new ElnoRa.SpTreeView();
			this.familyTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.barFamilyList = new DevComponents.DotNetBar.Bar();
			this.lblFamList = new DevComponents.DotNetBar.LabelItem();
			this.biNewFamily = new DevComponents.DotNetBar.ButtonItem();
			this.biDelFamily = new DevComponents.DotNetBar.ButtonItem();
			this.famBrcTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.node2 = new DevComponents.AdvTree.Node();
			this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
			this.pnlFamily.SuspendLayout();
			this.pnlArbo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sptvBranches)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barArbo)).BeginInit();
			this.pnlSpecValues.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barSpecValues)).BeginInit();
			this.pnlFamilyList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sptvFamilies)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.familyTableBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barFamilyList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.famBrcTableBindingSource)).BeginInit();
			this.SuspendLayout();
			this.tsButtonBar.Size = new System.Drawing.Size(980, 41);
			this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			this.pnlPrincipal.Controls.Add(this.pnlFamily);
			this.pnlPrincipal.Controls.Add(this.tsFamilyMain);
			this.pnlPrincipal.Location = new System.Drawing.Point(0, 41);
			this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(15);
			this.pnlPrincipal.Size = new System.Drawing.Size(980, 459);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.lblCle0.BackgroundStyle.Class = "";
			this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCle1.BackgroundStyle.Class = "";
			this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tsFamilyMain.AutoHideSystemBox = true;
			this.tsFamilyMain.AutoSelectAttachedControl = true;
			this.tsFamilyMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tsFamilyMain.CanReorderTabs = true;
			this.tsFamilyMain.CloseButtonVisible = false;
			this.tsFamilyMain.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
			this.tsFamilyMain.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
			this.tsFamilyMain.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0f),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45f),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45f),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1f)});
			this.tsFamilyMain.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0f),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45f),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45f),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1f)});
			this.tsFamilyMain.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0f),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1f)});
			this.tsFamilyMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.tsFamilyMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.tsFamilyMain.Location = new System.Drawing.Point(15, 15);
			this.tsFamilyMain.Name = bl.bfi(30663);
			this.tsFamilyMain.SelectedTab = null;
			this.tsFamilyMain.SelectedTabFont = new System.Drawing.Font(bl.bfi(31548), 8.25f, System.Drawing.FontStyle.Bold);
			this.tsFamilyMain.Size = new System.Drawing.Size(950, 23);
			this.tsFamilyMain.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
			this.tsFamilyMain.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
			this.tsFamilyMain.TabIndex = 3;
			this.tsFamilyMain.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.pnlFamily.AutoScroll = true;
			this.pnlFamily.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlFamily.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.pnlFamily.Controls.Add(this.pnlSpecValues);
			this.pnlFamily.Controls.Add(this.spltArboSpec);
			this.pnlFamily.Controls.Add(this.pnlArbo);
			this.pnlFamily.Controls.Add(this.spltListArbo);
			this.pnlFamily.Controls.Add(this.pnlFamilyList);
			this.pnlFamily.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFamily.Location = new System.Drawing.Point(15, 38);
			this.pnlFamily.Name = bl.bfi(31926);
			this.pnlFamily.Padding = new System.Windows.Forms.Padding(1);
			this.pnlFamily.Size = new System.Drawing.Size(950, 406);
			this.pnlFamily.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlFamily.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlFamily.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlFamily.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlFamily.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlFamily.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlFamily.Style.GradientAngle = 90;
			this.pnlFamily.TabIndex = 4;
			this.pnlArbo.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlArbo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.pnlArbo.Controls.Add(this.sptvBranches);
			this.pnlArbo.Controls.Add(this.barArbo);
			this.pnlArbo.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlArbo.Location = new System.Drawing.Point(206, 1);
			this.pnlArbo.Name = bl.bfi(31639);
			this.pnlArbo.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.pnlArbo.Size = new System.Drawing.Size(196, 404);
			this.pnlArbo.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlArbo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlArbo.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlArbo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlArbo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlArbo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlArbo.Style.GradientAngle = 90;
			this.pnlArbo.TabIndex = 2;
			this.sptvBranches.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.sptvBranches.AllowDrop = true;
			this.sptvBranches.BackColor = System.Drawing.SystemColors.Window;
			this.sptvBranches.BackgroundStyle.Class = bl.bfi(30620);
			this.sptvBranches.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.sptvBranches.ColumnsVisible = false;
			this.sptvBranches.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sptvBranches.EnableWaitAnim = false;
			this.sptvBranches.LicenseKey = bl.bfi(31614);
			this.sptvBranches.Location = new System.Drawing.Point(1, 25);
			this.sptvBranches.MultiNodeDragDropAllowed = false;
			this.sptvBranches.Name = bl.bfi(31986);
			this.sptvBranches.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
					this.nodeBranchRoot});
			this.sptvBranches.NodesConnector = this.nodeConnector2;
			this.sptvBranches.NodeStyle = this.elementStyle2;
			this.sptvBranches.PathSeparator = bl.bfi(32091);
			this.sptvBranches.Size = new System.Drawing.Size(195, 379);
			this.sptvBranches.Styles.Add(this.elementStyle2);
			this.sptvBranches.SuspendExpandChanging = false;
			this.sptvBranches.TabIndex = 1;
			this.nodeBranchRoot.Expanded = true;
			this.nodeBranchRoot.Name = bl.bfi(31856);
			this.nodeBranchRoot.Text = bl.bfi(31856);
			this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
			this.elementStyle2.Class = "";
			this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle2.Name = bl.bfi(31845);
			this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
			this.barArbo.AntiAlias = true;
			this.barArbo.Dock = System.Windows.Forms.DockStyle.Top;
			this.barArbo.DockSide = DevComponents.DotNetBar.eDockSide.Top;
			this.barArbo.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
					this.lblBranches,
					this.biDelBranch});
			this.barArbo.Location = new System.Drawing.Point(1, 0);
			this.barArbo.Name = bl.bfi(31835);
			this.barArbo.RoundCorners = false;
			this.barArbo.Size = new System.Drawing.Size(195, 25);
			this.barArbo.Stretch = true;
			this.barArbo.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.barArbo.TabIndex = 0;
			this.barArbo.TabStop = false;
			this.lblBranches.Name = bl.bfi(25638);
			this.lblBranches.Text = bl.bfi(28886);
			this.biDelBranch.Icon = ((System.Drawing.Icon)(resources.GetObject(bl.bfi(30487))));
			this.biDelBranch.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.biDelBranch.Name = bl.bfi(30464);
			this.biDelBranch.Text = bl.bfi(30567);
			this.spltArboSpec.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
			this.spltArboSpec.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.spltArboSpec.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.spltArboSpec.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
			this.spltArboSpec.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.spltArboSpec.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.spltArboSpec.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.spltArboSpec.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.spltArboSpec.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.spltArboSpec.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
			this.spltArboSpec.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.spltArboSpec.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
			this.spltArboSpec.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
			this.spltArboSpec.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.spltArboSpec.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.spltArboSpec.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
			this.spltArboSpec.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.spltArboSpec.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.spltArboSpec.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.spltArboSpec.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
			this.spltArboSpec.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.spltArboSpec.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
			this.spltArboSpec.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.spltArboSpec.Location = new System.Drawing.Point(402, 1);
			this.spltArboSpec.MinExtra = 630;
			this.spltArboSpec.MinSize = 300;
			this.spltArboSpec.Name = bl.bfi(31898);
			this.spltArboSpec.Size = new System.Drawing.Size(5, 404);
			this.spltArboSpec.Style = DevComponents.DotNetBar.eSplitterStyle.Style2007;
			this.spltArboSpec.TabIndex = 3;
			this.spltArboSpec.TabStop = false;
			this.pnlSpecValues.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlSpecValues.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.pnlSpecValues.Controls.Add(this.barSpecValues);
			this.pnlSpecValues.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSpecValues.Location = new System.Drawing.Point(407, 1);
			this.pnlSpecValues.Name = bl.bfi(31714);
			this.pnlSpecValues.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.pnlSpecValues.Size = new System.Drawing.Size(542, 404);
			this.pnlSpecValues.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlSpecValues.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlSpecValues.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlSpecValues.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlSpecValues.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlSpecValues.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlSpecValues.Style.GradientAngle = 90;
			this.pnlSpecValues.TabIndex = 4;
			this.barSpecValues.AntiAlias = true;
			this.barSpecValues.Dock = System.Windows.Forms.DockStyle.Top;
			this.barSpecValues.DockSide = DevComponents.DotNetBar.eDockSide.Document;
			this.barSpecValues.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
					this.lblSpec,
					this.buttonItem2});
			this.barSpecValues.Location = new System.Drawing.Point(1, 0);
			this.barSpecValues.Name = bl.bfi(32730);
			this.barSpecValues.RoundCorners = false;
			this.barSpecValues.Size = new System.Drawing.Size(541, 24);
			this.barSpecValues.Stretch = true;
			this.barSpecValues.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.barSpecValues.TabIndex = 1;
			this.barSpecValues.TabStop = false;
			this.lblSpec.Name = bl.bfi(32305);
			this.lblSpec.Text = bl.bfi(32289);
			this.buttonItem2.Icon = ((System.Drawing.Icon)(resources.GetObject(bl.bfi(32256))));
			this.buttonItem2.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.buttonItem2.Name = bl.bfi(32126);
			this.buttonItem2.Text = bl.bfi(32098);
			this.spltListArbo.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
			this.spltListArbo.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.spltListArbo.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.spltListArbo.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
			this.spltListArbo.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.spltListArbo.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.spltListArbo.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.spltListArbo.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.spltListArbo.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.spltListArbo.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
			this.spltListArbo.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.spltListArbo.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
			this.spltListArbo.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
			this.spltListArbo.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.spltListArbo.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.spltListArbo.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
			this.spltListArbo.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.spltListArbo.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.spltListArbo.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.spltListArbo.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
			this.spltListArbo.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.spltListArbo.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
			this.spltListArbo.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.spltListArbo.Location = new System.Drawing.Point(201, 1);
			this.spltListArbo.MinExtra = 250;
			this.spltListArbo.MinSize = 300;
			this.spltListArbo.Name = bl.bfi(30631);
			this.spltListArbo.Size = new System.Drawing.Size(5, 404);
			this.spltListArbo.Style = DevComponents.DotNetBar.eSplitterStyle.Style2007;
			this.spltListArbo.TabIndex = 1;
			this.spltListArbo.TabStop = false;
			this.pnlFamilyList.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlFamilyList.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.pnlFamilyList.Controls.Add(this.sptvFamilies);
			this.pnlFamilyList.Controls.Add(this.barFamilyList);
			this.pnlFamilyList.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlFamilyList.Location = new System.Drawing.Point(1, 1);
			this.pnlFamilyList.Name = bl.bfi(31916);
			this.pnlFamilyList.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.pnlFamilyList.Size = new System.Drawing.Size(200, 404);
			this.pnlFamilyList.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlFamilyList.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlFamilyList.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlFamilyList.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlFamilyList.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlFamilyList.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlFamilyList.Style.GradientAngle = 90;
			this.pnlFamilyList.TabIndex = 0;
			this.sptvFamilies.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.sptvFamilies.AllowDrop = true;
			this.sptvFamilies.BackColor = System.Drawing.SystemColors.Window;
			this.sptvFamilies.BackgroundStyle.Class = bl.bfi(30620);
			this.sptvFamilies.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.sptvFamilies.CellEdit = true;
			this.sptvFamilies.ColumnsVisible = false;
			this.sptvFamilies.DataSource = this.familyTableBindingSource;
			this.sptvFamilies.DisplayMembers = bl.bfi(31490);
			this.sptvFamilies.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sptvFamilies.EnableWaitAnim = false;
			this.sptvFamilies.ExpandWidth = 0;
			this.sptvFamilies.LicenseKey = bl.bfi(31614);
			this.sptvFamilies.Location = new System.Drawing.Point(1, 25);
			this.sptvFamilies.Name = bl.bfi(32086);
			this.sptvFamilies.NodesConnector = this.nodeConnector1;
			this.sptvFamilies.NodeStyle = this.elementStyle1;
			this.sptvFamilies.PathSeparator = bl.bfi(32091);
			this.sptvFamilies.Size = new System.Drawing.Size(199, 379);
			this.sptvFamilies.Styles.Add(this.elementStyle1);
			this.sptvFamilies.SuspendExpandChanging = false;
			this.sptvFamilies.TabIndex = 1;
			this.sptvFamilies.ValueMember = bl.bfi(32069);
			this.familyTableBindingSource.DataSource = typeof(NormeLin.Base.Family.Family_Table);
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			this.elementStyle1.Class = "";
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Name = bl.bfi(32076);
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			this.barFamilyList.AntiAlias = true;
			this.barFamilyList.Dock = System.Windows.Forms.DockStyle.Top;
			this.barFamilyList.DockSide = DevComponents.DotNetBar.eDockSide.Top;
			this.barFamilyList.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
					this.lblFamList,
					this.biNewFamily,
					this.biDelFamily});
			this.barFamilyList.Location = new System.Drawing.Point(1, 0);
			this.barFamilyList.Name = bl.bfi(32178);
			this.barFamilyList.PaddingLeft = 2;
			this.barFamilyList.RoundCorners = false;
			this.barFamilyList.Size = new System.Drawing.Size(199, 25);
			this.barFamilyList.Stretch = true;
			this.barFamilyList.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.barFamilyList.TabIndex = 0;
			this.barFamilyList.TabStop = false;
			this.barFamilyList.Text = bl.bfi(32160);
			this.lblFamList.Name = bl.bfi(17214);
			this.lblFamList.Text = bl.bfi(17162);
			this.biNewFamily.Icon = ((System.Drawing.Icon)(resources.GetObject(bl.bfi(17238))));
			this.biNewFamily.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.biNewFamily.Name = bl.bfi(17231);
			this.biNewFamily.Text = bl.bfi(17313);
			this.biDelFamily.Icon = ((System.Drawing.Icon)(resources.GetObject(bl.bfi(17301))));
			this.biDelFamily.Name = bl.bfi(17293);
			this.biDelFamily.Text = bl.bfi(17375);
			this.famBrcTableBindingSource.DataSource = typeof(NormeLin.Base.FamBrc.FamBrc_Row);
			this.node2.Expanded = true;
			this.node2.Name = bl.bfi(16953);
			this.node2.Text = bl.bfi(16953);
			this.buttonItem1.Name = bl.bfi(32098);
			this.buttonItem1.Text = bl.bfi(32098);
			this.Name = bl.bfi(32155);
			this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Desactiver;
			this.Size = new System.Drawing.Size(980, 500);
			this.Titre = bl.bfi(31753);
			this.UseToolsMenu = false;
			((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
			this.pnlFamily.ResumeLayout(false);
			this.pnlArbo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sptvBranches)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barArbo)).EndInit();
			this.pnlSpecValues.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barSpecValues)).EndInit();
			this.pnlFamilyList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sptvFamilies)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.familyTableBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barFamilyList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.famBrcTableBindingSource)).EndInit();
			this.ResumeLayout(false);
		}

		internal DevComponents.DotNetBar.TabStrip tsFamilyMain;

		internal DevComponents.DotNetBar.PanelEx pnlFamily;

		internal DevComponents.DotNetBar.PanelEx pnlSpecValues;

		internal DevComponents.DotNetBar.ExpandableSplitter spltArboSpec;

		internal DevComponents.DotNetBar.PanelEx pnlArbo;

		internal DevComponents.DotNetBar.ExpandableSplitter spltListArbo;

		internal DevComponents.DotNetBar.PanelEx pnlFamilyList;

		internal DevComponents.DotNetBar.Bar barArbo;

		internal DevComponents.DotNetBar.ButtonItem biDelBranch;

		internal DevComponents.DotNetBar.Bar barSpecValues;

		internal DevComponents.DotNetBar.ButtonItem buttonItem2;

		internal DevComponents.DotNetBar.ButtonItem buttonItem1;

		internal DevComponents.DotNetBar.Bar barFamilyList;

		internal DevComponents.DotNetBar.LabelItem lblFamList;

		internal DevComponents.DotNetBar.ButtonItem biNewFamily;

		internal DevComponents.DotNetBar.ButtonItem biDelFamily;

		internal DevComponents.DotNetBar.LabelItem lblBranches;

		internal DevComponents.DotNetBar.LabelItem lblSpec;

		internal ElnoRa.SpTreeView sptvBranches;

		internal DevComponents.AdvTree.Node node2;

		internal DevComponents.AdvTree.NodeConnector nodeConnector2;

		internal DevComponents.DotNetBar.ElementStyle elementStyle2;

		internal ElnoRa.SpTreeView sptvFamilies;

		internal DevComponents.AdvTree.NodeConnector nodeConnector1;

		internal DevComponents.DotNetBar.ElementStyle elementStyle1;

		internal System.Windows.Forms.BindingSource familyTableBindingSource;

		private System.ComponentModel.IContainer components;

		internal System.Windows.Forms.BindingSource famBrcTableBindingSource;
		private DevComponents.AdvTree.Node nodeBranchRoot;
	}
}
