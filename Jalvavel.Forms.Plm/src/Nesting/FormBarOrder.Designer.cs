using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;
using NodeConnector = DevComponents.AdvTree.NodeConnector;
using ElementStyle = DevComponents.DotNetBar.ElementStyle;
using eOrientation = DevComponents.DotNetBar.eOrientation;

namespace Jalvavel.Forms.Plm.Nesting;

public class FormBarOrder : FormBase
{
	private IContainer components;

	private Bar barButtons;

	internal ButtonItem btnOK;

	internal ButtonItem btnCancel;

	private PanelEx panelMain;

	private Bar barTools;

	private ItemContainer icMove;

	internal ButtonItem btnUp;

	internal ButtonItem btnDown;

	internal ValvoNia.UI.SpBackgroundWorker bgwLoad;

	internal ButtonItem btnLot;

	private ImageList imageList;

	private ItemContainer icSort;

	internal ButtonItem btnWsSort;

	internal ButtonItem btnProfileSort;

	internal ButtonItem btnSortLgInc;

	internal ButtonItem btnSortLgDec;

	internal ButtonItem btnCancelSort;

	private ItemContainer icBundle;

	internal ButtonItem btnAddBundle;

	internal ButtonItem btnRemoveAllBundle;

	private TreeViewConfigManager treeViewConfigManager;

	private ItemContainer icOrder;

	internal ButtonItem btnOrdWs;

	internal ButtonItem btnOrdProfile;

	internal ButtonItem btnSortPriority;

	private PanelEx panelImbrication;

	internal ElnoRa.SpTreeView tvImbrication;

	private ColumnHeader colImb1;

	private ColumnHeader colImb2;

	private ColumnHeader colImb3;

	private ColumnHeader colImb4;

	internal ColumnHeader colMaterial;

	private ColumnHeader colImb6;

	internal ColumnHeader colQuantity;

	private ColumnHeader colImb8;

	private ColumnHeader colImb9;

	private ColumnHeader colImb10;

	internal ElementStyle styleNormal;

	internal ElementStyle styleRed;

	private PanelEx panelBundleItem;

	private NodeConnector nodeConnector;

	private ElementStyle elementStyle1;

	internal SplitContainer spcOrderBar;

	internal ElnoRa.SpTreeView tvBundleItem;

	private ColumnHeader colBundle1;

	private ColumnHeader colBundle2;

	private ColumnHeader colBundle3;

	private ColumnHeader colBundleMaterial;

	private ColumnHeader colBundle5;

	private ColumnHeader colBundleQuantity;

	private ColumnHeader colBundle7;

	public FormBarOrder()
	{
		InitializeComponent();
	}

