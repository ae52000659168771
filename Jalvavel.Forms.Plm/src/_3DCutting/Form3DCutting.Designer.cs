using ElnoRa;
using ElnoRa.Graphics;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Cad;
using ValvoNia.Services.Cad;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm._3DCutting;

[global::System.ComponentModel.DesignTimeVisible(false)]
public class Form3DCutting : FormStandard
{
	private System.ComponentModel.IContainer components;

	public Form3DCutting() {
		InitializeComponent();
	}
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing) {
		if (disposing) {
			if (components is not null) {
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	#region Instanciation des controles dans le composant contenu du formulaire (Mettre ici les)

	#region Instanciation des variables de type BackgroundWorker
	internal SpBackgroundWorker bgwLoad;
	#endregion
	#region Instanciation des variables de type SP_DataGridView
	internal SP_DataGridView dgv3DCuttingParts;
	#endregion
	#region Instanciation des variables de type ButtonItem
	internal ButtonItem btnShowPreview;
	internal ButtonItem btnDrafter;
	internal ButtonItem btnGenerer;
	internal ButtonItem btnReinitialize;
	#endregion
	#endregion

	[System.Diagnostics.DebuggerNonUserCode()]
	private void InitializeComponent() {
		components = new System.ComponentModel.Container();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(Form3DCutting));
		bgwLoad = new SpBackgroundWorker(components);
		dgv3DCuttingParts = new SP_DataGridView();
		btnShowPreview = new ButtonItem();
		btnDrafter = new ButtonItem();
		btnGenerer = new ButtonItem();
		btnReinitialize = new ButtonItem();
		((System.ComponentModel.ISupportInitialize)tsButtonBar).BeginInit();
		pnlRecherche.SuspendLayout();
		pnlPrincipal.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
		((System.ComponentModel.ISupportInitialize)dgv3DCuttingParts).BeginInit();
		SuspendLayout();
		tsButtonBar.Size = new System.Drawing.Size(1000, 43);
		// 
		// pnlRecherche
		// 
		pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
		pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
		pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		pnlRecherche.Style.GradientAngle = 90;
		// 
		// pnlPrincipal
		// 
		pnlPrincipal.Controls.Add(dgv3DCuttingParts);
		pnlPrincipal.Location = new System.Drawing.Point(0, 43);
		pnlPrincipal.Padding = new System.Windows.Forms.Padding(4);
		pnlPrincipal.Size = new System.Drawing.Size(1000, 557);
		pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
		pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
		pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		pnlPrincipal.Style.GradientAngle = 90;
		lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		tsBtnTools.SubItems.AddRange(new BaseItem[] {btnShowPreview, btnGenerer, btnReinitialize, btnDrafter});
		lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblCle1.Visible = false;
		// 
		// dockSiteTop
		// 
		dockSiteTop.Size = new System.Drawing.Size(1000, 0);
		// 
		// dockSiteBottom
		// 
		dockSiteBottom.Location = new System.Drawing.Point(0, 600);
		dockSiteBottom.Size = new System.Drawing.Size(1000, 0);
		// 
		// dockSiteLeft
		// 
		dockSiteLeft.Size = new System.Drawing.Size(0, 600);
		// 
		// dockSiteRight
		// 
		dockSiteRight.Location = new System.Drawing.Point(1000, 0);
		dockSiteRight.Size = new System.Drawing.Size(0, 600);
		toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 600);
		toolBarDockSiteRight.Location = new System.Drawing.Point(1000, 0);
		toolBarDockSiteRight.Size = new System.Drawing.Size(0, 600);
		toolBarDockSiteTop.Size = new System.Drawing.Size(1000, 0);
		toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 600);
		toolBarDockSiteBottom.Size = new System.Drawing.Size(1000, 0);
		//
		// ecCle0
		//
		ecCle0.Champ = "";
		ecCle0.ChampCle = "";
		ecCle0.Table = "";
		//
		// bgwLoad
		//
		bgwLoad.WorkerSupportsCancellation = false;
		//
		// dgv3DCuttingParts
		// 
		dgv3DCuttingParts.AllowExpandButtons = false;
		dgv3DCuttingParts.AllowUserToAddRows = false;
		dgv3DCuttingParts.AllowUserToChangeEditGrid = false;
		dgv3DCuttingParts.AllowUserToDeleteRows = false;
		dgv3DCuttingParts.AllowUserToResizeColumns = true;
		dgv3DCuttingParts.AllowUserToResizeRows = true;
		dgv3DCuttingParts.AutoGenerateColumns = false;
		dgv3DCuttingParts.BackgroundColor = System.Drawing.Color.White;
		dgv3DCuttingParts.CanEditGrid = false;
		dgv3DCuttingParts.CanShowToolBar = true;
		dgv3DCuttingParts.ColumnHeaderVisible = true;
		dgv3DCuttingParts.DataMember = "";
		dgv3DCuttingParts.DataSource = null;
		dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
		dataGridViewCellStyle1.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
		dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
		dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		dgv3DCuttingParts.DefaultCellStyle = dataGridViewCellStyle1;
		dgv3DCuttingParts.Dock = System.Windows.Forms.DockStyle.Fill;
		dgv3DCuttingParts.EditGrid = false;
		dgv3DCuttingParts.EnableButtonNewInBar = false;
		dgv3DCuttingParts.EnableButtonSupprInBar = false;
		dgv3DCuttingParts.EnableWaitAnim = false;
		dgv3DCuttingParts.GridColor = System.Drawing.Color.FromArgb(((int)((byte)200)), ((int)((byte)200)), ((int)((byte)200)));
		dgv3DCuttingParts.Location = new System.Drawing.Point(4, 4);
		dgv3DCuttingParts.ManualConfigMode = false;
		dgv3DCuttingParts.Margin = new System.Windows.Forms.Padding(4);
		dgv3DCuttingParts.MultiSelect = true;
		dgv3DCuttingParts.Name = "dgv3DCuttingParts";
		dgv3DCuttingParts.OverridedParent = null;
		dgv3DCuttingParts.RowHeadersVisible = true;
		dgv3DCuttingParts.SaveConfig = true;
		dgv3DCuttingParts.ShowColumnContextMenu = true;
		dgv3DCuttingParts.ShowToolBar = false;
		dgv3DCuttingParts.Size = new System.Drawing.Size(992, 549);
		dgv3DCuttingParts.SortString = null;
		dgv3DCuttingParts.StringAlphaNumeric = true;
		dgv3DCuttingParts.SupportFiltering = false;
		dgv3DCuttingParts.SupportMove = false;
		dgv3DCuttingParts.TabIndex = 3;
		dgv3DCuttingParts.TradContext = 0;
		dgv3DCuttingParts.VirtualMode = false;
		//
		// btnShowPreview
		// 
		btnShowPreview.AutoCheckOnClick = true;
		btnShowPreview.CanCustomize = false;
		btnShowPreview.Category = "Général";
		btnShowPreview.GlobalItem = false;
		btnShowPreview.Icon = (System.Drawing.Icon)resources.GetObject("btnShowPreview.Icon");
		btnShowPreview.Name = "btnShowPreview";
		btnShowPreview.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F9);
		btnShowPreview.Text = "Aperçu";
		btnShowPreview.Tooltip = "Aperçu";
		//
		// btnDrafter
		//
		btnDrafter.AutoExpandOnClick = true;
		btnDrafter.BeginGroup = true;
		btnDrafter.CanCustomize = false;
		btnDrafter.Category = "";
		btnDrafter.GlobalItem = false;
		btnDrafter.Icon = (System.Drawing.Icon)resources.GetObject("btnDrafter.Icon");
		btnDrafter.Name = "btnDrafter";
		btnDrafter.Shortcuts.Add(eShortcut.CtrlD);
		btnDrafter.Text = "Mettre au brouillon";
		//
		// btnGenerer
		//
		btnGenerer.Category= "Généralité";
		btnGenerer.Icon=((System.Drawing.Icon)(resources.GetObject("btnGenerer.Icon")));
		btnGenerer.Name="btnGenerer";
		btnGenerer.Text = "Générer";
		//
		// btnReinitialize
		//
		btnReinitialize.Icon = (System.Drawing.Icon)resources.GetObject("btnReinitialize.Icon");
		btnReinitialize.Name = "btnReinitialize";
		btnReinitialize.Shortcuts.Add(eShortcut.CtrlF5);
		btnReinitialize.Text = "Réinitialiser";
		//
		// Form3DCutting
		//
		ActiveKey2 = false;
		MinimumSize=new System.Drawing.Size(1000, 600);
		Name="Form3DCutting";
		PnlRechercheVisible=ValvoNia.Base.Enums.PnlRechercheStatus.Ouvert;
		Size=new System.Drawing.Size(1000, 600);
		Titre="Configuration 3D de coupe";
		Controls.SetChildIndex(toolBarDockSiteBottom, 0);
		Controls.SetChildIndex(toolBarDockSiteTop, 0);
		Controls.SetChildIndex(toolBarDockSiteRight, 0);
		Controls.SetChildIndex(toolBarDockSiteLeft, 0);
		Controls.SetChildIndex(dockSiteRight, 0);
		Controls.SetChildIndex(dockSiteLeft, 0);
		Controls.SetChildIndex(dockSiteBottom, 0);
		Controls.SetChildIndex(dockSiteTop, 0);
		Controls.SetChildIndex(tsButtonBar, 0);
		Controls.SetChildIndex(pnlRecherche, 0);
		Controls.SetChildIndex(pnlPrincipal, 0);
		((System.ComponentModel.ISupportInitialize)tsButtonBar).EndInit();
		pnlRecherche.ResumeLayout(false);
		pnlPrincipal.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)errorProviderForm).EndInit();
		((System.ComponentModel.ISupportInitialize)dgv3DCuttingParts).EndInit();
		ResumeLayout(false);
	}
}
