#pragma warning disable
using System;
using System.Drawing;

namespace Jalvavel.Forms.Plm.Stock
{
	public partial class FormStockInventories : Jalvavel.Forms.Data.FormStandardForApi
	{
		private System.ComponentModel.IContainer components;
		internal DevComponents.DotNetBar.TabItem tiFilter;
		internal DevComponents.DotNetBar.PanelEx pnlMain;
		internal ElnoRa.SP_DataGridView dgvInventories;
		internal System.Windows.Forms.BindingSource bsInventories;
		internal DevComponents.DotNetBar.ButtonItem btnRefresh;
		internal DevComponents.DotNetBar.ButtonItem btnImport;
		internal DevComponents.DotNetBar.ButtonItem btnExport;
		internal System.Windows.Forms.OpenFileDialog ofdInventoryFile;
		internal DevComponents.DotNetBar.ButtonItem btnProcess;

		[System.Diagnostics.DebuggerNonUserCode()]
		public FormStockInventories()
		{
			this.InitializeComponent();
		}

		//Form remplace la méthode Dispose pour nettoyer la liste des composants.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (this.components != null) {
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Composant disposé

		//REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
		//Elle peut être modifiée en utilisant le Concepteur Windows Form.  
		//Ne la modifiez pas en utilisant l'éditeur de code.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockInventories));
			tiFilter = new DevComponents.DotNetBar.TabItem(components);
			pnlMain = new DevComponents.DotNetBar.PanelEx();
			dgvInventories = new ElnoRa.SP_DataGridView();
			bsInventories = new System.Windows.Forms.BindingSource(components);
			btnRefresh = new DevComponents.DotNetBar.ButtonItem();
			btnImport = new DevComponents.DotNetBar.ButtonItem();
			btnExport = new DevComponents.DotNetBar.ButtonItem();
			ofdInventoryFile = new System.Windows.Forms.OpenFileDialog();
			btnProcess = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)tsButtonBar).BeginInit();
			pnlRecherche.SuspendLayout();
			pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
			pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dgvInventories).BeginInit();
			((System.ComponentModel.ISupportInitialize)bsInventories).BeginInit();
			SuspendLayout();
			// 
			// tsButtonBar
			// 
			this.tsButtonBar.Size = new System.Drawing.Size(1028, 43);
			// 
			// pnlRecherche
			// 
			this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
			this.pnlRecherche.Style.GradientAngle = 90;
			// 
			// pnlPrincipal
			// 
			pnlPrincipal.Controls.Add(pnlMain);
			pnlPrincipal.Location = new System.Drawing.Point(0, 43);
			pnlPrincipal.Size = new System.Drawing.Size(1028, 503);
			pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
			pnlPrincipal.Style.GradientAngle = 90;
			// 
			// lblCle0
			// 
			this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCle0.Text = "Stock";
			// 
			// lblCle1
			// 
			this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// dockSiteBottom
			// 
			this.dockSiteBottom.Location = new System.Drawing.Point(0, 546);
			this.dockSiteBottom.Size = new System.Drawing.Size(1028, 0);
			// 
			// dockSiteRight
			// 
			this.dockSiteRight.Location = new System.Drawing.Point(1028, 0);
			this.dockSiteRight.Size = new System.Drawing.Size(0, 546);
			// 
			// dockSiteLeft
			// 
			this.dockSiteLeft.Size = new System.Drawing.Size(0, 546);
			// 
			// toolBarDockSiteLeft
			// 
			this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 546);
			// 
			// toolBarDockSiteRight
			// 
			this.toolBarDockSiteRight.Location = new System.Drawing.Point(1028, 0);
			this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 546);
			// 
			// toolBarDockSiteTop
			// 
			this.toolBarDockSiteTop.Size = new System.Drawing.Size(1028, 0);
			// 
			// toolBarDockSiteBottom
			// 
			this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 546);
			this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1028, 0);
			// 
			// dockSiteTop
			// 
			this.dockSiteTop.Size = new System.Drawing.Size(1028, 0);
			// 
			// ecCle0
			// 
			this.ecCle0.ManageCompany = true;
			// 
			// tiFilter
			// 
			this.tiFilter.Name = "tiFilter";
			this.tiFilter.Text = "Inventaires";
			// 
			// tsBtnTools
			// 
			this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnRefresh,
			this.btnImport,
			this.btnExport,
			this.btnProcess});
			// 
			// pnlMain
			// 
			this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlMain.Controls.Add(this.dgvInventories);
			this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(89, 59);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(453, 367);
			this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
			this.pnlMain.Style.GradientAngle = 90;
			this.pnlMain.TabIndex = 26;
			// 
			// dgvInventories
			// 
			this.dgvInventories.AllowExpandButtons = false;
			this.dgvInventories.AllowUserToAddRows = false;
			this.dgvInventories.AllowUserToChangeEditGrid = true;
			this.dgvInventories.AllowUserToDeleteRows = false;
			this.dgvInventories.AllowUserToResizeColumns = true;
			this.dgvInventories.AllowUserToResizeRows = false;
			this.dgvInventories.AutoGenerateColumns = false;
			this.dgvInventories.BackgroundColor = System.Drawing.Color.White;
			this.dgvInventories.CanEditGrid = false;
			this.dgvInventories.CanShowToolBar = true;
			this.dgvInventories.ColumnHeaderVisible = true;
			this.dgvInventories.DataMember = "";
			this.dgvInventories.DataSource = this.bsInventories;
			DataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			DataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			DataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
			DataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
			DataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			DataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
			DataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvInventories.DefaultCellStyle = DataGridViewCellStyle1;
			this.dgvInventories.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvInventories.EditGrid = false;
			this.dgvInventories.EnableButtonNewInBar = true;
			this.dgvInventories.EnableButtonSupprInBar = true;
			this.dgvInventories.EnableWaitAnim = false;
			this.dgvInventories.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
			this.dgvInventories.Location = new System.Drawing.Point(0, 0);
			this.dgvInventories.ManualConfigMode = false;
			this.dgvInventories.Margin = new System.Windows.Forms.Padding(4);
			this.dgvInventories.MultiSelect = true;
			this.dgvInventories.Name = "dgvInventories";
			this.dgvInventories.OverridedParent = null;
			this.dgvInventories.RowHeadersVisible = true;
			this.dgvInventories.SaveConfig = true;
			this.dgvInventories.ShowColumnContextMenu = true;
			this.dgvInventories.ShowToolBar = true;
			this.dgvInventories.Size = new System.Drawing.Size(453, 367);
			this.dgvInventories.SortString = null;
			this.dgvInventories.StringAlphaNumeric = true;
			this.dgvInventories.SupportFiltering = false;
			this.dgvInventories.SupportMove = false;
			this.dgvInventories.TabIndex = 0;
			this.dgvInventories.TradContext = 0;
			this.dgvInventories.VirtualMode = false;
			// 
			// btnRefresh
			// 
			this.btnRefresh.BeginGroup = true;
			this.btnRefresh.Category = "Accueil";
			this.btnRefresh.GlobalItem = false;
			this.btnRefresh.Icon = (Icon)resources.GetObject("btnRefresh.Icon");
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
			this.btnRefresh.Text = "Rafraîchir";
			this.btnRefresh.Tooltip = "Rafraîchir";
			//
			// btnImport
			//
			this.btnImport.BeginGroup = true;
			this.btnImport.Icon = (Icon)resources.GetObject("btnImport.Icon");
			this.btnImport.Name = "btnImport";
			this.btnImport.Text = "Importer";
			this.btnImport.Tooltip = "Importer";
			//
			// btnExport
			//
			this.btnExport.BeginGroup = true;
			this.btnExport.Icon = (Icon)resources.GetObject("btnExport.Icon");
			this.btnExport.Name = "btnExport";
			this.btnExport.Text = "Exporter";
			this.btnExport.Tooltip = "Exporter";
			// 
			// ofdInventoryFile
			// 
			this.ofdInventoryFile.DefaultExt = "xlsx";
			this.ofdInventoryFile.Filter = "Fichier Excel|*.xlsx;*.xls";
			this.ofdInventoryFile.Title = "Sélectionner le fichier d'inventaire";
			//
			// btnProcess
			//
			this.btnProcess.BeginGroup = true;
			this.btnProcess.Icon = (Icon)resources.GetObject("btnProcess.Icon");
			this.btnProcess.Name = "btnProcess";
			this.btnProcess.Text = "Traiter inventaire";
			this.btnProcess.Tooltip = "Traiter inventaire";
			// 
			// FormStockInventories
			// 
			this.ActiveKey2 = false;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.LabelKey1 = "Stock";
			this.Name = "FormStockInventories";
			this.SearchPanelVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Masque;
			this.Size = new System.Drawing.Size(1028, 546);
			this.Title = "Inventaires stock";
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
			((System.ComponentModel.ISupportInitialize)tsButtonBar).EndInit();
			pnlRecherche.ResumeLayout(false);
			pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)errorProviderForm).EndInit();
			pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dgvInventories).EndInit();
			((System.ComponentModel.ISupportInitialize)bsInventories).EndInit();
			ResumeLayout(false);
		}
		#endregion
	}
}
