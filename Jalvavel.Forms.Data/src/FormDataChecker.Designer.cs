using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.Base.Enums;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ColumnHeader = System.Windows.Forms.ColumnHeader;

namespace Jalvavel.Forms.Data
{
	[DesignTimeVisible(false)]
	public class FormDataChecker : FormStandard
	{
		private IContainer components;

		internal SuperTabControl superTabCtrl;

		internal PanelEx pnlMain;

		internal Bar barButtons;

		internal ButtonItem btnAnalyze;

		internal ButtonItem btnFix;

		internal ProgressBarX checkerProgressBar;

		private ExpandableSplitter splitterMain;

		private SuperTabControlPanel pnlTabSelection;

		internal SuperTabItem tiSelectionCheckers;

		internal SpTreeView tvSelection;

		internal ElementStyle elementStyleGroupNode;

		internal ElementStyle elementStyleStd;

		internal ElementStyle elementStyleFar;

		internal PanelEx pnlProgressBar;

		internal ColumnHeader chLogMessage;

		internal ImageList ilLog;

		internal ListViewEx lvwLog;

		public FormDataChecker()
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

		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormDataChecker));
			superTabCtrl = new SuperTabControl();
			pnlTabSelection = new SuperTabControlPanel();
			tvSelection = new SpTreeView();
			elementStyleStd = new ElementStyle();
			elementStyleGroupNode = new ElementStyle();
			elementStyleFar = new ElementStyle();
			tiSelectionCheckers = new SuperTabItem();
			pnlMain = new PanelEx();
			lvwLog = new ListViewEx();
			chLogMessage = new ColumnHeader();
			ilLog = new ImageList(components);
			barButtons = new Bar();
			btnAnalyze = new ButtonItem();
			btnFix = new ButtonItem();
			pnlProgressBar = new PanelEx();
			checkerProgressBar = new ProgressBarX();
			splitterMain = new ExpandableSplitter();
			((ISupportInitialize)tsButtonBar).BeginInit();
			pnlRecherche.SuspendLayout();
			pnlPrincipal.SuspendLayout();
			((ISupportInitialize)errorProviderForm).BeginInit();
			((ISupportInitialize)superTabCtrl).BeginInit();
			superTabCtrl.SuspendLayout();
			pnlTabSelection.SuspendLayout();
			((ISupportInitialize)tvSelection).BeginInit();
			pnlMain.SuspendLayout();
			((ISupportInitialize)barButtons).BeginInit();
			pnlProgressBar.SuspendLayout();
			SuspendLayout();
			tsButtonBar.Size = new Size(1339, 41);
			pnlRecherche.Style.Alignment = StringAlignment.Center;
			pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlRecherche.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			pnlRecherche.Style.Border = eBorderType.SingleLine;
			pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlRecherche.Style.GradientAngle = 90;
			pnlPrincipal.Controls.Add(pnlMain);
			pnlPrincipal.Controls.Add(splitterMain);
			pnlPrincipal.Controls.Add(superTabCtrl);
			pnlPrincipal.Location = new Point(0, 41);
			pnlPrincipal.Size = new Size(1339, 667);
			pnlPrincipal.Style.Alignment = StringAlignment.Center;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			pnlPrincipal.Style.Border = eBorderType.SingleLine;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlPrincipal.Style.GradientAngle = 90;
			lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
			lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
			dockSiteTop.Size = new Size(1339, 0);
			dockSiteBottom.Location = new Point(0, 708);
			dockSiteBottom.Size = new Size(1339, 0);
			dockSiteLeft.Size = new Size(0, 708);
			dockSiteRight.Location = new Point(1339, 0);
			dockSiteRight.Size = new Size(0, 708);
			toolBarDockSiteLeft.Size = new Size(0, 708);
			toolBarDockSiteRight.Location = new Point(1339, 0);
			toolBarDockSiteRight.Size = new Size(0, 708);
			toolBarDockSiteTop.Size = new Size(1339, 0);
			toolBarDockSiteBottom.Location = new Point(0, 708);
			toolBarDockSiteBottom.Size = new Size(1339, 0);
			superTabCtrl.AutoCloseTabs = false;
			superTabCtrl.ControlBox.CloseBox.Name = "";
			superTabCtrl.ControlBox.MenuBox.Name = "";
			superTabCtrl.ControlBox.Name = "";
			superTabCtrl.ControlBox.SubItems.AddRange(new BaseItem[2]
			{
				superTabCtrl.ControlBox.MenuBox,
				superTabCtrl.ControlBox.CloseBox
			});
			superTabCtrl.ControlBox.Visible = false;
			superTabCtrl.Controls.Add(pnlTabSelection);
			superTabCtrl.Dock = DockStyle.Left;
			superTabCtrl.Location = new Point(1, 1);
			superTabCtrl.Margin = new Padding(0);
			superTabCtrl.Name = global::ck.bhx(38615);
			superTabCtrl.ReorderTabsEnabled = false;
			superTabCtrl.SelectedTabFont = new Font(global::ck.bhx(35839), 9f, FontStyle.Bold);
			superTabCtrl.SelectedTabIndex = 0;
			superTabCtrl.Size = new Size(370, 665);
			superTabCtrl.TabFont = new Font(global::ck.bhx(35839), 9f);
			superTabCtrl.TabIndex = 0;
			superTabCtrl.Tabs.AddRange(new BaseItem[1]
			{
				tiSelectionCheckers
			});
			pnlTabSelection.Controls.Add(tvSelection);
			pnlTabSelection.Dock = DockStyle.Fill;
			pnlTabSelection.Location = new Point(0, 28);
			pnlTabSelection.Name = global::ck.bhx(38659);
			pnlTabSelection.Size = new Size(370, 637);
			pnlTabSelection.TabIndex = 0;
			pnlTabSelection.TabItem = tiSelectionCheckers;
			tvSelection.AccessibleRole = AccessibleRole.Outline;
			tvSelection.BackgroundStyle.BackColor = SystemColors.Window;
			tvSelection.BackgroundStyle.BackColor2 = SystemColors.Window;
			tvSelection.BackgroundStyle.Class = global::ck.bhx(35293);
			tvSelection.BackgroundStyle.CornerType = eCornerType.Square;
			tvSelection.Dock = DockStyle.Fill;
			tvSelection.DragDropEnabled = false;
			tvSelection.DragDropNodeCopyEnabled = false;
			tvSelection.DropAsChildOffset = 100000;
			tvSelection.EnableMassageOverlay = false;
			tvSelection.EnableWaitAnim = false;
			tvSelection.ExpandButtonType = eExpandButtonType.Triangle;
			tvSelection.Indent = 3;
			tvSelection.LicenseKey = global::ck.bhx(35374);
			tvSelection.Location = new Point(0, 0);
			tvSelection.MessageOverlay = "";
			tvSelection.Name = global::ck.bhx(35440);
			tvSelection.NodeSpacing = 10;
			tvSelection.NodeStyle = elementStyleStd;
			tvSelection.PathSeparator = global::ck.bhx(35497);
			tvSelection.Size = new Size(370, 637);
			tvSelection.Styles.Add(elementStyleStd);
			tvSelection.Styles.Add(elementStyleGroupNode);
			tvSelection.Styles.Add(elementStyleFar);
			tvSelection.SuspendExpandChanging = false;
			tvSelection.TabIndex = 0;
			elementStyleStd.CornerDiameter = 4;
			elementStyleStd.CornerType = eCornerType.Square;
			elementStyleStd.Font = new Font(global::ck.bhx(34949), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			elementStyleStd.Name = global::ck.bhx(34995);
			elementStyleStd.PaddingBottom = 2;
			elementStyleStd.PaddingTop = 1;
			elementStyleStd.TextColor = SystemColors.ControlText;
			elementStyleGroupNode.BackColor = Color.White;
			elementStyleGroupNode.BackColor2 = Color.FromArgb(228, 228, 240);
			elementStyleGroupNode.BackColorGradientAngle = 90;
			elementStyleGroupNode.BorderBottom = eStyleBorderType.Solid;
			elementStyleGroupNode.BorderBottomWidth = 1;
			elementStyleGroupNode.BorderColor = Color.DarkGray;
			elementStyleGroupNode.BorderLeft = eStyleBorderType.Solid;
			elementStyleGroupNode.BorderLeftWidth = 1;
			elementStyleGroupNode.BorderRight = eStyleBorderType.Solid;
			elementStyleGroupNode.BorderRightWidth = 1;
			elementStyleGroupNode.BorderTop = eStyleBorderType.Solid;
			elementStyleGroupNode.BorderTopWidth = 1;
			elementStyleGroupNode.CornerDiameter = 4;
			elementStyleGroupNode.CornerType = eCornerType.Square;
			elementStyleGroupNode.Font = new Font(global::ck.bhx(34949), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			elementStyleGroupNode.Name = global::ck.bhx(37166);
			elementStyleGroupNode.PaddingBottom = 3;
			elementStyleGroupNode.PaddingTop = 1;
			elementStyleGroupNode.TextColor = SystemColors.ControlText;
			elementStyleFar.CornerType = eCornerType.Square;
			elementStyleFar.Name = global::ck.bhx(37561);
			elementStyleFar.TextAlignment = eStyleTextAlignment.Far;
			tiSelectionCheckers.AttachedControl = pnlTabSelection;
			tiSelectionCheckers.GlobalItem = false;
			tiSelectionCheckers.Name = global::ck.bhx(37569);
			tiSelectionCheckers.Text = global::ck.bhx(37631);
			pnlMain.CanvasColor = SystemColors.Control;
			pnlMain.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			pnlMain.Controls.Add(lvwLog);
			pnlMain.Controls.Add(barButtons);
			pnlMain.Controls.Add(pnlProgressBar);
			pnlMain.DisabledBackColor = Color.Empty;
			pnlMain.Dock = DockStyle.Fill;
			pnlMain.Location = new Point(377, 1);
			pnlMain.Margin = new Padding(0);
			pnlMain.Name = global::ck.bhx(35054);
			pnlMain.Size = new Size(961, 665);
			pnlMain.Style.Alignment = StringAlignment.Center;
			pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlMain.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			pnlMain.Style.Border = eBorderType.SingleLine;
			pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlMain.Style.GradientAngle = 90;
			pnlMain.TabIndex = 2;
			lvwLog.Border.Class = global::ck.bhx(35524);
			lvwLog.Border.CornerType = eCornerType.Square;
			lvwLog.Columns.AddRange(new ColumnHeader[1]
			{
				chLogMessage
			});
			lvwLog.DisabledBackColor = Color.Empty;
			lvwLog.Dock = DockStyle.Fill;
			lvwLog.Font = new Font(global::ck.bhx(35570), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lvwLog.HeaderStyle = ColumnHeaderStyle.None;
			lvwLog.LabelWrap = false;
			lvwLog.Location = new Point(0, 28);
			lvwLog.MultiSelect = false;
			lvwLog.Name = global::ck.bhx(35136);
			lvwLog.Size = new Size(961, 582);
			lvwLog.SmallImageList = ilLog;
			lvwLog.TabIndex = 0;
			lvwLog.UseCompatibleStateImageBehavior = false;
			lvwLog.View = View.Details;
			chLogMessage.Text = "";
			chLogMessage.Width = 500;
			ilLog.ColorDepth = ColorDepth.Depth24Bit;
			ilLog.ImageSize = new Size(16, 16);
			ilLog.TransparentColor = Color.Transparent;
			barButtons.AntiAlias = true;
			barButtons.BarType = eBarType.StatusBar;
			barButtons.CanAutoHide = false;
			barButtons.CanCustomize = false;
			barButtons.CanMove = false;
			barButtons.CanReorderTabs = false;
			barButtons.CanUndock = false;
			barButtons.Dock = DockStyle.Bottom;
			barButtons.DockedBorderStyle = eBorderType.DoubleLine;
			barButtons.DockSide = eDockSide.Document;
			barButtons.Font = new Font(global::ck.bhx(35839), 9f);
			barButtons.IsMaximized = false;
			barButtons.Items.AddRange(new BaseItem[2]
			{
				btnAnalyze,
				btnFix
			});
			barButtons.Location = new Point(0, 610);
			barButtons.Name = global::ck.bhx(35355);
			barButtons.PaddingBottom = 5;
			barButtons.PaddingLeft = 20;
			barButtons.PaddingRight = 20;
			barButtons.PaddingTop = 5;
			barButtons.RoundCorners = false;
			barButtons.Size = new Size(961, 55);
			barButtons.Stretch = true;
			barButtons.Style = eDotNetBarStyle.Office2010;
			barButtons.TabIndex = 4;
			barButtons.TabStop = false;
			btnAnalyze.ButtonStyle = eButtonStyle.ImageAndText;
			btnAnalyze.Icon = (Icon)componentResourceManager.GetObject(global::ck.bhx(34831));
			btnAnalyze.Name = global::ck.bhx(34838);
			btnAnalyze.Text = global::ck.bhx(34853);
			btnFix.ButtonStyle = eButtonStyle.ImageAndText;
			btnFix.Icon = (Icon)componentResourceManager.GetObject(global::ck.bhx(34871));
			btnFix.ItemAlignment = eItemAlignment.Far;
			btnFix.Name = global::ck.bhx(34897);
			btnFix.Text = global::ck.bhx(34920);
			pnlProgressBar.CanvasColor = SystemColors.Control;
			pnlProgressBar.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			pnlProgressBar.Controls.Add(checkerProgressBar);
			pnlProgressBar.DisabledBackColor = Color.Empty;
			pnlProgressBar.Dock = DockStyle.Top;
			pnlProgressBar.Location = new Point(0, 0);
			pnlProgressBar.Name = global::ck.bhx(34938);
			pnlProgressBar.Padding = new Padding(5);
			pnlProgressBar.Size = new Size(961, 28);
			pnlProgressBar.Style.Alignment = StringAlignment.Center;
			pnlProgressBar.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlProgressBar.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			pnlProgressBar.Style.Border = eBorderType.SingleLine;
			pnlProgressBar.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlProgressBar.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlProgressBar.Style.GradientAngle = 90;
			pnlProgressBar.TabIndex = 3;
			checkerProgressBar.BackgroundStyle.CornerType = eCornerType.Square;
			checkerProgressBar.Dock = DockStyle.Fill;
			checkerProgressBar.Location = new Point(5, 5);
			checkerProgressBar.Name = global::ck.bhx(37133);
			checkerProgressBar.Size = new Size(951, 18);
			checkerProgressBar.TabIndex = 2;
			checkerProgressBar.TextVisible = true;
			checkerProgressBar.Value = 100;
			splitterMain.BackColor2 = Color.FromArgb(101, 147, 207);
			splitterMain.BackColor2SchemePart = eColorSchemePart.PanelBorder;
			splitterMain.BackColorSchemePart = eColorSchemePart.PanelBackground;
			splitterMain.Expandable = false;
			splitterMain.ExpandableControl = superTabCtrl;
			splitterMain.ExpandFillColor = Color.FromArgb(101, 147, 207);
			splitterMain.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
			splitterMain.ExpandLineColor = Color.FromArgb(0, 0, 0);
			splitterMain.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
			splitterMain.GripDarkColor = Color.FromArgb(0, 0, 0);
			splitterMain.GripDarkColorSchemePart = eColorSchemePart.ItemText;
			splitterMain.GripLightColor = Color.FromArgb(227, 239, 255);
			splitterMain.GripLightColorSchemePart = eColorSchemePart.BarBackground;
			splitterMain.HotBackColor = Color.FromArgb(252, 151, 61);
			splitterMain.HotBackColor2 = Color.FromArgb(255, 184, 94);
			splitterMain.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
			splitterMain.HotBackColorSchemePart = eColorSchemePart.ItemCheckedBackground;
			splitterMain.HotExpandFillColor = Color.FromArgb(101, 147, 207);
			splitterMain.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
			splitterMain.HotExpandLineColor = Color.FromArgb(0, 0, 0);
			splitterMain.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
			splitterMain.HotGripDarkColor = Color.FromArgb(101, 147, 207);
			splitterMain.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
			splitterMain.HotGripLightColor = Color.FromArgb(227, 239, 255);
			splitterMain.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
			splitterMain.Location = new Point(371, 1);
			splitterMain.MinExtra = 100;
			splitterMain.MinSize = 100;
			splitterMain.Name = global::ck.bhx(35163);
			splitterMain.Size = new Size(6, 665);
			splitterMain.Style = eSplitterStyle.Office2007;
			splitterMain.TabIndex = 1;
			splitterMain.TabStop = false;
			HelpId = 234;
			Icon = (Icon)componentResourceManager.GetObject(global::ck.bhx(35175));
			base.Name = global::ck.bhx(35234);
			PnlRechercheVisible = PnlRechercheStatus.Masque;
			base.Size = new Size(1339, 708);
			Titre = global::ck.bhx(35301);
			UseToolsMenu = false;
			base.Controls.SetChildIndex(toolBarDockSiteBottom, 0);
			base.Controls.SetChildIndex(toolBarDockSiteTop, 0);
			base.Controls.SetChildIndex(toolBarDockSiteRight, 0);
			base.Controls.SetChildIndex(toolBarDockSiteLeft, 0);
			base.Controls.SetChildIndex(dockSiteRight, 0);
			base.Controls.SetChildIndex(dockSiteLeft, 0);
			base.Controls.SetChildIndex(dockSiteBottom, 0);
			base.Controls.SetChildIndex(dockSiteTop, 0);
			base.Controls.SetChildIndex(tsButtonBar, 0);
			base.Controls.SetChildIndex(pnlRecherche, 0);
			base.Controls.SetChildIndex(pnlPrincipal, 0);
			((ISupportInitialize)tsButtonBar).EndInit();
			pnlRecherche.ResumeLayout(false);
			pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)errorProviderForm).EndInit();
			((ISupportInitialize)superTabCtrl).EndInit();
			superTabCtrl.ResumeLayout(false);
			pnlTabSelection.ResumeLayout(false);
			((ISupportInitialize)tvSelection).EndInit();
			pnlMain.ResumeLayout(false);
			((ISupportInitialize)barButtons).EndInit();
			pnlProgressBar.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
