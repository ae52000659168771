using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm {
    [DesignTimeVisible( false )]
    public sealed class FormFlatStd : FormStandard {

        // Le composant requis par le Concepteur de formulaires Windows
        private System.ComponentModel.IContainer components = null;
        internal DGV dgvLargesPlats;
        private DevComponents.DotNetBar.Controls.GroupPanel gpGaucheHaut;
        private GroupPanel gpDroitBas;
        private LabelX lblLgLaize;
        private LabelX lblEpaisseurs;
        private GroupPanel gpDroitHaut;
        private System.Windows.Forms.TableLayoutPanel tlpPrincipal1;
        internal TexteBoxMesure tbmValue;
        internal DevComponents.DotNetBar.ButtonX BtnAddEpaisseurs;
        internal ButtonX btnAddLargeurs;
        internal ButtonX btnDelete;
        private System.Windows.Forms.TableLayoutPanel tlpGaucheBas;
        private System.Windows.Forms.TableLayoutPanel tlpDroitHaut;
        internal ButtonX btnCheckAllSelection;
        internal ButtonX btnUncheckAllSelection;

        public FormFlatStd() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if ( disposing ) {
                if ( this.components != null ) {
                    this.components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            DataGridViewCellStyle pdgvDefaultCellStyle =  new DataGridViewCellStyle();
            var pResources = new System.ComponentModel.ComponentResourceManager(typeof(FormFlatStd));
            this.tlpPrincipal1 = new System.Windows.Forms.TableLayoutPanel();
            this.dgvLargesPlats = new Jalvavel.Forms.Plm.DGV();
            this.lblLgLaize = new global::DevComponents.DotNetBar.LabelX();
            this.gpGaucheHaut = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.tlpGaucheBas = new System.Windows.Forms.TableLayoutPanel();
            this.lblEpaisseurs = new global::DevComponents.DotNetBar.LabelX();
            this.BtnAddEpaisseurs = new global::DevComponents.DotNetBar.ButtonX();
            this.gpDroitHaut = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.tlpDroitHaut = new System.Windows.Forms.TableLayoutPanel();
            this.btnAddLargeurs = new global::DevComponents.DotNetBar.ButtonX();
            this.gpDroitBas = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnUncheckAllSelection = new DevComponents.DotNetBar.ButtonX();
            this.btnCheckAllSelection = new DevComponents.DotNetBar.ButtonX();
            this.btnDelete = new global::DevComponents.DotNetBar.ButtonX();
            this.tbmValue = new ElnoRa.TexteBoxMesure();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.gpGaucheHaut.SuspendLayout();
            this.tlpGaucheBas.SuspendLayout();
            this.gpDroitHaut.SuspendLayout();
            this.tlpDroitHaut.SuspendLayout();
            this.gpDroitBas.SuspendLayout();
            this.tlpPrincipal1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLargesPlats)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(746, 41);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(746, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tlpPrincipal1);
            this.pnlPrincipal.Size = new System.Drawing.Size(746, 603);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Location = new System.Drawing.Point(4, 3);
            this.lblCle0.Text = "TablePlatDC";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Location = new System.Drawing.Point(351, 3);
            // 
            // ecCle1
            // 
            this.ecCle1.Location = new System.Drawing.Point(457, 4);
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(746, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 674);
            this.dockSiteBottom.Size = new System.Drawing.Size(746, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 674);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(746, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 674);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 674);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(746, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 674);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(746, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 674);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(746, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "le_code";
            this.ecCle0.ChampCle = "la_ligne";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "lm_table_grand_produit";
            this.ecCle0.Titre = "TablePlatDC";
            // 
            // lblLgLaize
            // 
            this.lblLgLaize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLgLaize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLgLaize.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.lblLgLaize.Location = new System.Drawing.Point(227, 18);
            this.lblLgLaize.Margin = new System.Windows.Forms.Padding(0);
            this.lblLgLaize.Name = "lblLgLaize";
            this.lblLgLaize.Size = new System.Drawing.Size(200, 28);
            this.lblLgLaize.TabIndex = 1;
            this.lblLgLaize.Text = "Largeurs";
            this.lblLgLaize.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // gpDroitHaut
            // 
            this.gpDroitHaut.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpDroitHaut.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpDroitHaut.Controls.Add(this.tlpDroitHaut);
            this.gpDroitHaut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpDroitHaut.Location = new System.Drawing.Point(80, 5);
            this.gpDroitHaut.Margin = new System.Windows.Forms.Padding(0);
            this.gpDroitHaut.Name = "gpDroitHaut";
            this.gpDroitHaut.Size = new System.Drawing.Size(661, 70);
            // 
            // 
            // 
            this.gpDroitHaut.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground2;
            this.gpDroitHaut.Style.BackColorGradientAngle = 90;
            this.gpDroitHaut.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpDroitHaut.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDroitHaut.Style.BorderBottomWidth = 1;
            this.gpDroitHaut.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.gpDroitHaut.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDroitHaut.Style.BorderLeftWidth = 1;
            this.gpDroitHaut.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDroitHaut.Style.BorderRightWidth = 1;
            this.gpDroitHaut.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDroitHaut.Style.BorderTopWidth = 1;
            this.gpDroitHaut.Style.CornerDiameter = 4;
            this.gpDroitHaut.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpDroitHaut.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpDroitHaut.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.gpDroitHaut.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpDroitHaut.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpDroitHaut.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDroitHaut.TabIndex = 3;
            // 
            // tlpDroitHaut
            // 
            this.tlpDroitHaut.ColumnCount = 3;
            this.tlpDroitHaut.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDroitHaut.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpDroitHaut.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDroitHaut.Controls.Add(this.lblLgLaize, 1, 1);
            this.tlpDroitHaut.Controls.Add(this.BtnAddEpaisseurs, 0, 1);
            this.tlpDroitHaut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDroitHaut.Location = new System.Drawing.Point(0, 0);
            this.tlpDroitHaut.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDroitHaut.Name = "tlpDroitHaut";
            this.tlpDroitHaut.RowCount = 3;
            this.tlpDroitHaut.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDroitHaut.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpDroitHaut.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDroitHaut.Size = new System.Drawing.Size(655, 64);
            this.tlpDroitHaut.TabIndex = 20;
            // 
            // BtnAddEpaisseurs
            // 
            this.BtnAddEpaisseurs.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnAddEpaisseurs.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BtnAddEpaisseurs.Image = ((System.Drawing.Image)(pResources.GetObject("BtnAddEpaisseurs.Image")));
            this.BtnAddEpaisseurs.ImageFixedSize = new System.Drawing.Size(22, 22);
            this.BtnAddEpaisseurs.Location = new System.Drawing.Point(0, 18);
            this.BtnAddEpaisseurs.Margin = new System.Windows.Forms.Padding(0);
            this.BtnAddEpaisseurs.Name = "BtnAddEpaisseurs";
            this.BtnAddEpaisseurs.Size = new System.Drawing.Size(28, 28);
            this.BtnAddEpaisseurs.TabIndex = 19;
            // 
            // gpGaucheHaut
            // 
            this.gpGaucheHaut.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpGaucheHaut.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpGaucheHaut.Controls.Add(this.tlpGaucheBas);
            this.gpGaucheHaut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpGaucheHaut.Location = new System.Drawing.Point(5, 80);
            this.gpGaucheHaut.Margin = new System.Windows.Forms.Padding(0);
            this.gpGaucheHaut.Name = "gpGaucheHaut";
            this.gpGaucheHaut.Size = new System.Drawing.Size(70, 518);
            // 
            // 
            // 
            this.gpGaucheHaut.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground2;
            this.gpGaucheHaut.Style.BackColorGradientAngle = 90;
            this.gpGaucheHaut.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpGaucheHaut.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGaucheHaut.Style.BorderBottomWidth = 1;
            this.gpGaucheHaut.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.gpGaucheHaut.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGaucheHaut.Style.BorderLeftWidth = 1;
            this.gpGaucheHaut.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGaucheHaut.Style.BorderRightWidth = 1;
            this.gpGaucheHaut.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGaucheHaut.Style.BorderTopWidth = 1;
            this.gpGaucheHaut.Style.CornerDiameter = 4;
            this.gpGaucheHaut.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpGaucheHaut.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpGaucheHaut.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.gpGaucheHaut.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpGaucheHaut.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpGaucheHaut.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGaucheHaut.TabIndex = 4;
            // 
            // tlpGaucheBas
            // 
            this.tlpGaucheBas.ColumnCount = 3;
            this.tlpGaucheBas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpGaucheBas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpGaucheBas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpGaucheBas.Controls.Add(this.lblEpaisseurs, 1, 1);
            this.tlpGaucheBas.Controls.Add(this.btnAddLargeurs, 1, 0);
            this.tlpGaucheBas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpGaucheBas.Location = new System.Drawing.Point(0, 0);
            this.tlpGaucheBas.Margin = new System.Windows.Forms.Padding(0);
            this.tlpGaucheBas.Name = "tlpGaucheBas";
            this.tlpGaucheBas.RowCount = 3;
            this.tlpGaucheBas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpGaucheBas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpGaucheBas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpGaucheBas.Size = new System.Drawing.Size(64, 512);
            this.tlpGaucheBas.TabIndex = 21;
            // 
            // lblEpaisseurs
            // 
            this.lblEpaisseurs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEpaisseurs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEpaisseurs.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.lblEpaisseurs.Location = new System.Drawing.Point(18, 156);
            this.lblEpaisseurs.Margin = new System.Windows.Forms.Padding(0);
            this.lblEpaisseurs.Name = "lblEpaisseurs";
            this.lblEpaisseurs.Size = new System.Drawing.Size(28, 200);
            this.lblEpaisseurs.TabIndex = 2;
            this.lblEpaisseurs.Text = "Epaisseurs";
            this.lblEpaisseurs.TextAlignment = System.Drawing.StringAlignment.Center;
            this.lblEpaisseurs.TextOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.lblEpaisseurs.VerticalTextTopUp = false;
            // 
            // btnAddLargeurs
            // 
            this.btnAddLargeurs.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddLargeurs.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnAddLargeurs.Image = ((System.Drawing.Image)(pResources.GetObject("btnAddLargeurs.Image")));
            this.btnAddLargeurs.ImageFixedSize = new System.Drawing.Size(25, 25);
            this.btnAddLargeurs.Location = new System.Drawing.Point(18, 0);
            this.btnAddLargeurs.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddLargeurs.Name = "btnAddLargeurs";
            this.btnAddLargeurs.Size = new System.Drawing.Size(28, 28);
            this.btnAddLargeurs.TabIndex = 20;
            // 
            // gpDroitBas
            // 
            this.gpDroitBas.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpDroitBas.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpDroitBas.Controls.Add(this.btnUncheckAllSelection);
            this.gpDroitBas.Controls.Add(this.btnCheckAllSelection);
            this.gpDroitBas.Controls.Add(this.btnDelete);
            this.gpDroitBas.Controls.Add(this.tbmValue);
            this.gpDroitBas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpDroitBas.Location = new System.Drawing.Point(5, 5);
            this.gpDroitBas.Margin = new System.Windows.Forms.Padding(0);
            this.gpDroitBas.Name = "gpDroitBas";
            this.gpDroitBas.Size = new System.Drawing.Size(70, 70);
            // 
            // 
            // 
            this.gpDroitBas.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground2;
            this.gpDroitBas.Style.BackColorGradientAngle = 90;
            this.gpDroitBas.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpDroitBas.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDroitBas.Style.BorderBottomWidth = 1;
            this.gpDroitBas.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.gpDroitBas.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDroitBas.Style.BorderLeftWidth = 1;
            this.gpDroitBas.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDroitBas.Style.BorderRightWidth = 1;
            this.gpDroitBas.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDroitBas.Style.BorderTopWidth = 1;
            this.gpDroitBas.Style.CornerDiameter = 4;
            this.gpDroitBas.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpDroitBas.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpDroitBas.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.gpDroitBas.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpDroitBas.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpDroitBas.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDroitBas.TabIndex = 5;
            // 
            // btnUncheckAllSelection
            // 
            this.btnUncheckAllSelection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUncheckAllSelection.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnUncheckAllSelection.Image = ((System.Drawing.Image)(pResources.GetObject("btnUncheckAllSelection.Image")));
            this.btnUncheckAllSelection.ImageFixedSize = new System.Drawing.Size(13, 13);
            this.btnUncheckAllSelection.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.btnUncheckAllSelection.Location = new System.Drawing.Point(6, 46);
            this.btnUncheckAllSelection.Margin = new System.Windows.Forms.Padding(0);
            this.btnUncheckAllSelection.Name = "btnUncheckAllSelection";
            this.btnUncheckAllSelection.Size = new System.Drawing.Size(18, 18);
            this.btnUncheckAllSelection.TabIndex = 22;
            // 
            // btnCheckAllSelection
            // 
            this.btnCheckAllSelection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCheckAllSelection.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnCheckAllSelection.Image = ((System.Drawing.Image)(pResources.GetObject("btnCheckAllSelection.Image")));
            this.btnCheckAllSelection.ImageFixedSize = new System.Drawing.Size(13, 13);
            this.btnCheckAllSelection.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.btnCheckAllSelection.Location = new System.Drawing.Point(6, 25);
            this.btnCheckAllSelection.Margin = new System.Windows.Forms.Padding(0);
            this.btnCheckAllSelection.Name = "btnCheckAllSelection";
            this.btnCheckAllSelection.Size = new System.Drawing.Size(18, 18);
            this.btnCheckAllSelection.TabIndex = 21;
            // 
            // btnDelete
            // 
            this.btnDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnDelete.Image = ((System.Drawing.Image)(pResources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageFixedSize = new System.Drawing.Size(22, 22);
            this.btnDelete.Location = new System.Drawing.Point(30, 31);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F10);
            this.btnDelete.Size = new System.Drawing.Size(28, 28);
            this.btnDelete.TabIndex = 20;
            // 
            // tbmValue
            // 
            this.tbmValue.BackColor = System.Drawing.Color.Transparent;
            this.tbmValue.Location = new System.Drawing.Point(2, 2);
            this.tbmValue.Margin = new System.Windows.Forms.Padding(0);
            this.tbmValue.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmValue.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmValue.Name = "tbmValue";
            this.tbmValue.Size = new System.Drawing.Size(60, 20);
            this.tbmValue.SP_Affichage_Unite = false;
            this.tbmValue.TabIndex = 18;
            this.tbmValue.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tlpPrincipal1
            // 
            this.tlpPrincipal1.ColumnCount = 3;
            this.tlpPrincipal1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpPrincipal1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tlpPrincipal1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPrincipal1.Controls.Add(this.gpGaucheHaut, 0, 2);
            this.tlpPrincipal1.Controls.Add(this.dgvLargesPlats, 2, 2);
            this.tlpPrincipal1.Controls.Add(this.gpDroitBas, 0, 0);
            this.tlpPrincipal1.Controls.Add(this.gpDroitHaut, 2, 0);
            this.tlpPrincipal1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPrincipal1.Location = new System.Drawing.Point(0, 0);
            this.tlpPrincipal1.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPrincipal1.Name = "tlpPrincipal1";
            this.tlpPrincipal1.Padding = new System.Windows.Forms.Padding(5);
            this.tlpPrincipal1.RowCount = 3;
            this.tlpPrincipal1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpPrincipal1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tlpPrincipal1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPrincipal1.Size = new System.Drawing.Size(746, 603);
            this.tlpPrincipal1.TabIndex = 6;
            // 
            // dgvLargesPlats
            // 
            this.dgvLargesPlats.AllowUserToAddRows = false;
            this.dgvLargesPlats.AllowUserToDeleteRows = false;
            this.dgvLargesPlats.AllowUserToResizeColumns = false;
            this.dgvLargesPlats.AllowUserToResizeRows = false;
            this.dgvLargesPlats.BackgroundColor = System.Drawing.Color.White;
            this.dgvLargesPlats.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            pdgvDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            pdgvDefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            pdgvDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            pdgvDefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            pdgvDefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            pdgvDefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            pdgvDefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLargesPlats.DefaultCellStyle = pdgvDefaultCellStyle;
            this.dgvLargesPlats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLargesPlats.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dgvLargesPlats.Location = new System.Drawing.Point(80, 80);
            this.dgvLargesPlats.Margin = new System.Windows.Forms.Padding(0);
            this.dgvLargesPlats.Name = "dgvLargesPlats";
            this.dgvLargesPlats.RowHeadersWidth = 100;
            this.dgvLargesPlats.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvLargesPlats.ShowCellErrors = false;
            this.dgvLargesPlats.ShowCellToolTips = false;
            this.dgvLargesPlats.ShowEditingIcon = false;
            this.dgvLargesPlats.ShowRowErrors = false;
            this.dgvLargesPlats.Size = new System.Drawing.Size(661, 518);
            this.dgvLargesPlats.StandardTab = true;
            this.dgvLargesPlats.TabIndex = 0;
            // 
            // FormFlatStd
            // 
            this.ActiveKey2 = false;
            this.AutoScroll = true;
            this.DoubleBuffered = true;
            this.HelpId = 46;
            this.Icon = ((System.Drawing.Icon)(pResources.GetObject("$this.Icon")));
            this.LabelKey1 = "TablePlatDC";
            this.MinimumSize = new System.Drawing.Size(0, 0);
            this.Name = "FormFlatStd";
            this.Size = new System.Drawing.Size(746, 674);
            this.Titre = "TablePlatDC";
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.gpGaucheHaut.ResumeLayout(false);
            this.tlpGaucheBas.ResumeLayout(false);
            this.gpDroitHaut.ResumeLayout(false);
            this.tlpDroitHaut.ResumeLayout(false);
            this.gpDroitBas.ResumeLayout(false);
            this.tlpPrincipal1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLargesPlats)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
