using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
[DesignTimeVisible(false)]
public class FormShippingFreeProduct : Jalvavel.Forms.Data.FormStandard
{
    private IContainer components = null;

    public FormShippingFreeProduct()
    {
        InitializeComponent();
    }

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

    private void InitializeComponent()
    {
        this.components = new Container();
        var resources = new ComponentResourceManager(typeof(FormShippingFreeProduct));
        this.lblSHP_NAM = new DevComponents.DotNetBar.LabelX();
        this.tbxSFP_NAM = new ElnoRa.SPTextBox();
        this.bsShippingFreeProduct =
            new BindingSource(this.components);
        this.gpMain = new DevComponents.DotNetBar.Controls.GroupPanel();
        this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
        this.IIQuantity = new ElnoRa.SpIntegerInput();
        this.labelX3 = new DevComponents.DotNetBar.LabelX();
        this.tmbSurface = new ElnoRa.TexteBoxMesure();
        this.labelX2 = new DevComponents.DotNetBar.LabelX();
        this.labelX1 = new DevComponents.DotNetBar.LabelX();
        this.tmbWeight = new ElnoRa.TexteBoxMesure();
        this.labelX9 = new DevComponents.DotNetBar.LabelX();
        this.tbmLargeur = new ElnoRa.TexteBoxMesure();
        this.labelX10 = new DevComponents.DotNetBar.LabelX();
        this.tbmLongueur = new ElnoRa.TexteBoxMesure();
        this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
        this.labelX13 = new DevComponents.DotNetBar.LabelX();
        this.labelX5 = new DevComponents.DotNetBar.LabelX();
        this.dbstbUsrM = new ElnoRa.Data.DBSearchTextBox();
        this.dbstbUsrC = new ElnoRa.Data.DBSearchTextBox();
        this.labelX14 = new DevComponents.DotNetBar.LabelX();
        this.tbDatM = new ElnoRa.SPTextBox();
        this.labelX12 = new DevComponents.DotNetBar.LabelX();
        this.tbDatC = new ElnoRa.SPTextBox();
        this.tiMain =
            new DevComponents.DotNetBar.TabItem(this.components);
        this.tiAdditional =
            new DevComponents.DotNetBar.TabItem(this.components);
        this.tiGeneral =
            new DevComponents.DotNetBar.TabItem(this.components);
        this.tiCommt =
            new DevComponents.DotNetBar.TabItem(this.components);
        ((ISupportInitialize)(this.tsButtonBar)).BeginInit();
        this.pnlRecherche.SuspendLayout();
        this.pnlPrincipal.SuspendLayout();
        ((ISupportInitialize)(this.errorProviderForm)).BeginInit();
        ((ISupportInitialize)(this.bsShippingFreeProduct)).BeginInit();
        this.gpMain.SuspendLayout();
        this.pnlGeneral.SuspendLayout();
        ((ISupportInitialize)(this.IIQuantity)).BeginInit();
        this.groupPanel3.SuspendLayout();
        this.SuspendLayout();
        // 
        // tsButtonBar
        // 
        this.tsButtonBar.Size = new Size(727, 41);
        // 
        // pnlRecherche
        // 
        this.pnlRecherche.Location = new Point(0, 41);
        this.pnlRecherche.Size = new Size(727, 30);
        this.pnlRecherche.Style.Alignment = StringAlignment.Center;
        this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
        this.pnlRecherche.Style.ForeColor.ColorSchemePart =
            DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.pnlRecherche.Style.GradientAngle = 90;
        // 
        // pnlPrincipal
        // 
        this.pnlPrincipal.Controls.Add(this.gpMain);
        this.pnlPrincipal.Location = new Point(0, 71);
        this.pnlPrincipal.Padding = new Padding(10);
        this.pnlPrincipal.Size = new Size(727, 349);
        this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
        this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
        this.pnlPrincipal.Style.ForeColor.ColorSchemePart =
            DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.pnlPrincipal.Style.GradientAngle = 90;
        // 
        // dockSiteTop
        // 
        this.dockSiteTop.Size = new Size(727, 0);
        // 
        // dockSiteBottom
        // 
        this.dockSiteBottom.Location = new Point(0, 420);
        this.dockSiteBottom.Size = new Size(727, 0);
        // 
        // dockSiteLeft
        // 
        this.dockSiteLeft.Size = new Size(0, 420);
        // 
        // dockSiteRight
        // 
        this.dockSiteRight.Location = new Point(727, 0);
        this.dockSiteRight.Size = new Size(0, 420);
        // 
        // toolBarDockSiteLeft
        // 
        this.toolBarDockSiteLeft.Size = new Size(0, 420);
        // 
        // toolBarDockSiteRight
        // 
        this.toolBarDockSiteRight.Location = new Point(727, 0);
        this.toolBarDockSiteRight.Size = new Size(0, 420);
        // 
        // toolBarDockSiteTop
        // 
        this.toolBarDockSiteTop.Size = new Size(727, 0);
        // 
        // toolBarDockSiteBottom
        // 
        this.toolBarDockSiteBottom.Location = new Point(0, 420);
        this.toolBarDockSiteBottom.Size = new Size(727, 0);
        // 
        // ecCle0
        // 
        this.ecCle0.AutoCreation = true;
        this.ecCle0.Champ = "NAM";
        this.ecCle0.ChampCle = "ID_SHIPPING_FREE_PRODUCT";
        this.ecCle0.ChampDefaultSort = "NAM";
        this.ecCle0.ModeRequete = true;
        this.ecCle0.Table = "SHIPPING_FREE_PRODUCT";
        this.ecCle0.Titre = "NAM";
        this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblCle0.Text = "NAM";
        // 
        // ecCle1
        // 
        this.ecCle1.AutoCreation = true;
        this.ecCle1.Champ = "ID_SHIPPING_FREE_PRODUCT";
        this.ecCle1.ChampCle = "ID_SHIPPING_FREE_PRODUCT";
        this.ecCle1.ChampDefaultSort = "ID_SHIPPING_FREE_PRODUCT";
        this.ecCle1.Requete = "";
        this.ecCle1.Table = "SHIPPING_FREE_PRODUCT";
        this.ecCle1.Titre = "Shipping Free Product";
        this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblCle1.Text = "ID";
        // 
        // bsShippingFreeProduct
        // 
        this.bsShippingFreeProduct.DataSource = typeof(NormeLin.Plm.Ship.ShippingFreeProduct.ShippingFreeProduct_Row);
        // 
        // gpMain
        // 
        this.gpMain.CanvasColor =
            System.Drawing.SystemColors.Control;
        this.gpMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.gpMain.Controls.Add(this.pnlGeneral);
        this.gpMain.DisabledBackColor = Color.Empty;
        this.gpMain.Dock = DockStyle.Fill;
        this.gpMain.Location = new Point(10, 10);
        this.gpMain.Margin = new Padding(10);
        this.gpMain.Name = "gpMain";
        this.gpMain.Padding = new Padding(10);
        this.gpMain.Size = new Size(707, 329);
        // 
        // 
        // 
        this.gpMain.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.gpMain.Style.BackColorGradientAngle = 90;
        this.gpMain.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.gpMain.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpMain.Style.BorderBottomWidth = 1;
        this.gpMain.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.gpMain.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpMain.Style.BorderLeftWidth = 1;
        this.gpMain.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpMain.Style.BorderRightWidth = 1;
        this.gpMain.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpMain.Style.BorderTopWidth = 1;
        this.gpMain.Style.CornerDiameter = 4;
        this.gpMain.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.gpMain.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.gpMain.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.gpMain.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        // 
        // 
        // 
        this.gpMain.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // 
        // 
        this.gpMain.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.gpMain.TabIndex = 0;
        // 
        // pnlGeneral
        // 
        this.pnlGeneral.CanvasColor =
            System.Drawing.SystemColors.Control;
        this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.pnlGeneral.Controls.Add(this.IIQuantity);
        this.pnlGeneral.Controls.Add(this.labelX3);
        this.pnlGeneral.Controls.Add(this.tmbSurface);
        this.pnlGeneral.Controls.Add(this.labelX2);
        this.pnlGeneral.Controls.Add(this.labelX1);
        this.pnlGeneral.Controls.Add(this.tmbWeight);
        this.pnlGeneral.Controls.Add(this.labelX9);
        this.pnlGeneral.Controls.Add(this.tbmLargeur);
        this.pnlGeneral.Controls.Add(this.labelX10);
        this.pnlGeneral.Controls.Add(this.tbmLongueur);
        this.pnlGeneral.Controls.Add(this.groupPanel3);
        this.pnlGeneral.Controls.Add(this.tbxSFP_NAM);
        this.pnlGeneral.Controls.Add(this.lblSHP_NAM);
        this.pnlGeneral.DisabledBackColor = Color.Empty;
        this.pnlGeneral.Dock = DockStyle.Fill;
        this.pnlGeneral.Location = new Point(10, 10);
        this.pnlGeneral.Name = "pnlGeneral";
        this.pnlGeneral.Size = new Size(681, 303);
        this.pnlGeneral.Style.Alignment = StringAlignment.Center;
        this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlGeneral.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.pnlGeneral.Style.GradientAngle = 90;
        this.pnlGeneral.TabIndex = 38;
        // 
        // IIQuantity
        // 
        // 
        // 
        // 
        this.IIQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
        this.IIQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // 
        // 
        this.IIQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
        this.IIQuantity.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsShippingFreeProduct, "Quantity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.IIQuantity.Location = new System.Drawing.Point(188, 56);
        this.IIQuantity.MinValue = 0;
        this.IIQuantity.Name = "IIQuantity";
        this.IIQuantity.ShowUpDown = true;
        this.IIQuantity.Size = new System.Drawing.Size(76, 20);
        this.IIQuantity.TabIndex = 1;
        this.IIQuantity.Value = 1;
        // 
        // labelX3
        // 
        // 
        // 
        // 
        this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX3.Location = new System.Drawing.Point(10, 53);
        this.labelX3.Name = "labelX3";
        this.labelX3.Size = new System.Drawing.Size(121, 23);
        this.labelX3.TabIndex = 41;
        this.labelX3.Text = "Quantity:";
        // 
        // tmbSurface
        // 
        this.tmbSurface.BackColor =
            System.Drawing.Color.Transparent;
        this.tmbSurface.DataBindings.Add(new System.Windows.Forms.Binding("SP_Value_DBnull", this.bsShippingFreeProduct, "Surface", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.tmbSurface.Location = new System.Drawing.Point(188, 172);
        this.tmbSurface.Margin = new Padding(0);
        this.tmbSurface.MaximumSize = new System.Drawing.Size(1000, 20);
        this.tmbSurface.MinimumSize = new System.Drawing.Size(60, 20);
        this.tmbSurface.Name = "tmbSurface";
        this.tmbSurface.Size = new System.Drawing.Size(107, 20);
        this.tmbSurface.SP_Type = ValvoNia.Base.Enums.MeasurementType.Surface;
        this.tmbSurface.SP_Type_Int = 2;
        this.tmbSurface.TabIndex = 5;
        this.tmbSurface.TextBoxBackColor = System.Drawing.SystemColors.Window;
        // 
        // labelX2
        // 
        // 
        // 
        // 
        this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX2.Location = new System.Drawing.Point(10, 169);
        this.labelX2.Name = "labelX2";
        this.labelX2.Size = new System.Drawing.Size(121, 23);
        this.labelX2.TabIndex = 40;
        this.labelX2.Text = "Surface:";
        // 
        // labelX1
        // 
        // 
        // 
        // 
        this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX1.Location = new System.Drawing.Point(10, 82);
        this.labelX1.Name = "labelX1";
        this.labelX1.Size = new System.Drawing.Size(121, 23);
        this.labelX1.TabIndex = 38;
        this.labelX1.Text = "Weight:";
        // 
        // tmbWeight
        // 
        this.tmbWeight.BackColor =
            System.Drawing.Color.Transparent;
        this.tmbWeight.DataBindings.Add(new System.Windows.Forms.Binding("SP_Value_DBnull", this.bsShippingFreeProduct, "Weight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.tmbWeight.Location = new System.Drawing.Point(188, 85);
        this.tmbWeight.Margin = new Padding(0);
        this.tmbWeight.MaximumSize = new System.Drawing.Size(1000, 20);
        this.tmbWeight.MinimumSize = new System.Drawing.Size(60, 20);
        this.tmbWeight.Name = "tmbWeight";
        this.tmbWeight.Size = new System.Drawing.Size(107, 20);
        this.tmbWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
        this.tmbWeight.SP_Type_Int = 1;
        this.tmbWeight.TabIndex = 2;
        this.tmbWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
        // 
        // labelX9
        // 
        // 
        // 
        // 
        this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX9.Location = new System.Drawing.Point(10, 111);
        this.labelX9.Name = "labelX9";
        this.labelX9.Size = new System.Drawing.Size(121, 23);
        this.labelX9.TabIndex = 34;
        this.labelX9.Text = "Length:";
        // 
        // tbmLargeur
        // 
        this.tbmLargeur.BackColor =
            System.Drawing.Color.Transparent;
        this.tbmLargeur.DataBindings.Add(new System.Windows.Forms.Binding("SP_Value_DBnull", this.bsShippingFreeProduct, "Width", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.tbmLargeur.Location = new System.Drawing.Point(188, 143);
        this.tbmLargeur.Margin = new Padding(0);
        this.tbmLargeur.MaximumSize = new System.Drawing.Size(1000, 20);
        this.tbmLargeur.MinimumSize = new System.Drawing.Size(60, 20);
        this.tbmLargeur.Name = "tbmLargeur";
        this.tbmLargeur.Size = new System.Drawing.Size(107, 20);
        this.tbmLargeur.TabIndex = 4;
        this.tbmLargeur.TextBoxBackColor = System.Drawing.SystemColors.Window;
        // 
        // labelX10
        // 
        // 
        // 
        // 
        this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX10.Location = new System.Drawing.Point(10, 140);
        this.labelX10.Name = "labelX10";
        this.labelX10.Size = new System.Drawing.Size(121, 23);
        this.labelX10.TabIndex = 36;
        this.labelX10.Text = "Width:";
        // 
        // tbmLongueur
        // 
        this.tbmLongueur.BackColor =
            System.Drawing.Color.Transparent;
        this.tbmLongueur.DataBindings.Add(new System.Windows.Forms.Binding("SP_Value_DBnull", this.bsShippingFreeProduct, "Length", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.tbmLongueur.Location = new System.Drawing.Point(188, 114);
        this.tbmLongueur.Margin = new Padding(0);
        this.tbmLongueur.MaximumSize = new System.Drawing.Size(1000, 20);
        this.tbmLongueur.MinimumSize = new System.Drawing.Size(60, 20);
        this.tbmLongueur.Name = "tbmLongueur";
        this.tbmLongueur.Size = new System.Drawing.Size(107, 20);
        this.tbmLongueur.TabIndex = 3;
        this.tbmLongueur.TextBoxBackColor = System.Drawing.SystemColors.Window;
        // 
        // groupPanel3
        // 
        this.groupPanel3.BackColor =
            System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.groupPanel3.CanvasColor =
            System.Drawing.SystemColors.Control;
        this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.groupPanel3.Controls.Add(this.labelX13);
        this.groupPanel3.Controls.Add(this.labelX5);
        this.groupPanel3.Controls.Add(this.dbstbUsrM);
        this.groupPanel3.Controls.Add(this.dbstbUsrC);
        this.groupPanel3.Controls.Add(this.labelX14);
        this.groupPanel3.Controls.Add(this.tbDatM);
        this.groupPanel3.Controls.Add(this.labelX12);
        this.groupPanel3.Controls.Add(this.tbDatC);
        this.groupPanel3.DisabledBackColor = Color.Empty;
        this.groupPanel3.Location = new Point(10, 206);
        this.groupPanel3.Name = "groupPanel3";
        this.groupPanel3.Size = new Size(657, 83);
        // 
        // 
        // 
        this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.groupPanel3.Style.BackColorGradientAngle = 90;
        this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel3.Style.BorderBottomWidth = 1;
        this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel3.Style.BorderLeftWidth = 1;
        this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel3.Style.BorderRightWidth = 1;
        this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel3.Style.BorderTopWidth = 1;
        this.groupPanel3.Style.CornerDiameter = 4;
        this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        // 
        // 
        // 
        this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // 
        // 
        this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.groupPanel3.TabIndex = 33;
        // 
        // labelX13
        // 
        this.labelX13.BackColor =
            System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX13.Location = new System.Drawing.Point(345, 40);
        this.labelX13.Name = "labelX13";
        this.labelX13.Size = new System.Drawing.Size(75, 23);
        this.labelX13.TabIndex = 48;
        this.labelX13.Text = "Date:";
        // 
        // labelX5
        // 
        this.labelX5.BackColor =
            System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX5.Location = new System.Drawing.Point(345, 7);
        this.labelX5.Name = "labelX5";
        this.labelX5.Size = new System.Drawing.Size(75, 23);
        this.labelX5.TabIndex = 47;
        this.labelX5.Text = "Date:";
        // 
        // dbstbUsrM
        // 
        this.dbstbUsrM.AffichageIcone = true;
        this.dbstbUsrM.AllowDBNull = true;
        this.dbstbUsrM.AllowManualBackColor = false;
        this.dbstbUsrM.AutoCreation = false;
        this.dbstbUsrM.bConfirmeCreation = true;
        this.dbstbUsrM.Champ = "NAM";
        this.dbstbUsrM.ChampCle = "ID_SYS_SIGNATURE";
        this.dbstbUsrM.ChampDefaultSort = null;
        this.dbstbUsrM.DataBindings.Add(new System.Windows.Forms.Binding("Code", this.bsShippingFreeProduct, "SIGNATURE_M_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.dbstbUsrM.ForbiddenChar = null;
        this.dbstbUsrM.HasEmptyRow = false;
        this.dbstbUsrM.Location = new System.Drawing.Point(423, 43);
        this.dbstbUsrM.MandatoryField = false;
        this.dbstbUsrM.Margin = new Padding(0);
        this.dbstbUsrM.MaxLength = 32767;
        this.dbstbUsrM.ModeRequete = false;
        this.dbstbUsrM.Name = "dbstbUsrM";
        this.dbstbUsrM.ReadOnly = true;
        this.dbstbUsrM.Requete = null;
        this.dbstbUsrM.SelectionLength = 0;
        this.dbstbUsrM.SelectionStart = 0;
        this.dbstbUsrM.SelectProfileAuto = false;
        this.dbstbUsrM.Size = new System.Drawing.Size(181, 20);
        this.dbstbUsrM.Table = "SIGNATURE";
        this.dbstbUsrM.Titre = "SIGNATURE";
        this.dbstbUsrM.TabIndex = 3;
        // 
        // dbstbUsrC
        // 
        this.dbstbUsrC.AffichageIcone = true;
        this.dbstbUsrC.AllowDBNull = true;
        this.dbstbUsrC.AllowManualBackColor = false;
        this.dbstbUsrC.AutoCreation = false;
        this.dbstbUsrC.bConfirmeCreation = true;
        this.dbstbUsrC.Champ = "NAM";
        this.dbstbUsrC.ChampCle = "ID_SYS_SIGNATURE";
        this.dbstbUsrC.ChampDefaultSort = null;
        this.dbstbUsrC.DataBindings.Add(new System.Windows.Forms.Binding("Code", this.bsShippingFreeProduct, "SIGNATURE_C_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.dbstbUsrC.ForbiddenChar = null;
        this.dbstbUsrC.HasEmptyRow = false;
        this.dbstbUsrC.Location = new System.Drawing.Point(423, 10);
        this.dbstbUsrC.MandatoryField = false;
        this.dbstbUsrC.Margin = new Padding(0);
        this.dbstbUsrC.MaxLength = 32767;
        this.dbstbUsrC.ModeRequete = false;
        this.dbstbUsrC.Name = "dbstbUsrC";
        this.dbstbUsrC.ReadOnly = true;
        this.dbstbUsrC.Requete = null;
        this.dbstbUsrC.SelectionLength = 0;
        this.dbstbUsrC.SelectionStart = 0;
        this.dbstbUsrC.SelectProfileAuto = false;
        this.dbstbUsrC.Size = new System.Drawing.Size(181, 20);
        this.dbstbUsrC.TabIndex = 1;
        this.dbstbUsrC.Table = "SIGNATURE";
        this.dbstbUsrC.Titre = "SIGNATURE";
        // 
        // labelX14
        // 
        this.labelX14.BackColor =
            System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX14.Location = new System.Drawing.Point(7, 40);
        this.labelX14.Name = "labelX14";
        this.labelX14.Size = new System.Drawing.Size(121, 23);
        this.labelX14.TabIndex = 43;
        this.labelX14.Text = "User modification:";
        // 
        // tbDatM
        // 
        // 
        // 
        // 
        this.tbDatM.Border.Class = "TextBoxBorder";
        this.tbDatM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.tbDatM.CharacterCasing = CharacterCasing.Upper;
        this.tbDatM.DataBindings.Add(new System.Windows.Forms.Binding("SP_Value", this.bsShippingFreeProduct, "DATE_M", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.tbDatM.Location = new System.Drawing.Point(130, 43);
        this.tbDatM.Name = "tbDatM";
        this.tbDatM.ReadOnly = true;
        this.tbDatM.Size = new System.Drawing.Size(209, 20);
        this.tbDatM.TabIndex = 2;
        // 
        // labelX12
        // 
        this.labelX12.BackColor =
            System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX12.Location = new System.Drawing.Point(7, 7);
        this.labelX12.Name = "labelX12";
        this.labelX12.Size = new System.Drawing.Size(121, 23);
        this.labelX12.TabIndex = 37;
        this.labelX12.Text = "Creation:";
        // 
        // tbDatC
        // 
        // 
        // 
        // 
        this.tbDatC.Border.Class = "TextBoxBorder";
        this.tbDatC.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.tbDatC.CharacterCasing = CharacterCasing.Upper;
        this.tbDatC.DataBindings.Add(new System.Windows.Forms.Binding("SP_Value", this.bsShippingFreeProduct, "DATE_C", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.tbDatC.Location = new System.Drawing.Point(130, 10);
        this.tbDatC.Name = "tbDatC";
        this.tbDatC.ReadOnly = true;
        this.tbDatC.Size = new System.Drawing.Size(209, 20);
        this.tbDatC.TabIndex = 0;
        // 
        // lblSHP_NAM
        // 
        this.lblSHP_NAM.AutoSize = true;
        // 
        // 
        // 
        this.lblSHP_NAM.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblSHP_NAM.Location = new System.Drawing.Point(10, 30);
        this.lblSHP_NAM.Name = "lblSHP_NAM";
        this.lblSHP_NAM.Size = new System.Drawing.Size(37, 15);
        this.lblSHP_NAM.TabIndex = 0;
        this.lblSHP_NAM.Text = "NAM";
        // 
        // tbxSFP_NAM
        // 
        // 
        // 
        // 
        this.tbxSFP_NAM.Border.Class = "TextBoxBorder";
        this.tbxSFP_NAM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.tbxSFP_NAM.CharacterCasing = CharacterCasing.Upper;
        this.tbxSFP_NAM.DataBindings.Add(new System.Windows.Forms.Binding("SP_Value", this.bsShippingFreeProduct, "NAM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.tbxSFP_NAM.Location = new System.Drawing.Point(188, 25);
        this.tbxSFP_NAM.MaxLength = 31;
        this.tbxSFP_NAM.Name = "tbxSFP_NAM";
        this.tbxSFP_NAM.Size = new System.Drawing.Size(242, 20);
        this.tbxSFP_NAM.TabIndex = 0;

        // 
        // tiMain
        // 
        this.tiMain.Name = "gpMain";
        this.tiMain.Text = "Main";
        // 
        // tiAdditional
        // 
        this.tiAdditional.Name = "gpAdd";
        this.tiAdditional.Text = "Addtional";
        // 
        // tiGeneral
        // 
        this.tiGeneral.AttachedControl = this.pnlGeneral;
        this.tiGeneral.Name = "tiGeneral";
        this.tiGeneral.Text = "General";
        // 
        // tiCommt
        // 
        this.tiCommt.Name = "tiCommt";
        this.tiCommt.Text = "Comment";
        // 
        // FormShippingFreeProduct
        // 
        this.ActiveKey2 = false;
        this.HelpId = 114;
        this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
        this.LabelKey1 = "NAM";
        this.LabelKey2 = "ID";
        this.MinimumSize = new Size(727, 420);
        this.Name = "FormShippingFreeProduct";
        this.Size = new Size(727, 420);
        this.Titre = "Shipping Free Product";
        this.UseToolsMenu = false;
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
        ((ISupportInitialize)(this.tsButtonBar)).EndInit();
        this.pnlRecherche.ResumeLayout(false);
        this.pnlPrincipal.ResumeLayout(false);
        ((ISupportInitialize)(this.errorProviderForm)).EndInit();
        ((ISupportInitialize)(this.bsShippingFreeProduct)).EndInit();
        this.gpMain.ResumeLayout(false);
        this.pnlGeneral.ResumeLayout(false);
        this.pnlGeneral.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.IIQuantity)).EndInit();
        this.groupPanel3.ResumeLayout(false);
        this.ResumeLayout(false);
        
    }

    internal global::System.Windows.Forms.BindingSource bsShippingFreeProduct;
    internal global::ElnoRa.SPTextBox tbxSFP_NAM;
    internal global::DevComponents.DotNetBar.Controls.GroupPanel gpMain;
    global::DevComponents.DotNetBar.LabelX lblSHP_NAM;
    global::DevComponents.DotNetBar.PanelEx pnlGeneral;
    global::DevComponents.DotNetBar.TabItem tiMain;
    global::DevComponents.DotNetBar.TabItem tiAdditional;
    internal global::DevComponents.DotNetBar.TabItem tiGeneral;
    internal global::DevComponents.DotNetBar.TabItem tiCommt;
    internal global::DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
    internal global::DevComponents.DotNetBar.LabelX labelX13;
    internal global::DevComponents.DotNetBar.LabelX labelX5;
    internal global::ElnoRa.Data.DBSearchTextBox dbstbUsrM;
    internal global::ElnoRa.Data.DBSearchTextBox dbstbUsrC;
    internal global::DevComponents.DotNetBar.LabelX labelX14;
    internal global::ElnoRa.SPTextBox tbDatM;
    internal global::DevComponents.DotNetBar.LabelX labelX12;
    internal global::ElnoRa.SPTextBox tbDatC;
    global::DevComponents.DotNetBar.LabelX labelX9;
    internal global::ElnoRa.TexteBoxMesure tbmLargeur;
    global::DevComponents.DotNetBar.LabelX labelX10;
    internal global::ElnoRa.TexteBoxMesure tbmLongueur;
    private DevComponents.DotNetBar.LabelX labelX1;
    internal global::ElnoRa.TexteBoxMesure tmbWeight;
    internal global::ElnoRa.TexteBoxMesure tmbSurface;
    private DevComponents.DotNetBar.LabelX labelX2;
    private DevComponents.DotNetBar.LabelX labelX3;
    internal ElnoRa.SpIntegerInput IIQuantity;
}
}
