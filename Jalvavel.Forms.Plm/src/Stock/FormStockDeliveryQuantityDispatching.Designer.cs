namespace Jalvavel.Forms.Plm.Stock
{
    partial class FormStockDeliveryQuantityDispatching
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal ElnoRa.SPTextBox tbxOrderNumber;
        private DevComponents.DotNetBar.LabelX lblOrderNumber;
        internal ElnoRa.SPTextBox tbxOrderDetailNumber;
        private DevComponents.DotNetBar.LabelX lblOrderdetailNumber;
        internal ElnoRa.SPTextBox tbxStockArtName;
        private DevComponents.DotNetBar.LabelX lblStockArticle;
        internal ElnoRa.TexteBoxMesure tbmWidth;
        internal DevComponents.DotNetBar.LabelX lblWidth;
        internal DevComponents.DotNetBar.LabelX lblLength;
        internal ElnoRa.TexteBoxMesure tbmLength;
        internal ElnoRa.SpIntegerInput iiOrderedQuantity;
        internal DevComponents.DotNetBar.LabelX lblOrderedQuantity;
        internal ElnoRa.SpIntegerInput iiDeliveredQuantity;
        internal DevComponents.DotNetBar.LabelX lblDeliveredQuantity;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx pnlOrderCaracteristic;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        internal ElnoRa.SP_DataGridView dgvDeliveryDetPrj;
        internal System.Windows.Forms.BindingSource bsDetailProjects;
        internal ElnoRa.SpIntegerInput iiAlreadyDeliveredQuantity;
        internal DevComponents.DotNetBar.LabelX lblAlreadyDeliveredQuantity;
        internal ElnoRa.SpIntegerInput iiTotalReceivedQuantity;
        internal DevComponents.DotNetBar.LabelX lblTotalReceivedQuantity;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockDeliveryQuantityDispatching));
            this.tbxOrderNumber = new ElnoRa.SPTextBox();
            this.lblOrderNumber = new DevComponents.DotNetBar.LabelX();
            this.tbxOrderDetailNumber = new ElnoRa.SPTextBox();
            this.lblOrderdetailNumber = new DevComponents.DotNetBar.LabelX();
            this.tbxStockArtName = new ElnoRa.SPTextBox();
            this.lblStockArticle = new DevComponents.DotNetBar.LabelX();
            this.tbmWidth = new ElnoRa.TexteBoxMesure();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.tbmLength = new ElnoRa.TexteBoxMesure();
            this.iiOrderedQuantity = new ElnoRa.SpIntegerInput();
            this.lblOrderedQuantity = new DevComponents.DotNetBar.LabelX();
            this.iiDeliveredQuantity = new ElnoRa.SpIntegerInput();
            this.lblDeliveredQuantity = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.pnlOrderCaracteristic = new DevComponents.DotNetBar.PanelEx();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.dgvDeliveryDetPrj = new ElnoRa.SP_DataGridView();
            this.bsDetailProjects = new System.Windows.Forms.BindingSource(this.components);
            this.iiAlreadyDeliveredQuantity = new ElnoRa.SpIntegerInput();
            this.lblAlreadyDeliveredQuantity = new DevComponents.DotNetBar.LabelX();
            this.iiTotalReceivedQuantity = new ElnoRa.SpIntegerInput();
            this.lblTotalReceivedQuantity = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiOrderedQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiDeliveredQuantity)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeliveryDetPrj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDetailProjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiAlreadyDeliveredQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiTotalReceivedQuantity)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(800, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(800, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.iiTotalReceivedQuantity);
            this.pnlPrincipal.Controls.Add(this.lblTotalReceivedQuantity);
            this.pnlPrincipal.Controls.Add(this.iiAlreadyDeliveredQuantity);
            this.pnlPrincipal.Controls.Add(this.lblAlreadyDeliveredQuantity);
            this.pnlPrincipal.Controls.Add(this.dgvDeliveryDetPrj);
            this.pnlPrincipal.Controls.Add(this.panelEx2);
            this.pnlPrincipal.Controls.Add(this.panelEx1);
            this.pnlPrincipal.Controls.Add(this.iiDeliveredQuantity);
            this.pnlPrincipal.Controls.Add(this.lblDeliveredQuantity);
            this.pnlPrincipal.Controls.Add(this.iiOrderedQuantity);
            this.pnlPrincipal.Controls.Add(this.lblOrderedQuantity);
            this.pnlPrincipal.Controls.Add(this.tbmWidth);
            this.pnlPrincipal.Controls.Add(this.lblWidth);
            this.pnlPrincipal.Controls.Add(this.lblLength);
            this.pnlPrincipal.Controls.Add(this.tbmLength);
            this.pnlPrincipal.Controls.Add(this.tbxStockArtName);
            this.pnlPrincipal.Controls.Add(this.lblStockArticle);
            this.pnlPrincipal.Controls.Add(this.tbxOrderDetailNumber);
            this.pnlPrincipal.Controls.Add(this.lblOrderdetailNumber);
            this.pnlPrincipal.Controls.Add(this.tbxOrderNumber);
            this.pnlPrincipal.Controls.Add(this.lblOrderNumber);
            this.pnlPrincipal.MinimumSize = new System.Drawing.Size(800, 527);
            this.pnlPrincipal.Size = new System.Drawing.Size(800, 527);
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
            this.lblCle0.Text = "Programme Acier";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(800, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 600);
            this.dockSiteBottom.Size = new System.Drawing.Size(800, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 600);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(800, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 600);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 600);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(800, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 600);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(800, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 600);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(800, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.ManageCompany = true;
            // 
            // tbxOrderNumber
            // 
            this.tbxOrderNumber.Border.Class = "TextBoxBorder";
            this.tbxOrderNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxOrderNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxOrderNumber.DisabledBackColor = System.Drawing.Color.White;
            this.tbxOrderNumber.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxOrderNumber.FocusHighlightEnabled = true;
            this.tbxOrderNumber.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxOrderNumber.Location = new System.Drawing.Point(179, 17);
            this.tbxOrderNumber.MaxLength = 80;
            this.tbxOrderNumber.Name = "tbxOrderNumber";
            this.tbxOrderNumber.ReadOnly = true;
            this.tbxOrderNumber.Size = new System.Drawing.Size(378, 20);
            this.tbxOrderNumber.TabIndex = 50;
            // 
            // lblOrderNumber
            // 
            this.lblOrderNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrderNumber.Location = new System.Drawing.Point(76, 16);
            this.lblOrderNumber.Name = "lblOrderNumber";
            this.lblOrderNumber.Size = new System.Drawing.Size(118, 23);
            this.lblOrderNumber.TabIndex = 51;
            this.lblOrderNumber.Text = "ord_Order";
            // 
            // tbxOrderDetailNumber
            // 
            this.tbxOrderDetailNumber.Border.Class = "TextBoxBorder";
            this.tbxOrderDetailNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxOrderDetailNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxOrderDetailNumber.DisabledBackColor = System.Drawing.Color.White;
            this.tbxOrderDetailNumber.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxOrderDetailNumber.FocusHighlightEnabled = true;
            this.tbxOrderDetailNumber.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxOrderDetailNumber.Location = new System.Drawing.Point(661, 16);
            this.tbxOrderDetailNumber.MaxLength = 80;
            this.tbxOrderDetailNumber.Name = "tbxOrderDetailNumber";
            this.tbxOrderDetailNumber.ReadOnly = true;
            this.tbxOrderDetailNumber.Size = new System.Drawing.Size(63, 20);
            this.tbxOrderDetailNumber.TabIndex = 52;
            // 
            // lblOrderdetailNumber
            // 
            this.lblOrderdetailNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrderdetailNumber.Location = new System.Drawing.Point(587, 15);
            this.lblOrderdetailNumber.Name = "lblOrderdetailNumber";
            this.lblOrderdetailNumber.Size = new System.Drawing.Size(137, 23);
            this.lblOrderdetailNumber.TabIndex = 53;
            this.lblOrderdetailNumber.Text = "ordd_Detail";
            // 
            // tbxStockArtName
            // 
            this.tbxStockArtName.Border.Class = "TextBoxBorder";
            this.tbxStockArtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxStockArtName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxStockArtName.DisabledBackColor = System.Drawing.Color.White;
            this.tbxStockArtName.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxStockArtName.FocusHighlightEnabled = true;
            this.tbxStockArtName.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxStockArtName.Location = new System.Drawing.Point(179, 72);
            this.tbxStockArtName.MaxLength = 80;
            this.tbxStockArtName.Name = "tbxStockArtName";
            this.tbxStockArtName.ReadOnly = true;
            this.tbxStockArtName.Size = new System.Drawing.Size(545, 20);
            this.tbxStockArtName.TabIndex = 54;
            // 
            // lblStockArticle
            // 
            this.lblStockArticle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStockArticle.Location = new System.Drawing.Point(76, 71);
            this.lblStockArticle.Name = "lblStockArticle";
            this.lblStockArticle.Size = new System.Drawing.Size(118, 23);
            this.lblStockArticle.TabIndex = 55;
            this.lblStockArticle.Text = "Article";
            // 
            // tbmWidth
            // 
            this.tbmWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmWidth.Location = new System.Drawing.Point(424, 101);
            this.tbmWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmWidth.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmWidth.MaximumValue = 99999D;
            this.tbmWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWidth.Name = "tbmWidth";
            this.tbmWidth.ReadOnly = true;
            this.tbmWidth.Size = new System.Drawing.Size(133, 20);
            this.tbmWidth.TabIndex = 59;
            this.tbmWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWidth.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblWidth
            // 
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new System.Drawing.Point(324, 100);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(97, 23);
            this.lblWidth.TabIndex = 58;
            this.lblWidth.Text = "lblWidth";
            // 
            // lblLength
            // 
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(76, 101);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(97, 23);
            this.lblLength.TabIndex = 56;
            this.lblLength.Text = "Length";
            // 
            // tbmLength
            // 
            this.tbmLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmLength.Location = new System.Drawing.Point(179, 102);
            this.tbmLength.MandatoryField = true;
            this.tbmLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmLength.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmLength.MaximumValue = 99999D;
            this.tbmLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmLength.Name = "tbmLength";
            this.tbmLength.ReadOnly = true;
            this.tbmLength.Size = new System.Drawing.Size(134, 20);
            this.tbmLength.TabIndex = 57;
            this.tbmLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // iiOrderedQuantity
            // 
            this.iiOrderedQuantity.BackgroundStyle.Class = "TextBoxBorder";
            this.iiOrderedQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiOrderedQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiOrderedQuantity.InputMouseWheelEnabled = false;
            this.iiOrderedQuantity.IsInputReadOnly = true;
            this.iiOrderedQuantity.Location = new System.Drawing.Point(217, 164);
            this.iiOrderedQuantity.LockUpdateCheckedObject = true;
            this.iiOrderedQuantity.MaxValue = 99999;
            this.iiOrderedQuantity.MinValue = 0;
            this.iiOrderedQuantity.Name = "iiOrderedQuantity";
            this.iiOrderedQuantity.Size = new System.Drawing.Size(50, 20);
            this.iiOrderedQuantity.TabIndex = 61;
            this.iiOrderedQuantity.TabStop = false;
            // 
            // lblOrderedQuantity
            // 
            this.lblOrderedQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrderedQuantity.Location = new System.Drawing.Point(76, 163);
            this.lblOrderedQuantity.Name = "lblOrderedQuantity";
            this.lblOrderedQuantity.Size = new System.Drawing.Size(146, 23);
            this.lblOrderedQuantity.TabIndex = 60;
            this.lblOrderedQuantity.Text = "ShippinPkgQty_TotalQty";
            // 
            // iiDeliveredQuantity
            // 
            this.iiDeliveredQuantity.BackgroundStyle.Class = "TextBoxBorder";
            this.iiDeliveredQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiDeliveredQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiDeliveredQuantity.InputMouseWheelEnabled = false;
            this.iiDeliveredQuantity.IsInputReadOnly = true;
            this.iiDeliveredQuantity.Location = new System.Drawing.Point(675, 164);
            this.iiDeliveredQuantity.LockUpdateCheckedObject = true;
            this.iiDeliveredQuantity.MaxValue = 99999;
            this.iiDeliveredQuantity.MinValue = 0;
            this.iiDeliveredQuantity.Name = "iiDeliveredQuantity";
            this.iiDeliveredQuantity.Size = new System.Drawing.Size(50, 20);
            this.iiDeliveredQuantity.TabIndex = 63;
            this.iiDeliveredQuantity.TabStop = false;
            // 
            // lblDeliveredQuantity
            // 
            this.lblDeliveredQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDeliveredQuantity.Location = new System.Drawing.Point(540, 163);
            this.lblDeliveredQuantity.Name = "lblDeliveredQuantity";
            this.lblDeliveredQuantity.Size = new System.Drawing.Size(129, 23);
            this.lblDeliveredQuantity.TabIndex = 62;
            this.lblDeliveredQuantity.Text = "Référence Tarif";
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.panelEx1.Controls.Add(this.pnlOrderCaracteristic);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Location = new System.Drawing.Point(75, 50);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(649, 3);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 67;
            // 
            // pnlOrderCaracteristic
            // 
            this.pnlOrderCaracteristic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOrderCaracteristic.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOrderCaracteristic.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.pnlOrderCaracteristic.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOrderCaracteristic.Location = new System.Drawing.Point(0, 0);
            this.pnlOrderCaracteristic.Name = "pnlOrderCaracteristic";
            this.pnlOrderCaracteristic.Size = new System.Drawing.Size(649, 3);
            this.pnlOrderCaracteristic.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOrderCaracteristic.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOrderCaracteristic.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOrderCaracteristic.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOrderCaracteristic.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOrderCaracteristic.Style.GradientAngle = 90;
            this.pnlOrderCaracteristic.TabIndex = 71;
            // 
            // panelEx2
            // 
            this.panelEx2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Location = new System.Drawing.Point(75, 142);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(649, 3);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 74;
            // 
            // dgvDeliveryDetPrj
            // 
            this.dgvDeliveryDetPrj.AllowExpandButtons = false;
            this.dgvDeliveryDetPrj.AllowUserToAddRows = false;
            this.dgvDeliveryDetPrj.AllowUserToChangeEditGrid = true;
            this.dgvDeliveryDetPrj.AllowUserToDeleteRows = false;
            this.dgvDeliveryDetPrj.AllowUserToResizeColumns = true;
            this.dgvDeliveryDetPrj.AllowUserToResizeRows = false;
            this.dgvDeliveryDetPrj.AutoGenerateColumns = false;
            this.dgvDeliveryDetPrj.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvDeliveryDetPrj.CanEditGrid = false;
            this.dgvDeliveryDetPrj.CanShowToolBar = true;
            this.dgvDeliveryDetPrj.ColumnHeaderVisible = true;
            this.dgvDeliveryDetPrj.DataMember = "";
            this.dgvDeliveryDetPrj.DataSource = this.bsDetailProjects;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDeliveryDetPrj.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDeliveryDetPrj.EditGrid = false;
            this.dgvDeliveryDetPrj.EnableButtonNewInBar = true;
            this.dgvDeliveryDetPrj.EnableButtonSupprInBar = true;
            this.dgvDeliveryDetPrj.EnableWaitAnim = false;
            this.dgvDeliveryDetPrj.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvDeliveryDetPrj.Location = new System.Drawing.Point(75, 204);
            this.dgvDeliveryDetPrj.Margin = new System.Windows.Forms.Padding(4);
            this.dgvDeliveryDetPrj.MultiSelect = true;
            this.dgvDeliveryDetPrj.Name = "dgvDeliveryDetPrj";
            this.dgvDeliveryDetPrj.RowHeadersVisible = true;
            this.dgvDeliveryDetPrj.SaveConfig = true;
            this.dgvDeliveryDetPrj.ShowColumnContextMenu = true;
            this.dgvDeliveryDetPrj.ShowToolBar = true;
            this.dgvDeliveryDetPrj.Size = new System.Drawing.Size(649, 262);
            this.dgvDeliveryDetPrj.SortString = null;
            this.dgvDeliveryDetPrj.StringAlphaNumeric = true;
            this.dgvDeliveryDetPrj.SupportFiltering = false;
            this.dgvDeliveryDetPrj.TabIndex = 75;
            this.dgvDeliveryDetPrj.TradContext = 0;
            this.dgvDeliveryDetPrj.VirtualMode = false;
            // 
            // iiAlreadyDeliveredQuantity
            // 
            this.iiAlreadyDeliveredQuantity.BackgroundStyle.Class = "TextBoxBorder";
            this.iiAlreadyDeliveredQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiAlreadyDeliveredQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiAlreadyDeliveredQuantity.InputMouseWheelEnabled = false;
            this.iiAlreadyDeliveredQuantity.IsInputReadOnly = true;
            this.iiAlreadyDeliveredQuantity.Location = new System.Drawing.Point(442, 164);
            this.iiAlreadyDeliveredQuantity.LockUpdateCheckedObject = true;
            this.iiAlreadyDeliveredQuantity.MaxValue = 99999;
            this.iiAlreadyDeliveredQuantity.MinValue = 0;
            this.iiAlreadyDeliveredQuantity.Name = "iiAlreadyDeliveredQuantity";
            this.iiAlreadyDeliveredQuantity.Size = new System.Drawing.Size(50, 20);
            this.iiAlreadyDeliveredQuantity.TabIndex = 83;
            this.iiAlreadyDeliveredQuantity.TabStop = false;
            // 
            // lblAlreadyDeliveredQuantity
            // 
            this.lblAlreadyDeliveredQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAlreadyDeliveredQuantity.Location = new System.Drawing.Point(303, 163);
            this.lblAlreadyDeliveredQuantity.Name = "lblAlreadyDeliveredQuantity";
            this.lblAlreadyDeliveredQuantity.Size = new System.Drawing.Size(146, 23);
            this.lblAlreadyDeliveredQuantity.TabIndex = 82;
            this.lblAlreadyDeliveredQuantity.Text = "LivréDéjà";
            // 
            // iiTotalReceivedQuantity
            // 
            this.iiTotalReceivedQuantity.BackgroundStyle.Class = "TextBoxBorder";
            this.iiTotalReceivedQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiTotalReceivedQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiTotalReceivedQuantity.InputMouseWheelEnabled = false;
            this.iiTotalReceivedQuantity.IsInputReadOnly = true;
            this.iiTotalReceivedQuantity.Location = new System.Drawing.Point(661, 474);
            this.iiTotalReceivedQuantity.LockUpdateCheckedObject = true;
            this.iiTotalReceivedQuantity.MaxValue = 99999;
            this.iiTotalReceivedQuantity.MinValue = 0;
            this.iiTotalReceivedQuantity.Name = "iiTotalReceivedQuantity";
            this.iiTotalReceivedQuantity.Size = new System.Drawing.Size(63, 20);
            this.iiTotalReceivedQuantity.TabIndex = 91;
            this.iiTotalReceivedQuantity.TabStop = false;
            // 
            // lblTotalReceivedQuantity
            // 
            this.lblTotalReceivedQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTotalReceivedQuantity.Location = new System.Drawing.Point(587, 473);
            this.lblTotalReceivedQuantity.Name = "lblTotalReceivedQuantity";
            this.lblTotalReceivedQuantity.Size = new System.Drawing.Size(68, 23);
            this.lblTotalReceivedQuantity.TabIndex = 90;
            this.lblTotalReceivedQuantity.Text = "TotalRcvQty";
            // 
            // FormStockDeliveryQuantityBatchActualization
            // 
            this.ActiveKey2 = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Programme Acier";
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormStockDeliveryQuantityBatchActualization";
            this.Size = new System.Drawing.Size(800, 600);
            this.Title = "FormStockDeliveryQuantityBatchActualization";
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
            ((System.ComponentModel.ISupportInitialize)(this.iiOrderedQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiDeliveredQuantity)).EndInit();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeliveryDetPrj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDetailProjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiAlreadyDeliveredQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiTotalReceivedQuantity)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
