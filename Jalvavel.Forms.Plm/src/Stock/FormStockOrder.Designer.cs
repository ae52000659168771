namespace Jalvavel.Forms.Plm.Stock
{
    partial class FormStockOrder
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockOrder));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bsDeliveryAddress = new System.Windows.Forms.BindingSource(this.components);
            this.bsBillingAddress = new System.Windows.Forms.BindingSource(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.pnlApproval = new DevComponents.DotNetBar.PanelEx();
            this.lblApprovalText = new DevComponents.DotNetBar.LabelX();
            this.gpGeneral = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbxDeliveryMethod = new ElnoRa.Data.AutoCompleteDataTextBox();
            this.lblDeliveryMethod = new DevComponents.DotNetBar.LabelX();
            this.tbxPaymentTerms = new ElnoRa.Data.AutoCompleteDataTextBox();
            this.lblPaymentTerms = new DevComponents.DotNetBar.LabelX();
            this.tbSupplierReference = new ElnoRa.SPTextBox();
            this.lblSupplierReference = new DevComponents.DotNetBar.LabelX();
            this.dtiDeliveryDate = new ValvoNia.UI.SpDateTimeInput();
            this.lblDeliveryDate = new DevComponents.DotNetBar.LabelX();
            this.tbxOrderNumber = new ElnoRa.SPTextBox();
            this.lblOrderNumber = new DevComponents.DotNetBar.LabelX();
            this.panelEx6 = new DevComponents.DotNetBar.PanelEx();
            this.stbcProject = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProject = new DevComponents.DotNetBar.LabelX();
            this.stbcContract = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblContract = new DevComponents.DotNetBar.LabelX();
            this.stbcContact = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblContact = new DevComponents.DotNetBar.LabelX();
            this.stbcSupplier = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.btnOrderDetails = new DevComponents.DotNetBar.ButtonX();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiAdresses = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiPropriete = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlAddresses = new DevComponents.DotNetBar.PanelEx();
            this.pnlPropriete = new DevComponents.DotNetBar.PanelEx();
            this.gpProperties = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbxPropertyType = new ElnoRa.Data.AutoCompleteDataTextBox();
            this.lblSurfaceTreatment = new DevComponents.DotNetBar.LabelX();
            this.tbxPropertyThicknessTolerance = new ElnoRa.Data.AutoCompleteDataTextBox();
            this.lblThicknessTolerance = new DevComponents.DotNetBar.LabelX();
            this.tbxPropertySurfaceState = new ElnoRa.Data.AutoCompleteDataTextBox();
            this.lblSurfaceState = new DevComponents.DotNetBar.LabelX();
            this.tbxPropertySupplyStatus = new ElnoRa.Data.AutoCompleteDataTextBox();
            this.lblBranding = new DevComponents.DotNetBar.LabelX();
            this.tbxPropertyMaterialQuality = new ElnoRa.Data.AutoCompleteDataTextBox();
            this.lblMaterialQuality = new DevComponents.DotNetBar.LabelX();
            this.tbxPropertyExecutionClass = new ElnoRa.Data.AutoCompleteDataTextBox();
            this.lblPaintingRequired = new DevComponents.DotNetBar.LabelX();
            this.tbxPropertyPlanarityTolerance = new ElnoRa.Data.AutoCompleteDataTextBox();
            this.lblWeldingRationing = new DevComponents.DotNetBar.LabelX();
            this.tbxPropertyTestCertificate = new ElnoRa.Data.AutoCompleteDataTextBox();
            this.lblTestCertificate = new DevComponents.DotNetBar.LabelX();
            this.tbxPropertyMaterialIdentification = new ElnoRa.Data.AutoCompleteDataTextBox();
            this.lblMaterialIdentification = new DevComponents.DotNetBar.LabelX();
            this.tbxPropertyOther = new ElnoRa.Data.AutoCompleteDataTextBox();
            this.lblOther = new DevComponents.DotNetBar.LabelX();
            this.pnlBilling = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.sP_Address2 = new ElnoRa.Data.SP_Address();
            this.lblBillingAddress = new DevComponents.DotNetBar.LabelX();
            this.stbcBillingAddress = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.pnlDelivery = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.sP_Address1 = new ElnoRa.Data.SP_Address();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.stbcDeliveryAddress = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.tiInfo = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlInfo = new DevComponents.DotNetBar.PanelEx();
            this.commentControl1 = new ElnoRa.CommentControl();
            this.gpMesure = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbmAmount = new ElnoRa.TexteBoxMesure();
            this.lblAmount = new DevComponents.DotNetBar.LabelX();
            this.tbmWeight = new ElnoRa.TexteBoxMesure();
            this.lblWeight = new DevComponents.DotNetBar.LabelX();
            this.gpInfos = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.cmbBestToken = new ElnoRa.Data.DBSearchTextBox();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.cmbKeyToken = new ElnoRa.Data.DBSearchTextBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.tbCreationDate = new ElnoRa.SPTextBox();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.tbLastModif = new ElnoRa.SPTextBox();
            this.tiStatus = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlStatus = new DevComponents.DotNetBar.PanelEx();
            this.dgvStatuses = new ElnoRa.SP_DataGridView();
            this.bsOrderStatuses = new System.Windows.Forms.BindingSource(this.components);
            this.tiDeliveries = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiApprovals = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlDeliveries = new DevComponents.DotNetBar.PanelEx();
            this.pnlApprovals = new DevComponents.DotNetBar.PanelEx();
            this.panelEx4 = new System.Windows.Forms.Panel();
            this.panelEx3 = new System.Windows.Forms.Panel();
            this.dlcDeliveryDocuments = new ElnoRa.Data.Documents.DocumentListControl();
            this.panelEx2 = new System.Windows.Forms.Panel();
            this.dgvDeliveryDetails = new ElnoRa.SP_DataGridView();
            this.tbsReceptionDetails = new DevComponents.DotNetBar.Bar();
            this.barContainerWrite = new DevComponents.DotNetBar.ItemContainer();
            this.btnQtyMax = new DevComponents.DotNetBar.ButtonItem();
            this.btnQty0 = new DevComponents.DotNetBar.ButtonItem();
            this.tsDeliveries = new DevComponents.DotNetBar.TabStrip();
            this.tiDeliveryDetails = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiDeliveryDocuments = new DevComponents.DotNetBar.TabItem(this.components);
            this.dgvDeliveries = new ElnoRa.SP_DataGridView();
            this.dgvApprovals = new ElnoRa.SP_DataGridView();
            this.pnlBottom = new DevComponents.DotNetBar.PanelEx();
            this.btnDetails1 = new DevComponents.DotNetBar.ButtonItem();
            this.btnApprove = new DevComponents.DotNetBar.ButtonItem();
            this.grpOrderStatus = new StockEntityStatusEditor();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.pnlApproval.SuspendLayout();
            this.gpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDeliveryDate)).BeginInit();
            this.pnlAddresses.SuspendLayout();
            this.pnlPropriete.SuspendLayout();
            this.gpProperties.SuspendLayout();
            this.pnlBilling.SuspendLayout();
            this.pnlDelivery.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.gpMesure.SuspendLayout();
            this.gpInfos.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatuses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOrderStatuses)).BeginInit();
            this.pnlDeliveries.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeliveryDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbsReceptionDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeliveries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBillingAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDeliveryAddress)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(900, 43);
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
            this.pnlRecherche.Size = new System.Drawing.Size(900, 30);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlDeliveries);
            this.pnlPrincipal.Controls.Add(this.pnlApprovals);
            this.pnlPrincipal.Controls.Add(this.pnlStatus);
            this.pnlPrincipal.Controls.Add(this.pnlAddresses);
            this.pnlPrincipal.Controls.Add(this.pnlPropriete);
            this.pnlPrincipal.Controls.Add(this.pnlInfo);
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Controls.Add(this.pnlBottom);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(900, 507);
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
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Commande N° :";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDetails1,
            this.btnApprove});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "Gestion des commandes";
            // 
            // ecCle1
            // 
            this.ecCle1.TitleTradKey = "Gestion des commandes";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(900, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 580);
            this.dockSiteBottom.Size = new System.Drawing.Size(900, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 580);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(900, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 580);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 580);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(900, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 580);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(900, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 580);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(900, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.ManageCompany = true;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.pnlApproval);
            this.pnlGeneral.Controls.Add(this.gpGeneral);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(20, 47);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.pnlGeneral.Size = new System.Drawing.Size(860, 384);
            // 
            // 
            // 
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 8;
            // 
            // pnlApproval
            // 
            this.pnlApproval.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlApproval.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlApproval.Controls.Add(this.lblApprovalText);
            this.pnlApproval.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlApproval.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlApproval.Location = new System.Drawing.Point(3, 325);
            this.pnlApproval.Name = "pnlApproval";
            this.pnlApproval.Size = new System.Drawing.Size(854, 56);
            // 
            // 
            // 
            this.pnlApproval.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlApproval.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlApproval.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlApproval.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlApproval.Style.GradientAngle = 90;
            this.pnlApproval.TabIndex = 76;
            this.pnlApproval.Visible = false;
            // 
            // lblApprovalText
            // 
            this.lblApprovalText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblApprovalText.Image = ((System.Drawing.Image)(resources.GetObject("lblApprovalText.Image")));
            this.lblApprovalText.Location = new System.Drawing.Point(15, 5);
            this.lblApprovalText.Name = "lblApprovalText";
            this.lblApprovalText.Size = new System.Drawing.Size(489, 45);
            this.lblApprovalText.TabIndex = 56;
            this.lblApprovalText.Text = "Cette commande a été traitée et validée par le fournisseur.\r\nLa modification n\'es" +
                "t plus effective.";
            // 
            // gpGeneral
            // 
            this.gpGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpGeneral.BackColor = System.Drawing.Color.Transparent;
            this.gpGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpGeneral.Controls.Add(this.tbxPaymentTerms);
            this.gpGeneral.Controls.Add(this.lblPaymentTerms);
            this.gpGeneral.Controls.Add(this.tbSupplierReference);
            this.gpGeneral.Controls.Add(this.lblSupplierReference);
            this.gpGeneral.Controls.Add(this.tbxDeliveryMethod);
            this.gpGeneral.Controls.Add(this.lblDeliveryMethod);
            this.gpGeneral.Controls.Add(this.dtiDeliveryDate);
            this.gpGeneral.Controls.Add(this.lblDeliveryDate);
            this.gpGeneral.Controls.Add(this.grpOrderStatus);
            this.gpGeneral.Controls.Add(this.tbxOrderNumber);
            this.gpGeneral.Controls.Add(this.lblOrderNumber);
            this.gpGeneral.Controls.Add(this.panelEx6);
            this.gpGeneral.Controls.Add(this.stbcProject);
            this.gpGeneral.Controls.Add(this.lblProject);
            this.gpGeneral.Controls.Add(this.stbcContract);
            this.gpGeneral.Controls.Add(this.lblContract);
            this.gpGeneral.Controls.Add(this.stbcContact);
            this.gpGeneral.Controls.Add(this.lblContact);
            this.gpGeneral.Controls.Add(this.stbcSupplier);
            this.gpGeneral.Controls.Add(this.labelX13);
            this.gpGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpGeneral.Location = new System.Drawing.Point(18, 18);
            this.gpGeneral.Name = "gpGeneral";
            this.gpGeneral.Size = new System.Drawing.Size(818, 306);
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
            this.gpGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.TabIndex = 0;
            // 
            // tbxDeliveryMethod
            // 
            this.tbxDeliveryMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxDeliveryMethod.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tbxDeliveryMethod.ForeColor = System.Drawing.Color.Black;
            this.tbxDeliveryMethod.ItemHeight = 14;
            this.tbxDeliveryMethod.Location = new System.Drawing.Point(138, 223);
            this.tbxDeliveryMethod.MaxLength = 128;
            this.tbxDeliveryMethod.Name = "tbxDeliveryMethod";
            this.tbxDeliveryMethod.Size = new System.Drawing.Size(656, 20);
            this.tbxDeliveryMethod.TabIndex = 6;
            // 
            // lblDeliveryMethod
            // 
            this.lblDeliveryMethod.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDeliveryMethod.Location = new System.Drawing.Point(16, 222);
            this.lblDeliveryMethod.Name = "lblDeliveryMethod";
            this.lblDeliveryMethod.Size = new System.Drawing.Size(118, 23);
            this.lblDeliveryMethod.TabIndex = 57;
            this.lblDeliveryMethod.Text = "Mode de livraison";
            // 
            // tbxPaymentTerms
            // 
            this.tbxPaymentTerms.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tbxPaymentTerms.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPaymentTerms.ForeColor = System.Drawing.Color.Black;
            this.tbxPaymentTerms.ItemHeight = 14;
            this.tbxPaymentTerms.Location = new System.Drawing.Point(138, 258);
            this.tbxPaymentTerms.MaxLength = 128;
            this.tbxPaymentTerms.Name = "tbxPaymentTerms";
            this.tbxPaymentTerms.Size = new System.Drawing.Size(656, 20);
            this.tbxPaymentTerms.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tbxPaymentTerms.TabIndex = 7;
            // 
            // lblPaymentTerms
            // 
            this.lblPaymentTerms.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPaymentTerms.Location = new System.Drawing.Point(16, 257);
            this.lblPaymentTerms.Name = "lblPaymentTerms";
            this.lblPaymentTerms.Size = new System.Drawing.Size(118, 23);
            this.lblPaymentTerms.TabIndex = 58;
            this.lblPaymentTerms.Text = "Conditions de paiements";
            // 
            // tbSupplierReference
            // 
            // 
            // 
            // 
            this.tbSupplierReference.Border.Class = "TextBoxBorder";
            this.tbSupplierReference.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSupplierReference.DisabledBackColor = System.Drawing.Color.White;
            this.tbSupplierReference.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbSupplierReference.FocusHighlightEnabled = true;
            this.tbSupplierReference.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSupplierReference.Location = new System.Drawing.Point(138, 264);
            this.tbSupplierReference.MaxLength = 128;
            this.tbSupplierReference.Name = "tbSupplierReference";
            this.tbSupplierReference.Size = new System.Drawing.Size(656, 20);
            this.tbSupplierReference.TabIndex = 8;
            // 
            // lblSupplierReference
            // 
            this.lblSupplierReference.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSupplierReference.Location = new System.Drawing.Point(16, 263);
            this.lblSupplierReference.Name = "lblSupplierReference";
            this.lblSupplierReference.Size = new System.Drawing.Size(118, 23);
            this.lblSupplierReference.TabIndex = 59;
            this.lblSupplierReference.Text = "Référence fournisseur";
            // 
            // dtiDeliveryDate
            // 
            // 
            // 
            // 
            this.dtiDeliveryDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiDeliveryDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dtiDeliveryDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiDeliveryDate.ButtonDropDown.Visible = true;
            this.dtiDeliveryDate.CustomFormat = "dd/MM/yyyy";
            this.dtiDeliveryDate.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            this.dtiDeliveryDate.IsPopupCalendarOpen = false;
            this.dtiDeliveryDate.Location = new System.Drawing.Point(138, 188);
            // 
            // 
            // 
            this.dtiDeliveryDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dtiDeliveryDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiDeliveryDate.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiDeliveryDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiDeliveryDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDeliveryDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiDeliveryDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiDeliveryDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiDeliveryDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiDeliveryDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDeliveryDate.MonthCalendar.DisplayMonth = new System.DateTime(2018, 5, 1, 0, 0, 0, 0);
            this.dtiDeliveryDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiDeliveryDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiDeliveryDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDeliveryDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiDeliveryDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDeliveryDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiDeliveryDate.Name = "dtiDeliveryDate";
            this.dtiDeliveryDate.Size = new System.Drawing.Size(207, 20);
            this.dtiDeliveryDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiDeliveryDate.TabIndex = 5;
            // 
            // lblDeliveryDate
            // 
            this.lblDeliveryDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDeliveryDate.Location = new System.Drawing.Point(16, 187);
            this.lblDeliveryDate.Name = "lblDeliveryDate";
            this.lblDeliveryDate.Size = new System.Drawing.Size(116, 23);
            this.lblDeliveryDate.TabIndex = 53;
            this.lblDeliveryDate.Text = "Date de livraison";
            // 
            // grpOrderStatus
            // 
            this.grpOrderStatus.CreationMode = false;
            this.grpOrderStatus.DateLabel = "Date *";
            this.grpOrderStatus.ErrorProvider = null;
            this.grpOrderStatus.IsLocked = false;
            this.grpOrderStatus.Location = new System.Drawing.Point(387, 63);
            this.grpOrderStatus.LockedToolTip = "";
            this.grpOrderStatus.MaximumSize = new System.Drawing.Size(355, 121);
            this.grpOrderStatus.Name = "grpOrderStatus";
            this.grpOrderStatus.ReadOnly = false;
            this.grpOrderStatus.SelectedStatus = 0;
            this.grpOrderStatus.Size = new System.Drawing.Size(342, 121);
            this.grpOrderStatus.StatusDate = null;
            this.grpOrderStatus.TabIndex = 17;
            this.grpOrderStatus.Title = "Statut de la commande";
            // 
            // tbxOrderNumber
            // 
            // 
            // 
            // 
            this.tbxOrderNumber.Border.Class = "TextBoxBorder";
            this.tbxOrderNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxOrderNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxOrderNumber.DisabledBackColor = System.Drawing.Color.White;
            this.tbxOrderNumber.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxOrderNumber.FocusHighlightEnabled = true;
            this.tbxOrderNumber.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxOrderNumber.Location = new System.Drawing.Point(138, 17);
            this.tbxOrderNumber.MaxLength = 80;
            this.tbxOrderNumber.Name = "tbxOrderNumber";
            this.tbxOrderNumber.Size = new System.Drawing.Size(207, 20);
            this.tbxOrderNumber.TabIndex = 0;
            // 
            // lblOrderNumber
            // 
            this.lblOrderNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrderNumber.Location = new System.Drawing.Point(16, 16);
            this.lblOrderNumber.Name = "lblOrderNumber";
            this.lblOrderNumber.Size = new System.Drawing.Size(118, 23);
            this.lblOrderNumber.TabIndex = 49;
            this.lblOrderNumber.Text = "Commande N° :";
            // 
            // panelEx6
            // 
            // 
            // 
            // 
            this.panelEx6.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx6.Style.GradientAngle = 90;
            this.panelEx6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx6.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx6.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx6.Location = new System.Drawing.Point(15, 50);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(780, 3);
            this.panelEx6.TabIndex = 47;
            // 
            // stbcProject
            // 
            this.stbcProject.BackColor = System.Drawing.Color.Transparent;
            this.stbcProject.DisplayButton = true;
            this.stbcProject.EnableButton = true;
            this.stbcProject.ForbiddenChars = null;
            this.stbcProject.Location = new System.Drawing.Point(138, 159);
            this.stbcProject.ManageCompany = false;
            this.stbcProject.MandatoryField = false;
            this.stbcProject.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProject.MaxLength = 32767;
            this.stbcProject.Name = "stbcProject";
            this.stbcProject.ReadOnly = false;
            this.stbcProject.Size = new System.Drawing.Size(207, 22);
            this.stbcProject.TabIndex = 4;
            this.stbcProject.TitleTradKey = "Sélectionner un Projet";
            // 
            // lblProject
            // 
            this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProject.Location = new System.Drawing.Point(16, 158);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(118, 23);
            this.lblProject.TabIndex = 31;
            this.lblProject.Text = "Projet";
            // 
            // stbcContract
            // 
            this.stbcContract.BackColor = System.Drawing.Color.Transparent;
            this.stbcContract.DisplayButton = true;
            this.stbcContract.EnableButton = true;
            this.stbcContract.ForbiddenChars = null;
            this.stbcContract.Location = new System.Drawing.Point(138, 130);
            this.stbcContract.ManageCompany = false;
            this.stbcContract.MandatoryField = false;
            this.stbcContract.Margin = new System.Windows.Forms.Padding(0);
            this.stbcContract.MaxLength = 32767;
            this.stbcContract.Name = "stbcContract";
            this.stbcContract.ReadOnly = false;
            this.stbcContract.Size = new System.Drawing.Size(207, 22);
            this.stbcContract.TabIndex = 3;
            this.stbcContract.TitleTradKey = "Sélectionner un contact";
            // 
            // lblContract
            // 
            this.lblContract.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblContract.Location = new System.Drawing.Point(16, 129);
            this.lblContract.Name = "lblContract";
            this.lblContract.Size = new System.Drawing.Size(118, 23);
            this.lblContract.TabIndex = 29;
            this.lblContract.Text = "Contrat";
            // 
            // stbcContact
            // 
            this.stbcContact.BackColor = System.Drawing.Color.Transparent;
            this.stbcContact.DisplayButton = true;
            this.stbcContact.EnableButton = true;
            this.stbcContact.ForbiddenChars = null;
            this.stbcContact.Location = new System.Drawing.Point(138, 101);
            this.stbcContact.ManageCompany = false;
            this.stbcContact.MandatoryField = false;
            this.stbcContact.Margin = new System.Windows.Forms.Padding(0);
            this.stbcContact.MaxLength = 32767;
            this.stbcContact.Name = "stbcContact";
            this.stbcContact.ReadOnly = false;
            this.stbcContact.Size = new System.Drawing.Size(207, 22);
            this.stbcContact.TabIndex = 2;
            this.stbcContact.TitleTradKey = "Sélectionner un contact";
            // 
            // lblContact
            // 
            this.lblContact.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblContact.Location = new System.Drawing.Point(16, 100);
            this.lblContact.Name = "lblContact";
            this.lblContact.Size = new System.Drawing.Size(118, 23);
            this.lblContact.TabIndex = 27;
            this.lblContact.Text = "Contact";
            // 
            // stbcSupplier
            // 
            this.stbcSupplier.BackColor = System.Drawing.Color.Transparent;
            this.stbcSupplier.DisplayButton = true;
            this.stbcSupplier.EnableButton = true;
            this.stbcSupplier.ForbiddenChars = null;
            this.stbcSupplier.Location = new System.Drawing.Point(138, 72);
            this.stbcSupplier.ManageCompany = false;
            this.stbcSupplier.MandatoryField = false;
            this.stbcSupplier.Margin = new System.Windows.Forms.Padding(0);
            this.stbcSupplier.MaxLength = 32767;
            this.stbcSupplier.Name = "stbcSupplier";
            this.stbcSupplier.ReadOnly = false;
            this.stbcSupplier.Size = new System.Drawing.Size(207, 22);
            this.stbcSupplier.TabIndex = 1;
            this.stbcSupplier.TitleTradKey = "Sélectionner un fournisseur";
            // 
            // labelX13
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(16, 71);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(118, 23);
            this.labelX13.TabIndex = 25;
            this.labelX13.Text = "Fournisseur";
            // 
            // btnOrderDetails
            // 
            this.btnOrderDetails.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOrderDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOrderDetails.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.btnOrderDetails.FocusCuesEnabled = false;
            this.btnOrderDetails.Image = ((System.Drawing.Image)(resources.GetObject("btnOrderDetails.Image")));
            this.btnOrderDetails.Location = new System.Drawing.Point(694, 6);
            this.btnOrderDetails.Name = "btnOrderDetails";
            this.btnOrderDetails.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(5);
            this.btnOrderDetails.Size = new System.Drawing.Size(142, 45);
            this.btnOrderDetails.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOrderDetails.TabIndex = 53;
            this.btnOrderDetails.Text = "Détails";
            // 
            // tsGeneral
            // 
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.CloseButtonVisible = true;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            // 
            // 
            // 
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            // 
            // 
            // 
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.Size = new System.Drawing.Size(860, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 7;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiAdresses);
            this.tsGeneral.Tabs.Add(this.tiPropriete);
            this.tsGeneral.Tabs.Add(this.tiInfo);
            this.tsGeneral.Tabs.Add(this.tiStatus);
            this.tsGeneral.Tabs.Add(this.tiDeliveries);
            this.tsGeneral.Tabs.Add(this.tiApprovals);
            this.tsGeneral.Text = "Général";
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // 
            // tiAdresses
            // 
            this.tiAdresses.AttachedControl = this.pnlAddresses;
            this.tiAdresses.Name = "tiAdresses";
            this.tiAdresses.Text = "Adresses";
            // 
            // tiPropriete
            // 
            this.tiPropriete.AttachedControl = this.pnlPropriete;
            this.tiPropriete.Name = "tiPropriete";
            this.tiPropriete.Text = "Propriétés matière";
            // 
            // pnlAddresses
            // 
            this.pnlAddresses.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlAddresses.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlAddresses.Controls.Add(this.pnlBilling);
            this.pnlAddresses.Controls.Add(this.pnlDelivery);
            this.pnlAddresses.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlAddresses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAddresses.Location = new System.Drawing.Point(20, 47);
            this.pnlAddresses.Name = "pnlAddresses";
            this.pnlAddresses.Padding = new System.Windows.Forms.Padding(10);
            this.pnlAddresses.Size = new System.Drawing.Size(860, 384);
            // 
            // 
            // 
            this.pnlAddresses.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlAddresses.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlAddresses.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlAddresses.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlAddresses.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlAddresses.Style.GradientAngle = 90;
            this.pnlAddresses.TabIndex = 62;
            // 
            // pnlPropriete
            // 
            this.pnlPropriete.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPropriete.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPropriete.Controls.Add(this.gpProperties);
            this.pnlPropriete.AutoScroll = true;
            this.pnlPropriete.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPropriete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPropriete.Location = new System.Drawing.Point(20, 47);
            this.pnlPropriete.Name = "pnlPropriete";
            this.pnlPropriete.Size = new System.Drawing.Size(860, 384);
            // 
            // 
            // 
            this.pnlPropriete.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPropriete.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPropriete.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPropriete.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPropriete.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPropriete.Style.GradientAngle = 90;
            this.pnlPropriete.TabIndex = 77;
            // 
            // gpProperties
            // 
            this.gpProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpProperties.BackColor = System.Drawing.Color.Transparent;
            this.gpProperties.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpProperties.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpProperties.Controls.Add(this.tbxPropertyOther);
            this.gpProperties.Controls.Add(this.lblOther);
            this.gpProperties.Controls.Add(this.tbxPropertyMaterialIdentification);
            this.gpProperties.Controls.Add(this.lblMaterialIdentification);
            this.gpProperties.Controls.Add(this.tbxPropertyTestCertificate);
            this.gpProperties.Controls.Add(this.lblTestCertificate);
            this.gpProperties.Controls.Add(this.tbxPropertyPlanarityTolerance);
            this.gpProperties.Controls.Add(this.lblWeldingRationing);
            this.gpProperties.Controls.Add(this.tbxPropertyExecutionClass);
            this.gpProperties.Controls.Add(this.lblPaintingRequired);
            this.gpProperties.Controls.Add(this.tbxPropertyMaterialQuality);
            this.gpProperties.Controls.Add(this.lblMaterialQuality);
            this.gpProperties.Controls.Add(this.tbxPropertySupplyStatus);
            this.gpProperties.Controls.Add(this.lblBranding);
            this.gpProperties.Controls.Add(this.tbxPropertySurfaceState);
            this.gpProperties.Controls.Add(this.lblSurfaceState);
            this.gpProperties.Controls.Add(this.tbxPropertyThicknessTolerance);
            this.gpProperties.Controls.Add(this.lblThicknessTolerance);
            this.gpProperties.Controls.Add(this.tbxPropertyType);
            this.gpProperties.Controls.Add(this.lblSurfaceTreatment);
            this.gpProperties.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpProperties.Location = new System.Drawing.Point(18, 18);
            this.gpProperties.Name = "gpProperties";
            this.gpProperties.Size = new System.Drawing.Size(818, 375);
            // 
            // 
            // 
            this.gpProperties.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpProperties.Style.BackColorGradientAngle = 90;
            this.gpProperties.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpProperties.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProperties.Style.BorderBottomWidth = 1;
            this.gpProperties.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpProperties.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProperties.Style.BorderLeftWidth = 1;
            this.gpProperties.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProperties.Style.BorderRightWidth = 1;
            this.gpProperties.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProperties.Style.BorderTopWidth = 1;
            this.gpProperties.Style.CornerDiameter = 4;
            this.gpProperties.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpProperties.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpProperties.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpProperties.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpProperties.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProperties.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProperties.TabIndex = 0;
            // 
            // tbxPropertyType
            // 
            this.tbxPropertyType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPropertyType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tbxPropertyType.ForeColor = System.Drawing.Color.Black;
            this.tbxPropertyType.ItemHeight = 14;
            this.tbxPropertyType.Location = new System.Drawing.Point(138, 17);
            this.tbxPropertyType.MaxLength = 128;
            this.tbxPropertyType.Name = "tbxPropertyType";
            this.tbxPropertyType.Size = new System.Drawing.Size(648, 20);
            this.tbxPropertyType.TabIndex = 0;
            // 
            // lblSurfaceTreatment
            // 
            this.lblSurfaceTreatment.Location = new System.Drawing.Point(16, 16);
            this.lblSurfaceTreatment.Name = "lblSurfaceTreatment";
            this.lblSurfaceTreatment.Size = new System.Drawing.Size(118, 23);
            this.lblSurfaceTreatment.Text = "Traitement de surface";
            // 
            // tbxPropertyThicknessTolerance
            // 
            this.tbxPropertyThicknessTolerance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPropertyThicknessTolerance.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tbxPropertyThicknessTolerance.ForeColor = System.Drawing.Color.Black;
            this.tbxPropertyThicknessTolerance.ItemHeight = 14;
            this.tbxPropertyThicknessTolerance.Location = new System.Drawing.Point(138, 52);
            this.tbxPropertyThicknessTolerance.MaxLength = 128;
            this.tbxPropertyThicknessTolerance.Name = "tbxPropertyThicknessTolerance";
            this.tbxPropertyThicknessTolerance.Size = new System.Drawing.Size(648, 20);
            this.tbxPropertyThicknessTolerance.TabIndex = 1;
            // 
            // lblThicknessTolerance
            // 
            this.lblThicknessTolerance.Location = new System.Drawing.Point(16, 51);
            this.lblThicknessTolerance.Name = "lblThicknessTolerance";
            this.lblThicknessTolerance.Size = new System.Drawing.Size(118, 23);
            this.lblThicknessTolerance.Text = "Tolérance d\'épaisseur";
            // 
            // tbxPropertySurfaceState
            // 
            this.tbxPropertySurfaceState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPropertySurfaceState.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tbxPropertySurfaceState.ForeColor = System.Drawing.Color.Black;
            this.tbxPropertySurfaceState.ItemHeight = 14;
            this.tbxPropertySurfaceState.Location = new System.Drawing.Point(138, 87);
            this.tbxPropertySurfaceState.MaxLength = 128;
            this.tbxPropertySurfaceState.Name = "tbxPropertySurfaceState";
            this.tbxPropertySurfaceState.Size = new System.Drawing.Size(648, 20);
            this.tbxPropertySurfaceState.TabIndex = 2;
            // 
            // lblSurfaceState
            // 
            this.lblSurfaceState.Location = new System.Drawing.Point(16, 86);
            this.lblSurfaceState.Name = "lblSurfaceState";
            this.lblSurfaceState.Size = new System.Drawing.Size(118, 23);
            this.lblSurfaceState.Text = "Plan de surface";
            // 
            // tbxPropertySupplyStatus
            // 
            this.tbxPropertySupplyStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPropertySupplyStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tbxPropertySupplyStatus.ForeColor = System.Drawing.Color.Black;
            this.tbxPropertySupplyStatus.ItemHeight = 14;
            this.tbxPropertySupplyStatus.Location = new System.Drawing.Point(138, 122);
            this.tbxPropertySupplyStatus.MaxLength = 128;
            this.tbxPropertySupplyStatus.Name = "tbxPropertySupplyStatus";
            this.tbxPropertySupplyStatus.Size = new System.Drawing.Size(648, 20);
            this.tbxPropertySupplyStatus.TabIndex = 3;
            // 
            // lblBranding
            // 
            this.lblBranding.Location = new System.Drawing.Point(16, 121);
            this.lblBranding.Name = "lblBranding";
            this.lblBranding.Size = new System.Drawing.Size(118, 23);
            this.lblBranding.Text = "Marquage";
            // 
            // tbxPropertyMaterialQuality
            // 
            this.tbxPropertyMaterialQuality.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPropertyMaterialQuality.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tbxPropertyMaterialQuality.ForeColor = System.Drawing.Color.Black;
            this.tbxPropertyMaterialQuality.ItemHeight = 14;
            this.tbxPropertyMaterialQuality.Location = new System.Drawing.Point(138, 157);
            this.tbxPropertyMaterialQuality.MaxLength = 128;
            this.tbxPropertyMaterialQuality.Name = "tbxPropertyMaterialQuality";
            this.tbxPropertyMaterialQuality.Size = new System.Drawing.Size(648, 20);
            this.tbxPropertyMaterialQuality.TabIndex = 4;
            // 
            // lblMaterialQuality
            // 
            this.lblMaterialQuality.Location = new System.Drawing.Point(16, 156);
            this.lblMaterialQuality.Name = "lblMaterialQuality";
            this.lblMaterialQuality.Size = new System.Drawing.Size(118, 23);
            this.lblMaterialQuality.Text = "Qualité matière";
            // 
            // tbxPropertyExecutionClass
            // 
            this.tbxPropertyExecutionClass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPropertyExecutionClass.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tbxPropertyExecutionClass.ForeColor = System.Drawing.Color.Black;
            this.tbxPropertyExecutionClass.ItemHeight = 14;
            this.tbxPropertyExecutionClass.Location = new System.Drawing.Point(138, 192);
            this.tbxPropertyExecutionClass.MaxLength = 128;
            this.tbxPropertyExecutionClass.Name = "tbxPropertyExecutionClass";
            this.tbxPropertyExecutionClass.Size = new System.Drawing.Size(648, 20);
            this.tbxPropertyExecutionClass.TabIndex = 5;
            // 
            // lblPaintingRequired
            // 
            this.lblPaintingRequired.Location = new System.Drawing.Point(16, 191);
            this.lblPaintingRequired.Name = "lblPaintingRequired";
            this.lblPaintingRequired.Size = new System.Drawing.Size(118, 23);
            this.lblPaintingRequired.Text = "Classe d\'exécution";
            // 
            // tbxPropertyPlanarityTolerance
            // 
            this.tbxPropertyPlanarityTolerance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPropertyPlanarityTolerance.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tbxPropertyPlanarityTolerance.ForeColor = System.Drawing.Color.Black;
            this.tbxPropertyPlanarityTolerance.ItemHeight = 14;
            this.tbxPropertyPlanarityTolerance.Location = new System.Drawing.Point(138, 227);
            this.tbxPropertyPlanarityTolerance.MaxLength = 128;
            this.tbxPropertyPlanarityTolerance.Name = "tbxPropertyPlanarityTolerance";
            this.tbxPropertyPlanarityTolerance.Size = new System.Drawing.Size(648, 20);
            this.tbxPropertyPlanarityTolerance.TabIndex = 6;
            // 
            // lblWeldingRationing
            // 
            this.lblWeldingRationing.Location = new System.Drawing.Point(16, 226);
            this.lblWeldingRationing.Name = "lblWeldingRationing";
            this.lblWeldingRationing.Size = new System.Drawing.Size(118, 23);
            this.lblWeldingRationing.Text = "Tolérance de planéité";
            // 
            // tbxPropertyTestCertificate
            // 
            this.tbxPropertyTestCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPropertyTestCertificate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tbxPropertyTestCertificate.ForeColor = System.Drawing.Color.Black;
            this.tbxPropertyTestCertificate.ItemHeight = 14;
            this.tbxPropertyTestCertificate.Location = new System.Drawing.Point(138, 262);
            this.tbxPropertyTestCertificate.MaxLength = 128;
            this.tbxPropertyTestCertificate.Name = "tbxPropertyTestCertificate";
            this.tbxPropertyTestCertificate.Size = new System.Drawing.Size(648, 20);
            this.tbxPropertyTestCertificate.TabIndex = 7;
            // 
            // lblTestCertificate
            // 
            this.lblTestCertificate.Location = new System.Drawing.Point(16, 261);
            this.lblTestCertificate.Name = "lblTestCertificate";
            this.lblTestCertificate.Size = new System.Drawing.Size(118, 23);
            this.lblTestCertificate.Text = "Certificat matière";
            // 
            // tbxPropertyMaterialIdentification
            // 
            this.tbxPropertyMaterialIdentification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPropertyMaterialIdentification.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tbxPropertyMaterialIdentification.ForeColor = System.Drawing.Color.Black;
            this.tbxPropertyMaterialIdentification.ItemHeight = 14;
            this.tbxPropertyMaterialIdentification.Location = new System.Drawing.Point(138, 297);
            this.tbxPropertyMaterialIdentification.MaxLength = 128;
            this.tbxPropertyMaterialIdentification.Name = "tbxPropertyMaterialIdentification";
            this.tbxPropertyMaterialIdentification.Size = new System.Drawing.Size(648, 20);
            this.tbxPropertyMaterialIdentification.TabIndex = 8;
            // 
            // lblMaterialIdentification
            // 
            this.lblMaterialIdentification.Location = new System.Drawing.Point(16, 296);
            this.lblMaterialIdentification.Name = "lblMaterialIdentification";
            this.lblMaterialIdentification.Size = new System.Drawing.Size(118, 23);
            this.lblMaterialIdentification.Text = "Identification matière";
            // 
            // tbxPropertyOther
            // 
            this.tbxPropertyOther.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPropertyOther.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tbxPropertyOther.ForeColor = System.Drawing.Color.Black;
            this.tbxPropertyOther.ItemHeight = 14;
            this.tbxPropertyOther.Location = new System.Drawing.Point(138, 332);
            this.tbxPropertyOther.MaxLength = 128;
            this.tbxPropertyOther.Name = "tbxPropertyOther";
            this.tbxPropertyOther.Size = new System.Drawing.Size(648, 20);
            this.tbxPropertyOther.TabIndex = 9;
            // 
            // lblOther
            // 
            this.lblOther.Location = new System.Drawing.Point(16, 331);
            this.lblOther.Name = "lblOther";
            this.lblOther.Size = new System.Drawing.Size(118, 23);
            this.lblOther.Text = "Autre";
            // 
            // pnlBilling
            // 
            this.pnlBilling.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlBilling.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBilling.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBilling.Controls.Add(this.sP_Address2);
            this.pnlBilling.Controls.Add(this.lblBillingAddress);
            this.pnlBilling.Controls.Add(this.stbcBillingAddress);
            this.pnlBilling.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBilling.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBilling.Location = new System.Drawing.Point(10, 136);
            this.pnlBilling.Name = "pnlBilling";
            this.pnlBilling.Size = new System.Drawing.Size(840, 238);
            // 
            // 
            // 
            this.pnlBilling.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlBilling.Style.BackColorGradientAngle = 90;
            this.pnlBilling.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBilling.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlBilling.Style.BorderBottomWidth = 1;
            this.pnlBilling.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBilling.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlBilling.Style.BorderLeftWidth = 1;
            this.pnlBilling.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlBilling.Style.BorderRightWidth = 1;
            this.pnlBilling.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlBilling.Style.BorderTopWidth = 1;
            this.pnlBilling.Style.CornerDiameter = 4;
            this.pnlBilling.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlBilling.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlBilling.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBilling.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pnlBilling.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlBilling.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlBilling.TabIndex = 1;
            // 
            // sP_Address2
            // 
            this.sP_Address2.Location = new System.Drawing.Point(3, 31);
            this.sP_Address2.MinimumSize = new System.Drawing.Size(672, 189);
            this.sP_Address2.Name = "sP_Address2";
            this.sP_Address2.ReadOnly = true;
            this.sP_Address2.AddressType = (int)NormeLin.Base.Enums.AddressType.Customer;
            this.sP_Address2.Size = new System.Drawing.Size(672, 193);
            this.sP_Address2.TabIndex = 1;
            // 
            // lblBillingAddress
            // 
            this.lblBillingAddress.AutoSize = true;
            this.lblBillingAddress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBillingAddress.Location = new System.Drawing.Point(7, 5);
            this.lblBillingAddress.Name = "lblBillingAddress";
            this.lblBillingAddress.Size = new System.Drawing.Size(97, 15);
            this.lblBillingAddress.TabIndex = 38;
            this.lblBillingAddress.Text = "Sélectionner une adresse";
            // 
            // stbcBillingAddress
            // 
            this.stbcBillingAddress.BackColor = System.Drawing.Color.Transparent;
            this.stbcBillingAddress.DisplayButton = true;
            this.stbcBillingAddress.EnableButton = true;
            this.stbcBillingAddress.ForbiddenChars = null;
            this.stbcBillingAddress.Location = new System.Drawing.Point(130, 4);
            this.stbcBillingAddress.ManageCompany = false;
            this.stbcBillingAddress.MandatoryField = false;
            this.stbcBillingAddress.Margin = new System.Windows.Forms.Padding(0);
            this.stbcBillingAddress.MaxLength = 32767;
            this.stbcBillingAddress.Name = "stbcBillingAddress";
            this.stbcBillingAddress.ReadOnly = false;
            this.stbcBillingAddress.Size = new System.Drawing.Size(236, 22);
            this.stbcBillingAddress.TabIndex = 0;
            this.stbcBillingAddress.TitleTradKey = "Sélectionner une adresse";
            // 
            // pnlDelivery
            // 
            this.pnlDelivery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlDelivery.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDelivery.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDelivery.Controls.Add(this.sP_Address1);
            this.pnlDelivery.Controls.Add(this.labelX1);
            this.pnlDelivery.Controls.Add(this.stbcDeliveryAddress);
            this.pnlDelivery.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDelivery.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDelivery.Location = new System.Drawing.Point(10, 10);
            this.pnlDelivery.Name = "pnlDelivery";
            this.pnlDelivery.Size = new System.Drawing.Size(840, 232);
            // 
            // 
            // 
            this.pnlDelivery.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlDelivery.Style.BackColorGradientAngle = 90;
            this.pnlDelivery.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDelivery.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlDelivery.Style.BorderBottomWidth = 1;
            this.pnlDelivery.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDelivery.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlDelivery.Style.BorderLeftWidth = 1;
            this.pnlDelivery.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlDelivery.Style.BorderRightWidth = 1;
            this.pnlDelivery.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlDelivery.Style.BorderTopWidth = 1;
            this.pnlDelivery.Style.CornerDiameter = 4;
            this.pnlDelivery.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlDelivery.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlDelivery.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDelivery.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pnlDelivery.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlDelivery.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlDelivery.TabIndex = 0;
            // 
            // sP_Address1
            // 
            this.sP_Address1.Location = new System.Drawing.Point(3, 31);
            this.sP_Address1.MinimumSize = new System.Drawing.Size(672, 189);
            this.sP_Address1.Name = "sP_Address1";
            this.sP_Address1.ReadOnly = true;
            this.sP_Address1.AddressType = (int)NormeLin.Base.Enums.AddressType.Customer;
            this.sP_Address1.Size = new System.Drawing.Size(672, 189);
            this.sP_Address1.TabIndex = 1;
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(7, 5);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(86, 15);
            this.labelX1.TabIndex = 38;
            this.labelX1.Text = "Livrée à l\'adresse";
            // 
            // stbcDeliveryAddress
            // 
            this.stbcDeliveryAddress.BackColor = System.Drawing.Color.Transparent;
            this.stbcDeliveryAddress.DisplayButton = true;
            this.stbcDeliveryAddress.EnableButton = true;
            this.stbcDeliveryAddress.ForbiddenChars = null;
            this.stbcDeliveryAddress.Location = new System.Drawing.Point(130, 4);
            this.stbcDeliveryAddress.ManageCompany = false;
            this.stbcDeliveryAddress.MandatoryField = false;
            this.stbcDeliveryAddress.Margin = new System.Windows.Forms.Padding(0);
            this.stbcDeliveryAddress.MaxLength = 32767;
            this.stbcDeliveryAddress.Name = "stbcDeliveryAddress";
            this.stbcDeliveryAddress.ReadOnly = false;
            this.stbcDeliveryAddress.Size = new System.Drawing.Size(236, 22);
            this.stbcDeliveryAddress.TabIndex = 0;
            this.stbcDeliveryAddress.TitleTradKey = "Livrée à l\'adresse";
            // 
            // tiInfo
            // 
            this.tiInfo.AttachedControl = this.pnlInfo;
            this.tiInfo.Name = "tiInfo";
            this.tiInfo.Text = "Informations";
            // 
            // pnlInfo
            // 
            this.pnlInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlInfo.Controls.Add(this.commentControl1);
            this.pnlInfo.Controls.Add(this.gpMesure);
            this.pnlInfo.Controls.Add(this.gpInfos);
            this.pnlInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(20, 47);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(860, 384);
            // 
            // 
            // 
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
            this.commentControl1.BackColor = System.Drawing.Color.White;
            this.commentControl1.Comment4Visible = false;
            this.commentControl1.Location = new System.Drawing.Point(13, 13);
            this.commentControl1.MinimumSize = new System.Drawing.Size(100, 52);
            this.commentControl1.Name = "commentControl1";
            this.commentControl1.Size = new System.Drawing.Size(672, 101);
            this.commentControl1.TabIndex = 3;
            // 
            // gpMesure
            // 
            this.gpMesure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpMesure.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpMesure.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpMesure.Controls.Add(this.tbmAmount);
            this.gpMesure.Controls.Add(this.lblAmount);
            this.gpMesure.Controls.Add(this.tbmWeight);
            this.gpMesure.Controls.Add(this.lblWeight);
            this.gpMesure.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpMesure.Location = new System.Drawing.Point(13, 120);
            this.gpMesure.Name = "gpMesure";
            this.gpMesure.Size = new System.Drawing.Size(672, 86);
            // 
            // 
            // 
            this.gpMesure.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpMesure.Style.BackColorGradientAngle = 90;
            this.gpMesure.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpMesure.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMesure.Style.BorderBottomWidth = 1;
            this.gpMesure.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpMesure.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMesure.Style.BorderLeftWidth = 1;
            this.gpMesure.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMesure.Style.BorderRightWidth = 1;
            this.gpMesure.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMesure.Style.BorderTopWidth = 1;
            this.gpMesure.Style.CornerDiameter = 4;
            this.gpMesure.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpMesure.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpMesure.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpMesure.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpMesure.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMesure.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMesure.TabIndex = 2;
            // 
            // tbmAmount
            // 
            this.tbmAmount.BackColor = System.Drawing.Color.Transparent;
            this.tbmAmount.Location = new System.Drawing.Point(135, 51);
            this.tbmAmount.Margin = new System.Windows.Forms.Padding(0);
            this.tbmAmount.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmAmount.MaximumValue = 9999999999D;
            this.tbmAmount.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmAmount.Name = "tbmAmount";
            this.tbmAmount.ReadOnly = true;
            this.tbmAmount.Size = new System.Drawing.Size(125, 20);
            this.tbmAmount.SP_Type = ValvoNia.Base.Enums.MeasurementType.None;
            this.tbmAmount.SP_Type_Int = -1;
            this.tbmAmount.TabIndex = 27;
            this.tbmAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmAmount.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblAmount
            // 
            this.lblAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblAmount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAmount.Location = new System.Drawing.Point(13, 50);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(118, 23);
            this.lblAmount.TabIndex = 26;
            this.lblAmount.Text = "Montant HT";
            // 
            // tbmWeight
            // 
            this.tbmWeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmWeight.Location = new System.Drawing.Point(135, 16);
            this.tbmWeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmWeight.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmWeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWeight.Name = "tbmWeight";
            this.tbmWeight.ReadOnly = true;
            this.tbmWeight.Size = new System.Drawing.Size(125, 20);
            this.tbmWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Weight;
            this.tbmWeight.SP_Type_Int = 1;
            this.tbmWeight.TabIndex = 25;
            this.tbmWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWeight.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblWeight
            // 
            this.lblWeight.BackColor = System.Drawing.Color.Transparent;
            this.lblWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWeight.Location = new System.Drawing.Point(13, 14);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(118, 23);
            this.lblWeight.TabIndex = 21;
            this.lblWeight.Text = "Poids net total";
            // 
            // gpInfos
            // 
            this.gpInfos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpInfos.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpInfos.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpInfos.Controls.Add(this.labelX11);
            this.gpInfos.Controls.Add(this.cmbBestToken);
            this.gpInfos.Controls.Add(this.labelX10);
            this.gpInfos.Controls.Add(this.cmbKeyToken);
            this.gpInfos.Controls.Add(this.labelX3);
            this.gpInfos.Controls.Add(this.tbCreationDate);
            this.gpInfos.Controls.Add(this.labelX7);
            this.gpInfos.Controls.Add(this.tbLastModif);
            this.gpInfos.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpInfos.Location = new System.Drawing.Point(13, 212);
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
            this.gpInfos.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpInfos.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpInfos.TabIndex = 1;
            // 
            // labelX11
            // 
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(356, 46);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(75, 23);
            this.labelX11.TabIndex = 51;
            this.labelX11.Text = "Jeton :";
            // 
            // cmbBestToken
            // 
            this.cmbBestToken.AffichageIcone = true;
            this.cmbBestToken.AllowDBNull = true;
            this.cmbBestToken.AllowManualBackColor = false;
            this.cmbBestToken.AutoCreation = false;
            this.cmbBestToken.bConfirmeCreation = true;
            this.cmbBestToken.Champ = "TOKEN";
            this.cmbBestToken.ChampCle = "TOKEN_ID";
            this.cmbBestToken.ChampDefaultSort = null;
            this.cmbBestToken.ForbiddenChar = null;
            this.cmbBestToken.GetValRequete = false;
            this.cmbBestToken.HasEmptyRow = false;
            this.cmbBestToken.Location = new System.Drawing.Point(434, 49);
            this.cmbBestToken.MandatoryField = false;
            this.cmbBestToken.Margin = new System.Windows.Forms.Padding(0);
            this.cmbBestToken.MaxLength = 32767;
            this.cmbBestToken.ModeRequete = false;
            this.cmbBestToken.Name = "cmbBestToken";
            this.cmbBestToken.ReadOnly = true;
            this.cmbBestToken.Requete = null;
            this.cmbBestToken.SelectionLength = 0;
            this.cmbBestToken.SelectionStart = 0;
            this.cmbBestToken.SelectProfileAuto = false;
            this.cmbBestToken.Size = new System.Drawing.Size(181, 20);
            this.cmbBestToken.TabIndex = 4;
            this.cmbBestToken.Table = "TOKEN";
            this.cmbBestToken.Titre = "TOKEN";
            // 
            // labelX10
            // 
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(356, 11);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(75, 23);
            this.labelX10.TabIndex = 49;
            this.labelX10.Text = "Jeton :";
            // 
            // cmbKeyToken
            // 
            this.cmbKeyToken.AffichageIcone = true;
            this.cmbKeyToken.AllowDBNull = true;
            this.cmbKeyToken.AllowManualBackColor = false;
            this.cmbKeyToken.AutoCreation = false;
            this.cmbKeyToken.bConfirmeCreation = true;
            this.cmbKeyToken.Champ = "TOKEN";
            this.cmbKeyToken.ChampCle = "TOKEN_ID";
            this.cmbKeyToken.ChampDefaultSort = null;
            this.cmbKeyToken.ForbiddenChar = null;
            this.cmbKeyToken.GetValRequete = false;
            this.cmbKeyToken.HasEmptyRow = false;
            this.cmbKeyToken.Location = new System.Drawing.Point(434, 14);
            this.cmbKeyToken.MandatoryField = false;
            this.cmbKeyToken.Margin = new System.Windows.Forms.Padding(0);
            this.cmbKeyToken.MaxLength = 32767;
            this.cmbKeyToken.ModeRequete = false;
            this.cmbKeyToken.Name = "cmbKeyToken";
            this.cmbKeyToken.ReadOnly = true;
            this.cmbKeyToken.Requete = null;
            this.cmbKeyToken.SelectionLength = 0;
            this.cmbKeyToken.SelectionStart = 0;
            this.cmbKeyToken.SelectProfileAuto = false;
            this.cmbKeyToken.Size = new System.Drawing.Size(181, 20);
            this.cmbKeyToken.TabIndex = 2;
            this.cmbKeyToken.Table = "TOKEN";
            this.cmbKeyToken.Titre = "TOKEN";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(13, 46);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(118, 23);
            this.labelX3.TabIndex = 22;
            this.labelX3.Text = "Créé le :";
            // 
            // tbCreationDate
            // 
            // 
            // 
            // 
            this.tbCreationDate.Border.Class = "TextBoxBorder";
            this.tbCreationDate.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCreationDate.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbCreationDate.DisabledBackColor = System.Drawing.Color.White;
            this.tbCreationDate.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbCreationDate.FocusHighlightEnabled = true;
            this.tbCreationDate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCreationDate.Location = new System.Drawing.Point(135, 49);
            this.tbCreationDate.Name = "tbCreationDate";
            this.tbCreationDate.ReadOnly = true;
            this.tbCreationDate.Size = new System.Drawing.Size(207, 20);
            this.tbCreationDate.TabIndex = 3;
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(13, 11);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(118, 23);
            this.labelX7.TabIndex = 20;
            this.labelX7.Text = "Dernière modif. le :";
            // 
            // tbLastModif
            // 
            // 
            // 
            // 
            this.tbLastModif.Border.Class = "TextBoxBorder";
            this.tbLastModif.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLastModif.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbLastModif.DisabledBackColor = System.Drawing.Color.White;
            this.tbLastModif.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbLastModif.FocusHighlightEnabled = true;
            this.tbLastModif.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLastModif.Location = new System.Drawing.Point(135, 14);
            this.tbLastModif.Name = "tbLastModif";
            this.tbLastModif.ReadOnly = true;
            this.tbLastModif.Size = new System.Drawing.Size(207, 20);
            this.tbLastModif.TabIndex = 1;
            // 
            // tiStatus
            // 
            this.tiStatus.AttachedControl = this.pnlStatus;
            this.tiStatus.Name = "tiStatus";
            this.tiStatus.Text = "Statut de la commande";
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
            this.pnlStatus.Size = new System.Drawing.Size(860, 384);
            // 
            // 
            // 
            this.pnlStatus.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlStatus.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlStatus.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlStatus.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlStatus.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlStatus.Style.GradientAngle = 90;
            this.pnlStatus.TabIndex = 76;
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
            this.dgvStatuses.BackgroundColor = System.Drawing.Color.White;
            this.dgvStatuses.CanEditGrid = false;
            this.dgvStatuses.CanShowToolBar = true;
            this.dgvStatuses.ColumnHeaderVisible = true;
            this.dgvStatuses.DataMember = "";
            this.dgvStatuses.DataSource = this.bsOrderStatuses;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.dgvStatuses.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvStatuses.Location = new System.Drawing.Point(0, 0);
            this.dgvStatuses.ManualConfigMode = false;
            this.dgvStatuses.Margin = new System.Windows.Forms.Padding(4);
            this.dgvStatuses.MultiSelect = false;
            this.dgvStatuses.Name = "dgvStatuses";
            this.dgvStatuses.OverridedParent = null;
            this.dgvStatuses.RowHeadersVisible = true;
            this.dgvStatuses.SaveConfig = false;
            this.dgvStatuses.ShowColumnContextMenu = true;
            this.dgvStatuses.ShowToolBar = true;
            this.dgvStatuses.Size = new System.Drawing.Size(860, 384);
            this.dgvStatuses.SortString = null;
            this.dgvStatuses.StringAlphaNumeric = true;
            this.dgvStatuses.SupportFiltering = false;
            this.dgvStatuses.SupportMove = false;
            this.dgvStatuses.TabIndex = 2;
            this.dgvStatuses.TradContext = 0;
            this.dgvStatuses.VirtualMode = false;
            // 
            // tiDeliveries
            // 
            this.tiDeliveries.AttachedControl = this.pnlDeliveries;
            this.tiDeliveries.Name = "tiDeliveries";
            this.tiDeliveries.Text = "Livraisons";
            // 
            // tiApprovals
            // 
            this.tiApprovals.AttachedControl = this.pnlApprovals;
            this.tiApprovals.Name = "tiApprovals";
            this.tiApprovals.Text = "Approbations";
            // 
            // pnlDeliveries
            // 
            this.pnlDeliveries.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDeliveries.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDeliveries.Controls.Add(this.panelEx4);
            this.pnlDeliveries.Controls.Add(this.dgvDeliveries);
            this.pnlDeliveries.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDeliveries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDeliveries.Location = new System.Drawing.Point(20, 47);
            this.pnlDeliveries.Name = "pnlDeliveries";
            this.pnlDeliveries.Size = new System.Drawing.Size(860, 384);
            // 
            // 
            // 
            this.pnlDeliveries.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDeliveries.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDeliveries.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDeliveries.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDeliveries.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDeliveries.Style.GradientAngle = 90;
            this.pnlDeliveries.TabIndex = 20;
            // 
            // pnlApprovals
            // 
            this.pnlApprovals.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlApprovals.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlApprovals.Controls.Add(this.dgvApprovals);
            this.pnlApprovals.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlApprovals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlApprovals.Location = new System.Drawing.Point(20, 47);
            this.pnlApprovals.Name = "pnlApprovals";
            this.pnlApprovals.Size = new System.Drawing.Size(860, 384);
            // 
            // 
            // 
            this.pnlApprovals.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlApprovals.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlApprovals.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlApprovals.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlApprovals.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlApprovals.Style.GradientAngle = 90;
            this.pnlApprovals.TabIndex = 20;
            // 
            // panelEx4
            // 
            this.panelEx4.Controls.Add(this.panelEx3);
            this.panelEx4.Controls.Add(this.panelEx2);
            this.panelEx4.Controls.Add(this.tsDeliveries);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Location = new System.Drawing.Point(252, 0);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(608, 384);
            this.panelEx4.TabIndex = 76;
            // 
            // panelEx3
            // 
            this.panelEx3.Controls.Add(this.dlcDeliveryDocuments);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 27);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(608, 357);
            this.panelEx3.TabIndex = 17;
            // 
            // dlcDeliveryDocuments
            // 
            this.dlcDeliveryDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlcDeliveryDocuments.Location = new System.Drawing.Point(0, 0);
            this.dlcDeliveryDocuments.Name = "dlcDeliveryDocuments";
            this.dlcDeliveryDocuments.SimpleMode = false;
            this.dlcDeliveryDocuments.Size = new System.Drawing.Size(608, 357);
            this.dlcDeliveryDocuments.TabIndex = 3;
            this.dlcDeliveryDocuments.ViewOnly = false;
            // 
            // panelEx2
            // 
            this.panelEx2.Controls.Add(this.dgvDeliveryDetails);
            this.panelEx2.Controls.Add(this.tbsReceptionDetails);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(0, 27);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(608, 357);
            this.panelEx2.TabIndex = 9;
            // 
            // dgvDeliveryDetails
            // 
            this.dgvDeliveryDetails.AllowExpandButtons = false;
            this.dgvDeliveryDetails.AllowUserToAddRows = false;
            this.dgvDeliveryDetails.AllowUserToChangeEditGrid = true;
            this.dgvDeliveryDetails.AllowUserToDeleteRows = false;
            this.dgvDeliveryDetails.AllowUserToResizeColumns = true;
            this.dgvDeliveryDetails.AllowUserToResizeRows = false;
            this.dgvDeliveryDetails.AutoGenerateColumns = false;
            this.dgvDeliveryDetails.BackgroundColor = System.Drawing.Color.White;
            this.dgvDeliveryDetails.CanEditGrid = false;
            this.dgvDeliveryDetails.CanShowToolBar = true;
            this.dgvDeliveryDetails.ColumnHeaderVisible = true;
            this.dgvDeliveryDetails.DataMember = "";
            this.dgvDeliveryDetails.DataSource = null;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDeliveryDetails.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDeliveryDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDeliveryDetails.EditGrid = false;
            this.dgvDeliveryDetails.EnableButtonNewInBar = true;
            this.dgvDeliveryDetails.EnableButtonSupprInBar = true;
            this.dgvDeliveryDetails.EnableWaitAnim = false;
            this.dgvDeliveryDetails.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvDeliveryDetails.Location = new System.Drawing.Point(0, 27);
            this.dgvDeliveryDetails.ManualConfigMode = false;
            this.dgvDeliveryDetails.Margin = new System.Windows.Forms.Padding(4);
            this.dgvDeliveryDetails.MultiSelect = false;
            this.dgvDeliveryDetails.Name = "dgvDeliveryDetails";
            this.dgvDeliveryDetails.OverridedParent = null;
            this.dgvDeliveryDetails.RowHeadersVisible = true;
            this.dgvDeliveryDetails.RowHeadersWidth = 10;
            this.dgvDeliveryDetails.SaveConfig = false;
            this.dgvDeliveryDetails.ShowColumnContextMenu = true;
            this.dgvDeliveryDetails.ShowToolBar = true;
            this.dgvDeliveryDetails.Size = new System.Drawing.Size(608, 330);
            this.dgvDeliveryDetails.SortString = null;
            this.dgvDeliveryDetails.StringAlphaNumeric = true;
            this.dgvDeliveryDetails.SupportFiltering = false;
            this.dgvDeliveryDetails.SupportMove = false;
            this.dgvDeliveryDetails.TabIndex = 79;
            this.dgvDeliveryDetails.TradContext = 0;
            this.dgvDeliveryDetails.VirtualMode = false;
            // 
            // tbsReceptionDetails
            // 
            this.tbsReceptionDetails.AntiAlias = true;
            this.tbsReceptionDetails.BackColor = System.Drawing.Color.Transparent;
            this.tbsReceptionDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbsReceptionDetails.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.tbsReceptionDetails.Font = new System.Drawing.Font("Verdana", 9F);
            this.tbsReceptionDetails.IsMaximized = false;
            this.tbsReceptionDetails.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.barContainerWrite});
            this.tbsReceptionDetails.Location = new System.Drawing.Point(0, 0);
            this.tbsReceptionDetails.Margin = new System.Windows.Forms.Padding(0);
            this.tbsReceptionDetails.Name = "tbsReceptionDetails";
            this.tbsReceptionDetails.RoundCorners = false;
            this.tbsReceptionDetails.Size = new System.Drawing.Size(608, 27);
            this.tbsReceptionDetails.Stretch = true;
            this.tbsReceptionDetails.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tbsReceptionDetails.TabIndex = 78;
            this.tbsReceptionDetails.TabStop = false;
            this.tbsReceptionDetails.Text = "BarEdition";
            // 
            // barContainerWrite
            // 
            this.barContainerWrite.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barContainerWrite.BeginGroup = true;
            this.barContainerWrite.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.barContainerWrite.Name = "barContainerWrite";
            this.barContainerWrite.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnQtyMax,
            this.btnQty0});
            this.barContainerWrite.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barContainerWrite.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barContainerWrite.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnQtyMax
            // 
            this.btnQtyMax.BeginGroup = true;
            this.btnQtyMax.Icon = ((System.Drawing.Icon)(resources.GetObject("btnQtyMax.Icon")));
            this.btnQtyMax.Name = "btnQtyMax";
            this.btnQtyMax.StopPulseOnMouseOver = false;
            this.btnQtyMax.Text = "Vers :";
            this.btnQtyMax.Tooltip = "Vers :";
            // 
            // btnQty0
            // 
            this.btnQty0.Icon = ((System.Drawing.Icon)(resources.GetObject("btnQty0.Icon")));
            this.btnQty0.Name = "btnQty0";
            this.btnQty0.Text = "A 0";
            this.btnQty0.Tooltip = "A 0";
            // 
            // tsDeliveries
            // 
            this.tsDeliveries.CanReorderTabs = true;
            this.tsDeliveries.CloseButtonVisible = true;
            this.tsDeliveries.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsDeliveries.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.tsDeliveries.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            // 
            // 
            // 
            this.tsDeliveries.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            // 
            // 
            // 
            this.tsDeliveries.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsDeliveries.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsDeliveries.ForeColor = System.Drawing.Color.Black;
            this.tsDeliveries.Location = new System.Drawing.Point(0, 0);
            this.tsDeliveries.Name = "tsDeliveries";
            this.tsDeliveries.SelectedTab = this.tiDeliveryDetails;
            this.tsDeliveries.AutoSelectAttachedControl = true;
            this.tsDeliveries.Size = new System.Drawing.Size(608, 27);
            this.tsDeliveries.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsDeliveries.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsDeliveries.TabIndex = 8;
            this.tsDeliveries.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineWithNavigationBox;
            this.tsDeliveries.Tabs.Add(this.tiDeliveryDetails);
            this.tsDeliveries.Tabs.Add(this.tiDeliveryDocuments);
            this.tsDeliveries.Text = "Général";
            this.tsDeliveries.SelectedTabFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // tiDeliveryDetails
            // 
            this.tiDeliveryDetails.AttachedControl = this.panelEx2;
            this.tiDeliveryDetails.Name = "tiDeliveryDetails";
            this.tiDeliveryDetails.Text = "Détails";
            // 
            // tiDeliveryDocuments
            // 
            this.tiDeliveryDocuments.AttachedControl = this.panelEx3;
            this.tiDeliveryDocuments.Name = "tiDeliveryDocuments";
            this.tiDeliveryDocuments.Text = "Documents";
            // 
            // dgvDeliveries
            // 
            this.dgvDeliveries.AllowExpandButtons = false;
            this.dgvDeliveries.AllowUserToAddRows = false;
            this.dgvDeliveries.AllowUserToChangeEditGrid = true;
            this.dgvDeliveries.AllowUserToDeleteRows = false;
            this.dgvDeliveries.AllowUserToResizeColumns = true;
            this.dgvDeliveries.AllowUserToResizeRows = false;
            this.dgvDeliveries.AutoGenerateColumns = false;
            this.dgvDeliveries.BackgroundColor = System.Drawing.Color.White;
            this.dgvDeliveries.CanEditGrid = false;
            this.dgvDeliveries.CanShowToolBar = true;
            this.dgvDeliveries.ColumnHeaderVisible = true;
            this.dgvDeliveries.DataMember = "";
            this.dgvDeliveries.DataSource = null;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDeliveries.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDeliveries.Dock = System.Windows.Forms.DockStyle.Left;
            this.dgvDeliveries.EditGrid = false;
            this.dgvDeliveries.EnableButtonNewInBar = true;
            this.dgvDeliveries.EnableButtonSupprInBar = true;
            this.dgvDeliveries.EnableWaitAnim = false;
            this.dgvDeliveries.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvDeliveries.Location = new System.Drawing.Point(0, 0);
            this.dgvDeliveries.ManualConfigMode = false;
            this.dgvDeliveries.Margin = new System.Windows.Forms.Padding(4);
            this.dgvDeliveries.MultiSelect = false;
            this.dgvDeliveries.Name = "dgvDeliveries";
            this.dgvDeliveries.OverridedParent = null;
            this.dgvDeliveries.RowHeadersVisible = true;
            this.dgvDeliveries.RowHeadersWidth = 10;
            this.dgvDeliveries.SaveConfig = false;
            this.dgvDeliveries.ShowColumnContextMenu = true;
            this.dgvDeliveries.ShowToolBar = true;
            this.dgvDeliveries.Size = new System.Drawing.Size(252, 384);
            this.dgvDeliveries.SortString = null;
            this.dgvDeliveries.StringAlphaNumeric = true;
            this.dgvDeliveries.SupportFiltering = false;
            this.dgvDeliveries.SupportMove = false;
            this.dgvDeliveries.TabIndex = 17;
            this.dgvDeliveries.TradContext = 0;
            this.dgvDeliveries.VirtualMode = false;
            // 
            // dgvApprovals
            // 
            this.dgvApprovals.AllowExpandButtons = false;
            this.dgvApprovals.AllowUserToAddRows = false;
            this.dgvApprovals.AllowUserToChangeEditGrid = true;
            this.dgvApprovals.AllowUserToDeleteRows = false;
            this.dgvApprovals.AllowUserToResizeColumns = true;
            this.dgvApprovals.AllowUserToResizeRows = false;
            this.dgvApprovals.AutoGenerateColumns = false;
            this.dgvApprovals.BackgroundColor = System.Drawing.Color.White;
            this.dgvApprovals.CanEditGrid = false;
            this.dgvApprovals.CanShowToolBar = true;
            this.dgvApprovals.ColumnHeaderVisible = true;
            this.dgvApprovals.DataMember = "";
            this.dgvApprovals.DataSource = null;
            this.dgvApprovals.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvApprovals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvApprovals.EditGrid = false;
            this.dgvApprovals.EnableButtonNewInBar = true;
            this.dgvApprovals.EnableButtonSupprInBar = true;
            this.dgvApprovals.EnableWaitAnim = false;
            this.dgvApprovals.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvApprovals.Location = new System.Drawing.Point(0, 0);
            this.dgvApprovals.ManualConfigMode = false;
            this.dgvApprovals.Margin = new System.Windows.Forms.Padding(4);
            this.dgvApprovals.MultiSelect = false;
            this.dgvApprovals.Name = "dgvApprovals";
            this.dgvApprovals.OverridedParent = null;
            this.dgvApprovals.RowHeadersVisible = true;
            this.dgvApprovals.RowHeadersWidth = 10;
            this.dgvApprovals.SaveConfig = false;
            this.dgvApprovals.ShowColumnContextMenu = true;
            this.dgvApprovals.ShowToolBar = true;
            this.dgvApprovals.Size = new System.Drawing.Size(252, 384);
            this.dgvApprovals.SortString = null;
            this.dgvApprovals.StringAlphaNumeric = true;
            this.dgvApprovals.SupportFiltering = false;
            this.dgvApprovals.SupportMove = false;
            this.dgvApprovals.TabIndex = 17;
            this.dgvApprovals.TradContext = 0;
            this.dgvApprovals.VirtualMode = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBottom.Controls.Add(this.btnOrderDetails);
            this.pnlBottom.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(20, 431);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(860, 56);
            // 
            // 
            // 
            this.pnlBottom.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBottom.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBottom.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBottom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBottom.Style.GradientAngle = 90;
            this.pnlBottom.TabIndex = 72;
            this.pnlBottom.Visible = false;
            // 
            // btnDetails1
            // 
            this.btnDetails1.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDetails1.Icon")));
            this.btnDetails1.Name = "btnDetails1";
            this.btnDetails1.Text = "Détails";
            this.btnDetails1.Tooltip = "Détails";
            // 
            // btnApprove
            // 
            this.btnApprove.Icon = ((System.Drawing.Icon)(resources.GetObject("btnApprove.Icon")));
            this.btnApprove.Name = "btnApprove";
            this.btnApprove.Text = "Soumettre la commande à approbation";
            // 
            // FormStockOrder
            // 
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Commande N° :";
            this.LabelKey2 = "Gestion des commandes";
            this.MinimumSize = new System.Drawing.Size(900, 650);
            this.Name = "FormStockOrder";
            this.Size = new System.Drawing.Size(900, 650);
            this.Title = "Gestion des commandes";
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
            this.pnlApproval.ResumeLayout(false);
            this.gpGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiDeliveryDate)).EndInit();
            this.pnlAddresses.ResumeLayout(false);
            this.pnlPropriete.ResumeLayout(false);
            this.gpProperties.ResumeLayout(false);
            this.pnlBilling.ResumeLayout(false);
            this.pnlBilling.PerformLayout();
            this.pnlDelivery.ResumeLayout(false);
            this.pnlDelivery.PerformLayout();
            this.pnlInfo.ResumeLayout(false);
            this.gpMesure.ResumeLayout(false);
            this.gpInfos.ResumeLayout(false);
            this.pnlStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatuses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOrderStatuses)).EndInit();
            this.pnlDeliveries.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeliveryDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbsReceptionDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeliveries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBillingAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDeliveryAddress)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.PanelEx pnlGeneral;
        private DevComponents.DotNetBar.Controls.GroupPanel gpGeneral;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpInfos;
        private DevComponents.DotNetBar.LabelX labelX11;
        private ElnoRa.Data.DBSearchTextBox cmbBestToken;
        private DevComponents.DotNetBar.LabelX labelX10;
        private ElnoRa.Data.DBSearchTextBox cmbKeyToken;
        private DevComponents.DotNetBar.LabelX labelX3;
        private ElnoRa.SPTextBox tbCreationDate;
        private DevComponents.DotNetBar.LabelX labelX7;
        private ElnoRa.SPTextBox tbLastModif;
        internal ElnoRa.TexteBoxMesure tbmWeight;
        private DevComponents.DotNetBar.LabelX lblWeight;
        private DevComponents.DotNetBar.Controls.GroupPanel gpMesure;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcSupplier;
        private DevComponents.DotNetBar.LabelX labelX13;
        internal ElnoRa.CommentControl commentControl1;
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcContact;
        private DevComponents.DotNetBar.LabelX lblContact;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcProject;
        internal DevComponents.DotNetBar.LabelX lblProject;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcContract;
        internal DevComponents.DotNetBar.LabelX lblContract;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.PanelEx pnlAddresses;
        internal DevComponents.DotNetBar.PanelEx pnlPropriete;
        private DevComponents.DotNetBar.Controls.GroupPanel gpProperties;
        internal ElnoRa.Data.AutoCompleteDataTextBox tbxPropertyType;
        private DevComponents.DotNetBar.LabelX lblThicknessTolerance;
        internal ElnoRa.Data.AutoCompleteDataTextBox tbxPropertyThicknessTolerance;
        private DevComponents.DotNetBar.LabelX lblSurfaceState;
        internal ElnoRa.Data.AutoCompleteDataTextBox tbxPropertySurfaceState;
        private DevComponents.DotNetBar.LabelX lblBranding;
        internal ElnoRa.Data.AutoCompleteDataTextBox tbxPropertySupplyStatus;
        private DevComponents.DotNetBar.LabelX lblSurfaceTreatment;
        internal ElnoRa.Data.AutoCompleteDataTextBox tbxPropertyMaterialQuality;
        private DevComponents.DotNetBar.LabelX lblMaterialQuality;
        internal ElnoRa.Data.AutoCompleteDataTextBox tbxPropertyExecutionClass;
        private DevComponents.DotNetBar.LabelX lblPaintingRequired;
        internal ElnoRa.Data.AutoCompleteDataTextBox tbxPropertyPlanarityTolerance;
        private DevComponents.DotNetBar.LabelX lblWeldingRationing;
        internal ElnoRa.Data.AutoCompleteDataTextBox tbxPropertyTestCertificate;
        private DevComponents.DotNetBar.LabelX lblTestCertificate;
        internal ElnoRa.Data.AutoCompleteDataTextBox tbxPropertyMaterialIdentification;
        private DevComponents.DotNetBar.LabelX lblMaterialIdentification;
        internal ElnoRa.Data.AutoCompleteDataTextBox tbxPropertyOther;
        private DevComponents.DotNetBar.LabelX lblOther;
        private DevComponents.DotNetBar.Controls.GroupPanel pnlBilling;
        internal ElnoRa.Data.SP_Address sP_Address2;
        private DevComponents.DotNetBar.LabelX lblBillingAddress;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcBillingAddress;
        private DevComponents.DotNetBar.Controls.GroupPanel pnlDelivery;
        internal ElnoRa.Data.SP_Address sP_Address1;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcDeliveryAddress;
        private DevComponents.DotNetBar.PanelEx panelEx6;
        internal DevComponents.DotNetBar.TabItem tiAdresses;
        internal DevComponents.DotNetBar.TabItem tiPropriete;
        internal ElnoRa.SPTextBox tbxOrderNumber;
        private DevComponents.DotNetBar.LabelX lblOrderNumber;
        internal DevComponents.DotNetBar.ButtonX btnOrderDetails;
        internal DevComponents.DotNetBar.TabItem tiInfo;
        private DevComponents.DotNetBar.PanelEx pnlInfo;
        internal DevComponents.DotNetBar.PanelEx pnlBottom;
        internal DevComponents.DotNetBar.ButtonItem btnDetails1;
        internal DevComponents.DotNetBar.TabItem tiStatus;
        internal DevComponents.DotNetBar.PanelEx pnlStatus;
        internal ElnoRa.SP_DataGridView dgvStatuses;
        internal System.Windows.Forms.BindingSource bsOrderStatuses;
        internal StockEntityStatusEditor grpOrderStatus;
        internal ValvoNia.UI.SpDateTimeInput dtiDeliveryDate;
        internal DevComponents.DotNetBar.LabelX lblDeliveryDate;
        internal ElnoRa.Data.AutoCompleteDataTextBox tbxDeliveryMethod;
        internal DevComponents.DotNetBar.LabelX lblDeliveryMethod;
        internal ElnoRa.Data.AutoCompleteDataTextBox tbxPaymentTerms;
        internal DevComponents.DotNetBar.LabelX lblPaymentTerms;
        internal ElnoRa.SPTextBox tbSupplierReference;
        internal DevComponents.DotNetBar.LabelX lblSupplierReference;
        internal ElnoRa.TexteBoxMesure tbmAmount;
        internal DevComponents.DotNetBar.LabelX lblAmount;
        internal DevComponents.DotNetBar.PanelEx pnlDeliveries;
        internal DevComponents.DotNetBar.PanelEx pnlApprovals;
        internal ElnoRa.SP_DataGridView dgvDeliveries;
        internal ElnoRa.SP_DataGridView dgvApprovals;
        internal DevComponents.DotNetBar.TabItem tiDeliveries;
        internal DevComponents.DotNetBar.TabItem tiApprovals;
        private System.Windows.Forms.Panel panelEx4;
        private System.Windows.Forms.Panel panelEx3;
        private System.Windows.Forms.Panel panelEx2;
        internal DevComponents.DotNetBar.TabStrip tsDeliveries;
        internal DevComponents.DotNetBar.TabItem tiDeliveryDetails;
        internal DevComponents.DotNetBar.TabItem tiDeliveryDocuments;
        internal DevComponents.DotNetBar.Bar tbsReceptionDetails;
        private DevComponents.DotNetBar.ItemContainer barContainerWrite;
        internal DevComponents.DotNetBar.ButtonItem btnQtyMax;
        internal DevComponents.DotNetBar.ButtonItem btnQty0;
        internal ElnoRa.Data.Documents.DocumentListControl dlcDeliveryDocuments;
        internal ElnoRa.SP_DataGridView dgvDeliveryDetails;
        internal DevComponents.DotNetBar.ButtonItem btnApprove;
        internal DevComponents.DotNetBar.PanelEx pnlApproval;
        internal DevComponents.DotNetBar.LabelX lblApprovalText;
        internal System.Windows.Forms.BindingSource bsBillingAddress;
        internal System.Windows.Forms.BindingSource bsDeliveryAddress;

    }
}
