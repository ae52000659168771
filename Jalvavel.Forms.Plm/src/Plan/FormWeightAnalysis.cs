/*
 * Lays out a form with contract, project and drawing grids, each bound to its own BindingSource
 * typed to a table class and docked to fill one shared panel below a strip of level buttons. The
 * constructor only builds these controls, and two context menu bars go into the inherited search
 * panel.
 */
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using NormeLin.Plm.Drawing;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Plan
{
    public class FormWeightAnalysis : FormStandard
	{       
		internal DevComponents.DotNetBar.ButtonItem btnCancel;
		internal System.Windows.Forms.BindingSource bsContract;
		internal System.Windows.Forms.BindingSource bsProject;
		internal DevComponents.DotNetBar.PanelEx pnlMain;
		internal ElnoRa.SP_DataGridView dgvProject;
		internal ElnoRa.SP_DataGridView dgvContract;
		internal DevComponents.DotNetBar.PanelEx pnlFilter;
		/// <summary>
		/// Each level button is attached to one grid, and the contract level starts checked as the
		/// strip's selected tab.
		/// </summary>
		internal ElnoRa.Data.ButtonLevel btnLevelContract;
		internal ElnoRa.Data.ButtonLevel btnLevelProject;
		internal ElnoRa.Data.ButtonLevel btnLevelDrawing;
		internal DevComponents.DotNetBar.ButtonItem btnLevelDown;
		internal DevComponents.DotNetBar.ButtonItem btnLevelUp;
		internal System.Windows.Forms.BindingSource bsDrawing;
		internal ElnoRa.SP_DataGridView dgvDrawing;
		/// <summary>
		/// Its single item is a contract menu kept in a local variable, so it can be reached only
		/// through this bar's items.
		/// </summary>
		internal DevComponents.DotNetBar.ContextMenuBar cmbDrawing;
		internal DevComponents.DotNetBar.ButtonItem buttonItem1;
		internal DevComponents.DotNetBar.ButtonItem buttonItem2;
		internal DevComponents.DotNetBar.ButtonItem buttonItem3;
		internal DevComponents.DotNetBar.ContextMenuBar cmbProject;
		internal DevComponents.DotNetBar.ButtonItem btnCmbProject;
		internal DevComponents.DotNetBar.ButtonItem btnCmbDrawing;
		internal DevComponents.DotNetBar.ButtonItem btnCmbCreateProjectInput;
		internal DevComponents.DotNetBar.ButtonItem btnCmbCreateDrawingInput;
		internal ElnoRa.Data.SpTabStrip spTabStrip1;

		public FormWeightAnalysis()
		{
			this.InitializeComponent();
		}

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Disposing components also disposes the three BindingSources, since each was created with
		/// it as container.
		/// </summary>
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
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle contractCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle projectCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle drawingCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWeightAnalysis));
			this.btnCmbCreateProjectInput = new DevComponents.DotNetBar.ButtonItem();
			this.btnLevelContract = new ElnoRa.Data.ButtonLevel();
			this.dgvContract = new ElnoRa.SP_DataGridView();
			this.bsContract = new System.Windows.Forms.BindingSource(this.components);
			this.btnLevelProject = new ElnoRa.Data.ButtonLevel();
			this.dgvProject = new ElnoRa.SP_DataGridView();
			this.bsProject = new System.Windows.Forms.BindingSource(this.components);
			this.btnLevelDrawing = new ElnoRa.Data.ButtonLevel();
			this.dgvDrawing = new ElnoRa.SP_DataGridView();
			this.bsDrawing = new System.Windows.Forms.BindingSource(this.components);
			this.btnLevelDown = new DevComponents.DotNetBar.ButtonItem();
			this.btnLevelUp = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			this.pnlMain = new DevComponents.DotNetBar.PanelEx();
			this.pnlFilter = new DevComponents.DotNetBar.PanelEx();
			this.spTabStrip1 = new ElnoRa.Data.SpTabStrip();
			this.cmbDrawing = new DevComponents.DotNetBar.ContextMenuBar();
			this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
			this.cmbProject = new DevComponents.DotNetBar.ContextMenuBar();
			this.btnCmbProject = new DevComponents.DotNetBar.ButtonItem();
			this.btnCmbCreateDrawingInput = new DevComponents.DotNetBar.ButtonItem();
			this.btnCmbDrawing = new DevComponents.DotNetBar.ButtonItem();
			DevComponents.DotNetBar.ButtonItem btnCmbContract = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvContract)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsContract)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvProject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsProject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvDrawing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsDrawing)).BeginInit();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbDrawing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbProject)).BeginInit();
			this.SuspendLayout();
			this.tsButtonBar.Size = new System.Drawing.Size(919, 41);
			this.pnlRecherche.Controls.Add((System.Windows.Forms.Control)(this.cmbProject));
			this.pnlRecherche.Controls.Add((System.Windows.Forms.Control)(this.cmbDrawing));
			this.pnlRecherche.Size = new System.Drawing.Size(919, 30);
			this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left)
					| DevComponents.DotNetBar.eBorderSide.Right));
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			this.pnlRecherche.Controls.SetChildIndex(this.ecCle0, 0);
			this.pnlRecherche.Controls.SetChildIndex(this.lblCle0, 0);
			this.pnlRecherche.Controls.SetChildIndex(this.ecCle1, 0);
			this.pnlRecherche.Controls.SetChildIndex(this.lblCle1, 0);
			this.pnlRecherche.Controls.SetChildIndex(this.cmbDrawing, 0);
			this.pnlRecherche.Controls.SetChildIndex(this.cmbProject, 0);
			this.pnlPrincipal.Controls.Add((System.Windows.Forms.Control)(this.pnlMain));
			this.pnlPrincipal.Size = new System.Drawing.Size(919, 532);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left)
					| DevComponents.DotNetBar.eBorderSide.Right));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCle0.Text = "";
			this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.dockSiteTop.Size = new System.Drawing.Size(919, 0);
			this.dockSiteBottom.Location = new System.Drawing.Point(0, 603);
			this.dockSiteBottom.Size = new System.Drawing.Size(919, 0);
			this.dockSiteLeft.Size = new System.Drawing.Size(0, 603);
			this.dockSiteRight.Location = new System.Drawing.Point(919, 0);
			this.dockSiteRight.Size = new System.Drawing.Size(0, 603);
			this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 603);
			this.toolBarDockSiteRight.Location = new System.Drawing.Point(919, 0);
			this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 603);
			this.toolBarDockSiteTop.Size = new System.Drawing.Size(919, 0);
			this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 603);
			this.toolBarDockSiteBottom.Size = new System.Drawing.Size(919, 0);
			this.ecCle0.Champ = "";
			this.ecCle0.ChampCle = "";
			this.ecCle0.Table = "";
			this.ecCle0.Titre = "";
			btnCmbContract.AutoExpandOnClick = true;
			btnCmbContract.BeginGroup = true;
			btnCmbContract.Name = "";
			btnCmbContract.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
														 this.btnCmbCreateProjectInput});
			btnCmbContract.Text = "";
			this.btnCmbCreateProjectInput.BeginGroup = true;
			this.btnCmbCreateProjectInput.Name = "";
			this.btnCmbCreateProjectInput.Text = "";
			this.btnLevelContract.AttachedControl = this.dgvContract;
			this.btnLevelContract.BeginGroup = true;
			this.btnLevelContract.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnLevelContract.Checked = true;
			this.btnLevelContract.Image = global::Jalvavel.Forms.Plm.Properties.Resources.LISTS_TABS_Contract;
			this.btnLevelContract.LevelText = "";
			this.btnLevelContract.Name = "btnLevelArticle";
			this.btnLevelContract.SelectedElement = "";
			this.btnLevelContract.SelectedElementColor = System.Drawing.Color.Blue;
			this.btnLevelContract.SelectedGUID = "";
			this.btnLevelContract.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
			this.btnLevelContract.Stretch = true;
			this.btnLevelContract.Tag = "J";
			this.dgvContract.AllowExpandButtons = false;
			this.dgvContract.AllowUserToAddRows = false;
			this.dgvContract.AllowUserToChangeEditGrid = true;
			this.dgvContract.AllowUserToDeleteRows = true;
			this.dgvContract.AllowUserToResizeColumns = true;
			this.dgvContract.AllowUserToResizeRows = false;
			this.dgvContract.AutoGenerateColumns = false;
			this.dgvContract.BackgroundColor = System.Drawing.Color.White;
			this.dgvContract.CanEditGrid = false;
			this.dgvContract.CanShowToolBar = true;
			this.dgvContract.ColumnHeaderVisible = true;
			this.dgvContract.DataMember = "";
			this.dgvContract.DataSource = this.bsContract;
			contractCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			contractCellStyle.BackColor = System.Drawing.SystemColors.Window;
			contractCellStyle.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			contractCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			contractCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			contractCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			contractCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvContract.DefaultCellStyle = contractCellStyle;
			this.dgvContract.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvContract.EditGrid = false;
			this.dgvContract.EnableButtonNewInBar = true;
			this.dgvContract.EnableButtonSupprInBar = true;
			this.dgvContract.EnableWaitAnim = false;
			this.dgvContract.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this.dgvContract.Location = new System.Drawing.Point(0, 33);
			this.dgvContract.Margin = new System.Windows.Forms.Padding(4);
			this.dgvContract.MultiSelect = false;
			this.dgvContract.Name = "dgvContract";
			this.dgvContract.RowHeadersVisible = true;
			this.dgvContract.SaveConfig = true;
			this.dgvContract.ShowColumnContextMenu = true;
			this.dgvContract.ShowToolBar = false;
			this.dgvContract.Size = new System.Drawing.Size(919, 499);
			this.dgvContract.SortString = null;
			this.dgvContract.SupportFiltering = false;
			this.dgvContract.TabIndex = 3;
			this.dgvContract.VirtualMode = false;
			this.bsContract.AllowNew = true;
			this.bsContract.DataSource = typeof(NormeLin.Base.Contract.Contract_Table);
			this.btnLevelProject.AttachedControl = this.dgvProject;
			this.btnLevelProject.BeginGroup = true;
			this.btnLevelProject.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnLevelProject.Image = global::Jalvavel.Forms.Plm.Properties.Resources.LISTS_TABS_Project1;
			this.btnLevelProject.LevelText = "";
			this.btnLevelProject.Name = "btnLevelFamily";
			this.btnLevelProject.SelectedElement = "";
			this.btnLevelProject.SelectedElementColor = System.Drawing.Color.Blue;
			this.btnLevelProject.SelectedGUID = "";
			this.btnLevelProject.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
			this.btnLevelProject.Stretch = true;
			this.btnLevelProject.Tag = "J";
			this.dgvProject.AllowExpandButtons = false;
			this.dgvProject.AllowUserToAddRows = false;
			this.dgvProject.AllowUserToChangeEditGrid = true;
			this.dgvProject.AllowUserToDeleteRows = true;
			this.dgvProject.AllowUserToResizeColumns = true;
			this.dgvProject.AllowUserToResizeRows = false;
			this.dgvProject.AutoGenerateColumns = false;
			this.dgvProject.BackgroundColor = System.Drawing.Color.White;
			this.dgvProject.CanEditGrid = false;
			this.dgvProject.CanShowToolBar = true;
			this.dgvProject.ColumnHeaderVisible = true;
			this.dgvProject.DataMember = "";
			this.dgvProject.DataSource = this.bsProject;
			projectCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			projectCellStyle.BackColor = System.Drawing.SystemColors.Window;
			projectCellStyle.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			projectCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			projectCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			projectCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			projectCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvProject.DefaultCellStyle = projectCellStyle;
			this.dgvProject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvProject.EditGrid = false;
			this.dgvProject.EnableButtonNewInBar = true;
			this.dgvProject.EnableButtonSupprInBar = true;
			this.dgvProject.EnableWaitAnim = false;
			this.dgvProject.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this.dgvProject.Location = new System.Drawing.Point(0, 33);
			this.dgvProject.Margin = new System.Windows.Forms.Padding(4);
			this.dgvProject.MultiSelect = false;
			this.dgvProject.Name = "dgvProject";
			this.dgvProject.RowHeadersVisible = true;
			this.dgvProject.SaveConfig = true;
			this.dgvProject.ShowColumnContextMenu = true;
			this.dgvProject.ShowToolBar = false;
			this.dgvProject.Size = new System.Drawing.Size(919, 528);
			this.dgvProject.SortString = null;
			this.dgvProject.SupportFiltering = false;
			this.dgvProject.TabIndex = 4;
			this.dgvProject.VirtualMode = false;
			this.bsProject.AllowNew = true;
			this.bsProject.DataSource = typeof(NormeLin.Base.Project.Project_Table);
			this.btnLevelDrawing.AttachedControl = this.dgvDrawing;
			this.btnLevelDrawing.BeginGroup = true;
			this.btnLevelDrawing.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnLevelDrawing.Image = global::Jalvavel.Forms.Plm.Properties.Resources.LISTS_TABS_Drawing;
			this.btnLevelDrawing.LevelText = "";
			this.btnLevelDrawing.Name = "btnLevelSubFamily";
			this.btnLevelDrawing.SelectedElement = "";
			this.btnLevelDrawing.SelectedElementColor = System.Drawing.Color.Blue;
			this.btnLevelDrawing.SelectedGUID = "";
			this.btnLevelDrawing.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
			this.btnLevelDrawing.Stretch = true;
			this.btnLevelDrawing.Tag = "J";
			this.dgvDrawing.AllowExpandButtons = false;
			this.dgvDrawing.AllowUserToAddRows = false;
			this.dgvDrawing.AllowUserToChangeEditGrid = true;
			this.dgvDrawing.AllowUserToDeleteRows = true;
			this.dgvDrawing.AllowUserToResizeColumns = true;
			this.dgvDrawing.AllowUserToResizeRows = false;
			this.dgvDrawing.AutoGenerateColumns = false;
			this.dgvDrawing.BackgroundColor = System.Drawing.Color.White;
			this.dgvDrawing.CanEditGrid = false;
			this.dgvDrawing.CanShowToolBar = true;
			this.dgvDrawing.ColumnHeaderVisible = true;
			this.dgvDrawing.DataMember = "";
			this.dgvDrawing.DataSource = this.bsDrawing;
			drawingCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			drawingCellStyle.BackColor = System.Drawing.SystemColors.Window;
			drawingCellStyle.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			drawingCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			drawingCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			drawingCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			drawingCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvDrawing.DefaultCellStyle = drawingCellStyle;
			this.dgvDrawing.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvDrawing.EditGrid = false;
			this.dgvDrawing.EnableButtonNewInBar = true;
			this.dgvDrawing.EnableButtonSupprInBar = true;
			this.dgvDrawing.EnableWaitAnim = false;
			this.dgvDrawing.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this.dgvDrawing.Location = new System.Drawing.Point(0, 33);
			this.dgvDrawing.Margin = new System.Windows.Forms.Padding(4);
			this.dgvDrawing.MultiSelect = false;
			this.dgvDrawing.Name = "dgvDrawing";
			this.dgvDrawing.RowHeadersVisible = true;
			this.dgvDrawing.SaveConfig = true;
			this.dgvDrawing.ShowColumnContextMenu = true;
			this.dgvDrawing.ShowToolBar = false;
			this.dgvDrawing.Size = new System.Drawing.Size(919, 528);
			this.dgvDrawing.SortString = null;
			this.dgvDrawing.SupportFiltering = false;
			this.dgvDrawing.TabIndex = 8;
			this.dgvDrawing.VirtualMode = false;
			this.bsDrawing.AllowNew = true;
			this.bsDrawing.DataSource = typeof(NormeLin.Plm.Drawing.Drawing_Table);
			this.btnLevelDown.BeginGroup = true;
			this.btnLevelDown.Image = ((System.Drawing.Image)(resources.GetObject("btnLevelDown.Image")));
			this.btnLevelDown.Name = "btnLevelDown";
			this.btnLevelDown.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left));
			this.btnLevelDown.Tag = "PAGINATION";
			this.btnLevelDown.Tooltip = "";
			this.btnLevelUp.Image = ((System.Drawing.Image)(resources.GetObject("btnLevelUp.Image")));
			this.btnLevelUp.Name = "btnLevelUp";
			this.btnLevelUp.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right));
			this.btnLevelUp.Tag = "PAGINATION";
			this.btnLevelUp.Tooltip = "";
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "";
			this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlMain.Controls.Add((System.Windows.Forms.Control)(this.dgvContract));
			this.pnlMain.Controls.Add((System.Windows.Forms.Control)(this.dgvDrawing));
			this.pnlMain.Controls.Add((System.Windows.Forms.Control)(this.dgvProject));
			this.pnlMain.Controls.Add((System.Windows.Forms.Control)(this.pnlFilter));
			this.pnlMain.Controls.Add((System.Windows.Forms.Control)(this.spTabStrip1));
			this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(919, 532);
			this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlMain.Style.GradientAngle = 90;
			this.pnlMain.TabIndex = 30;
			this.pnlFilter.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlFilter.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFilter.Location = new System.Drawing.Point(0, 33);
			this.pnlFilter.Name = "pnlFilter";
			this.pnlFilter.Size = new System.Drawing.Size(919, 499);
			this.pnlFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.pnlFilter.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.pnlFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlFilter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlFilter.Style.GradientAngle = 90;
			this.pnlFilter.TabIndex = 1;
			this.spTabStrip1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.spTabStrip1.AutoHideAnimationTime = 800;
			this.spTabStrip1.BarType = DevComponents.DotNetBar.eBarType.DockWindow;
			this.spTabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
			this.spTabStrip1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
			this.spTabStrip1.Font = new System.Drawing.Font("", 9F);
			this.spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
														   this.btnLevelContract,
														   this.btnLevelProject,
														   this.btnLevelDrawing,
														   this.btnLevelDown,
														   this.btnLevelUp});
			this.spTabStrip1.Location = new System.Drawing.Point(0, 0);
			this.spTabStrip1.Margin = new System.Windows.Forms.Padding(0);
			this.spTabStrip1.Name = "spTabStrip1";
			this.spTabStrip1.RoundCorners = false;
			this.spTabStrip1.SelectedTab = this.btnLevelContract;
			this.spTabStrip1.Size = new System.Drawing.Size(919, 33);
			this.spTabStrip1.Stretch = true;
			this.spTabStrip1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.spTabStrip1.TabIndex = 0;
			this.spTabStrip1.TabStop = false;
			this.spTabStrip1.Text = "spTabStrip1";
			this.cmbDrawing.AntiAlias = true;
			this.cmbDrawing.DockSide = DevComponents.DotNetBar.eDockSide.Top;
			this.cmbDrawing.Font = new System.Drawing.Font("", 9F);
			this.cmbDrawing.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
														   btnCmbContract});
			this.cmbDrawing.Location = new System.Drawing.Point(523, 5);
			this.cmbDrawing.Name = "cmbDrawing";
			this.cmbDrawing.Size = new System.Drawing.Size(81, 25);
			this.cmbDrawing.Stretch = true;
			this.cmbDrawing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cmbDrawing.TabIndex = 27;
			this.cmbDrawing.TabStop = false;
			this.buttonItem1.AutoExpandOnClick = true;
			this.buttonItem1.BeginGroup = true;
			this.buttonItem1.Name = "buttonItem5";
			this.buttonItem1.Text = "";
			this.buttonItem2.AutoExpandOnClick = true;
			this.buttonItem2.BeginGroup = true;
			this.buttonItem2.Name = "buttonItem6";
			this.buttonItem2.Text = "";
			this.buttonItem3.AutoExpandOnClick = true;
			this.buttonItem3.BeginGroup = true;
			this.buttonItem3.Name = "buttonItem7";
			this.buttonItem3.Text = "";
			this.cmbProject.AntiAlias = true;
			this.cmbProject.DockSide = DevComponents.DotNetBar.eDockSide.Top;
			this.cmbProject.Font = new System.Drawing.Font("", 9F);
			this.cmbProject.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
														   this.btnCmbProject});
			this.cmbProject.Location = new System.Drawing.Point(681, 6);
			this.cmbProject.Name = "cmbProject";
			this.cmbProject.Size = new System.Drawing.Size(81, 25);
			this.cmbProject.Stretch = true;
			this.cmbProject.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cmbProject.TabIndex = 27;
			this.cmbProject.TabStop = false;
			this.btnCmbProject.AutoExpandOnClick = true;
			this.btnCmbProject.BeginGroup = true;
			this.btnCmbProject.Name = "btnProject";
			this.btnCmbProject.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
														 this.btnCmbCreateDrawingInput});
			this.btnCmbProject.Text = "";
			this.btnCmbCreateDrawingInput.BeginGroup = true;
			this.btnCmbCreateDrawingInput.Name = "buttonItem2";
			this.btnCmbCreateDrawingInput.Text = "";
			this.btnCmbDrawing.Name = "btnCmbDrawing";
			this.ActiveKey2 = false;
			this.DoubleBuffered = true;
			this.LabelKey1 = "";
			this.Name = "FormWeightAnalysis";
			this.Size = new System.Drawing.Size(919, 603);
			this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
			this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
			this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
			this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
			this.Controls.SetChildIndex(this.dockSiteRight, 0);
			this.Controls.SetChildIndex(this.dockSiteLeft, 0);
			this.Controls.SetChildIndex(this.dockSiteBottom, 0);
			this.Controls.SetChildIndex(this.dockSiteTop, 0);
			this.Controls.SetChildIndex(this.tsButtonBar, 0);
			this.Controls.SetChildIndex(this.pnlRecherche, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvContract)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsContract)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvProject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsProject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvDrawing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsDrawing)).EndInit();
			this.pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbDrawing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbProject)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