	protected override void OnShown(EventArgs e)
	{
		base.OnShown(e);
		base.CloseEnabled = false;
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
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FormBarOrder));
		barButtons = new Bar();
		btnOK = new ButtonItem();
		btnCancel = new ButtonItem();
		panelMain = new PanelEx();
		spcOrderBar = new SplitContainer();
		panelImbrication = new PanelEx();
		tvImbrication = new ElnoRa.SpTreeView();
		colImb1 = new ColumnHeader();
		colImb2 = new ColumnHeader();
		colImb3 = new ColumnHeader();
		colImb4 = new ColumnHeader();
		colMaterial = new ColumnHeader();
		colImb6 = new ColumnHeader();
		colQuantity = new ColumnHeader();
		colImb8 = new ColumnHeader();
		colImb9 = new ColumnHeader();
		colImb10 = new ColumnHeader();
		imageList = new ImageList(components);
		styleNormal = new ElementStyle();
		styleRed = new ElementStyle();
		panelBundleItem = new PanelEx();
		tvBundleItem = new ElnoRa.SpTreeView();
		colBundle1 = new ColumnHeader();
		colBundle2 = new ColumnHeader();
		colBundle3 = new ColumnHeader();
		colBundleMaterial = new ColumnHeader();
		colBundle5 = new ColumnHeader();
		colBundleQuantity = new ColumnHeader();
		colBundle7 = new ColumnHeader();
		nodeConnector = new NodeConnector();
		elementStyle1 = new ElementStyle();
		barTools = new Bar();
		icMove = new ItemContainer();
		btnUp = new ButtonItem();
		btnDown = new ButtonItem();
		icBundle = new ItemContainer();
		btnLot = new ButtonItem();
		btnAddBundle = new ButtonItem();
		btnRemoveAllBundle = new ButtonItem();
		icSort = new ItemContainer();
		btnWsSort = new ButtonItem();
		btnProfileSort = new ButtonItem();
		btnSortLgInc = new ButtonItem();
		btnSortLgDec = new ButtonItem();
		btnSortPriority = new ButtonItem();
		btnCancelSort = new ButtonItem();
		icOrder = new ItemContainer();
		btnOrdWs = new ButtonItem();
		btnOrdProfile = new ButtonItem();
		bgwLoad = new ValvoNia.UI.SpBackgroundWorker(components);
		treeViewConfigManager = new TreeViewConfigManager();
		((System.ComponentModel.ISupportInitialize)barButtons).BeginInit();
		panelMain.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)spcOrderBar).BeginInit();
		spcOrderBar.Panel1.SuspendLayout();
		spcOrderBar.Panel2.SuspendLayout();
		spcOrderBar.SuspendLayout();
		panelImbrication.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)tvImbrication).BeginInit();
		panelBundleItem.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)tvBundleItem).BeginInit();
		((System.ComponentModel.ISupportInitialize)barTools).BeginInit();
		SuspendLayout();
		barButtons.AntiAlias = true;
		barButtons.BarType = eBarType.StatusBar;
		barButtons.Dock = DockStyle.Bottom;
		barButtons.Font = new System.Drawing.Font(global::aps.aicm(374477), 9f);
		barButtons.IsMaximized = false;
		barButtons.Items.AddRange(new BaseItem[2] { btnOK, btnCancel });
		barButtons.ItemSpacing = 15;
		barButtons.Location = new System.Drawing.Point(0, 565);
		barButtons.Name = global::aps.aicm(411462);
		barButtons.RoundCorners = false;
		barButtons.Size = new System.Drawing.Size(1053, 44);
		barButtons.Stretch = true;
		barButtons.Style = eDotNetBarStyle.StyleManagerControlled;
		barButtons.TabIndex = 12;
		barButtons.TabStop = false;
		barButtons.Text = global::aps.aicm(411480);
		btnOK.ButtonStyle = eButtonStyle.ImageAndText;
		btnOK.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(411556));
		btnOK.ItemAlignment = eItemAlignment.Far;
		btnOK.Name = global::aps.aicm(411567);
		btnOK.Text = global::aps.aicm(411573);
		btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
		btnCancel.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(374866));
		btnCancel.ItemAlignment = eItemAlignment.Far;
		btnCancel.Name = global::aps.aicm(374957);
		btnCancel.Text = global::aps.aicm(374967);
		panelMain.CanvasColor = System.Drawing.SystemColors.Control;
		panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
		panelMain.Controls.Add(spcOrderBar);
		panelMain.Controls.Add(barTools);
		panelMain.DisabledBackColor = System.Drawing.Color.Empty;
		panelMain.Dock = DockStyle.Fill;
		panelMain.Location = new System.Drawing.Point(0, 0);
		panelMain.Name = global::aps.aicm(374918);
		panelMain.Padding = new System.Windows.Forms.Padding(1);
		panelMain.Size = new System.Drawing.Size(1053, 565);
		panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
		panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
		panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
		panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
		panelMain.Style.GradientAngle = 90;
		panelMain.TabIndex = 13;
		spcOrderBar.Dock = DockStyle.Fill;
		spcOrderBar.Location = new System.Drawing.Point(1, 1);
		spcOrderBar.Name = global::aps.aicm(374991);
		spcOrderBar.Panel1.Controls.Add(panelImbrication);
		spcOrderBar.Panel2.Controls.Add(panelBundleItem);
		spcOrderBar.Size = new System.Drawing.Size(1019, 563);
		spcOrderBar.SplitterDistance = 497;
		spcOrderBar.TabIndex = 8;
		panelImbrication.CanvasColor = System.Drawing.SystemColors.Control;
		panelImbrication.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
		panelImbrication.Controls.Add(tvImbrication);
		panelImbrication.DisabledBackColor = System.Drawing.Color.Empty;
		panelImbrication.Dock = DockStyle.Fill;
		panelImbrication.Location = new System.Drawing.Point(0, 0);
		panelImbrication.Name = global::aps.aicm(376505);
		panelImbrication.Size = new System.Drawing.Size(497, 563);
		panelImbrication.Style.Alignment = System.Drawing.StringAlignment.Center;
		panelImbrication.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
		panelImbrication.Style.Border = eBorderType.SingleLine;
		panelImbrication.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
		panelImbrication.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
		panelImbrication.Style.GradientAngle = 90;
		panelImbrication.TabIndex = 0;
		tvImbrication.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
		tvImbrication.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
		tvImbrication.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
		tvImbrication.BackgroundStyle.Class = global::aps.aicm(376453);
		tvImbrication.BackgroundStyle.CornerType = eCornerType.Square;
		tvImbrication.Columns.Add(colImb1);
		tvImbrication.Columns.Add(colImb2);
		tvImbrication.Columns.Add(colImb3);
		tvImbrication.Columns.Add(colImb4);
		tvImbrication.Columns.Add(colMaterial);
		tvImbrication.Columns.Add(colImb6);
		tvImbrication.Columns.Add(colQuantity);
		tvImbrication.Columns.Add(colImb8);
		tvImbrication.Columns.Add(colImb9);
		tvImbrication.Columns.Add(colImb10);
		tvImbrication.Dock = DockStyle.Fill;
		tvImbrication.EnableMassageOverlay = false;
		tvImbrication.EnableWaitAnim = false;
		tvImbrication.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
		tvImbrication.ExpandLineColor = System.Drawing.Color.Black;
		tvImbrication.ExpandNodeOnDoubleClick = true;
		tvImbrication.FormattingEnabled = true;
		tvImbrication.GridLinesColor = System.Drawing.Color.FromArgb(226, 226, 226);
		tvImbrication.ImageList = imageList;
		tvImbrication.LicenseKey = global::aps.aicm(372595);
		tvImbrication.Location = new System.Drawing.Point(0, 0);
		tvImbrication.Menu = null;
		tvImbrication.MessageOverlay = "";
		tvImbrication.MultiSelect = true;
		tvImbrication.Name = global::aps.aicm(376545);
		tvImbrication.NodeSpacing = 8;
		tvImbrication.NodeStyle = styleNormal;
		tvImbrication.PathSeparator = global::aps.aicm(372645);
		tvImbrication.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.HighlightCells;
		tvImbrication.Size = new System.Drawing.Size(497, 563);
		tvImbrication.Styles.Add(styleNormal);
		tvImbrication.Styles.Add(styleRed);
		tvImbrication.SuspendExpandChanging = false;
		tvImbrication.TabIndex = 9;
		tvImbrication.UnfocusedSelectedNodeTextcolor = null;
		colImb1.DataFieldName = global::aps.aicm(376559);
		colImb1.Name = global::aps.aicm(411523);
		colImb1.Text = global::aps.aicm(372657);
		colImb1.Width.Absolute = 150;
		colImb2.Name = global::aps.aicm(411623);
		colImb2.Text = global::aps.aicm(410403);
		colImb2.Width.Absolute = 50;
		colImb3.Name = global::aps.aicm(410412);
		colImb3.Text = global::aps.aicm(410423);
		colImb3.Width.Absolute = 50;
		colImb4.DataFieldName = global::aps.aicm(410457);
		colImb4.Name = global::aps.aicm(410555);
		colImb4.Text = global::aps.aicm(372629);
		colImb4.Width.Absolute = 150;
		colMaterial.DataFieldName = global::aps.aicm(410517);
		colMaterial.Name = global::aps.aicm(410596);
		colMaterial.Text = global::aps.aicm(375478);
		colMaterial.Width.Absolute = 150;
		colImb6.DataFieldName = global::aps.aicm(369568);
		colImb6.Name = global::aps.aicm(369583);
		colImb6.Text = global::aps.aicm(369596);
		colImb6.Width.Absolute = 150;
		colQuantity.Name = global::aps.aicm(369543);
		colQuantity.Text = global::aps.aicm(369643);
		colQuantity.Width.Absolute = 50;
		colImb8.DataFieldName = global::aps.aicm(369662);
		colImb8.Name = global::aps.aicm(369612);
		colImb8.Text = global::aps.aicm(369207);
		colImb8.Width.Absolute = 75;
		colImb9.DataFieldName = global::aps.aicm(369152);
		colImb9.Name = global::aps.aicm(369166);
		colImb9.Text = global::aps.aicm(368733);
		colImb9.Width.Absolute = 75;
		colImb10.Name = global::aps.aicm(368803);
		colImb10.Text = global::aps.aicm(368818);
		colImb10.Width.Absolute = 75;
		imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject(global::aps.aicm(368830));
		imageList.TransparentColor = System.Drawing.Color.Transparent;
		imageList.Images.SetKeyName(0, global::aps.aicm(368786));
		imageList.Images.SetKeyName(1, global::aps.aicm(368886));
		imageList.Images.SetKeyName(2, global::aps.aicm(372525));
		styleNormal.CornerType = eCornerType.Square;
		styleNormal.Name = global::aps.aicm(372493);
		styleNormal.TextColor = System.Drawing.SystemColors.ControlText;
		styleRed.CornerType = eCornerType.Square;
		styleRed.Name = global::aps.aicm(372505);
		styleRed.TextColor = System.Drawing.Color.Red;
		panelBundleItem.CanvasColor = System.Drawing.SystemColors.Control;
		panelBundleItem.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
		panelBundleItem.Controls.Add(tvBundleItem);
		panelBundleItem.DisabledBackColor = System.Drawing.Color.Empty;
		panelBundleItem.Dock = DockStyle.Fill;
		panelBundleItem.Location = new System.Drawing.Point(0, 0);
		panelBundleItem.Name = global::aps.aicm(376467);
		panelBundleItem.Size = new System.Drawing.Size(518, 563);
		panelBundleItem.Style.Alignment = System.Drawing.StringAlignment.Center;
		panelBundleItem.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
		panelBundleItem.Style.Border = eBorderType.SingleLine;
		panelBundleItem.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
		panelBundleItem.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
		panelBundleItem.Style.GradientAngle = 90;
		panelBundleItem.TabIndex = 0;
		tvBundleItem.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
		tvBundleItem.AllowDrop = false;
		tvBundleItem.AllowExternalDrop = false;
		tvBundleItem.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
		tvBundleItem.BackgroundStyle.BackColor2 = System.Drawing.Color.FromArgb(244, 244, 244);
		tvBundleItem.BackgroundStyle.Class = global::aps.aicm(376453);
		tvBundleItem.BackgroundStyle.CornerType = eCornerType.Square;
		tvBundleItem.Columns.Add(colBundle1);
		tvBundleItem.Columns.Add(colBundle2);
		tvBundleItem.Columns.Add(colBundle3);
		tvBundleItem.Columns.Add(colBundleMaterial);
		tvBundleItem.Columns.Add(colBundle5);
		tvBundleItem.Columns.Add(colBundleQuantity);
		tvBundleItem.Columns.Add(colBundle7);
		tvBundleItem.Dock = DockStyle.Fill;
		tvBundleItem.EnableMassageOverlay = false;
		tvBundleItem.EnableWaitAnim = false;
		tvBundleItem.ExpandLineColor = System.Drawing.Color.Black;
		tvBundleItem.ExpandNodeOnDoubleClick = true;
		tvBundleItem.ImageList = imageList;
		tvBundleItem.LicenseKey = global::aps.aicm(372595);
		tvBundleItem.Location = new System.Drawing.Point(0, 0);
		tvBundleItem.Menu = null;
		tvBundleItem.MessageOverlay = "";
		tvBundleItem.Name = global::aps.aicm(372568);
		tvBundleItem.NodesConnector = nodeConnector;
		tvBundleItem.NodeStyle = elementStyle1;
		tvBundleItem.PathSeparator = global::aps.aicm(372645);
		tvBundleItem.Size = new System.Drawing.Size(518, 563);
		tvBundleItem.Styles.Add(elementStyle1);
		tvBundleItem.SuspendExpandChanging = false;
		tvBundleItem.TabIndex = 0;
		tvBundleItem.UnfocusedSelectedNodeTextcolor = null;
		colBundle1.Name = global::aps.aicm(372647);
		colBundle1.Text = global::aps.aicm(372657);
		colBundle1.Width.Absolute = 150;
		colBundle2.Name = global::aps.aicm(372665);
		colBundle2.Text = global::aps.aicm(372613);
		colBundle2.Width.Absolute = 75;
		colBundle3.Name = global::aps.aicm(372618);
		colBundle3.Text = global::aps.aicm(372629);
		colBundle3.Width.Absolute = 120;
		colBundleMaterial.Name = global::aps.aicm(375729);
		colBundleMaterial.Text = global::aps.aicm(375478);
		colBundleMaterial.Width.Absolute = 100;
		colBundle5.Name = global::aps.aicm(375547);
		colBundle5.Text = global::aps.aicm(369596);
		colBundle5.Width.Absolute = 100;
		colBundleQuantity.Name = global::aps.aicm(375511);
		colBundleQuantity.Text = global::aps.aicm(369643);
		colBundleQuantity.Width.Absolute = 70;
		colBundle7.Name = global::aps.aicm(375082);
		colBundle7.Text = global::aps.aicm(369207);
		colBundle7.Width.Absolute = 80;
		nodeConnector.LineColor = System.Drawing.SystemColors.ControlText;
		elementStyle1.CornerType = eCornerType.Square;
		elementStyle1.Name = global::aps.aicm(375055);
		elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
		barTools.AntiAlias = true;
		barTools.BackColor = System.Drawing.Color.Transparent;
		barTools.Dock = DockStyle.Right;
		barTools.DockOrientation = eOrientation.Vertical;
		barTools.DockSide = eDockSide.Document;
		barTools.Font = new System.Drawing.Font(global::aps.aicm(374477), 9f);
		barTools.IsMaximized = false;
		barTools.Items.AddRange(new BaseItem[4] { icMove, icBundle, icSort, icOrder });
		barTools.ItemSpacing = 20;
		barTools.Location = new System.Drawing.Point(1020, 1);
		barTools.Name = global::aps.aicm(375032);
		barTools.PaddingBottom = 2;
		barTools.PaddingLeft = 2;
		barTools.PaddingRight = 2;
		barTools.PaddingTop = 2;
		barTools.RoundCorners = false;
		barTools.Size = new System.Drawing.Size(32, 563);
		barTools.Stretch = true;
		barTools.Style = eDotNetBarStyle.StyleManagerControlled;
		barTools.TabIndex = 6;
		barTools.TabStop = false;
		icMove.BackgroundStyle.CornerType = eCornerType.Square;
		icMove.BeginGroup = true;
		icMove.LayoutOrientation = eOrientation.Vertical;
		icMove.Name = global::aps.aicm(372636);
		icMove.SubItems.AddRange(new BaseItem[2] { btnUp, btnDown });
		icMove.TitleMouseOverStyle.CornerType = eCornerType.Square;
		icMove.TitleStyle.CornerType = eCornerType.Square;
		btnUp.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(372715));
		btnUp.Name = global::aps.aicm(372678);
		btnUp.Tooltip = global::aps.aicm(371438);
		btnDown.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(371043));
		btnDown.Name = global::aps.aicm(371024);
		btnDown.Tooltip = global::aps.aicm(374512);
		icBundle.BackgroundStyle.CornerType = eCornerType.Square;
		icBundle.BeginGroup = true;
		icBundle.LayoutOrientation = eOrientation.Vertical;
		icBundle.Name = global::aps.aicm(369856);
		icBundle.SubItems.AddRange(new BaseItem[3] { btnLot, btnAddBundle, btnRemoveAllBundle });
		icBundle.TitleMouseOverStyle.CornerType = eCornerType.Square;
		icBundle.TitleStyle.CornerType = eCornerType.Square;
		btnLot.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(369865));
		btnLot.Name = global::aps.aicm(369913);
		btnLot.Tooltip = global::aps.aicm(369811);
		btnAddBundle.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(369895));
		btnAddBundle.Name = global::aps.aicm(369491);
		btnAddBundle.Tooltip = global::aps.aicm(369853);
		btnRemoveAllBundle.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(369531));
		btnRemoveAllBundle.Name = global::aps.aicm(369884);
		btnRemoveAllBundle.Tooltip = global::aps.aicm(369510);
		icSort.BackgroundStyle.CornerType = eCornerType.Square;
		icSort.BeginGroup = true;
		icSort.LayoutOrientation = eOrientation.Vertical;
		icSort.Name = global::aps.aicm(374806);
		icSort.SubItems.AddRange(new BaseItem[6] { btnWsSort, btnProfileSort, btnSortLgInc, btnSortLgDec, btnSortPriority, btnCancelSort });
		icSort.Text = global::aps.aicm(375272);
		icSort.TitleMouseOverStyle.CornerType = eCornerType.Square;
		icSort.TitleStyle.CornerType = eCornerType.Square;
		btnWsSort.AutoCheckOnClick = true;
		btnWsSort.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(375151));
		btnWsSort.Name = global::aps.aicm(375109);
		btnWsSort.Tooltip = global::aps.aicm(374839);
		btnProfileSort.AutoCheckOnClick = true;
		btnProfileSort.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(374813));
		btnProfileSort.Name = global::aps.aicm(375204);
		btnProfileSort.Tooltip = global::aps.aicm(375274);
		btnSortLgInc.AutoCheckOnClick = true;
		btnSortLgInc.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(375171));
		btnSortLgInc.Name = global::aps.aicm(374069);
		btnSortLgInc.Tooltip = global::aps.aicm(374130);
		btnSortLgDec.AutoCheckOnClick = true;
		btnSortLgDec.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(373658));
		btnSortLgDec.Name = global::aps.aicm(373740);
		btnSortLgDec.Tooltip = global::aps.aicm(373725);
		btnSortPriority.AutoCheckOnClick = true;
		btnSortPriority.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(373361));
		btnSortPriority.Name = global::aps.aicm(373318);
		btnSortPriority.Tooltip = global::aps.aicm(373334);
		btnCancelSort.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(373415));
		btnCancelSort.Name = global::aps.aicm(372934);
		btnCancelSort.Tooltip = global::aps.aicm(376395);
		icOrder.BackgroundStyle.CornerType = eCornerType.Square;
		icOrder.BeginGroup = true;
		icOrder.LayoutOrientation = eOrientation.Vertical;
		icOrder.Name = global::aps.aicm(376499);
		icOrder.SubItems.AddRange(new BaseItem[2] { btnOrdWs, btnOrdProfile });
		icOrder.Text = global::aps.aicm(376565);
		icOrder.TitleMouseOverStyle.CornerType = eCornerType.Square;
		icOrder.TitleStyle.CornerType = eCornerType.Square;
		btnOrdWs.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(376521));
		btnOrdWs.Name = global::aps.aicm(376255);
		btnOrdWs.Tooltip = global::aps.aicm(375972);
		btnOrdProfile.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(375955));
		btnOrdProfile.Name = global::aps.aicm(376025);
		btnOrdProfile.Tooltip = global::aps.aicm(375646);
		bgwLoad.WorkerSupportsCancellation = false;
		treeViewConfigManager.ManagedControl = null;
		ClientSize = new System.Drawing.Size(1053, 609);
		Controls.Add(panelMain);
		Controls.Add(barButtons);
		this.DoubleBuffered = true;
		base.HelpId = 108;
		base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(411428));
		KeyPreview = true;
		Name = global::aps.aicm(411445);
		base.ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = global::aps.aicm(411410);
		((System.ComponentModel.ISupportInitialize)barButtons).EndInit();
		panelMain.ResumeLayout(false);
		spcOrderBar.Panel1.ResumeLayout(false);
		spcOrderBar.Panel2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)spcOrderBar).EndInit();
		spcOrderBar.ResumeLayout(false);
		panelImbrication.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)tvImbrication).EndInit();
		panelBundleItem.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)tvBundleItem).EndInit();
		((System.ComponentModel.ISupportInitialize)barTools).EndInit();
		ResumeLayout(false);
	}
}
