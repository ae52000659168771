using System.Collections.Generic;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Graphics;
using Jalvavel.Forms.Data;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Stock

{
    public class FormStockPurchaseRequest : FormStandardForApi
    {
        public FormStockPurchaseRequest()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockPurchaseRequest));
            this.components = new System.ComponentModel.Container();
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.gpGeneral = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbxPurchaseRequestNumber = new ElnoRa.SPTextBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.gpgleft = new DevComponents.DotNetBar.PanelEx();
            this.stbcContract = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblContract = new DevComponents.DotNetBar.LabelX();
            this.stbcProject = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProject = new DevComponents.DotNetBar.LabelX();
            this.tbxNesting = new ElnoRa.SPTextBox();
            this.lblNesting = new DevComponents.DotNetBar.LabelX();
          
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiInfo = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlInfo = new DevComponents.DotNetBar.PanelEx();
            this.commentControl1 = new ElnoRa.CommentControl();
            this.gpInfos = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.dbstXtendRef1 = new ElnoRa.Data.DBSearchTextBox();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.dbstXtendRef2 = new ElnoRa.Data.DBSearchTextBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.sPTextBox4 = new ElnoRa.SPTextBox();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.tbxSupplierReference = new ElnoRa.SPTextBox();
            this.tiStatus = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlStatus = new DevComponents.DotNetBar.PanelEx();
            this.dgvStatuses = new ElnoRa.SP_DataGridView();
            this.bsPurchaseRequestStatuses = new System.Windows.Forms.BindingSource(this.components);
            this.grpPurchaseRequestStatus =  new StockEntityStatusEditor();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnPurchaseRequestDetails = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.gpGeneral.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.gpInfos.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatuses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPurchaseRequestStatuses)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(860, 43);
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "MENU_FORMSTOCKPURCHASEREQUEST";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnPurchaseRequestDetails});
            // 
            // pnlRecherche
            // 
            // 
            // 
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            this.pnlRecherche.Size = new System.Drawing.Size(860, 30);

            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "PLM_Stock_PurchaseRequestColl";
            // 
            // ecCle1
            // 
            this.ecCle1.TitleTradKey = "PLM_Stock_PurchaseRequestColl";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlStatus);
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.pnlInfo);

            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            // 
            // 
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(860, 563);
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(860, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 636);
            this.dockSiteBottom.Size = new System.Drawing.Size(860, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 636);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(860, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 636);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 636);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(860, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 636);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(860, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 636);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(860, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.ManageCompany = true;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.gpGeneral);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(20, 47);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(820, 496);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 8;
            // 
            // gpGeneral
            // 
            this.gpGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpGeneral.BackColor = System.Drawing.Color.Transparent;
            this.gpGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpGeneral.Controls.Add(this.grpPurchaseRequestStatus);
            this.gpGeneral.Controls.Add(this.tbxPurchaseRequestNumber);
            this.gpGeneral.Controls.Add(this.labelX8);
            this.gpGeneral.Controls.Add(this.gpgleft);
            this.gpGeneral.Controls.Add(this.stbcContract);
            this.gpGeneral.Controls.Add(this.lblContract);
            this.gpGeneral.Controls.Add(this.stbcProject);
            this.gpGeneral.Controls.Add(this.lblProject);
            this.gpGeneral.Controls.Add(this.tbxNesting);
            this.gpGeneral.Controls.Add(this.lblNesting);
            this.gpGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpGeneral.Location = new System.Drawing.Point(15, 15);
            this.gpGeneral.Name = "gpGeneral";
            this.gpGeneral.Size = new System.Drawing.Size(784, 321);
            // 
            // 
            // 
            this.gpGeneral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpGeneral.Style.BackColorGradientAngle = 90;
            this.gpGeneral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpGeneral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderBottomWidth = 1;
            this.gpGeneral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpGeneral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderLeftWidth = 1;
            this.gpGeneral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderRightWidth = 1;
            this.gpGeneral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderTopWidth = 1;
            this.gpGeneral.Style.CornerDiameter = 4;
            this.gpGeneral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpGeneral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpGeneral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpGeneral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.TabIndex = 0;
            // 
            // tbxPurchaseRequestNumber
            // 
            // 
            // 
            // 
            this.tbxPurchaseRequestNumber.Border.Class = "TextBoxBorder";
            this.tbxPurchaseRequestNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxPurchaseRequestNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxPurchaseRequestNumber.DisabledBackColor = System.Drawing.Color.White;
            this.tbxPurchaseRequestNumber.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxPurchaseRequestNumber.FocusHighlightEnabled = true;
            this.tbxPurchaseRequestNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxPurchaseRequestNumber.Location = new System.Drawing.Point(138, 17);
            this.tbxPurchaseRequestNumber.MaxLength = 80;
            this.tbxPurchaseRequestNumber.Name = "tbxPurchaseRequestNumber";
            this.tbxPurchaseRequestNumber.Size = new System.Drawing.Size(207, 20);
            this.tbxPurchaseRequestNumber.TabIndex = 0;
            // 
            // labelX8
            // 
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(16, 16);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(118, 23);
            this.labelX8.TabIndex = 49;
            this.labelX8.Text = "PLM_Stock_PurchaseRequestNumber";
            // 
            // gpgleft
            // 
            this.gpgleft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpgleft.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpgleft.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpgleft.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpgleft.Location = new System.Drawing.Point(15, 50);
            this.gpgleft.Name = "gpgleft";
            this.gpgleft.Size = new System.Drawing.Size(684, 3);
            this.gpgleft.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.gpgleft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpgleft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.gpgleft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpgleft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpgleft.Style.GradientAngle = 90;
            this.gpgleft.TabIndex = 47;
            // 
            // stbcContract
            // 
            this.stbcContract.BackColor = System.Drawing.Color.Transparent;
            this.stbcContract.DisplayButton = true;
            this.stbcContract.EnableButton = true;
            this.stbcContract.ForbiddenChars = null;
            this.stbcContract.Location = new System.Drawing.Point(138, 72);
            this.stbcContract.ManageCompany = false;
            this.stbcContract.MandatoryField = false;
            this.stbcContract.Margin = new System.Windows.Forms.Padding(0);
            this.stbcContract.MaxLength = 32767;
            this.stbcContract.Name = "stbcContract";
            this.stbcContract.ReadOnly = false;
            this.stbcContract.Size = new System.Drawing.Size(207, 22);
            this.stbcContract.TabIndex = 3;
            this.stbcContract.TitleTradKey = "PLM_ContractColl";
            // 
            // lblContract
            // 
            // 
            // 
            // 
            this.lblContract.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblContract.Location = new System.Drawing.Point(16, 71);
            this.lblContract.Name = "lblContract";
            this.lblContract.Size = new System.Drawing.Size(118, 23);
            this.lblContract.TabIndex = 29;
            this.lblContract.Text = "PLM_Contract";
            // 
            // stbcProject
            // 
            this.stbcProject.BackColor = System.Drawing.Color.Transparent;
            this.stbcProject.DisplayButton = true;
            this.stbcProject.EnableButton = true;
            this.stbcProject.ForbiddenChars = null;
            this.stbcProject.Location = new System.Drawing.Point(138, 101);
            this.stbcProject.ManageCompany = false;
            this.stbcProject.MandatoryField = false;
            this.stbcProject.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProject.MaxLength = 32767;
            this.stbcProject.Name = "stbcProject";
            this.stbcProject.ReadOnly = false;
            this.stbcProject.Size = new System.Drawing.Size(207, 22);
            this.stbcProject.TabIndex = 4;
            this.stbcProject.TitleTradKey = "PLM_ProjectColl";
            // 
            // lblProject
            // 
            // 
            // 
            // 
            this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProject.Location = new System.Drawing.Point(16, 100);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(118, 23);
            this.lblProject.TabIndex = 31;
            this.lblProject.Text = "PLM_Project";
            // 
            // tbxNesting
            // 
            // 
            // 
            // 
            this.tbxNesting.Border.Class = "TextBoxBorder";
            this.tbxNesting.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxNesting.DisabledBackColor = System.Drawing.Color.White;
            this.tbxNesting.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxNesting.FocusHighlightEnabled = true;
            this.tbxNesting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxNesting.Location = new System.Drawing.Point(138, 130);
            this.tbxNesting.Name = "tbxNesting";
            this.tbxNesting.ReadOnly = true;
            this.tbxNesting.Size = new System.Drawing.Size(207, 20);
            this.tbxNesting.TabIndex = 5;
            // 
            // lblNesting
            // 
            // 
            // 
            // 
            this.lblNesting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNesting.Location = new System.Drawing.Point(16, 129);
            this.lblNesting.Name = "lblNesting";
            this.lblNesting.Size = new System.Drawing.Size(118, 23);
            this.lblNesting.TabIndex = 33;
            this.lblNesting.Text = "PLM_Nesting";
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.CloseButtonVisible = true;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(820, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 7;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultiLineFit;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiInfo);
            this.tsGeneral.Tabs.Add(this.tiStatus);
            this.tsGeneral.Text = "MENU_FORMSTOCKPURCHASEREQUEST_GENERAL";
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "MENU_FORMSTOCKPURCHASEREQUEST_GENERAL";
            // 
            // tiInfo
            // 
            this.tiInfo.AttachedControl = this.pnlInfo;
            this.tiInfo.Name = "tiInfo";
            this.tiInfo.Text = "MENU_FORMSTOCKPURCHASEREQUEST_INFOS";
            // 
            // pnlInfo
            // 
            this.pnlInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlInfo.Controls.Add(this.commentControl1);
            this.pnlInfo.Controls.Add(this.gpInfos);
            this.pnlInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(20, 47);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(820, 496);
            this.pnlInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlInfo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlInfo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlInfo.Style.GradientAngle = 90;
            this.pnlInfo.TabIndex = 12;
            // 
            // commentControl1
            // 
            this.commentControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.commentControl1.BackColor = System.Drawing.Color.White;
            this.commentControl1.Comment4Visible = false;
            this.commentControl1.Location = new System.Drawing.Point(15, 15);
            this.commentControl1.MinimumSize = new System.Drawing.Size(100, 52);
            this.commentControl1.Name = "commentControl1";
            this.commentControl1.Size = new System.Drawing.Size(784, 321);
            this.commentControl1.TabIndex = 3;
            // 
            // gpInfos
            // 
            this.gpInfos.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gpInfos.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpInfos.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpInfos.Controls.Add(this.labelX11);
            this.gpInfos.Controls.Add(this.dbstXtendRef1);
            this.gpInfos.Controls.Add(this.labelX10);
            this.gpInfos.Controls.Add(this.dbstXtendRef2);
            this.gpInfos.Controls.Add(this.labelX3);
            this.gpInfos.Controls.Add(this.sPTextBox4);
            this.gpInfos.Controls.Add(this.labelX7);
            this.gpInfos.Controls.Add(this.tbxSupplierReference);
            this.gpInfos.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpInfos.Location = new System.Drawing.Point(13, 184);
            this.gpInfos.Name = "gpInfos";
            this.gpInfos.Size = new System.Drawing.Size(672, 88);
            // 
            // 
            // 
            this.gpInfos.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpInfos.Style.BackColorGradientAngle = 90;
            this.gpInfos.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpInfos.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpInfos.Style.BorderBottomWidth = 1;
            this.gpInfos.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpInfos.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpInfos.Style.BorderLeftWidth = 1;
            this.gpInfos.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpInfos.Style.BorderRightWidth = 1;
            this.gpInfos.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpInfos.Style.BorderTopWidth = 1;
            this.gpInfos.Style.CornerDiameter = 4;
            this.gpInfos.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpInfos.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpInfos.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpInfos.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;

            this.gpInfos.TabIndex = 1;
            // 
            // 
            // 
            this.gpInfos.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpInfos.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            // 
            // labelX11
            // 
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(356, 46);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(75, 23);
            this.labelX11.TabIndex = 51;
            this.labelX11.Text = "XT_Reference01";
            // 
            // dbstXtendRef1
            // 
            this.dbstXtendRef1.AffichageIcone = true;
            this.dbstXtendRef1.AllowDBNull = true;
            this.dbstXtendRef1.AllowManualBackColor = false;
            this.dbstXtendRef1.AutoCreation = false;
            this.dbstXtendRef1.bConfirmeCreation = true;
            this.dbstXtendRef1.Champ = "LIBELLE";
            this.dbstXtendRef1.ChampCle = "NUM";
            this.dbstXtendRef1.ChampDefaultSort = null;
            this.dbstXtendRef1.ForbiddenChar = null;
            this.dbstXtendRef1.GetValRequete = false;
            this.dbstXtendRef1.HasEmptyRow = false;
            this.dbstXtendRef1.Location = new System.Drawing.Point(434, 49);
            this.dbstXtendRef1.MandatoryField = false;
            this.dbstXtendRef1.Margin = new System.Windows.Forms.Padding(0);
            this.dbstXtendRef1.MaxLength = 32767;
            this.dbstXtendRef1.ModeRequete = false;
            this.dbstXtendRef1.Name = "dbstXtendRef1";
            this.dbstXtendRef1.ReadOnly = true;
            this.dbstXtendRef1.Requete = null;

            this.dbstXtendRef1.SelectionLength = 0;
            this.dbstXtendRef1.SelectionStart = 0;
            this.dbstXtendRef1.SelectProfileAuto = false;
            this.dbstXtendRef1.Size = new System.Drawing.Size(181, 20);
            this.dbstXtendRef1.TabIndex = 4;
            this.dbstXtendRef1.Table = "TREF";
            this.dbstXtendRef1.Titre = "TREF";
            // 
            // labelX10
            // 
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(356, 11);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(75, 23);
            this.labelX10.TabIndex = 49;
            this.labelX10.Text = "XT_Reference02";
            // 
            // dbstXtendRef2
            // 
            this.dbstXtendRef2.AffichageIcone = true;
            this.dbstXtendRef2.AllowDBNull = true;
            this.dbstXtendRef2.AllowManualBackColor = false;
            this.dbstXtendRef2.AutoCreation = false;
            this.dbstXtendRef2.bConfirmeCreation = true;
            this.dbstXtendRef2.Champ = "LIBELLE";
            this.dbstXtendRef2.ChampCle = "NUM";
            this.dbstXtendRef2.ChampDefaultSort = null;
            this.dbstXtendRef2.ForbiddenChar = null;
            this.dbstXtendRef2.GetValRequete = false;
            this.dbstXtendRef2.HasEmptyRow = false;
            this.dbstXtendRef2.Location = new System.Drawing.Point(434, 14);
            this.dbstXtendRef2.MandatoryField = false;
            this.dbstXtendRef2.Margin = new System.Windows.Forms.Padding(0);
            this.dbstXtendRef2.MaxLength = 32767;
            this.dbstXtendRef2.ModeRequete = false;
            this.dbstXtendRef2.Name = "dbstXtendRef2";
            this.dbstXtendRef2.ReadOnly = true;
            this.dbstXtendRef2.Requete = null;

            this.dbstXtendRef2.SelectionLength = 0;
            this.dbstXtendRef2.SelectionStart = 0;
            this.dbstXtendRef2.SelectProfileAuto = false;
            this.dbstXtendRef2.Size = new System.Drawing.Size(181, 20);
            this.dbstXtendRef2.TabIndex = 2;
            this.dbstXtendRef2.Table = "TREF";
            this.dbstXtendRef2.Titre = "TREF";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(13, 46);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(118, 23);
            this.labelX3.TabIndex = 22;
            this.labelX3.Text = "L0_DateCommande";
            // 
            // sPTextBox4
            // 
            // 
            // 
            // 
            this.sPTextBox4.Border.Class = "TextBoxBorder";
            this.sPTextBox4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sPTextBox4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.sPTextBox4.DisabledBackColor = System.Drawing.Color.White;
            this.sPTextBox4.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.sPTextBox4.FocusHighlightEnabled = true;
            this.sPTextBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sPTextBox4.Location = new System.Drawing.Point(135, 49);
            this.sPTextBox4.Name = "sPTextBox4";
            this.sPTextBox4.ReadOnly = true;
            this.sPTextBox4.Size = new System.Drawing.Size(207, 20);
            this.sPTextBox4.TabIndex = 3;
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(13, 11);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(118, 23);
            this.labelX7.TabIndex = 20;
            this.labelX7.Text = "L0_ReferenceFournisseur01";
            // 
            // tbxSupplierReference
            // 
            // 
            // 
            // 
            this.tbxSupplierReference.Border.Class = "TextBoxBorder";
            this.tbxSupplierReference.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxSupplierReference.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxSupplierReference.DisabledBackColor = System.Drawing.Color.White;
            this.tbxSupplierReference.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxSupplierReference.FocusHighlightEnabled = true;
            this.tbxSupplierReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxSupplierReference.Location = new System.Drawing.Point(135, 14);
            this.tbxSupplierReference.Name = "tbxSupplierReference";
            this.tbxSupplierReference.ReadOnly = true;
            this.tbxSupplierReference.Size = new System.Drawing.Size(207, 20);
            this.tbxSupplierReference.TabIndex = 1;
            // 
            // tiStatus
            // 
            this.tiStatus.AttachedControl = this.pnlStatus;
            this.tiStatus.Name = "tiStatus";
            this.tiStatus.Text = "MENU_FORMSTOCKPURCHASEREQUEST_STATUS";
            // 
            // pnlStatus
            // 
            this.pnlStatus.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlStatus.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlStatus.Controls.Add(this.dgvStatuses);
            this.pnlStatus.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStatus.Location = new System.Drawing.Point(20, 47);
            this.pnlStatus.Name = "pnlStatus";
            // 
            // 
            // 
            this.pnlStatus.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlStatus.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlStatus.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlStatus.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlStatus.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlStatus.Style.GradientAngle = 90;
            this.pnlStatus.Size = new System.Drawing.Size(820, 496);
          
            this.pnlStatus.TabIndex = 22;
            // 
            // dgvStatuses
            // 
            this.dgvStatuses.AllowExpandButtons = false;
            this.dgvStatuses.AllowUserToAddRows = false;
            this.dgvStatuses.AllowUserToChangeEditGrid = true;
            this.dgvStatuses.AllowUserToDeleteRows = false;
            this.dgvStatuses.AllowUserToResizeColumns = true;
            this.dgvStatuses.AllowUserToResizeRows = false;
            this.dgvStatuses.AutoGenerateColumns = false;
            this.dgvStatuses.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvStatuses.CanEditGrid = false;
            this.dgvStatuses.CanShowToolBar = true;
            this.dgvStatuses.ColumnHeaderVisible = true;
      
            this.dgvStatuses.DataMember = "";
            this.dgvStatuses.DataSource = this.bsPurchaseRequestStatuses;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvStatuses.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvStatuses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvStatuses.EditGrid = false;
            this.dgvStatuses.EnableButtonNewInBar = true;
            this.dgvStatuses.EnableButtonSupprInBar = true;
            this.dgvStatuses.EnableWaitAnim = false;
            this.dgvStatuses.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvStatuses.Location = new System.Drawing.Point(0, 0);
            this.dgvStatuses.Margin = new System.Windows.Forms.Padding(4);
            this.dgvStatuses.MultiSelect = false;
            this.dgvStatuses.Name = "dgvStatuses";
            this.dgvStatuses.RowHeadersVisible = true;
            this.dgvStatuses.SaveConfig = false;
            this.dgvStatuses.ShowColumnContextMenu = true;
            this.dgvStatuses.ShowToolBar = true;
            this.dgvStatuses.Size = new System.Drawing.Size(820, 496);
            this.dgvStatuses.SortString = null;
            this.dgvStatuses.StringAlphaNumeric = true;
            this.dgvStatuses.SupportFiltering = false;
            this.dgvStatuses.TabIndex = 1;
            this.dgvStatuses.TradContext = 0;
            this.dgvStatuses.VirtualMode = false;
            // 
            // grpPurchaseRequestStatus
            // 
            this.grpPurchaseRequestStatus.CreationMode = false;
            this.grpPurchaseRequestStatus.DateLabel = "Sp_Stock_PurchaseRequestStatusDate";
            this.grpPurchaseRequestStatus.ErrorProvider = null;
            this.grpPurchaseRequestStatus.IsLocked = false;
            this.grpPurchaseRequestStatus.Location = new System.Drawing.Point(369, 71);
            this.grpPurchaseRequestStatus.LockedToolTip = "";
            this.grpPurchaseRequestStatus.MaximumSize = new System.Drawing.Size(355, 121);
            this.grpPurchaseRequestStatus.Name = "grpPurchaseRequestStatus";
            this.grpPurchaseRequestStatus.ReadOnly = false;
            this.grpPurchaseRequestStatus.SelectedStatus = 0;
            this.grpPurchaseRequestStatus.Size = new System.Drawing.Size(342, 121);
            this.grpPurchaseRequestStatus.StatusDate = null;
            this.grpPurchaseRequestStatus.TabIndex = 17;
            this.grpPurchaseRequestStatus.Title = "MENU_FORMSTOCKPURCHASEREQUEST_STATUS";
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupPanel1.Location = new System.Drawing.Point(10, 248);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(800, 238);
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 1;
            // 
            // btnPurchaseRequestDetails
            // 
            this.btnPurchaseRequestDetails.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPurchaseRequestDetails.Icon")));
            this.btnPurchaseRequestDetails.Name = "btnPurchaseRequestDetails";
            this.btnPurchaseRequestDetails.Text = "MENU_FORMSTOCKPURCHASEREQUEST_DETAILS";
            this.btnPurchaseRequestDetails.Tooltip = "MENU_FORMSTOCKPURCHASEREQUEST_DETAILS";
            // 
            // FormStockPurchaseRequest
            // 
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "MENU_FORMSTOCKPURCHASEREQUEST";
            this.LabelKey2 = "PLM_Stock_PurchaseRequestColl";
            this.MinimumSize = new System.Drawing.Size(860, 636);
            this.Name = "FormStockPurchaseRequest";
            this.Size = new System.Drawing.Size(860, 636);
            this.Title = "PLM_Stock_PurchaseRequestColl";
            this.UseToolsMenuInButtonBar = true;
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
            this.pnlGeneral.ResumeLayout(false);
            this.gpGeneral.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.gpInfos.ResumeLayout(false);
            this.pnlStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatuses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPurchaseRequestStatuses)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        internal PanelEx pnlGeneral;
        private GroupPanel gpGeneral;
        internal TabStrip tsGeneral;
        internal TabItem tiGeneral;
        internal PanelEx pnlInfo;
        internal GroupPanel gpInfos;
        private LabelX labelX11;
        private ElnoRa.Data.DBSearchTextBox dbstXtendRef1;
        private LabelX labelX10;
        private ElnoRa.Data.DBSearchTextBox dbstXtendRef2;
        private LabelX labelX3;
        private ElnoRa.SPTextBox sPTextBox4;
        private LabelX labelX7;
        private ElnoRa.SPTextBox tbxSupplierReference;
        internal ElnoRa.CommentControl commentControl1;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcContract;
        internal LabelX lblContract;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcProject;
        internal LabelX lblProject;
        internal SPTextBox tbxNesting;
        internal LabelX lblNesting;
      
        internal TabItem tiInfo;
        private GroupPanel groupPanel1;
        private PanelEx gpgleft;
        internal SPTextBox tbxPurchaseRequestNumber;
        private LabelX labelX8;
        internal TabItem tiStatus;
        internal PanelEx pnlStatus;
        internal SP_DataGridView dgvStatuses;
        internal System.Windows.Forms.BindingSource bsPurchaseRequestStatuses;
        internal StockEntityStatusEditor grpPurchaseRequestStatus;
        internal ButtonItem btnPurchaseRequestDetails;
    }
}
