using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Stock.ExportStockCloud
{
    public class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseExportOptions 
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.GroupPanel grpFtp;
        internal DevComponents.DotNetBar.LabelX lblHttpAddress;
        internal ValvoNia.UI.SpTextBox tbHttpAddress;
        internal DevComponents.DotNetBar.LabelX lblUserName;
        internal ValvoNia.UI.SpTextBox tbUserName;
        internal DevComponents.DotNetBar.LabelX lblPurchReq;
        internal ValvoNia.UI.SpTextBox tbPurchReq;
        internal DevComponents.DotNetBar.LabelX lblPwd;
        internal ValvoNia.UI.SpTextBox tbPwd;
        internal DevComponents.DotNetBar.LabelX lblIssue;
        internal ValvoNia.UI.SpTextBox tbIssue;
        internal DevComponents.DotNetBar.LabelX lblReceipt;
        internal ValvoNia.UI.SpTextBox tbReceipt;
        internal DevComponents.DotNetBar.LabelX lblDelivery;
        internal ValvoNia.UI.SpTextBox tbDelivery;
        private DevComponents.DotNetBar.Controls.GroupPanel grpUf;
        internal DevComponents.DotNetBar.LabelX lblCompanyCode;
        internal ValvoNia.UI.SpTextBox tbCompanyCode;
        internal DevComponents.DotNetBar.LabelX lblInventory;
        internal ValvoNia.UI.SpTextBox tbInventory;
        internal DevComponents.DotNetBar.LabelX lblOrganization;
        internal ValvoNia.UI.SpTextBox tbOrganizationCode;
        internal DevComponents.DotNetBar.LabelX lblDivisionCode;
        internal ValvoNia.UI.SpTextBox tbDivisionCode;
        internal DevComponents.DotNetBar.LabelX lblTimeout;
        internal ElnoRa.SpIntegerInput iiPortNum;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbExportReusableScrap;
        internal System.Windows.Forms.BindingSource exportOptionsBindingSource;
        internal DevComponents.DotNetBar.LabelX lblOrder;
        internal ValvoNia.UI.SpTextBox tbOrder;
        internal DevComponents.DotNetBar.LabelX labelX1;
        internal ValvoNia.UI.SpTextBox tbInternalMov;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chUseFile;
        internal DevComponents.DotNetBar.Controls.GroupPanel grpUrl;
        internal ElnoRa.PathTextBox tbFilePath;
        internal DevComponents.DotNetBar.LabelX lblFilePath;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chFormatXml;
    
        #region "Código gerado pelo Windows Form Designer"

        public FormExportOptions()
            :
            base()
        {
            // Esta chamada é requerida pelo Windows Form Designer.
            InitializeComponent();
        }

        //Form substitui Dispose para limpar a lista de componentes.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpFtp = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbFilePath = new ElnoRa.PathTextBox();
            this.exportOptionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblFilePath = new DevComponents.DotNetBar.LabelX();
            this.chUseFile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblPwd = new DevComponents.DotNetBar.LabelX();
            this.tbPwd = new ValvoNia.UI.SpTextBox();
            this.lblUserName = new DevComponents.DotNetBar.LabelX();
            this.tbUserName = new ValvoNia.UI.SpTextBox();
            this.lblHttpAddress = new DevComponents.DotNetBar.LabelX();
            this.tbHttpAddress = new ValvoNia.UI.SpTextBox();
            this.chFormatXml = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpUrl = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tbInternalMov = new ValvoNia.UI.SpTextBox();
            this.lblOrder = new DevComponents.DotNetBar.LabelX();
            this.tbOrder = new ValvoNia.UI.SpTextBox();
            this.lblInventory = new DevComponents.DotNetBar.LabelX();
            this.tbInventory = new ValvoNia.UI.SpTextBox();
            this.lblIssue = new DevComponents.DotNetBar.LabelX();
            this.tbIssue = new ValvoNia.UI.SpTextBox();
            this.lblReceipt = new DevComponents.DotNetBar.LabelX();
            this.tbReceipt = new ValvoNia.UI.SpTextBox();
            this.lblDelivery = new DevComponents.DotNetBar.LabelX();
            this.tbDelivery = new ValvoNia.UI.SpTextBox();
            this.lblPurchReq = new DevComponents.DotNetBar.LabelX();
            this.tbPurchReq = new ValvoNia.UI.SpTextBox();
            this.grpUf = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbExportReusableScrap = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblTimeout = new DevComponents.DotNetBar.LabelX();
            this.iiPortNum = new ElnoRa.SpIntegerInput();
            this.lblOrganization = new DevComponents.DotNetBar.LabelX();
            this.tbOrganizationCode = new ValvoNia.UI.SpTextBox();
            this.lblDivisionCode = new DevComponents.DotNetBar.LabelX();
            this.tbDivisionCode = new ValvoNia.UI.SpTextBox();
            this.lblCompanyCode = new DevComponents.DotNetBar.LabelX();
            this.tbCompanyCode = new ValvoNia.UI.SpTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.grpFtp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportOptionsBindingSource)).BeginInit();
            this.grpUrl.SuspendLayout();
            this.grpUf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiPortNum)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 571);
            this.stateBar.Size = new System.Drawing.Size(502, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.grpUf);
            this.pnlPrincipal.Controls.Add(this.grpUrl);
            this.pnlPrincipal.Controls.Add(this.grpFtp);
            this.pnlPrincipal.Size = new System.Drawing.Size(502, 571);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // grpFtp
            // 
            this.grpFtp.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpFtp.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpFtp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpFtp.Controls.Add(this.tbFilePath);
            this.grpFtp.Controls.Add(this.lblFilePath);
            this.grpFtp.Controls.Add(this.chUseFile);
            this.grpFtp.Controls.Add(this.lblPwd);
            this.grpFtp.Controls.Add(this.tbPwd);
            this.grpFtp.Controls.Add(this.lblUserName);
            this.grpFtp.Controls.Add(this.tbUserName);
            this.grpFtp.Controls.Add(this.lblHttpAddress);
            this.grpFtp.Controls.Add(this.tbHttpAddress);
            this.grpFtp.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpFtp.Location = new System.Drawing.Point(12, 12);
            this.grpFtp.Name = "grpFtp";
            this.grpFtp.Size = new System.Drawing.Size(480, 137);
            this.grpFtp.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpFtp.Style.BackColorGradientAngle = 90;
            this.grpFtp.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpFtp.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFtp.Style.BorderBottomWidth = 1;
            this.grpFtp.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpFtp.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFtp.Style.BorderLeftWidth = 1;
            this.grpFtp.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFtp.Style.BorderRightWidth = 1;
            this.grpFtp.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFtp.Style.BorderTopWidth = 1;
            this.grpFtp.Style.CornerDiameter = 4;
            this.grpFtp.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpFtp.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpFtp.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpFtp.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpFtp.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpFtp.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpFtp.TabIndex = 0;
            this.grpFtp.Text = ResourceStrings.LookupString(24753);
            // 
            // tbFilePath
            // 
            this.tbFilePath.BackgroundStyle.Class = "TextBoxBorder";
            this.tbFilePath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFilePath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, ResourceStrings.LookupString(24742), true));
            this.tbFilePath.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbFilePath.Location = new System.Drawing.Point(110, 87);
            this.tbFilePath.MandatoryField = false;
            this.tbFilePath.Name = "tbFilePath";
            this.tbFilePath.ShowNewFolderButton = false;
            this.tbFilePath.Size = new System.Drawing.Size(361, 20);
            this.tbFilePath.TabIndex = 9;
            this.tbFilePath.Text = "";
            // 
            // exportOptionsBindingSource
            // 
            this.exportOptionsBindingSource.DataSource = typeof(ExportOptions);
            // 
            // lblFilePath
            // 
            this.lblFilePath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFilePath.Location = new System.Drawing.Point(5, 87);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Size = new System.Drawing.Size(70, 23);
            this.lblFilePath.TabIndex = 10;
            this.lblFilePath.Text = "Arquivo:";
            // 
            // chUseFile
            // 
            this.chUseFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chUseFile.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.exportOptionsBindingSource, "UseFileConnection", true));
            this.chUseFile.Location = new System.Drawing.Point(5, 3);
            this.chUseFile.Name = "chUseFile";
            this.chUseFile.Size = new System.Drawing.Size(466, 23);
            this.chUseFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chUseFile.TabIndex = 0;
            this.chUseFile.Text = "Exportar para pasta no disco/diretório de rede:";
            // 
            // lblPwd
            // 
            this.lblPwd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPwd.Location = new System.Drawing.Point(262, 58);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(72, 23);
            this.lblPwd.TabIndex = 5;
            this.lblPwd.Text = "Senha:";
            // 
            // tbPwd
            // 
            // 
            // 
            // 
            this.tbPwd.Border.Class = "TextBoxBorder";
            this.tbPwd.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPwd.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "Pwd", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPwd.DisabledBackColor = System.Drawing.Color.White;
            this.tbPwd.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPwd.FocusHighlightEnabled = true;
            this.tbPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPwd.Location = new System.Drawing.Point(340, 61);
            this.tbPwd.Name = "tbPwd";
            this.tbPwd.PreventEnterBeep = true;
            this.tbPwd.Size = new System.Drawing.Size(132, 20);
            this.tbPwd.TabIndex = 6;
            // 
            // lblUserName
            // 
            this.lblUserName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUserName.Location = new System.Drawing.Point(4, 58);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(100, 23);
            this.lblUserName.TabIndex = 3;
            this.lblUserName.Text = "Usuário:";
            // 
            // tbUserName
            // 
            // 
            // 
            // 
            this.tbUserName.Border.Class = "TextBoxBorder";
            this.tbUserName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbUserName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "UserName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbUserName.DisabledBackColor = System.Drawing.Color.White;
            this.tbUserName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbUserName.FocusHighlightEnabled = true;
            this.tbUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUserName.Location = new System.Drawing.Point(110, 61);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.PreventEnterBeep = true;
            this.tbUserName.Size = new System.Drawing.Size(132, 20);
            this.tbUserName.TabIndex = 4;
            // 
            // lblHttpAddress
            // 
            this.lblHttpAddress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHttpAddress.Location = new System.Drawing.Point(4, 32);
            this.lblHttpAddress.Name = "lblHttpAddress";
            this.lblHttpAddress.Size = new System.Drawing.Size(100, 23);
            this.lblHttpAddress.TabIndex = 1;
            this.lblHttpAddress.Text = "Diretório:";
            // 
            // tbHttpAddress
            // 
            // 
            // 
            // 
            this.tbHttpAddress.Border.Class = "TextBoxBorder";
            this.tbHttpAddress.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbHttpAddress.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "HttpAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbHttpAddress.DisabledBackColor = System.Drawing.Color.White;
            this.tbHttpAddress.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbHttpAddress.FocusHighlightEnabled = true;
            this.tbHttpAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbHttpAddress.Location = new System.Drawing.Point(110, 35);
            this.tbHttpAddress.Name = "tbHttpAddress";
            this.tbHttpAddress.PreventEnterBeep = true;
            this.tbHttpAddress.Size = new System.Drawing.Size(362, 20);
            this.tbHttpAddress.TabIndex = 2;
            // 
            // chFormatXml
            // 
            this.chFormatXml.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chFormatXml.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.exportOptionsBindingSource, "FormatXml", true));
            this.chFormatXml.Location = new System.Drawing.Point(3, 139);
            this.chFormatXml.Name = "chFormatXml";
            this.chFormatXml.Size = new System.Drawing.Size(131, 23);
            this.chFormatXml.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chFormatXml.TabIndex = 11;
            this.chFormatXml.Text = "Dados XML";
            // 
            // grpUrl
            //
            this.grpUrl.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpUrl.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpUrl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpUrl.Controls.Add(this.labelX1);
            this.grpUrl.Controls.Add(this.tbInternalMov);
            this.grpUrl.Controls.Add(this.lblOrder);
            this.grpUrl.Controls.Add(this.tbOrder);
            this.grpUrl.Controls.Add(this.lblInventory);
            this.grpUrl.Controls.Add(this.tbInventory);
            this.grpUrl.Controls.Add(this.lblIssue);
            this.grpUrl.Controls.Add(this.tbIssue);
            this.grpUrl.Controls.Add(this.lblReceipt);
            this.grpUrl.Controls.Add(this.tbReceipt);
            this.grpUrl.Controls.Add(this.lblDelivery);
            this.grpUrl.Controls.Add(this.tbDelivery);
            this.grpUrl.Controls.Add(this.lblPurchReq);
            this.grpUrl.Controls.Add(this.tbPurchReq);
            this.grpUrl.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpUrl.Location = new System.Drawing.Point(12, 155);
            this.grpUrl.Name = "grpUrl";
            this.grpUrl.Size = new System.Drawing.Size(480, 213);
            this.grpUrl.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpUrl.Style.BackColorGradientAngle = 90;
            this.grpUrl.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpUrl.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUrl.Style.BorderBottomWidth = 1;
            this.grpUrl.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpUrl.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUrl.Style.BorderLeftWidth = 1;
            this.grpUrl.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUrl.Style.BorderRightWidth = 1;
            this.grpUrl.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUrl.Style.BorderTopWidth = 1;
            this.grpUrl.Style.CornerDiameter = 4;
            this.grpUrl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpUrl.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpUrl.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpUrl.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpUrl.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpUrl.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpUrl.TabIndex = 1;
            this.grpUrl.Text = "Endereço de comunicação";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(4, 162);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(184, 23);
            this.labelX1.TabIndex = 12;
            this.labelX1.Text = "Movimentações internas/Transferências";
            // 
            // tbInternalMov
            // 
            // 
            // 
            // 
            this.tbInternalMov.Border.Class = "TextBoxBorder";
            this.tbInternalMov.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbInternalMov.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "InternalMov", true));
            this.tbInternalMov.DisabledBackColor = System.Drawing.Color.White;
            this.tbInternalMov.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbInternalMov.FocusHighlightEnabled = true;
            this.tbInternalMov.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbInternalMov.Location = new System.Drawing.Point(194, 165);
            this.tbInternalMov.Name = "tbInternalMov";
            this.tbInternalMov.PreventEnterBeep = true;
            this.tbInternalMov.Size = new System.Drawing.Size(278, 20);
            this.tbInternalMov.TabIndex = 13;
            // 
            // lblOrder
            // 
            this.lblOrder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrder.Location = new System.Drawing.Point(3, 29);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(184, 23);
            this.lblOrder.TabIndex = 2;
            this.lblOrder.Text = "Pedidos de compra";
            // 
            // tbOrder
            // 
            // 
            // 
            // 
            this.tbOrder.Border.Class = "TextBoxBorder";
            this.tbOrder.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOrder.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "Order", true));
            this.tbOrder.DisabledBackColor = System.Drawing.Color.White;
            this.tbOrder.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbOrder.FocusHighlightEnabled = true;
            this.tbOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbOrder.Location = new System.Drawing.Point(193, 32);
            this.tbOrder.Name = "tbOrder";
            this.tbOrder.PreventEnterBeep = true;
            this.tbOrder.Size = new System.Drawing.Size(278, 20);
            this.tbOrder.TabIndex = 3;
            // 
            // lblInventory
            // 
            this.lblInventory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblInventory.Location = new System.Drawing.Point(3, 133);
            this.lblInventory.Name = "lblInventory";
            this.lblInventory.Size = new System.Drawing.Size(184, 23);
            this.lblInventory.TabIndex = 10;
            this.lblInventory.Text = "Inventários";
            // 
            // tbInventory
            // 
            // 
            // 
            // 
            this.tbInventory.Border.Class = "TextBoxBorder";
            this.tbInventory.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbInventory.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "Inventory", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbInventory.DisabledBackColor = System.Drawing.Color.White;
            this.tbInventory.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbInventory.FocusHighlightEnabled = true;
            this.tbInventory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbInventory.Location = new System.Drawing.Point(193, 136);
            this.tbInventory.Name = "tbInventory";
            this.tbInventory.PreventEnterBeep = true;
            this.tbInventory.Size = new System.Drawing.Size(278, 20);
            this.tbInventory.TabIndex = 11;
            // 
            // lblIssue
            // 
            this.lblIssue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIssue.Location = new System.Drawing.Point(3, 107);
            this.lblIssue.Name = "lblIssue";
            this.lblIssue.Size = new System.Drawing.Size(184, 23);
            this.lblIssue.TabIndex = 8;
            this.lblIssue.Text = ResourceMsg.StockMoviments_Issues;
            // 
            // tbIssue
            // 
            // 
            // 
            // 
            this.tbIssue.Border.Class = "TextBoxBorder";
            this.tbIssue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbIssue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "Issue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbIssue.DisabledBackColor = System.Drawing.Color.White;
            this.tbIssue.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbIssue.FocusHighlightEnabled = true;
            this.tbIssue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbIssue.Location = new System.Drawing.Point(193, 110);
            this.tbIssue.Name = "tbIssue";
            this.tbIssue.PreventEnterBeep = true;
            this.tbIssue.Size = new System.Drawing.Size(278, 20);
            this.tbIssue.TabIndex = 9;
            // 
            // lblReceipt
            // 
            this.lblReceipt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblReceipt.Location = new System.Drawing.Point(4, 81);
            this.lblReceipt.Name = "lblReceipt";
            this.lblReceipt.Size = new System.Drawing.Size(184, 23);
            this.lblReceipt.TabIndex = 6;
            this.lblReceipt.Text = "Entradas de estoque";
            // 
            // tbReceipt
            // 
            // 
            // 
            // 
            this.tbReceipt.Border.Class = "TextBoxBorder";
            this.tbReceipt.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbReceipt.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "Receipt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbReceipt.DisabledBackColor = System.Drawing.Color.White;
            this.tbReceipt.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbReceipt.FocusHighlightEnabled = true;
            this.tbReceipt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbReceipt.Location = new System.Drawing.Point(193, 84);
            this.tbReceipt.Name = "tbReceipt";
            this.tbReceipt.PreventEnterBeep = true;
            this.tbReceipt.Size = new System.Drawing.Size(278, 20);
            this.tbReceipt.TabIndex = 7;
            // 
            // lblDelivery
            // 
            this.lblDelivery.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDelivery.Location = new System.Drawing.Point(3, 55);
            this.lblDelivery.Name = "lblDelivery";
            this.lblDelivery.Size = new System.Drawing.Size(184, 23);
            this.lblDelivery.TabIndex = 4;
            this.lblDelivery.Text = "Entregas de produtos";
            // 
            // tbDelivery
            // 
            // 
            // 
            // 
            this.tbDelivery.Border.Class = "TextBoxBorder";
            this.tbDelivery.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDelivery.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "Delivery", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDelivery.DisabledBackColor = System.Drawing.Color.White;
            this.tbDelivery.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDelivery.FocusHighlightEnabled = true;
            this.tbDelivery.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDelivery.Location = new System.Drawing.Point(193, 58);
            this.tbDelivery.Name = "tbDelivery";
            this.tbDelivery.PreventEnterBeep = true;
            this.tbDelivery.Size = new System.Drawing.Size(278, 20);
            this.tbDelivery.TabIndex = 5;
            // 
            // lblPurchReq
            // 
            this.lblPurchReq.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPurchReq.Location = new System.Drawing.Point(3, 3);
            this.lblPurchReq.Name = "lblPurchReq";
            this.lblPurchReq.Size = new System.Drawing.Size(184, 23);
            this.lblPurchReq.TabIndex = 0;
            this.lblPurchReq.Text = "Requisições de compra";
            // 
            // tbPurchReq
            // 
            // 
            // 
            // 
            this.tbPurchReq.Border.Class = "TextBoxBorder";
            this.tbPurchReq.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPurchReq.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "PurchReq", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPurchReq.DisabledBackColor = System.Drawing.Color.White;
            this.tbPurchReq.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPurchReq.FocusHighlightEnabled = true;
            this.tbPurchReq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPurchReq.Location = new System.Drawing.Point(193, 6);
            this.tbPurchReq.Name = "tbPurchReq";
            this.tbPurchReq.PreventEnterBeep = true;
            this.tbPurchReq.Size = new System.Drawing.Size(278, 20);
            this.tbPurchReq.TabIndex = 1;
            // 
            // grpUf
            // 
            this.grpUf.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpUf.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpUf.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpUf.Controls.Add(this.chFormatXml);
            this.grpUf.Controls.Add(this.cbExportReusableScrap);
            this.grpUf.Controls.Add(this.lblTimeout);
            this.grpUf.Controls.Add(this.iiPortNum);
            this.grpUf.Controls.Add(this.lblOrganization);
            this.grpUf.Controls.Add(this.tbOrganizationCode);
            this.grpUf.Controls.Add(this.lblDivisionCode);
            this.grpUf.Controls.Add(this.tbDivisionCode);
            this.grpUf.Controls.Add(this.lblCompanyCode);
            this.grpUf.Controls.Add(this.tbCompanyCode);
            this.grpUf.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpUf.Location = new System.Drawing.Point(12, 374);
            this.grpUf.Name = "grpUf";
            this.grpUf.Size = new System.Drawing.Size(480, 190);
            this.grpUf.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpUf.Style.BackColorGradientAngle = 90;
            this.grpUf.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpUf.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUf.Style.BorderBottomWidth = 1;
            this.grpUf.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpUf.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUf.Style.BorderLeftWidth = 1;
            this.grpUf.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUf.Style.BorderRightWidth = 1;
            this.grpUf.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUf.Style.BorderTopWidth = 1;
            this.grpUf.Style.CornerDiameter = 4;
            this.grpUf.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpUf.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpUf.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpUf.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpUf.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpUf.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpUf.TabIndex = 2;
            this.grpUf.Text = ResourceStrings.LookupString(24666);
            // 
            // cbExportReusableScrap
            // 
            this.cbExportReusableScrap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbExportReusableScrap.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.exportOptionsBindingSource, ResourceStrings.LookupString(24702), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbExportReusableScrap.Location = new System.Drawing.Point(4, 110);
            this.cbExportReusableScrap.Name = ResourceStrings.LookupString(24682);
            this.cbExportReusableScrap.Size = new System.Drawing.Size(467, 23);
            this.cbExportReusableScrap.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbExportReusableScrap.TabIndex = 8;
            this.cbExportReusableScrap.Text = ResourceStrings.LookupString(25485);
            // 
            // lblTimeout
            //
            this.lblTimeout.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTimeout.Location = new System.Drawing.Point(4, 81);
            this.lblTimeout.Name = "lblTimeout";
            this.lblTimeout.Size = new System.Drawing.Size(183, 23);
            this.lblTimeout.TabIndex = 6;
            this.lblTimeout.Text = ResourceMsg.WsPort;
            // 
            // iiPortNum
            // 
            this.iiPortNum.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiPortNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiPortNum.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiPortNum.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.exportOptionsBindingSource, "PortNum", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiPortNum.Location = new System.Drawing.Point(193, 84);
            this.iiPortNum.LockUpdateCheckedObject = true;
            this.iiPortNum.MaxValue = 65535;
            this.iiPortNum.MinValue = 1;
            this.iiPortNum.Name = "iiPortNum";
            this.iiPortNum.ShowUpDown = true;
            this.iiPortNum.Size = new System.Drawing.Size(100, 20);
            this.iiPortNum.TabIndex = 7;
            this.iiPortNum.Value = 1;
            // 
            // lblOrganization
            // 
            this.lblOrganization.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrganization.Location = new System.Drawing.Point(3, 55);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(184, 23);
            this.lblOrganization.TabIndex = 4;
            this.lblOrganization.Text = ResourceMsg.GenericOrganizationCode;
            // 
            // tbOrganizationCode
            // 
            // 
            // 
            // 
            this.tbOrganizationCode.Border.Class = "TextBoxBorder";
            this.tbOrganizationCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOrganizationCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "OrganizationCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbOrganizationCode.DisabledBackColor = System.Drawing.Color.White;
            this.tbOrganizationCode.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbOrganizationCode.FocusHighlightEnabled = true;
            this.tbOrganizationCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbOrganizationCode.Location = new System.Drawing.Point(193, 58);
            this.tbOrganizationCode.Name = "tbOrganizationCode";
            this.tbOrganizationCode.PreventEnterBeep = true;
            this.tbOrganizationCode.Size = new System.Drawing.Size(278, 20);
            this.tbOrganizationCode.TabIndex = 5;
            // 
            // lblDivisionCode
            // 
            this.lblDivisionCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDivisionCode.Location = new System.Drawing.Point(3, 29);
            this.lblDivisionCode.Name = "lblDivisionCode";
            this.lblDivisionCode.Size = new System.Drawing.Size(184, 23);
            this.lblDivisionCode.TabIndex = 2;
            this.lblDivisionCode.Text = ResourceMsg.GenericDivisionCode;
            // 
            // tbDivisionCode
            // 
            // 
            // 
            // 
            this.tbDivisionCode.Border.Class = "TextBoxBorder";
            this.tbDivisionCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDivisionCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "DivisionCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDivisionCode.DisabledBackColor = System.Drawing.Color.White;
            this.tbDivisionCode.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDivisionCode.FocusHighlightEnabled = true;
            this.tbDivisionCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDivisionCode.Location = new System.Drawing.Point(193, 32);
            this.tbDivisionCode.Name = "tbDivisionCode";
            this.tbDivisionCode.PreventEnterBeep = true;
            this.tbDivisionCode.Size = new System.Drawing.Size(278, 20);
            this.tbDivisionCode.TabIndex = 3;
            // 
            // lblCompanyCode
            // 
            this.lblCompanyCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCompanyCode.Location = new System.Drawing.Point(3, 3);
            this.lblCompanyCode.Name = "lblCompanyCode";
            this.lblCompanyCode.Size = new System.Drawing.Size(184, 23);
            this.lblCompanyCode.TabIndex = 0;
            this.lblCompanyCode.Text = ResourceMsg.GenericCompanyCode;
            // 
            // tbCompanyCode
            // 
            // 
            // 
            // 
            this.tbCompanyCode.Border.Class = "TextBoxBorder";
            this.tbCompanyCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCompanyCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "CompanyCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCompanyCode.DisabledBackColor = System.Drawing.Color.White;
            this.tbCompanyCode.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCompanyCode.FocusHighlightEnabled = true;
            this.tbCompanyCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCompanyCode.Location = new System.Drawing.Point(193, 6);
            this.tbCompanyCode.Name = "tbCompanyCode";
            this.tbCompanyCode.PreventEnterBeep = true;
            this.tbCompanyCode.Size = new System.Drawing.Size(278, 20);
            this.tbCompanyCode.TabIndex = 1;
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(502, 613);
            this.Name = ResourceStrings.LookupString(25400);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.grpFtp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exportOptionsBindingSource)).EndInit();
            this.grpUrl.ResumeLayout(false);
            this.grpUf.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiPortNum)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
