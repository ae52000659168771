using ElnoRa.Data.Alridex;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Nesting
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormNesting : FormStandard
    {
        // Methods
        public FormNesting()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNesting));
            this.btnShowPreview = new DevComponents.DotNetBar.ButtonItem();
            this.btnExport = new DevComponents.DotNetBar.ButtonItem();
            this.btnWorkstation = new DevComponents.DotNetBar.ButtonItem();
            this.cmbPart = new DevComponents.DotNetBar.ContextMenuBar();
            this.cmBtnPart = new DevComponents.DotNetBar.ButtonItem();
            this.btnProperty = new DevComponents.DotNetBar.ButtonItem();
            this.btnCutToLength = new DevComponents.DotNetBar.ButtonItem();
            this.btnDelCutToLength = new DevComponents.DotNetBar.ButtonItem();
            this.btnBarInTwo = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddQuantityToNestDet = new DevComponents.DotNetBar.ButtonItem();
            this.lblRegroupementPiece = new DevComponents.DotNetBar.LabelItem();
            this.cbRegroupPart = new DevComponents.DotNetBar.ComboBoxItem();
            this.lblRegroupementPhase = new DevComponents.DotNetBar.LabelItem();
            this.cbRegroupPhase = new DevComponents.DotNetBar.ComboBoxItem();
            this.lblWorkstation = new DevComponents.DotNetBar.LabelItem();
            this.cbSelectWorkstation = new DevComponents.DotNetBar.ComboBoxItem();
            this.lblCmPriority = new DevComponents.DotNetBar.LabelItem();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.iiGroup = new ValvoNia.UI.SpIntegerInput();
            this.btnLock = new DevComponents.DotNetBar.ButtonItem();
            this.btnUnLock = new DevComponents.DotNetBar.ButtonItem();
            this.btnVentilationPart = new ElnoRa.Data.Alridex.VentilationButton();
            this.btnCut = new DevComponents.DotNetBar.ButtonItem();
            this.btnEdition = new DevComponents.DotNetBar.ButtonItem();
            this.ilDockImage = new System.Windows.Forms.ImageList(this.components);
            this.btnAuto = new DevComponents.DotNetBar.ButtonItem();
            this.btnImport = new DevComponents.DotNetBar.ButtonItem();
            this.cmbOptimizeCutting = new DevComponents.DotNetBar.ContextMenuBar();
            this.cmBtnOptimizeCutting = new DevComponents.DotNetBar.ButtonItem();
            this.btnUpdateRiblonMax = new DevComponents.DotNetBar.ButtonItem();
            this.btnOptimize = new DevComponents.DotNetBar.ButtonItem();
            this.btnEditBars = new DevComponents.DotNetBar.ButtonItem();
            this.btnFeedbackMonitorNestingItem = new DevComponents.DotNetBar.ButtonItem();
            this.lblSelectBarWorkstation = new DevComponents.DotNetBar.LabelItem();
            this.cbSelectBarWorkstation = new DevComponents.DotNetBar.ComboBoxItem();
            this.lblSelectBarMaterial = new DevComponents.DotNetBar.LabelItem();
            this.cbSelectBarMaterial = new DevComponents.DotNetBar.ComboBoxItem();
            this.btnGoToStock = new DevComponents.DotNetBar.ButtonItem();
            this.btnCheckNesting = new DevComponents.DotNetBar.ButtonItem();
            this.btnValidateNesting = new DevComponents.DotNetBar.ButtonItem();
            this.btnStartSimulation = new DevComponents.DotNetBar.ButtonItem();
            this.btnDDX = new DevComponents.DotNetBar.ButtonItem();
            this.btnToolPath = new DevComponents.DotNetBar.ButtonItem();
            this.lblTypology = new DevComponents.DotNetBar.LabelItem();
            this.cbSelectBarTypology = new DevComponents.DotNetBar.ComboBoxItem();
            this.btnLockNesting = new DevComponents.DotNetBar.ButtonItem();
            this.btnUnlockNesting = new DevComponents.DotNetBar.ButtonItem();
            this.btnFeedbackMonitorNesting = new DevComponents.DotNetBar.ButtonItem();
            this.btnNotTotallyNested = new DevComponents.DotNetBar.ButtonItem();
            this.btnSetUnit = new DevComponents.DotNetBar.ButtonItem();
            this.btnSetUnitDefault = new DevComponents.DotNetBar.ButtonItem();
            this.btnSetUnitMetric = new DevComponents.DotNetBar.ButtonItem();
            this.btnSetUnitImperial = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddCatalogPart = new DevComponents.DotNetBar.ButtonItem();
            this.btnPriority = new DevComponents.DotNetBar.ButtonItem();
            this.btnConfigureFilter = new DevComponents.DotNetBar.ButtonItem();
            this.btnApplyFilter = new DevComponents.DotNetBar.ButtonItem();
            this.SpDessin = new SP_Dessin(this.components);
            this.btnCorrespoStock = new DevComponents.DotNetBar.ButtonItem();
            this.btnExportDorrevik = new DevComponents.DotNetBar.ButtonItem();
            this.btnExportDDX = new DevComponents.DotNetBar.ButtonItem();
            this.btnStock = new DevComponents.DotNetBar.ButtonItem();
            this.btnStockOtherProjectsOfContract = new DevComponents.DotNetBar.ButtonItem();
            this.btnStockOtherProjects = new DevComponents.DotNetBar.ButtonItem();
            this.btnStockOtherNestings = new DevComponents.DotNetBar.ButtonItem();
            this.btnStockOtherCompanies = new DevComponents.DotNetBar.ButtonItem();
            this.btnImportDDX = new DevComponents.DotNetBar.ButtonItem();
            this.btnNestingTube = new DevComponents.DotNetBar.ButtonItem();
            this.btnPathFinderTube = new DevComponents.DotNetBar.ButtonItem();
            this.btnDocViewerTube = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddOtherQuantity = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOptimizeCutting)).BeginInit();
            this.SuspendLayout();
            // toolBarDockSiteTop
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1428, 0);
            // toolBarDockSiteBottom
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 654);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1428, 0);
            // tsButtonBar
            this.tsButtonBar.Size = new System.Drawing.Size(1428, 43);
            // ecCle0
            this.ecCle0.Champ = "Code";
            this.ecCle0.ChampCle = "Number";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "Employee";
            // btnShowPreview
            this.btnShowPreview.AutoCheckOnClick = true;
            this.btnShowPreview.CanCustomize = false;
            this.btnShowPreview.Category = "";
            this.btnShowPreview.GlobalItem = false;
            this.btnShowPreview.Icon = ((System.Drawing.Icon)(resources.GetObject("btnShowPreview.Icon")));
            this.btnShowPreview.Name = "btnShowPreview";
            this.btnShowPreview.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F9);
            this.btnShowPreview.Text = "Afficher l\'aperçu du dessin sélectionné";
            this.btnShowPreview.Tooltip = "Afficher l\'aperçu du dessin sélectionné";
            // btnExport
            this.btnExport.Icon = ((System.Drawing.Icon)(resources.GetObject("btnExport.Icon")));
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = "";
            // btnWorkstation
            this.btnWorkstation.BeginGroup = true;
            this.btnWorkstation.CanCustomize = false;
            this.btnWorkstation.Category = "";
            this.btnWorkstation.GlobalItem = false;
            this.btnWorkstation.Icon = ((System.Drawing.Icon)(resources.GetObject("btnWorkstation.Icon")));
            this.btnWorkstation.Name = "btnWorkstation";
            this.btnWorkstation.Text = "";
            // cmbPart
            this.cmbPart.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.cmbPart.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9F);
            this.cmbPart.IsMaximized = false;
            this.cmbPart.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmBtnPart});
            this.cmbPart.Location = new System.Drawing.Point(737, 3);
            this.cmbPart.Name = "cmbPart";
            this.cmbPart.Size = new System.Drawing.Size(126, 27);
            this.cmbPart.Stretch = true;
            this.cmbPart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbPart.TabIndex = 5;
            this.cmbPart.TabStop = false;
            // cmBtnPart
            this.cmBtnPart.AutoExpandOnClick = true;
            this.cmBtnPart.Name = "cmBtnPart";
            this.cmBtnPart.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnProperty,
            this.btnCutToLength,
            this.btnDelCutToLength,
            this.btnBarInTwo,
            this.btnAddQuantityToNestDet,
            this.btnAddOtherQuantity,
            this.lblRegroupementPiece,
            this.cbRegroupPart,
            this.lblRegroupementPhase,
            this.cbRegroupPhase,
            this.lblWorkstation,
            this.cbSelectWorkstation,
            this.lblCmPriority,
            this.controlContainerItem1,
            this.btnLock,
            this.btnUnLock,
            this.btnVentilationPart,
            this.btnCut});
            this.cmBtnPart.Text = "";
            // btnProperty
            this.btnProperty.Name = "btnProperty";
            this.btnProperty.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlP);
            this.btnProperty.Text = "";
            // btnCutToLength
            this.btnCutToLength.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCutToLength.Icon")));
            this.btnCutToLength.Name = "btnCutToLength";
            this.btnCutToLength.Text = "";
            // btnDelCutToLength
            this.btnDelCutToLength.Name = "btnDelCutToLength";
            this.btnDelCutToLength.Text = "";
            // btnBarInTwo
            this.btnBarInTwo.Name = "btnBarInTwo";
            this.btnBarInTwo.Text = "";
            // btnAddQuantityToNestDet
            this.btnAddQuantityToNestDet.Name = "btnAddQuantityToNestDet";
            this.btnAddQuantityToNestDet.Text = "";
            // cbRegroupPhase
            this.cbRegroupPhase.Name = "cbRegroupPhase";
            this.cbRegroupPhase.Text = "";
            // lblWorkstation
            this.lblWorkstation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.lblWorkstation.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.lblWorkstation.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.lblWorkstation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.lblWorkstation.Name = "lblWorkstation";
            this.lblWorkstation.PaddingBottom = 1;
            this.lblWorkstation.PaddingLeft = 10;
            this.lblWorkstation.PaddingTop = 1;
            this.lblWorkstation.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.lblWorkstation.Text = "";
            // cbSelectWorkstation
            this.cbSelectWorkstation.DropDownHeight = 106;
            this.cbSelectWorkstation.ItemHeight = 18;
            this.cbSelectWorkstation.Name = "cbSelectWorkstation";
            // lblCmPriority
            this.lblCmPriority.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.lblCmPriority.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.lblCmPriority.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.lblCmPriority.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.lblCmPriority.Name = "lblCmPriority";
            this.lblCmPriority.PaddingBottom = 1;
            this.lblCmPriority.PaddingLeft = 10;
            this.lblCmPriority.PaddingTop = 1;
            this.lblCmPriority.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.lblCmPriority.Text = "";
            // controlContainerItem1
            this.controlContainerItem1.AllowItemResize = true;
            this.controlContainerItem1.Control = this.iiGroup;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // iiGroup
            this.iiGroup.BackgroundStyle.Class = "";
            this.iiGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiGroup.ButtonClear.Visible = true;
            this.iiGroup.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiGroup.Location = new System.Drawing.Point(1084, 262);
            this.iiGroup.MaxValue = 9999999;
            this.iiGroup.MinValue = 1;
            this.iiGroup.Name = "iiGroup";
            this.iiGroup.ShowUpDown = true;
            this.iiGroup.Size = new System.Drawing.Size(80, 20);
            this.iiGroup.TabIndex = 0;
            this.iiGroup.Value = 1;
            // btnLock
            this.btnLock.BeginGroup = true;
            this.btnLock.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLock.Icon")));
            this.btnLock.Name = "btnLock";
            this.btnLock.Text = "";
            // btnUnLock
            this.btnUnLock.Icon = ((System.Drawing.Icon)(resources.GetObject("btnUnLock.Icon")));
            this.btnUnLock.Name = "btnUnLock";
            this.btnUnLock.Text = "";
            // btnVentilationPart
            this.btnVentilationPart.BeginGroup = true;
            this.btnVentilationPart.FromArchive = false;
            this.btnVentilationPart.HaveShippingLicence = false;
            this.btnVentilationPart.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnVentilationPart.Name = "btnVentilationPart";
            this.btnVentilationPart.ShowNesting = false;
            this.btnVentilationPart.ShowPhase = false;
            this.btnVentilationPart.ShowShipping = false;
            this.btnVentilationPart.SplitButton = true;
            this.btnVentilationPart.Text = "";
            // btnCut
            this.btnCut.Name = "btnCut";
            this.btnCut.Text = "";
            // lblRegroupementPiece
            this.lblRegroupementPiece.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.lblRegroupementPiece.BeginGroup = true;
            this.lblRegroupementPiece.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.lblRegroupementPiece.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.lblRegroupementPiece.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.lblRegroupementPiece.Name = "lblRegroupementPiece";
            this.lblRegroupementPiece.PaddingBottom = 1;
            this.lblRegroupementPiece.PaddingLeft = 10;
            this.lblRegroupementPiece.PaddingTop = 1;
            this.lblRegroupementPiece.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.lblRegroupementPiece.Text = "Optimisation par pièce";
            // cbRegroupPart
            this.cbRegroupPart.DropDownHeight = 106;
            this.cbRegroupPart.ItemHeight = 18;
            this.cbRegroupPart.Name = "cbRegroupPart";
            this.cbRegroupPart.Text = "";
            // lblRegroupementPhase
            this.lblRegroupementPhase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.lblRegroupementPhase.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.lblRegroupementPhase.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.lblRegroupementPhase.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.lblRegroupementPhase.Name = "lblRegroupementPhase";
            this.lblRegroupementPhase.PaddingBottom = 1;
            this.lblRegroupementPhase.PaddingLeft = 10;
            this.lblRegroupementPhase.PaddingTop = 1;
            this.lblRegroupementPhase.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.lblRegroupementPhase.Text = "Optimisation par projet";
            // cbRegroupPhase
            this.cbRegroupPhase.DropDownHeight = 106;
            this.cbRegroupPhase.ItemHeight = 18;
            // cmbOptimizeCutting
            this.cmbOptimizeCutting.AntiAlias = true;
            this.cmbOptimizeCutting.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.cmbOptimizeCutting.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9F);
            this.cmbOptimizeCutting.IsMaximized = false;
            this.cmbOptimizeCutting.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmBtnOptimizeCutting});
            this.cmbOptimizeCutting.Location = new System.Drawing.Point(644, 3);
            this.cmbOptimizeCutting.Name = "cmbOptimizeCutting";
            this.cmbOptimizeCutting.Size = new System.Drawing.Size(87, 27);
            this.cmbOptimizeCutting.Stretch = true;
            this.cmbOptimizeCutting.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbOptimizeCutting.TabIndex = 6;
            this.cmbOptimizeCutting.TabStop = false;
            this.cmbOptimizeCutting.Text = "";
            // cmBtnOptimizeCutting
            this.cmBtnOptimizeCutting.AutoExpandOnClick = true;
            this.cmBtnOptimizeCutting.Name = "cmBtnOptimizeCutting";
            this.cmBtnOptimizeCutting.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnUpdateRiblonMax,
            this.btnOptimize,
            this.btnEditBars,
            this.btnFeedbackMonitorNestingItem,
            this.lblSelectBarWorkstation,
            this.cbSelectBarWorkstation,
            this.lblSelectBarMaterial,
            this.cbSelectBarMaterial,
            this.btnGoToStock,
            this.btnCheckNesting,
            this.btnValidateNesting,
            this.btnStartSimulation,
            this.btnDDX,
            this.btnToolPath,
            this.lblTypology,
            this.cbSelectBarTypology,
            this.btnLockNesting,
            this.btnUnlockNesting});
            this.cmBtnOptimizeCutting.Text = "";
            // btnUpdateRiblonMax
            this.btnUpdateRiblonMax.Name = "btnUpdateRiblonMax";
            this.btnUpdateRiblonMax.Text = "";
            // btnOptimize
            this.btnOptimize.Name = "btnOptimize";
            this.btnOptimize.Text = "";
            // btnEditBars
            this.btnEditBars.Name = "btnEditBars";
            this.btnEditBars.Text = "";
            // btnFeedbackMonitorNestingItem
            this.btnFeedbackMonitorNestingItem.BeginGroup = true;
            this.btnFeedbackMonitorNestingItem.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFeedbackMonitorNestingItem.Icon")));
            this.btnFeedbackMonitorNestingItem.Name = "btnFeedbackMonitorNestingItem";
            this.btnFeedbackMonitorNestingItem.Text = "Afficher le suivi de production";
            // lblSelectBarWorkstation
            this.lblSelectBarWorkstation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.lblSelectBarWorkstation.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.lblSelectBarWorkstation.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.lblSelectBarWorkstation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.lblSelectBarWorkstation.Name = "lblSelectBarWorkstation";
            this.lblSelectBarWorkstation.PaddingBottom = 1;
            this.lblSelectBarWorkstation.PaddingLeft = 10;
            this.lblSelectBarWorkstation.PaddingTop = 1;
            this.lblSelectBarWorkstation.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.lblSelectBarWorkstation.Text = "";
            // cbSelectBarWorkstation
            this.cbSelectBarWorkstation.DropDownHeight = 106;
            this.cbSelectBarWorkstation.Name = "cbSelectBarWorkstation";
            // lblSelectBarMaterial
            this.lblSelectBarMaterial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.lblSelectBarMaterial.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.lblSelectBarMaterial.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.lblSelectBarMaterial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.lblSelectBarMaterial.Name = "lblSelectBarMaterial";
            this.lblSelectBarMaterial.PaddingBottom = 1;
            this.lblSelectBarMaterial.PaddingLeft = 10;
            this.lblSelectBarMaterial.PaddingTop = 1;
            this.lblSelectBarMaterial.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.lblSelectBarMaterial.Text = "";
            // cbSelectBarMaterial
            this.cbSelectBarMaterial.DropDownHeight = 106;
            this.cbSelectBarMaterial.Name = "cbSelectBarMaterial";
            // btnGoToStock
            this.btnGoToStock.BeginGroup = true;
            this.btnGoToStock.Name = "btnGoToStock";
            this.btnGoToStock.Text = "";
            // btnCheckNesting
            this.btnCheckNesting.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCheckNesting.Icon")));
            this.btnCheckNesting.Name = "btnCheckNesting";
            this.btnCheckNesting.Text = "Véri&fier la validité des pièces";
            // pnlRecherche
            this.pnlRecherche.Controls.Add(this.cmbPart);
            this.pnlRecherche.Controls.Add(this.cmbOptimizeCutting);
            this.pnlRecherche.Size = new System.Drawing.Size(1428, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            this.pnlRecherche.Controls.SetChildIndex(this.cmbOptimizeCutting, 0);
            this.pnlRecherche.Controls.SetChildIndex(this.cmbPart, 0);
            this.pnlRecherche.Controls.SetChildIndex(this.ecCle0, 0);
            this.pnlRecherche.Controls.SetChildIndex(this.lblCle0, 0);
            this.pnlRecherche.Controls.SetChildIndex(this.ecCle1, 0);
            this.pnlRecherche.Controls.SetChildIndex(this.lblCle1, 0);
            // pnlPrincipal
            this.pnlPrincipal.Size = new System.Drawing.Size(1428, 581);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // toolBarDockSiteLeft
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 654);
            // toolBarDockSiteRight
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1428, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 654);
            // dockSiteLeft
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 654);
            this.dockSiteLeft.TabIndex = 17;
            // dockSiteRight
            this.dockSiteRight.Location = new System.Drawing.Point(1428, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 654);
            // dockSiteBottom
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 654);
            this.dockSiteBottom.Size = new System.Drawing.Size(1428, 0);
            // dockSiteTop
            this.dockSiteTop.Size = new System.Drawing.Size(1428, 0);
            // barManager
            this.barManager.Images = this.ilDockImage;
            // lblCle0
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // lblCle1
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Visible = false;
            // ecCle1
            this.ecCle1.Visible = false;
            // tsBtnTools
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnShowPreview,
            this.btnWorkstation,
            this.btnEdition,
            this.btnAuto,
            this.btnImport,
            this.btnStock,
            this.btnExportDorrevik,
            this.btnExport,
            this.btnExportDDX,
            this.btnImportDDX,
            this.btnFeedbackMonitorNesting,
            this.btnNotTotallyNested,
            this.btnAddCatalogPart,
            this.btnPriority,
            this.btnConfigureFilter,
            this.btnApplyFilter,
            this.btnCorrespoStock,
            this.btnSetUnit,
            this.btnNestingTube,
            this.btnPathFinderTube,
            this.btnDocViewerTube});
            // ilDockImage
            this.ilDockImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilDockImage.ImageStream")));
            this.ilDockImage.TransparentColor = System.Drawing.Color.Transparent;
            this.ilDockImage.Images.SetKeyName(0, "Bouton_Export_a_mettre_a_jour.png");
            this.ilDockImage.Images.SetKeyName(1, "Bouton_Export_a_mettre_a_jour.png");
            this.ilDockImage.Images.SetKeyName(2, "bouton_modifier.png");
            this.ilDockImage.Images.SetKeyName(3, "Bouton_poubelle.png");
            // btnEdition
            this.btnEdition.BeginGroup = true;
            this.btnEdition.CanCustomize = false;
            this.btnEdition.GlobalItem = false;
            this.btnEdition.Icon = ((System.Drawing.Icon)(resources.GetObject("btnEdition.Icon")));
            this.btnEdition.Name = "btnEdition";
            this.btnEdition.Text = "";
            // btnAuto
            this.btnAuto.CanCustomize = false;
            this.btnAuto.GlobalItem = false;
            this.btnAuto.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAuto.Icon")));
            this.btnAuto.Name = "btnAuto";
            this.btnAuto.Text = "";
            // btnImport
            this.btnImport.AutoExpandOnClick = true;
            this.btnImport.CanCustomize = false;
            this.btnImport.GlobalItem = false;
            this.btnImport.Icon = ((System.Drawing.Icon)(resources.GetObject("btnImport.Icon")));
            this.btnImport.Name = "btnImport";
            this.btnImport.Text = "";
            // btnExportDorrevik
            this.btnExportDorrevik.Icon = ((System.Drawing.Icon)(resources.GetObject("btnExportDorrevik.Icon")));
            this.btnExportDorrevik.Name = "btnExportDorrevik";
            this.btnExportDorrevik.Text = "";
            // btnExportDDX
            this.btnExportDDX.Icon = ((System.Drawing.Icon)(resources.GetObject("btnExportDDX.Icon")));
            this.btnExportDDX.Name = "btnExportDDX";
            this.btnExportDDX.Text = "";
            // btnStock
            this.btnStock.AutoExpandOnClick = true;
            this.btnStock.CanCustomize = false;
            this.btnStock.GlobalItem = false;
            this.btnStock.Icon = ((System.Drawing.Icon)(resources.GetObject("btnStock.Icon")));
            this.btnStock.Name = "btnStock";
            this.btnStock.SplitButton = true;
            this.btnStock.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnStockOtherProjectsOfContract,
            this.btnStockOtherProjects,
            this.btnStockOtherNestings,
            this.btnStockOtherCompanies});
            this.btnStock.Text = "";
            // btnStockOtherProjectsOfContract
            this.btnStockOtherProjectsOfContract.AutoCheckOnClick = true;
            this.btnStockOtherProjectsOfContract.Name = "btnStockOtherProjectsOfContract";
            this.btnStockOtherProjectsOfContract.Text = "";
            this.btnStockOtherProjectsOfContract.Visible = false;
            // btnStockOtherProjects
            this.btnStockOtherProjects.AutoCheckOnClick = true;
            this.btnStockOtherProjects.Name = "btnStockOtherProjects";
            this.btnStockOtherProjects.Text = "";
            // btnStockOtherNestings
            this.btnStockOtherNestings.AutoCheckOnClick = true;
            this.btnStockOtherNestings.Name = "btnStockOtherNestings";
            this.btnStockOtherNestings.Text = "";
            // btnStockOtherCompanies
            this.btnStockOtherCompanies.AutoCheckOnClick = true;
            this.btnStockOtherCompanies.Name = "btnStockOtherCompanies";
            this.btnStockOtherCompanies.Text = "";
            // btnImportDDX
            this.btnImportDDX.AutoExpandOnClick = true;
            this.btnImportDDX.CanCustomize = false;
            this.btnImportDDX.GlobalItem = false;
            this.btnImportDDX.Icon = ((System.Drawing.Icon)(resources.GetObject("btnImportDDX.Icon")));
            this.btnImportDDX.Name = "btnImportDDX";
            this.btnImportDDX.Text = "";
            // btnNestingTube
            this.btnNestingTube.BeginGroup = true;
            this.btnNestingTube.Category = "";
            this.btnNestingTube.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNestingTube.Icon")));
            this.btnNestingTube.Name = "btnNestingTube";
            this.btnNestingTube.Text = "Nesting tubes";
            // btnPathFinderTube
            this.btnPathFinderTube.Category = "";
            this.btnPathFinderTube.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPathFinderTube.Icon")));
            this.btnPathFinderTube.Name = "btnPathFinderTube";
            this.btnPathFinderTube.Text = "";
            // btnDDX
            this.btnDDX.Name = "btnDDX";
            this.btnDDX.Text = "Sauvegarder en format DDX";
            // btnToolPath
            this.btnToolPath.Image = ((System.Drawing.Image)(resources.GetObject("btnToolPath.Image")));
            this.btnToolPath.Name = "btnToolPath";
            this.btnToolPath.Text = "Ajouter un Path";
            // btnStartSimulation
            this.btnStartSimulation.Icon = ((System.Drawing.Icon)(resources.GetObject("btnStartSimulation.Icon")));
            this.btnStartSimulation.Name = "btnStartSimulation";
            this.btnStartSimulation.Text = "Simuler la découpe des barres";
            // btnValidateNesting
            this.btnValidateNesting.Icon = ((System.Drawing.Icon)(resources.GetObject("btnValidateNesting.Icon")));
            this.btnValidateNesting.Name = "btnValidateNesting";
            this.btnValidateNesting.Text = "Valider le nesting";
            // lblTypology
            this.lblTypology.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.lblTypology.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.lblTypology.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.lblTypology.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.lblTypology.Name = "lblTypology";
            this.lblTypology.PaddingBottom = 1;
            this.lblTypology.PaddingLeft = 10;
            this.lblTypology.PaddingTop = 1;
            this.lblTypology.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.lblTypology.Text = "";
            // cbSelectBarTypology
            this.cbSelectBarTypology.DropDownHeight = 106;
            this.cbSelectBarTypology.Name = "cbSelectBarTypology";
            // btnLockNesting
            this.btnLockNesting.BeginGroup = true;
            this.btnLockNesting.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLockNesting.Icon")));
            this.btnLockNesting.Name = "btnLockNesting";
            this.btnLockNesting.Text = "Verrouiller";
            // btnUnlockNesting
            this.btnUnlockNesting.Icon = ((System.Drawing.Icon)(resources.GetObject("btnUnlockNesting.Icon")));
            this.btnUnlockNesting.Name = "btnUnlockNesting";
            this.btnUnlockNesting.Text = "Déverouiller";
            // btnFeedbackMonitorNesting
            this.btnFeedbackMonitorNesting.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFeedbackMonitorNesting.Icon")));
            this.btnFeedbackMonitorNesting.Name = "btnFeedbackMonitorNesting";
            this.btnFeedbackMonitorNesting.Text = "Afficher le suivi de production";
            // btnNotTotallyNested
            this.btnNotTotallyNested.AutoCheckOnClick = true;
            this.btnNotTotallyNested.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNotTotallyNested.Icon")));
            this.btnNotTotallyNested.Name = "btnNotTotallyNested";
            this.btnNotTotallyNested.Text = "";
            // btnSetUnit
            this.btnSetUnit.AutoExpandOnClick = true;
            this.btnSetUnit.BeginGroup = true;
            this.btnSetUnit.Category = "";
            this.btnSetUnit.GlobalItem = false;
            this.btnSetUnit.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSetUnit.Icon")));
            this.btnSetUnit.Name = "btnSetUnit";
            this.btnSetUnit.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSetUnitDefault,
            this.btnSetUnitMetric,
            this.btnSetUnitImperial});
            this.btnSetUnit.Text = "";
            // btnSetUnitDefault
            this.btnSetUnitDefault.AutoCheckOnClick = true;
            this.btnSetUnitDefault.Checked = true;
            this.btnSetUnitDefault.Name = "btnSetUnitDefault";
            this.btnSetUnitDefault.Text = "";
            // btnSetUnitMetric
            this.btnSetUnitMetric.AutoCheckOnClick = true;
            this.btnSetUnitMetric.Name = "btnSetUnitMetric";
            this.btnSetUnitMetric.Text = "";
            // btnSetUnitImperial
            this.btnSetUnitImperial.AutoCheckOnClick = true;
            this.btnSetUnitImperial.Name = "btnSetUnitImperial";
            this.btnSetUnitImperial.Text = "Impérial";
            // btnAddCatalogPart
            this.btnAddCatalogPart.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAddCatalogPart.Icon")));
            this.btnAddCatalogPart.Name = "btnAddCatalogPart";
            this.btnAddCatalogPart.Text = "Tubes cataloguesss";
            // btnPriority
            this.btnPriority.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPriority.Icon")));
            this.btnPriority.Name = "btnPriority";
            this.btnPriority.Text = "Gestion des priorités";
            this.btnPriority.Tooltip = "Gestion des priorités";
            // btnConfigureFilter
            this.btnConfigureFilter.Icon = ((System.Drawing.Icon)(resources.GetObject("btnConfigureFilter.Icon")));
            this.btnConfigureFilter.Name = "btnConfigureFilter";
            this.btnConfigureFilter.Text = "Configurer les filtres automatiques";
            // btnApplyFilter
            this.btnApplyFilter.AutoCheckOnClick = true;
            this.btnApplyFilter.Icon = ((System.Drawing.Icon)(resources.GetObject("btnApplyFilter.Icon")));
            this.btnApplyFilter.Name = "btnApplyFilter";
            this.btnApplyFilter.Text = "Filtrer les chutes";
            // SpDessin
            this.SpDessin.PartViewRow = null;
            this.SpDessin.SelectedAssembly = null;
            this.SpDessin.SelectedDrawing = null;
            this.SpDessin.SelectedPart = null;
            this.SpDessin.SelectedProject = null;
            this.SpDessin.StringCamBefore = null;
            // btnCorrespoStock
            this.btnCorrespoStock.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCorrespoStock.Icon")));
            this.btnCorrespoStock.Name = "btnCorrespoStock";
            this.btnCorrespoStock.Text = "Correspondances profil DORREVIK";
            // btnDocViewerTube
            this.btnDocViewerTube.Category = "";
            this.btnDocViewerTube.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDocViewerTube.Icon")));
            this.btnDocViewerTube.Name = "btnDocViewerTube";
            this.btnDocViewerTube.Text = "";
            // btnAddOtherQuantity
            this.btnAddOtherQuantity.Name = "btnAddOtherQuantity";
            this.btnAddOtherQuantity.Text = "";
            // FormNesting
            this.ActiveKey2 = false;
            this.Name = "FormNesting";
            this.Size = new System.Drawing.Size(1428, 654);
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
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOptimizeCutting)).EndInit();
            this.ResumeLayout(false);

        }

        // Fields
        private System.ComponentModel.IContainer components;
        internal ElnoRa.Data.Alridex.SP_Dessin SpDessin;
        internal DevComponents.DotNetBar.ComboBoxItem cbSelectWorkstation;
        internal DevComponents.DotNetBar.ComboBoxItem cbRegroupPart;
        internal DevComponents.DotNetBar.ComboBoxItem cbRegroupPhase;
        internal DevComponents.DotNetBar.ContextMenuBar cmbPart;
        internal DevComponents.DotNetBar.LabelItem lblRegroupementPiece;
        internal DevComponents.DotNetBar.LabelItem lblRegroupementPhase;
        internal DevComponents.DotNetBar.LabelItem lblWorkstation;
        internal DevComponents.DotNetBar.LabelItem lblCmPriority;
        internal DevComponents.DotNetBar.ButtonItem btnShowPreview;
        internal DevComponents.DotNetBar.ButtonItem btnWorkstation;
        internal DevComponents.DotNetBar.ButtonItem btnLock;
        internal DevComponents.DotNetBar.ButtonItem btnUnLock;
        internal DevComponents.DotNetBar.ButtonItem btnEdition;
        internal System.Windows.Forms.ImageList ilDockImage;
        internal DevComponents.DotNetBar.ButtonItem btnProperty;
        internal DevComponents.DotNetBar.ButtonItem btnCutToLength;
        internal DevComponents.DotNetBar.ButtonItem btnAuto;
        internal DevComponents.DotNetBar.ButtonItem btnImport;
        internal DevComponents.DotNetBar.ContextMenuBar cmbOptimizeCutting;
        internal DevComponents.DotNetBar.ButtonItem cmBtnOptimizeCutting;
        internal DevComponents.DotNetBar.ButtonItem btnUpdateRiblonMax;
        internal DevComponents.DotNetBar.ButtonItem btnFeedbackMonitorNestingItem;
        internal DevComponents.DotNetBar.LabelItem lblSelectBarWorkstation;
        internal DevComponents.DotNetBar.ComboBoxItem cbSelectBarWorkstation;
        internal DevComponents.DotNetBar.ButtonItem btnOptimize;
        internal DevComponents.DotNetBar.ButtonItem btnExport;
        protected internal DevComponents.DotNetBar.ButtonItem cmBtnPart;
        internal DevComponents.DotNetBar.ButtonItem btnFeedbackMonitorNesting;
        internal DevComponents.DotNetBar.ButtonItem btnNotTotallyNested;
        internal DevComponents.DotNetBar.ButtonItem btnAddQuantityToNestDet;
        internal DevComponents.DotNetBar.ButtonItem btnAddCatalogPart;
        internal DevComponents.DotNetBar.ButtonItem btnPriority;
        internal DevComponents.DotNetBar.ButtonItem btnGoToStock;
        internal DevComponents.DotNetBar.ButtonItem btnConfigureFilter;
        internal DevComponents.DotNetBar.ButtonItem btnApplyFilter;
        internal DevComponents.DotNetBar.ButtonItem btnCheckNesting;
        internal DevComponents.DotNetBar.ButtonItem btnValidateNesting;         
        internal DevComponents.DotNetBar.ButtonItem btnCorrespoStock;
        internal DevComponents.DotNetBar.LabelItem lblTypology;
        internal DevComponents.DotNetBar.ComboBoxItem cbSelectBarTypology;
        internal DevComponents.DotNetBar.ButtonItem btnDelCutToLength;
        internal DevComponents.DotNetBar.ButtonItem btnEditBars;
        internal DevComponents.DotNetBar.ButtonItem btnBarInTwo;
        internal DevComponents.DotNetBar.ButtonItem btnStartSimulation;
        internal DevComponents.DotNetBar.ButtonItem btnToolPath;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        internal ValvoNia.UI.SpIntegerInput iiGroup;
        internal DevComponents.DotNetBar.ButtonItem btnSetUnit;
        internal DevComponents.DotNetBar.ButtonItem btnSetUnitMetric;
        internal DevComponents.DotNetBar.ButtonItem btnSetUnitImperial;
        internal DevComponents.DotNetBar.ButtonItem btnSetUnitDefault;
        internal ElnoRa.Data.Alridex.VentilationButton btnVentilationPart;
        internal DevComponents.DotNetBar.ButtonItem btnExportDorrevik;
        internal DevComponents.DotNetBar.ButtonItem btnCut;
        internal DevComponents.DotNetBar.ButtonItem btnExportDDX;
        internal DevComponents.DotNetBar.ButtonItem btnStock;
        internal DevComponents.DotNetBar.ButtonItem btnStockOtherProjectsOfContract;
        internal DevComponents.DotNetBar.ButtonItem btnStockOtherProjects;
        internal DevComponents.DotNetBar.ButtonItem btnStockOtherNestings;
        internal DevComponents.DotNetBar.ButtonItem btnStockOtherCompanies;
        internal DevComponents.DotNetBar.ButtonItem btnImportDDX;
        internal DevComponents.DotNetBar.ButtonItem btnLockNesting;
        internal DevComponents.DotNetBar.ButtonItem btnUnlockNesting;
        internal DevComponents.DotNetBar.ButtonItem btnNestingTube;
        internal DevComponents.DotNetBar.LabelItem lblSelectBarMaterial;
        internal DevComponents.DotNetBar.ComboBoxItem cbSelectBarMaterial;
        internal DevComponents.DotNetBar.ButtonItem btnPathFinderTube;
        internal DevComponents.DotNetBar.ButtonItem btnDDX;
        internal DevComponents.DotNetBar.ButtonItem btnDocViewerTube;
        internal DevComponents.DotNetBar.ButtonItem btnAddOtherQuantity;
    }
}
