using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Stock;
using ValvoNia;
using ValvoNia.Base;
using ElnoRa.Data.Alridex.ProjectManager;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using DataGridViewCellStyle = System.Windows.Forms.DataGridViewCellStyle;
using DataGridViewContentAlignment = System.Windows.Forms.DataGridViewContentAlignment;
using DataGridViewTriState = System.Windows.Forms.DataGridViewTriState;
using Type = System.Type;
using ZalneBex.Enums.Stock;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Stock
{
	public class FormStockPurchaseRequests : FormStandard
	{
		public FormStockPurchaseRequests()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormStockPurchaseRequests));
			this.components = new Container();
			this.pnlMain = new PanelEx();
			this.pnlFilter = new PanelEx();
			this.dgvFilter = new SP_DataGridView();
			this.bsFilter = new BindingSource(this.components);
			this.tsFilter = new TabStrip();
			this.tiFilter = new TabItem(this.components);
			this.pnlPurchaseRequests = new PanelEx();
			this.dgvPurchaseRequests = new SP_DataGridView();
			this.bsPurchaseRequests = new BindingSource(this.components);
			this.spTabStrip1 = new SpTabStrip();
			this.btnLevelFilter = new ButtonLevel();
			this.btnLevelPurchaseRequests = new ButtonLevel();
			this.btnLevelDown = new ButtonItem();
			this.btnLevelUp = new ButtonItem();
			this.btnRefresh = new ButtonItem();
			this.btnTest = new ButtonItem();
			this.btnEdition = new ButtonItem();
			this.cmbPurchaseRequest = new ContextMenuBar();
			this.cmBtnPurchaseRequest = new ButtonItem();
			this.btnChangeStatus = new ButtonItem();
			this.btnCopy = new ButtonItem();
			this.stockPurchaseRequestsProductionChangeSelector = new StockPurchaseRequestsProductionChangeSelector();
			this.stockPurchaseRequestsSelector = new StockPurchaseRequestsSelector();
			this.projectMgrStateFilterSelector = new ProjectManagerStateFilterSelector();
			this.stockPurchaseRequestsStatusSelector = new StockPurchaseRequestsStatusSelector();
			this.btnSetUnit = new SetDisplayUnitControl();
			((ISupportInitialize)this.tsButtonBar).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((ISupportInitialize)this.errorProviderForm).BeginInit();
			this.pnlMain.SuspendLayout();
			this.pnlFilter.SuspendLayout();
			((ISupportInitialize)this.dgvFilter).BeginInit();
			((ISupportInitialize)this.bsFilter).BeginInit();
			this.pnlPurchaseRequests.SuspendLayout();
			((ISupportInitialize)this.dgvPurchaseRequests).BeginInit();
			((ISupportInitialize)this.bsPurchaseRequests).BeginInit();
			((ISupportInitialize)this.spTabStrip1).BeginInit();
			((ISupportInitialize)this.cmbPurchaseRequest).BeginInit();
			base.SuspendLayout();
			this.tsButtonBar.Size = new Size(1343, 43);
			this.pnlRecherche.Size = new Size(1343, 30);
			this.pnlRecherche.Style.Alignment = StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.Border = eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			this.pnlPrincipal.Controls.Add(this.cmbPurchaseRequest);
			this.pnlPrincipal.Controls.Add(this.pnlMain);
			this.pnlPrincipal.Size = new Size(1343, 552);
			this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblCle0.Text = "buttonItem1";
			this.tsBtnTools.SubItems.AddRange(new BaseItem[]
			{
				this.btnRefresh,
				this.stockPurchaseRequestsSelector,
				this.projectMgrStateFilterSelector,
				this.stockPurchaseRequestsStatusSelector,
				this.stockPurchaseRequestsProductionChangeSelector,
				this.btnTest,
				this.btnEdition,
				this.btnSetUnit
			});
			this.lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
			this.dockSiteTop.Size = new Size(1343, 0);
			this.dockSiteBottom.Location = new Point(0, 625);
			this.dockSiteBottom.Size = new Size(1343, 0);
			this.dockSiteLeft.Size = new Size(0, 625);
			this.dockSiteRight.Location = new Point(1343, 0);
			this.dockSiteRight.Size = new Size(0, 625);
			this.toolBarDockSiteLeft.Size = new Size(0, 625);
			this.toolBarDockSiteRight.Location = new Point(1343, 0);
			this.toolBarDockSiteRight.Size = new Size(0, 625);
			this.toolBarDockSiteTop.Size = new Size(1343, 0);
			this.toolBarDockSiteBottom.Location = new Point(0, 625);
			this.toolBarDockSiteBottom.Size = new Size(1343, 0);
			this.ecCle0.Champ = "numero";
			this.ecCle0.ChampCle = "id";
			this.ecCle0.Table = "Jalvavel.Vsa_purchases";
			this.ecCle0.Titre = "buttonItem1";
			this.pnlMain.CanvasColor = SystemColors.Control;
			this.pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.pnlMain.Controls.Add(this.pnlFilter);
			this.pnlMain.Controls.Add(this.pnlPurchaseRequests);
			this.pnlMain.Controls.Add(this.spTabStrip1);
			this.pnlMain.DisabledBackColor = Color.Empty;
			this.pnlMain.Location = new Point(38, 45);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new Size(633, 455);
			this.pnlMain.Style.Alignment = StringAlignment.Center;
			this.pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlMain.Style.Border = eBorderType.SingleLine;
			this.pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlMain.Style.GradientAngle = 90;
			this.pnlMain.TabIndex = 4;
			this.pnlFilter.CanvasColor = SystemColors.Control;
			this.pnlFilter.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.pnlFilter.Controls.Add(this.dgvFilter);
			this.pnlFilter.Controls.Add(this.tsFilter);
			this.pnlFilter.DisabledBackColor = Color.Empty;
			this.pnlFilter.Dock = DockStyle.Fill;
			this.pnlFilter.Location = new Point(0, 33);
			this.pnlFilter.Name = "pnlFilter";
			this.pnlFilter.Size = new Size(633, 422);
			this.pnlFilter.Style.Alignment = StringAlignment.Center;
			this.pnlFilter.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlFilter.Style.Border = eBorderType.SingleLine;
			this.pnlFilter.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlFilter.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlFilter.Style.GradientAngle = 90;
			this.pnlFilter.TabIndex = 5;
			this.dgvFilter.AllowExpandButtons = false;
			this.dgvFilter.AllowUserToAddRows = false;
			this.dgvFilter.AllowUserToChangeEditGrid = true;
			this.dgvFilter.AllowUserToDeleteRows = false;
			this.dgvFilter.AllowUserToResizeColumns = true;
			this.dgvFilter.AllowUserToResizeRows = false;
			this.dgvFilter.AutoGenerateColumns = false;
			this.dgvFilter.BackgroundColor = Color.White;
			this.dgvFilter.CanEditGrid = false;
			this.dgvFilter.CanShowToolBar = true;
			this.dgvFilter.ColumnHeaderVisible = true;
			this.dgvFilter.DataMember = "";
			this.dgvFilter.DataSource = this.bsFilter;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = Color.White;
			dataGridViewCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = Color.Black;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = Color.Black;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
			this.dgvFilter.DefaultCellStyle = dataGridViewCellStyle;
			this.dgvFilter.Dock = DockStyle.Fill;
			this.dgvFilter.EditGrid = false;
			this.dgvFilter.EnableButtonNewInBar = true;
			this.dgvFilter.EnableButtonSupprInBar = true;
			this.dgvFilter.EnableWaitAnim = false;
			this.dgvFilter.GridColor = Color.FromArgb(200, 200, 200);
			this.dgvFilter.Location = new Point(0, 0);
			this.dgvFilter.ManualConfigMode = false;
			this.dgvFilter.Margin = new Padding(4, 4, 4, 4);
			this.dgvFilter.MultiSelect = true;
			this.dgvFilter.Name = "dgvFilter";
			this.dgvFilter.OverridedParent = null;
			this.dgvFilter.RowHeadersVisible = true;
			this.dgvFilter.SaveConfig = true;
			this.dgvFilter.ShowColumnContextMenu = true;
			this.dgvFilter.ShowToolBar = false;
			this.dgvFilter.Size = new Size(633, 399);
			this.dgvFilter.SortString = null;
			this.dgvFilter.StringAlphaNumeric = true;
			this.dgvFilter.SupportFiltering = false;
			this.dgvFilter.SupportMove = false;
			this.dgvFilter.TabIndex = 0;
			this.dgvFilter.TradContext = 0;
			this.dgvFilter.VirtualMode = false;
			this.tsFilter.AutoSelectAttachedControl = true;
			this.tsFilter.CanReorderTabs = false;
			this.tsFilter.CloseButtonVisible = true;
			this.tsFilter.Dock = DockStyle.Bottom;
			this.tsFilter.ForeColor = Color.Black;
			this.tsFilter.Location = new Point(0, 399);
			this.tsFilter.Margin = new Padding(0, 0, 0, 0);
			this.tsFilter.Name = "tsFilter";
			this.tsFilter.SelectedTab = this.tiFilter;
			this.tsFilter.Size = new Size(633, 23);
			this.tsFilter.Style = eTabStripStyle.Office2007Dock;
			this.tsFilter.TabIndex = 0;
			this.tsFilter.Tabs.Add(this.tiFilter);
			this.tiFilter.AttachedControl = this.dgvFilter;
			this.tiFilter.Name = "tiFilter";
			this.tiFilter.Text = "Filtrer";
			this.pnlPurchaseRequests.CanvasColor = SystemColors.Control;
			this.pnlPurchaseRequests.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.pnlPurchaseRequests.Controls.Add(this.dgvPurchaseRequests);
			this.pnlPurchaseRequests.DisabledBackColor = Color.Empty;
			this.pnlPurchaseRequests.Dock = DockStyle.Fill;
			this.pnlPurchaseRequests.Location = new Point(0, 33);
			this.pnlPurchaseRequests.Name = "pnlPurchaseRequests";
			this.pnlPurchaseRequests.Size = new Size(633, 422);
			this.pnlPurchaseRequests.Style.Alignment = StringAlignment.Center;
			this.pnlPurchaseRequests.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlPurchaseRequests.Style.Border = eBorderType.SingleLine;
			this.pnlPurchaseRequests.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlPurchaseRequests.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlPurchaseRequests.Style.GradientAngle = 90;
			this.pnlPurchaseRequests.TabIndex = 6;
			this.dgvPurchaseRequests.AllowExpandButtons = false;
			this.dgvPurchaseRequests.AllowUserToAddRows = false;
			this.dgvPurchaseRequests.AllowUserToChangeEditGrid = true;
			this.dgvPurchaseRequests.AllowUserToDeleteRows = false;
			this.dgvPurchaseRequests.AllowUserToResizeColumns = true;
			this.dgvPurchaseRequests.AllowUserToResizeRows = false;
			this.dgvPurchaseRequests.AutoGenerateColumns = false;
			this.dgvPurchaseRequests.BackgroundColor = Color.White;
			this.dgvPurchaseRequests.CanEditGrid = false;
			this.dgvPurchaseRequests.CanShowToolBar = true;
			this.dgvPurchaseRequests.ColumnHeaderVisible = true;
			this.dgvPurchaseRequests.DataMember = "";
			this.dgvPurchaseRequests.DataSource = this.bsPurchaseRequests;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = Color.FromArgb(255, 255, 255);
			dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = Color.Black;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = Color.Black;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			this.dgvPurchaseRequests.DefaultCellStyle = dataGridViewCellStyle2;
			this.dgvPurchaseRequests.Dock = DockStyle.Fill;
			this.dgvPurchaseRequests.EditGrid = false;
			this.dgvPurchaseRequests.EnableButtonNewInBar = true;
			this.dgvPurchaseRequests.EnableButtonSupprInBar = true;
			this.dgvPurchaseRequests.EnableWaitAnim = false;
			this.dgvPurchaseRequests.GridColor = Color.FromArgb(200, 200, 200);
			this.dgvPurchaseRequests.Location = new Point(0, 0);
			this.dgvPurchaseRequests.ManualConfigMode = false;
			this.dgvPurchaseRequests.Margin = new Padding(4, 4, 4, 4);
			this.dgvPurchaseRequests.MultiSelect = true;
			this.dgvPurchaseRequests.Name = "dgvPurchaseRequests";
			this.dgvPurchaseRequests.OverridedParent = null;
			this.dgvPurchaseRequests.RowHeadersVisible = true;
			this.dgvPurchaseRequests.SaveConfig = true;
			this.dgvPurchaseRequests.ShowColumnContextMenu = true;
			this.dgvPurchaseRequests.ShowToolBar = false;
			this.dgvPurchaseRequests.Size = new Size(633, 422);
			this.dgvPurchaseRequests.SortString = null;
			this.dgvPurchaseRequests.StringAlphaNumeric = true;
			this.dgvPurchaseRequests.SupportFiltering = false;
			this.dgvPurchaseRequests.SupportMove = false;
			this.dgvPurchaseRequests.TabIndex = 1;
			this.dgvPurchaseRequests.TradContext = 0;
			this.dgvPurchaseRequests.VirtualMode = false;
			this.spTabStrip1.AccessibleRole = AccessibleRole.ToolBar;
			this.spTabStrip1.AutoHideAnimationTime = 800;
			this.spTabStrip1.BarType = eBarType.MenuBar;
			this.spTabStrip1.Dock = DockStyle.Top;
			this.spTabStrip1.Font = new Font("Segoe UI", 9f);
			this.spTabStrip1.IsMaximized = false;
			this.spTabStrip1.Items.AddRange(new BaseItem[]
			{
				this.btnLevelFilter,
				this.btnLevelPurchaseRequests,
				this.btnLevelDown,
				this.btnLevelUp
			});
			this.spTabStrip1.Location = new Point(0, 0);
			this.spTabStrip1.Margin = new Padding(0, 0, 0, 0);
			this.spTabStrip1.Name = "spTabStrip1";
			this.spTabStrip1.RoundCorners = false;
			this.spTabStrip1.SelectedTab = this.btnLevelFilter;
			this.spTabStrip1.Size = new Size(633, 33);
			this.spTabStrip1.Stretch = true;
			this.spTabStrip1.Style = eDotNetBarStyle.StyleManagerControlled;
			this.spTabStrip1.TabIndex = 1;
			this.spTabStrip1.TabStop = false;
			this.spTabStrip1.Text = "spTabStrip1";
			this.btnLevelFilter.AttachedControl = this.pnlFilter;
			this.btnLevelFilter.BeginGroup = true;
			this.btnLevelFilter.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnLevelFilter.Checked = true;
			this.btnLevelFilter.LevelText = "Filtre";
			this.btnLevelFilter.Name = "btnLevelFilter";
			this.btnLevelFilter.SelectedElement = "";
			this.btnLevelFilter.SelectedElementColor = Color.FromArgb(0, 20, 40);
			this.btnLevelFilter.SelectedGUID = "";
			this.btnLevelFilter.Shortcuts.Add(eShortcut.CtrlF1);
			this.btnLevelFilter.Stretch = true;
			this.btnLevelPurchaseRequests.AttachedControl = this.pnlPurchaseRequests;
			this.btnLevelPurchaseRequests.BeginGroup = true;
			this.btnLevelPurchaseRequests.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnLevelPurchaseRequests.Icon = (Icon)componentResourceManager.GetObject("btnLevelPurchaseRequests.Icon");
			this.btnLevelPurchaseRequests.LevelText = "Liste des DA";
			this.btnLevelPurchaseRequests.Name = "btnLevelPurchaseRequests";
			this.btnLevelPurchaseRequests.SelectedElement = "";
			this.btnLevelPurchaseRequests.SelectedElementColor = Color.FromArgb(0, 20, 40);
			this.btnLevelPurchaseRequests.SelectedGUID = "";
			this.btnLevelPurchaseRequests.Shortcuts.Add(eShortcut.CtrlF2);
			this.btnLevelPurchaseRequests.Stretch = true;
			this.btnLevelDown.BeginGroup = true;
			this.btnLevelDown.Image = (Image)componentResourceManager.GetObject("btnLevelDown.Image");
			this.btnLevelDown.Name = "btnLevelDown";
			this.btnLevelDown.Shortcuts.Add(eShortcut.CtrlLeft);
			this.btnLevelDown.Tag = "niv.desc";
			this.btnLevelDown.Text = "Afficher le détail de la ligne";
			this.btnLevelDown.Tooltip = "Afficher le détail de la ligne";
			this.btnLevelUp.Image = (Image)componentResourceManager.GetObject("btnLevelUp.Image");
			this.btnLevelUp.Name = "btnLevelUp";
			this.btnLevelUp.Shortcuts.Add(eShortcut.CtrlRight);
			this.btnLevelUp.Tag = "niv.asc";
			this.btnLevelUp.Text = "Retour";
			this.btnLevelUp.Tooltip = "Retour";
			this.btnRefresh.BeginGroup = true;
			this.btnRefresh.Category = "Grid";
			this.btnRefresh.GlobalItem = false;
			this.btnRefresh.Icon = (Icon)componentResourceManager.GetObject("btnRefresh.Icon");
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Shortcuts.Add(eShortcut.F5);
			this.btnRefresh.Text = "Rafraichir";
			this.btnRefresh.Tooltip = "Rafraichir";
			this.btnTest.BeginGroup = true;
			this.btnTest.Icon = (Icon)componentResourceManager.GetObject("btnTest.Icon");
			this.btnTest.Name = "btnTest";
			this.btnTest.Text = "btnTest";
			this.btnEdition.Category = "Grid";
			this.btnEdition.GlobalItem = false;
			this.btnEdition.Icon = (Icon)componentResourceManager.GetObject("btnEdition.Icon");
			this.btnEdition.Name = "btnEdition";
			this.btnEdition.Shortcuts.Add(eShortcut.CtrlE);
			this.btnEdition.Text = "Editer";
			this.btnEdition.Tooltip = "Editer";
			this.cmbPurchaseRequest.AntiAlias = true;
			this.cmbPurchaseRequest.DockSide = eDockSide.Document;
			this.cmbPurchaseRequest.Font = new Font("Segoe UI", 9f);
			this.cmbPurchaseRequest.IsMaximized = false;
			this.cmbPurchaseRequest.Items.AddRange(new BaseItem[]
			{
				this.cmBtnPurchaseRequest
			});
			this.cmbPurchaseRequest.Location = new Point(882, 139);
			this.cmbPurchaseRequest.Name = "cmbPurchaseRequest";
			this.cmbPurchaseRequest.Size = new Size(101, 27);
			this.cmbPurchaseRequest.Stretch = true;
			this.cmbPurchaseRequest.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cmbPurchaseRequest.TabIndex = 25;
			this.cmbPurchaseRequest.TabStop = false;
			this.cmBtnPurchaseRequest.AutoExpandOnClick = true;
			this.cmBtnPurchaseRequest.Name = "cmBtnPurchaseRequest";
			this.cmBtnPurchaseRequest.SubItems.AddRange(new BaseItem[]
			{
				this.btnChangeStatus,
				this.btnCopy
			});
			this.cmBtnPurchaseRequest.Text = "Demande d'achat";
			this.btnChangeStatus.Icon = (Icon)componentResourceManager.GetObject("btnChangeStatus.Icon");
			this.btnChangeStatus.Name = "btnChangeStatus";
			this.btnChangeStatus.Text = "Changer le statut";
			this.btnCopy.Icon = (Icon)componentResourceManager.GetObject("btnCopy.Icon");
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Text = "Dupliquer";
			this.stockPurchaseRequestsProductionChangeSelector.GlobalItem = false;
			this.stockPurchaseRequestsProductionChangeSelector.MultiSelection = false;
			this.stockPurchaseRequestsProductionChangeSelector.Name = "purchaseRequestProductionChangeFilter";
			this.stockPurchaseRequestsProductionChangeSelector.ReadOnly = false;
			this.stockPurchaseRequestsProductionChangeSelector.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.stockPurchaseRequestsProductionChangeSelector.Value = PurchaseRequestProductionChangeFilter.None;
			this.stockPurchaseRequestsSelector.GlobalItem = false;
			this.stockPurchaseRequestsSelector.MultiSelection = false;
			this.stockPurchaseRequestsSelector.Name = "StockPrShow";
			this.stockPurchaseRequestsSelector.ReadOnly = false;
			this.stockPurchaseRequestsSelector.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.stockPurchaseRequestsSelector.Value = PurchaseRequestFilter.All;
			this.projectMgrStateFilterSelector.Category = "Filtre";
			this.projectMgrStateFilterSelector.GlobalItem = false;
			this.projectMgrStateFilterSelector.MultiSelection = true;
			this.projectMgrStateFilterSelector.Name = "ProjectCloudState";
			this.projectMgrStateFilterSelector.ReadOnly = false;
			this.projectMgrStateFilterSelector.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.projectMgrStateFilterSelector.Value = DrawingStatus.AllStatus;
			this.stockPurchaseRequestsStatusSelector.GlobalItem = false;
			this.stockPurchaseRequestsStatusSelector.MultiSelection = false;
			this.stockPurchaseRequestsStatusSelector.Name = "stockPrStatus";
			this.stockPurchaseRequestsStatusSelector.ReadOnly = false;
			this.stockPurchaseRequestsStatusSelector.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.stockPurchaseRequestsStatusSelector.Value = PurchaseRequestStatusFilter.Pending;
			this.btnSetUnit.AutoExpandOnClick = true;
			this.btnSetUnit.BeginGroup = true;
			this.btnSetUnit.Category = "Mesure";
			this.btnSetUnit.Icon = (Icon)componentResourceManager.GetObject("btnSetUnit.Icon");
			this.btnSetUnit.Name = "btnSetUnit";
			this.btnSetUnit.SelectedUnit = Unite.None;
			this.btnSetUnit.Text = "Modifier l'unité";
			base.ActiveKey2 = false;
			this.LabelKey1 = "buttonItem1";
			this.Name = "FormStockPurchaseRequests";
			base.Size = new Size(1343, 625);
			this.Titre = "Demande d'achat";
			base.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
			base.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
			base.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
			base.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
			base.Controls.SetChildIndex(this.dockSiteRight, 0);
			base.Controls.SetChildIndex(this.dockSiteLeft, 0);
			base.Controls.SetChildIndex(this.dockSiteBottom, 0);
			base.Controls.SetChildIndex(this.dockSiteTop, 0);
			base.Controls.SetChildIndex(this.tsButtonBar, 0);
			base.Controls.SetChildIndex(this.pnlRecherche, 0);
			base.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((ISupportInitialize)this.tsButtonBar).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)this.errorProviderForm).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlFilter.ResumeLayout(false);
			((ISupportInitialize)this.dgvFilter).EndInit();
			((ISupportInitialize)this.bsFilter).EndInit();
			this.pnlPurchaseRequests.ResumeLayout(false);
			((ISupportInitialize)this.dgvPurchaseRequests).EndInit();
			((ISupportInitialize)this.bsPurchaseRequests).EndInit();
			((ISupportInitialize)this.spTabStrip1).EndInit();
			((ISupportInitialize)this.cmbPurchaseRequest).EndInit();
			base.ResumeLayout(false);
		}

		private IContainer components;

		internal PanelEx pnlMain;

		internal PanelEx pnlPurchaseRequests;

		internal SP_DataGridView dgvPurchaseRequests;

		internal PanelEx pnlFilter;

		internal SP_DataGridView dgvFilter;

		internal TabStrip tsFilter;

		internal TabItem tiFilter;

		internal SpTabStrip spTabStrip1;

		internal ButtonLevel btnLevelFilter;

		internal ButtonLevel btnLevelPurchaseRequests;

		internal ButtonItem btnLevelDown;

		internal ButtonItem btnLevelUp;

		internal ButtonItem btnRefresh;

		internal StockPurchaseRequestsSelector stockPurchaseRequestsSelector;
		internal ProjectManagerStateFilterSelector projectMgrStateFilterSelector;

		internal StockPurchaseRequestsStatusSelector stockPurchaseRequestsStatusSelector;
		
		internal StockPurchaseRequestsProductionChangeSelector stockPurchaseRequestsProductionChangeSelector;
		
		internal ButtonItem btnTest;

		internal BindingSource bsFilter;

		internal BindingSource bsPurchaseRequests;

		internal ButtonItem btnEdition;

		internal ContextMenuBar cmbPurchaseRequest;

		internal ButtonItem cmBtnPurchaseRequest;

		internal ButtonItem btnChangeStatus;
		internal ButtonItem btnCopy;

		internal SetDisplayUnitControl btnSetUnit;
	}
}
