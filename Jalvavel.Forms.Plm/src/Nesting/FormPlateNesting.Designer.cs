using DevComponents.DotNetBar;
using Jalvavel.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting;

[DesignTimeVisible(false)]
public partial class FormPlateNesting : FormNesting
{
    private IContainer components;

    internal ButtonItem btnNester;

    internal ButtonItem btnPathFinder;

    internal ButtonItem btnDocViewer;

    internal ButtonItem btnPartDrafter;

    internal ButtonItem btnOpenIniFolder;

    internal ButtonItem btnOpenDprFolder;

    internal ButtonItem btnNestingDrafter;

    internal ButtonItem btnRegenerateDpr;

    internal ButtonItem btnImportOffcuts;

    internal ButtonItem btnManageOffcuts;

    internal ButtonItem btnStandardGaps;

    internal ButtonItem btnDocViewerPrintAll;

    internal ButtonItem btnPalletization;

    internal ButtonItem btnUpdateReport;

    internal ButtonItem btnPlateOffcutsManager;

    public FormPlateNesting()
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
		ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPlateNesting));
		btnNester = new ButtonItem();
		btnPathFinder = new ButtonItem();
		btnDocViewer = new ButtonItem();
		btnDocViewerPrintAll = new ButtonItem();
		btnPartDrafter = new ButtonItem();
		btnOpenIniFolder = new ButtonItem();
		btnOpenDprFolder = new ButtonItem();
		btnNestingDrafter = new ButtonItem();
		btnRegenerateDpr = new ButtonItem();
		btnImportOffcuts = new ButtonItem();
		btnManageOffcuts = new ButtonItem();
		btnStandardGaps = new ButtonItem();
		btnPalletization = new ButtonItem();
		btnUpdateReport = new ButtonItem();
		btnPlateOffcutsManager = new ButtonItem();
		((System.ComponentModel.ISupportInitialize)tsButtonBar).BeginInit();
		pnlRecherche.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
		SuspendLayout();
		cmBtnPart.SubItems.AddRange(new BaseItem[4] { btnPartDrafter, btnRegenerateDpr, btnOpenIniFolder, btnOpenDprFolder });
		pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
		pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Right;
		pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		pnlRecherche.Style.GradientAngle = 90;
		pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
		pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Right;
		pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		pnlPrincipal.Style.GradientAngle = 90;
		lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		tsBtnTools.SubItems.AddRange(new BaseItem[8]
		{
			btnNester,
			btnPathFinder,
			btnDocViewer,
			btnPalletization,
			btnImportOffcuts,
			btnManageOffcuts,
			btnPlateOffcutsManager,
			btnStandardGaps
		});
		lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		btnNester.AutoExpandOnClick = true;
		btnNester.BeginGroup = true;
		btnNester.CanCustomize = false;
		btnNester.Category = "Plm_CategErgonomie";
		btnNester.GlobalItem = false;
		btnNester.Icon = (Icon)resources.GetObject("btnNester.Icon");
		btnNester.Name = "btnNester";
		btnNester.Text = "Imbrication (F5)";
		btnPathFinder.CanCustomize = false;
		btnPathFinder.Category = "Plm_CategErgonomie";
		btnPathFinder.GlobalItem = false;
		btnPathFinder.Icon = (Icon)resources.GetObject("btnPathFinder.Icon");
		btnPathFinder.Name = "btnPathFinder";
		btnPathFinder.Text = "Chemin outil... (F8)";
		btnDocViewer.CanCustomize = false;
		btnDocViewer.Category = "Plm_CategErgonomie";
		btnDocViewer.GlobalItem = false;
		btnDocViewer.Icon = (Icon)resources.GetObject("btnDocViewer.Icon");
		btnDocViewer.Name = "btnDocViewer";
		btnDocViewer.SplitButton = true;
		btnDocViewer.SubItems.AddRange(new BaseItem[1] { btnDocViewerPrintAll });
		btnDocViewer.Text = "Visualiseur de documents... (F9)";
		btnDocViewerPrintAll.Name = "btnDocViewerPrintAll";
		btnDocViewerPrintAll.Text = "ImprimerTout";
		btnPartDrafter.BeginGroup = true;
		btnPartDrafter.Name = "btnPartDrafter";
		btnPartDrafter.Text = "Dessinateur";
		btnOpenIniFolder.BeginGroup = true;
		btnOpenIniFolder.Name = "btnOpenIniFolder";
		btnOpenIniFolder.Text = "Fichiers ini";
		btnOpenDprFolder.Name = "btnOpenDprFolder";
		btnOpenDprFolder.Text = "Fichiers sorties machine";
		btnNestingDrafter.BeginGroup = true;
		btnNestingDrafter.Name = "btnNestingDrafter";
		btnNestingDrafter.Text = "Dessinateur";
		btnRegenerateDpr.Name = "btnRegenerateDpr";
		btnRegenerateDpr.Text = "Regénérer des fichiers machine...";
		btnImportOffcuts.BeginGroup = true;
		btnImportOffcuts.CanCustomize = false;
		btnImportOffcuts.Category = "Plm_CategErgonomie";
		btnImportOffcuts.GlobalItem = false;
		btnImportOffcuts.Icon = (Icon)resources.GetObject("btnImportOffcuts.Icon");
		btnImportOffcuts.Name = "btnImportOffcuts";
		btnImportOffcuts.Text = "Importer des chutes en excel";
		btnManageOffcuts.CanCustomize = false;
		btnManageOffcuts.Category = "Plm_CategErgonomie";
		btnManageOffcuts.GlobalItem = false;
		btnManageOffcuts.Icon = (Icon)resources.GetObject("btnManageOffcuts.Icon");
		btnManageOffcuts.Name = "btnManageOffcuts";
		btnManageOffcuts.Text = "Gestionnaire des chutes original";
		btnStandardGaps.BeginGroup = true;
		btnStandardGaps.CanCustomize = false;
		btnStandardGaps.Category = "Plm_CategErgonomie";
		btnStandardGaps.GlobalItem = false;
		btnStandardGaps.Icon = (Icon)resources.GetObject("btnStandardGaps.Icon");
		btnStandardGaps.Name = "btnStandardGaps";
		btnStandardGaps.Text = "Ecarts standard";
		btnPalletization.CanCustomize = false;
		btnPalletization.Category = "Plm_CategErgonomie";
		btnPalletization.GlobalItem = false;
		btnPalletization.Icon = (Icon)resources.GetObject("btnPalletization.Icon");
		btnPalletization.Name = "btnPalletization";
		btnPalletization.Text = "Palettisation";
		btnPalletization.Visible = false;
		btnUpdateReport.Icon = (Icon)resources.GetObject("btnUpdateReport.Icon");
		btnUpdateReport.Name = "btnUpdateReport";
		btnUpdateReport.Text = "Mettre à jour le rapport d'imbrication";
		btnPlateOffcutsManager.CanCustomize = false;
		btnPlateOffcutsManager.Category = "Plm_CategErgonomie";
		btnPlateOffcutsManager.GlobalItem = false;
		btnPlateOffcutsManager.Icon = (Icon)resources.GetObject("btnPlateOffcutsManager.Icon");
		btnPlateOffcutsManager.Name = "btnPlateOffcutsManager";
		btnPlateOffcutsManager.Text = "&Gestionnaire des chutes";
		base.HelpId = 38;
		base.Icon = (Icon)resources.GetObject("$this.Icon");
		base.Name = "FormPlateNesting";
		base.Titre = "Gestionnaire des imbrications";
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
		((System.ComponentModel.ISupportInitialize)tsButtonBar).EndInit();
		pnlRecherche.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)errorProviderForm).EndInit();
		ResumeLayout(false);
	}
}
