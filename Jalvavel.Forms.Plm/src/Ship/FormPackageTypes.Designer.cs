using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
    [DesignTimeVisible(false)]
    public class FormPackageTypes : Jalvavel.Forms.Data.FormStandard
    {
        private System.ComponentModel.IContainer components = null;

        public FormPackageTypes()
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
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPackageTypes));
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbxPKG_TYP_NAM = new ElnoRa.SPTextBox();
            this.packageType_RowBindingSource = new BindingSource(this.components);
            this.gpPkgCompat = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblSelectAll = new DevComponents.DotNetBar.LabelX();
            this.cbOverland = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRail = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbAir = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRiver = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbSea = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpPkgSpec = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbmNetHeight = new ElnoRa.TexteBoxMesure();
            this.tbmNetWidth = new ElnoRa.TexteBoxMesure();
            this.tbmNetLen = new ElnoRa.TexteBoxMesure();
            this.tbmGrsHeight = new ElnoRa.TexteBoxMesure();
            this.tbmGrsWidth = new ElnoRa.TexteBoxMesure();
            this.lblNet = new DevComponents.DotNetBar.LabelX();
            this.lblHeight = new DevComponents.DotNetBar.LabelX();
            this.lblGross = new DevComponents.DotNetBar.LabelX();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.tbmGrsLen = new ElnoRa.TexteBoxMesure();
            this.tbmTareWgt = new ElnoRa.TexteBoxMesure();
            this.lblMaxLoad = new DevComponents.DotNetBar.LabelX();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.lblPackTareW = new DevComponents.DotNetBar.LabelX();
            this.tbmMaxWgt = new ElnoRa.TexteBoxMesure();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.packageType_RowBindingSource)).BeginInit();
            this.gpPkgCompat.SuspendLayout();
            this.gpPkgSpec.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(730, 41);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(730, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.groupPanel1);
            this.pnlPrincipal.Size = new System.Drawing.Size(730, 272);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "PKG_TYP_NAM";
            // 
            // lblCle1
            // 
            // 
            // 
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "PKG_TYP_KEY";
            // 
            // ecCle1
            // 
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "PKG_TYP_NAM";
            this.ecCle1.ChampCle = "ECCLE1_CHAMP_CLE";
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Table = "ECCLE1_TABLE";
            this.ecCle1.Titre = "PKG_TYP_KEY";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(730, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 343);
            this.dockSiteBottom.Size = new System.Drawing.Size(730, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 343);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(730, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 343);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 343);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(730, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 343);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(730, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 343);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(730, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "PKG_TYP_NAM";
            this.ecCle0.ChampCle = "PKG_TYP_KEY";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "PLM_PKG_TYP";
            this.ecCle0.Titre = "PKG_TYP_NAM";
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.tbxPKG_TYP_NAM);
            this.groupPanel1.Controls.Add(this.gpPkgCompat);
            this.groupPanel1.Controls.Add(this.gpPkgSpec);
            this.groupPanel1.Controls.Add(this.lblName);
            this.groupPanel1.Location = new System.Drawing.Point(10, 13);
            this.groupPanel1.Margin = new Padding(10);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Padding = new Padding(10);
            this.groupPanel1.Size = new System.Drawing.Size(632, 248);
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
            this.groupPanel1.TabIndex = 0;
            // 
            // tbxPKG_TYP_NAM
            // 
            // 
            // 
            // 
            this.tbxPKG_TYP_NAM.Border.Class = "TextBoxBorder";
            this.tbxPKG_TYP_NAM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxPKG_TYP_NAM.CharacterCasing = CharacterCasing.Upper;
            this.tbxPKG_TYP_NAM.DataBindings.Add(new Binding("Text", this.packageType_RowBindingSource, "PKG_TYP_NAM", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbxPKG_TYP_NAM.Location = new System.Drawing.Point(77, 9);
            this.tbxPKG_TYP_NAM.Name = "tbxPKG_TYP_NAM";
            this.tbxPKG_TYP_NAM.Size = new System.Drawing.Size(208, 20);
            this.tbxPKG_TYP_NAM.TabIndex = 0;
            // 
            // packageType_RowBindingSource
            // 
            this.packageType_RowBindingSource.DataSource = typeof(NormeLin.Plm.Ship.PackageType.PackageType_Row);
            // 
            // gpPkgCompat
            // 
            this.gpPkgCompat.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPkgCompat.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPkgCompat.Controls.Add(this.lblSelectAll);
            this.gpPkgCompat.Controls.Add(this.cbOverland);
            this.gpPkgCompat.Controls.Add(this.cbRail);
            this.gpPkgCompat.Controls.Add(this.cbAir);
            this.gpPkgCompat.Controls.Add(this.cbRiver);
            this.gpPkgCompat.Controls.Add(this.cbSea);
            this.gpPkgCompat.Location = new System.Drawing.Point(471, 48);
            this.gpPkgCompat.Name = "gpPkgCompat";
            this.gpPkgCompat.Size = new System.Drawing.Size(143, 183);
            // 
            // 
            // 
            this.gpPkgCompat.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPkgCompat.Style.BackColorGradientAngle = 90;
            this.gpPkgCompat.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPkgCompat.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPkgCompat.Style.BorderBottomWidth = 1;
            this.gpPkgCompat.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPkgCompat.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPkgCompat.Style.BorderLeftWidth = 1;
            this.gpPkgCompat.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPkgCompat.Style.BorderRightWidth = 1;
            this.gpPkgCompat.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPkgCompat.Style.BorderTopWidth = 1;
            this.gpPkgCompat.Style.CornerDiameter = 4;
            this.gpPkgCompat.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPkgCompat.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPkgCompat.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPkgCompat.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpPkgCompat.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpPkgCompat.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPkgCompat.TabIndex = 10;
            this.gpPkgCompat.Text = "Compatible for";
            // 
            // lblSelectAll
            // 
            // 
            // 
            // 
            this.lblSelectAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSelectAll.Location = new System.Drawing.Point(22, 3);
            this.lblSelectAll.Name = "lblSelectAll";
            this.lblSelectAll.Size = new System.Drawing.Size(75, 23);
            this.lblSelectAll.TabIndex = 0;
            this.lblSelectAll.Text = "Select all";
            // 
            // cbOverland
            // 
            this.cbOverland.AutoSize = true;
            // 
            // 
            // 
            this.cbOverland.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbOverland.DataBindings.Add(new Binding("Checked", this.packageType_RowBindingSource, "PKG_PROP_OVERLAND_INDI", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cbOverland.Location = new System.Drawing.Point(3, 33);
            this.cbOverland.Name = "cbOverland";
            this.cbOverland.Size = new System.Drawing.Size(58, 15);
            this.cbOverland.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbOverland.TabIndex = 1;
            this.cbOverland.Text = "Overland";
            // 
            // cbRail
            // 
            this.cbRail.AutoSize = true;
            // 
            // 
            // 
            this.cbRail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRail.DataBindings.Add(new Binding("Checked", this.packageType_RowBindingSource, "PKG_PROP_RAIL_INDI", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cbRail.Location = new System.Drawing.Point(3, 59);
            this.cbRail.Name = "cbRail";
            this.cbRail.Size = new System.Drawing.Size(42, 15);
            this.cbRail.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbRail.TabIndex = 2;
            this.cbRail.Text = "Rail";
            // 
            // cbAir
            // 
            this.cbAir.AutoSize = true;
            // 
            // 
            // 
            this.cbAir.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbAir.DataBindings.Add(new Binding("Checked", this.packageType_RowBindingSource, "PKG_PROP_AIR_INDI", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cbAir.Location = new System.Drawing.Point(3, 136);
            this.cbAir.Name = "cbAir";
            this.cbAir.Size = new System.Drawing.Size(54, 15);
            this.cbAir.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbAir.TabIndex = 5;
            this.cbAir.Text = "Air";
            // 
            // cbRiver
            // 
            this.cbRiver.AutoSize = true;
            // 
            // 
            // 
            this.cbRiver.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRiver.DataBindings.Add(new Binding("Checked", this.packageType_RowBindingSource, "PKG_PROP_RIVER_INDI", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cbRiver.Location = new System.Drawing.Point(3, 85);
            this.cbRiver.Name = "cbRiver";
            this.cbRiver.Size = new System.Drawing.Size(54, 15);
            this.cbRiver.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbRiver.TabIndex = 3;
            this.cbRiver.Text = "River";
            // 
            // cbSea
            // 
            this.cbSea.AutoSize = true;
            // 
            // 
            // 
            this.cbSea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbSea.DataBindings.Add(new Binding("Checked", this.packageType_RowBindingSource, "PKG_PROP_SEA_INDI", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cbSea.Location = new System.Drawing.Point(3, 110);
            this.cbSea.Name = "cbSea";
            this.cbSea.Size = new System.Drawing.Size(65, 15);
            this.cbSea.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbSea.TabIndex = 4;
            this.cbSea.Text = "Sea";
            // 
            // gpPkgSpec
            // 
            this.gpPkgSpec.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPkgSpec.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPkgSpec.Controls.Add(this.tbmNetHeight);
            this.gpPkgSpec.Controls.Add(this.tbmNetWidth);
            this.gpPkgSpec.Controls.Add(this.tbmNetLen);
            this.gpPkgSpec.Controls.Add(this.tbmGrsHeight);
            this.gpPkgSpec.Controls.Add(this.tbmGrsWidth);
            this.gpPkgSpec.Controls.Add(this.lblNet);
            this.gpPkgSpec.Controls.Add(this.lblHeight);
            this.gpPkgSpec.Controls.Add(this.lblGross);
            this.gpPkgSpec.Controls.Add(this.lblWidth);
            this.gpPkgSpec.Controls.Add(this.tbmGrsLen);
            this.gpPkgSpec.Controls.Add(this.tbmTareWgt);
            this.gpPkgSpec.Controls.Add(this.lblMaxLoad);
            this.gpPkgSpec.Controls.Add(this.lblLength);
            this.gpPkgSpec.Controls.Add(this.lblPackTareW);
            this.gpPkgSpec.Controls.Add(this.tbmMaxWgt);
            this.gpPkgSpec.Location = new System.Drawing.Point(13, 48);
            this.gpPkgSpec.Name = "gpPkgSpec";
            this.gpPkgSpec.Size = new System.Drawing.Size(452, 183);
            // 
            // 
            // 
            this.gpPkgSpec.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPkgSpec.Style.BackColorGradientAngle = 90;
            this.gpPkgSpec.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPkgSpec.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPkgSpec.Style.BorderBottomWidth = 1;
            this.gpPkgSpec.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPkgSpec.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPkgSpec.Style.BorderLeftWidth = 1;
            this.gpPkgSpec.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPkgSpec.Style.BorderRightWidth = 1;
            this.gpPkgSpec.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPkgSpec.Style.BorderTopWidth = 1;
            this.gpPkgSpec.Style.CornerDiameter = 4;
            this.gpPkgSpec.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPkgSpec.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPkgSpec.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPkgSpec.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpPkgSpec.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpPkgSpec.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPkgSpec.TabIndex = 1;
            this.gpPkgSpec.Text = "Specification";
            // 
            // tbmNetHeight
            // 
            this.tbmNetHeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmNetHeight.DataBindings.Add(new Binding("Text", this.packageType_RowBindingSource, "PKG_PROP_NET_HEIGH", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmNetHeight.Location = new System.Drawing.Point(301, 123);
            this.tbmNetHeight.Margin = new Padding(0);
            this.tbmNetHeight.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmNetHeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmNetHeight.Name = "tbmNetHeight";
            this.tbmNetHeight.Size = new System.Drawing.Size(120, 20);
            this.tbmNetHeight.TabIndex = 7;
            this.tbmNetHeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbmNetWidth
            // 
            this.tbmNetWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmNetWidth.DataBindings.Add(new Binding("Text", this.packageType_RowBindingSource, "PKG_PROP_NET_WIDTH", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmNetWidth.Location = new System.Drawing.Point(181, 123);
            this.tbmNetWidth.Margin = new Padding(0);
            this.tbmNetWidth.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmNetWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmNetWidth.Name = "tbmNetWidth";
            this.tbmNetWidth.Size = new System.Drawing.Size(120, 20);
            this.tbmNetWidth.TabIndex = 6;
            this.tbmNetWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbmNetLen
            // 
            this.tbmNetLen.BackColor = System.Drawing.Color.Transparent;
            this.tbmNetLen.DataBindings.Add(new Binding("Text", this.packageType_RowBindingSource, "PKG_PROP_NET_LENGTH", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmNetLen.Location = new System.Drawing.Point(61, 123);
            this.tbmNetLen.Margin = new Padding(0);
            this.tbmNetLen.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmNetLen.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmNetLen.Name = "tbmNetLen";
            this.tbmNetLen.Size = new System.Drawing.Size(120, 20);
            this.tbmNetLen.TabIndex = 5;
            this.tbmNetLen.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbmGrsHeight
            // 
            this.tbmGrsHeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmGrsHeight.DataBindings.Add(new Binding("Text", this.packageType_RowBindingSource, "PKG_PROP_GRS_HEIGH", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmGrsHeight.Location = new System.Drawing.Point(301, 96);
            this.tbmGrsHeight.Margin = new Padding(0);
            this.tbmGrsHeight.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmGrsHeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmGrsHeight.Name = "tbmGrsHeight";
            this.tbmGrsHeight.Size = new System.Drawing.Size(120, 20);
            this.tbmGrsHeight.TabIndex = 4;
            this.tbmGrsHeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbmGrsWidth
            // 
            this.tbmGrsWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmGrsWidth.DataBindings.Add(new Binding("Text", this.packageType_RowBindingSource, "PKG_PROP_GRS_WIDTH", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmGrsWidth.Location = new System.Drawing.Point(181, 96);
            this.tbmGrsWidth.Margin = new Padding(0);
            this.tbmGrsWidth.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmGrsWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmGrsWidth.Name = "tbmGrsWidth";
            this.tbmGrsWidth.Size = new System.Drawing.Size(120, 20);
            this.tbmGrsWidth.TabIndex = 3;
            this.tbmGrsWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // lblNet
            // 
            // 
            // 
            // 
            this.lblNet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNet.Location = new System.Drawing.Point(12, 122);
            this.lblNet.Name = "lblNet";
            this.lblNet.Size = new System.Drawing.Size(44, 21);
            this.lblNet.TabIndex = 1;
            this.lblNet.Text = "Net :";
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            // 
            // 
            // 
            this.lblHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHeight.Location = new System.Drawing.Point(301, 78);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(42, 15);
            this.lblHeight.TabIndex = 4;
            this.lblHeight.Text = "Height(m)";
            // 
            // lblGross
            // 
            // 
            // 
            // 
            this.lblGross.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGross.Location = new System.Drawing.Point(12, 96);
            this.lblGross.Name = "lblGross";
            this.lblGross.Size = new System.Drawing.Size(44, 20);
            this.lblGross.TabIndex = 0;
            this.lblGross.Text = "Gross :";
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            // 
            // 
            // 
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new System.Drawing.Point(181, 78);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(40, 15);
            this.lblWidth.TabIndex = 4;
            this.lblWidth.Text = "Width(m)";
            // 
            // tbmGrsLen
            // 
            this.tbmGrsLen.BackColor = System.Drawing.Color.Transparent;
            this.tbmGrsLen.DataBindings.Add(new Binding("Text", this.packageType_RowBindingSource, "PKG_PROP_GRS_LENGTH", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmGrsLen.Location = new System.Drawing.Point(61, 96);
            this.tbmGrsLen.Margin = new Padding(0);
            this.tbmGrsLen.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmGrsLen.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmGrsLen.Name = "tbmGrsLen";
            this.tbmGrsLen.Size = new System.Drawing.Size(120, 20);
            this.tbmGrsLen.TabIndex = 2;
            this.tbmGrsLen.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbmTareWgt
            // 
            this.tbmTareWgt.BackColor = System.Drawing.Color.Transparent;
            this.tbmTareWgt.DataBindings.Add(new Binding("Text", this.packageType_RowBindingSource, "PKG_PROP_TARE_WEIG", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmTareWgt.Location = new System.Drawing.Point(187, 38);
            this.tbmTareWgt.Margin = new Padding(0);
            this.tbmTareWgt.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmTareWgt.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmTareWgt.Name = "tbmTareWgt";
            this.tbmTareWgt.Size = new System.Drawing.Size(158, 20);
            this.tbmTareWgt.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmTareWgt.SP_Type_Int = 1;
            this.tbmTareWgt.TabIndex = 1;
            this.tbmTareWgt.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // lblMaxLoad
            // 
            // 
            // 
            // 
            this.lblMaxLoad.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaxLoad.Location = new System.Drawing.Point(15, 14);
            this.lblMaxLoad.Name = "lblMaxLoad";
            this.lblMaxLoad.Size = new System.Drawing.Size(125, 23);
            this.lblMaxLoad.TabIndex = 10;
            this.lblMaxLoad.Text = "Max load";
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            // 
            // 
            // 
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(61, 78);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(49, 15);
            this.lblLength.TabIndex = 2;
            this.lblLength.Text = "Length(m)";
            // 
            // lblPackTareW
            // 
            // 
            // 
            // 
            this.lblPackTareW.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPackTareW.Location = new System.Drawing.Point(15, 38);
            this.lblPackTareW.Name = "lblPackTareW";
            this.lblPackTareW.Size = new System.Drawing.Size(125, 23);
            this.lblPackTareW.TabIndex = 12;
            this.lblPackTareW.Text = "Package Tare weight";
            // 
            // tbmMaxWgt
            // 
            this.tbmMaxWgt.BackColor = System.Drawing.Color.Transparent;
            this.tbmMaxWgt.DataBindings.Add(new Binding("Text", this.packageType_RowBindingSource, "PKG_PROP_MAX_WEIG", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMaxWgt.Location = new System.Drawing.Point(187, 14);
            this.tbmMaxWgt.Margin = new Padding(0);
            this.tbmMaxWgt.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmMaxWgt.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmMaxWgt.Name = "tbmMaxWgt";
            this.tbmMaxWgt.Size = new System.Drawing.Size(158, 20);
            this.tbmMaxWgt.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmMaxWgt.SP_Type_Int = 1;
            this.tbmMaxWgt.TabIndex = 0;
            this.tbmMaxWgt.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            // 
            // 
            // 
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Location = new System.Drawing.Point(11, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(26, 15);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name";
            // 
            // FormPackageTypes
            // 
            this.HelpId = 72;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "PKG_TYP_NAM";
            this.LabelKey2 = "PKG_TYP_KEY";
            this.MinimumSize = new System.Drawing.Size(730, 343);
            this.Name = "FormPackageTypes";
            this.Size = new System.Drawing.Size(730, 343);
            this.Titre = "PKG_TYP_KEY";
            this.UseToolsMenu = false;
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.packageType_RowBindingSource)).EndInit();
            this.gpPkgCompat.ResumeLayout(false);
            this.gpPkgCompat.PerformLayout();
            this.gpPkgSpec.ResumeLayout(false);
            this.gpPkgSpec.PerformLayout();
            this.ResumeLayout(false);
        }

        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        internal BindingSource packageType_RowBindingSource;
        internal DevComponents.DotNetBar.LabelX lblName;
        internal DevComponents.DotNetBar.LabelX lblNet;
        internal DevComponents.DotNetBar.LabelX lblGross;
        internal DevComponents.DotNetBar.LabelX lblHeight;
        internal DevComponents.DotNetBar.LabelX lblWidth;
        internal DevComponents.DotNetBar.LabelX lblLength;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpPkgSpec;
        internal ElnoRa.TexteBoxMesure tbmTareWgt;
        internal DevComponents.DotNetBar.LabelX lblMaxLoad;
        internal DevComponents.DotNetBar.LabelX lblPackTareW;
        internal ElnoRa.TexteBoxMesure tbmMaxWgt;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbAir;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbSea;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbRiver;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbRail;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbOverland;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpPkgCompat;
        internal ElnoRa.TexteBoxMesure tbmNetHeight;
        internal ElnoRa.TexteBoxMesure tbmNetWidth;
        internal ElnoRa.TexteBoxMesure tbmNetLen;
        internal ElnoRa.TexteBoxMesure tbmGrsHeight;
        internal ElnoRa.TexteBoxMesure tbmGrsWidth;
        internal ElnoRa.TexteBoxMesure tbmGrsLen;
        internal DevComponents.DotNetBar.LabelX lblSelectAll;
        internal ElnoRa.SPTextBox tbxPKG_TYP_NAM;
    }
}
