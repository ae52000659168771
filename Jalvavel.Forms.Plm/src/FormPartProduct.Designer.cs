using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormPartProduct : FormPartViewBase
    {
        public FormPartProduct()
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


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPartProduct));
            this.groupPanel5 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbmPoids = new ElnoRa.TexteBoxMesure();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.radioButtonPanel1 = new ElnoRa.RadioButtonPanel();
            this.ckbChute = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbAtelier = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.diMajo = new ElnoRa.SpDoubleInput();
            this.tbmLargeur = new ElnoRa.TexteBoxMesure();
            this.lblMajo = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbmLongueur = new ElnoRa.TexteBoxMesure();
            this.dbstbProduct = new ElnoRa.Data.DBSearchTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tbDescription = new ElnoRa.SPTextBox();
            this.iiQuantity = new ElnoRa.SpIntegerInput();
            this.lblQuantity = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.tbNorme = new ElnoRa.SPTextBox();
            this.tbTraitement = new ElnoRa.SPTextBox();
            this.tbClasse = new ElnoRa.SPTextBox();
            this.cadreIdentification = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.utbModification = new ElnoRa.Data.UsersTextBox();
            this.utbCreation = new ElnoRa.Data.UsersTextBox();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.textBoxP1 = new ElnoRa.SPTextBox();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.textBoxP2 = new ElnoRa.SPTextBox();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.panel1 = new DevComponents.DotNetBar.PanelEx();
            this.cadreInformation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.commentControl1 = new ElnoRa.CommentControl();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.tbCode = new ElnoRa.SPTextBox();
            this.tbFamille = new ElnoRa.SPTextBox();
            this.tiInformation = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlInfo = new DevComponents.DotNetBar.PanelEx();
            this.tiAttachments = new DevComponents.DotNetBar.TabItem(this.components);
            this.dlAttachments = new ElnoRa.Data.Documents.DocumentList();
            ((System.ComponentModel.ISupportInitialize)(this.bsPartView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.groupPanel5.SuspendLayout();
            this.radioButtonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diMajo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).BeginInit();
            this.cadreIdentification.SuspendLayout();
            this.panel1.SuspendLayout();
            this.cadreInformation.SuspendLayout();
            this.pnlInfo.SuspendLayout();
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
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dlAttachments);
            this.pnlPrincipal.Controls.Add(this.panel1);
            this.pnlPrincipal.Controls.Add(this.pnlInfo);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(800, 387);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCle1
            // 
            // 
            // 
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Visible = false;
            // 
            // ecCle1
            // 
            this.ecCle1.Visible = false;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(800, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 460);
            this.dockSiteBottom.Size = new System.Drawing.Size(800, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 460);
                        // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(800, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 460);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 460);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(800, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 460);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(800, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 460);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(800, 0);
            // 
            // groupPanel5
            // 
            this.groupPanel5.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel5.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel5.Controls.Add(this.tbmPoids);
            this.groupPanel5.Controls.Add(this.labelX16);
            this.groupPanel5.Controls.Add(this.labelX12);
            this.groupPanel5.Controls.Add(this.radioButtonPanel1);
            this.groupPanel5.Controls.Add(this.diMajo);
            this.groupPanel5.Controls.Add(this.tbmLargeur);
            this.groupPanel5.Controls.Add(this.lblMajo);
            this.groupPanel5.Controls.Add(this.labelX13);
            this.groupPanel5.Controls.Add(this.labelX2);
            this.groupPanel5.Controls.Add(this.tbmLongueur);
            this.groupPanel5.Controls.Add(this.dbstbProduct);
            this.groupPanel5.Controls.Add(this.labelX1);
            this.groupPanel5.Controls.Add(this.tbDescription);
            this.groupPanel5.Controls.Add(this.iiQuantity);
            this.groupPanel5.Controls.Add(this.lblQuantity);
            this.groupPanel5.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel5.Location = new System.Drawing.Point(11, 15);
            this.groupPanel5.Name = "groupPanel5";
            this.groupPanel5.Size = new System.Drawing.Size(401, 285);
            // 
            // 
            // 
            this.groupPanel5.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel5.Style.BackColorGradientAngle = 90;
            this.groupPanel5.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel5.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderBottomWidth = 1;
            this.groupPanel5.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel5.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderLeftWidth = 1;
            this.groupPanel5.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderRightWidth = 1;
            this.groupPanel5.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderTopWidth = 1;
            this.groupPanel5.Style.CornerDiameter = 4;
            this.groupPanel5.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel5.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel5.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel5.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel5.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel5.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel5.TabIndex = 0;
            // 
            // tbmPoids
            // 
            this.tbmPoids.BackColor = System.Drawing.Color.Transparent;
            this.tbmPoids.DataBindings.Add(new System.Windows.Forms.Binding("SP_Type_Int", this.bsPartView, "SP_Type_Int", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.tbmPoids.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsPartView, "Field(POIDS)", true));
            this.tbmPoids.Location = new System.Drawing.Point(137, 151);
            this.tbmPoids.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPoids.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmPoids.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPoids.Name = "tbmPoids";
            this.tbmPoids.ReadOnly = true;
            this.tbmPoids.Size = new System.Drawing.Size(126, 20);
            this.tbmPoids.SP_Nb_Decimale = 4;
            this.tbmPoids.SP_Type = ValvoNia.Base.Enums.MeasurementType.Weight;
            this.tbmPoids.SP_Type_Int = 1;
            this.tbmPoids.TabIndex = 14;
            this.tbmPoids.TextBoxBackColor = System.Drawing.Color.White;
            this.tbmPoids.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // labelX16
            // 
            // 
            // 
            // 
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Location = new System.Drawing.Point(10, 151);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(118, 23);
            this.labelX16.TabIndex = 13;
            this.labelX16.Text = "Poids";
            // 
            // labelX12
            // 
            // 
            // 
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(10, 68);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(121, 23);
            this.labelX12.TabIndex = 9;
            this.labelX12.Text = "Longueur";
            // 
            // radioButtonPanel1
            // 
            this.radioButtonPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.radioButtonPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.radioButtonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.radioButtonPanel1.Controls.Add(this.ckbChute);
            this.radioButtonPanel1.Controls.Add(this.chbAtelier);
            this.radioButtonPanel1.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsPartView, "Field(ETAT) as Checkbox(Défini(Atelier,4194304))", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.radioButtonPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.radioButtonPanel1.Location = new System.Drawing.Point(11, 185);
            this.radioButtonPanel1.Name = "radioButtonPanel1";
            this.radioButtonPanel1.Size = new System.Drawing.Size(334, 58);
            // 
            // 
            // 
            this.radioButtonPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.radioButtonPanel1.Style.BackColorGradientAngle = 90;
            this.radioButtonPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.radioButtonPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanel1.Style.BorderBottomWidth = 1;
            this.radioButtonPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.radioButtonPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanel1.Style.BorderLeftWidth = 1;
            this.radioButtonPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanel1.Style.BorderRightWidth = 1;
            this.radioButtonPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanel1.Style.BorderTopWidth = 1;
            this.radioButtonPanel1.Style.CornerDiameter = 4;
            this.radioButtonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.radioButtonPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.radioButtonPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.radioButtonPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.radioButtonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.radioButtonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonPanel1.TabIndex = 8;
            this.radioButtonPanel1.Text = "A";
            this.radioButtonPanel1.Value = 0;
            this.radioButtonPanel1.ValueObject = ((object)(0));
            // 
            // ckbChute
            // 
            this.ckbChute.BackColor = System.Drawing.Color.Transparent;
            this.ckbChute.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbChute.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckbChute.Location = new System.Drawing.Point(190, 5);
            this.ckbChute.Name = "ckbChute";
            this.ckbChute.Size = new System.Drawing.Size(90, 23);
            this.ckbChute.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbChute.TabIndex = 1;
            this.ckbChute.TabStop = false;
            this.ckbChute.Text = "Chute";
            // 
            // chbAtelier
            // 
            this.chbAtelier.BackColor = System.Drawing.Color.Transparent;
            this.chbAtelier.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbAtelier.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbAtelier.Checked = true;
            this.chbAtelier.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbAtelier.CheckValue = "A";
            this.chbAtelier.Location = new System.Drawing.Point(3, 5);
            this.chbAtelier.Name = "ckbAtelier";
            this.chbAtelier.Size = new System.Drawing.Size(163, 23);
            this.chbAtelier.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbAtelier.TabIndex = 0;
            this.chbAtelier.Text = "Atelier";
            // 
            // 
            // 
            this.diMajo.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diMajo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.diMajo.ButtonCustom.Symbol = "";
            this.diMajo.ButtonCustom.Visible = true;
            this.diMajo.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diMajo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsPartView, "Field(MODIFIABLE)", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "#,##0.00"));
            this.diMajo.Increment = 0.5;
            this.diMajo.Location = new System.Drawing.Point(271, 122);
            // 
            // 
            // 
            this.diMajo.MaxValue = 1000D;
            this.diMajo.MinimumSize = new System.Drawing.Size(0, 20);
            this.diMajo.MinValue = 0D;
            this.diMajo.Name = "diMajo";
            this.diMajo.ShowUpDown = true;
            this.diMajo.Size = new System.Drawing.Size(110, 20);
            this.diMajo.TabIndex = 4;
            //
            // tbmLargeur
            // 
            this.tbmLargeur.BackColor = System.Drawing.Color.Transparent;
            this.tbmLargeur.DataBindings.Add(new System.Windows.Forms.Binding("SP_Type_Int", this.bsPartView, "SP_Type_Int", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.tbmLargeur.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsPartView, "Field(LARGEUR)", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmLargeur.DataBindings.Add(new System.Windows.Forms.Binding("SP_Nb_Decimale", this.bsPartView, "SP_Nb_Decimal_Largeur", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmLargeur.Location = new System.Drawing.Point(139, 95);
            this.tbmLargeur.Margin = new System.Windows.Forms.Padding(0);
            this.tbmLargeur.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmLargeur.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmLargeur.Name = "tbmLargeur";
            this.tbmLargeur.Size = new System.Drawing.Size(107, 20);
            this.tbmLargeur.TabIndex = 12;
            this.tbmLargeur.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLargeur.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblMajo
            // 
            // 
            // 
            // 
            this.lblMajo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMajo.Location = new System.Drawing.Point(271, 89);
            this.lblMajo.Name = "lblMajo";
            this.lblMajo.Size = new System.Drawing.Size(110, 23);
            this.lblMajo.TabIndex = 3;
            this.lblMajo.Text = "Majo. Ep.";
            // 
            // labelX13
            // 
            // 
            // 
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(10, 93);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(121, 23);
            this.labelX13.TabIndex = 11;
            this.labelX13.Text = "Coefficient de Pondération";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(10, 10);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(118, 23);
            this.labelX2.TabIndex = 5;
            this.labelX2.Text = "Identification";
            // 
            // tbmLongueur
            // 
            this.tbmLongueur.BackColor = System.Drawing.Color.Transparent;
            this.tbmLongueur.DataBindings.Add(new System.Windows.Forms.Binding("SP_Type_Int", this.bsPartView, "SP_Type_Int", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.tbmLongueur.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsPartView, "Field(LONGUEUR)", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmLongueur.DataBindings.Add(new System.Windows.Forms.Binding("SP_Nb_Decimale", this.bsPartView, "SP_Nb_Decimal_Longueur", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmLongueur.Location = new System.Drawing.Point(139, 70);
            this.tbmLongueur.Margin = new System.Windows.Forms.Padding(0);
            this.tbmLongueur.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmLongueur.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmLongueur.Name = "tbmLongueur";
            this.tbmLongueur.Size = new System.Drawing.Size(107, 20);
            this.tbmLongueur.TabIndex = 10;
            this.tbmLongueur.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLongueur.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // dbstbProduct
            // 
            this.dbstbProduct.AffichageIcone = true;
            this.dbstbProduct.AllowDBNull = true;
            this.dbstbProduct.AllowManualBackColor = false;
            this.dbstbProduct.AutoCreation = false;
            this.dbstbProduct.bConfirmeCreation = true;
            this.dbstbProduct.Champ = "CODE";
            this.dbstbProduct.ChampCle = "ID_NO";
            this.dbstbProduct.ChampDefaultSort = null;
            this.dbstbProduct.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsPartView, "Field(PDCY)", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbProduct.ForbiddenChar = null;
            this.dbstbProduct.GetValRequete = false;
            this.dbstbProduct.HasEmptyRow = false;
            this.dbstbProduct.Location = new System.Drawing.Point(138, 12);
            this.dbstbProduct.MandatoryField = false;
            this.dbstbProduct.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbProduct.MaxLength = 32767;
            this.dbstbProduct.ModeRequete = false;
            this.dbstbProduct.Name = "dbstbProduct";
            this.dbstbProduct.ReadOnly = false;
            this.dbstbProduct.Requete = null;
            this.dbstbProduct.SelectionLength = 0;
            this.dbstbProduct.SelectionStart = 0;
            this.dbstbProduct.SelectProfileAuto = false;
            this.dbstbProduct.Size = new System.Drawing.Size(230, 20);
            this.dbstbProduct.TabIndex = 6;
            this.dbstbProduct.Table = "ENTERPRISE";
            this.dbstbProduct.Titre = "Identification";
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(11, 38);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(118, 23);
            this.labelX1.TabIndex = 7;
            this.labelX1.Text = "Description";
            // 
            // tbDescription
            // 
            // 
            // 
            // 
            this.tbDescription.Border.Class = "TextBoxBorder";
            this.tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsPartView, "Field(DESIGNATION)", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDescription.DisabledBackColor = System.Drawing.Color.White;
            this.tbDescription.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDescription.FocusHighlightEnabled = true;
            this.tbDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDescription.Location = new System.Drawing.Point(139, 41);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(207, 20);
            this.tbDescription.TabIndex = 8;
            // 
            // iiQuantity
            // 
            // 
            // 
            // 
            this.iiQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantity.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsPartView, "Field(MODIFIABLE)", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiQuantity.Location = new System.Drawing.Point(137, 122);
            this.iiQuantity.LockUpdateCheckedObject = true;
            this.iiQuantity.MinValue = 1;
            this.iiQuantity.Name = "iiQuantity";
            this.iiQuantity.ShowUpDown = true;
            this.iiQuantity.Size = new System.Drawing.Size(80, 20);
            this.iiQuantity.TabIndex = 2;
            this.iiQuantity.Value = 1;
            // 
            // lblQuantity
            // 
            // 
            // 
            // 
            this.lblQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantity.Location = new System.Drawing.Point(10, 122);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(118, 23);
            this.lblQuantity.TabIndex = 1;
            this.lblQuantity.Text = "Quantité";
            // 
            // labelX6
            // 
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(8, 89);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(118, 23);
            this.labelX6.TabIndex = 6;
            this.labelX6.Text = "Norme";
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(8, 60);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(118, 23);
            this.labelX5.TabIndex = 4;
            this.labelX5.Text = "Traitement";
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(8, 37);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(118, 23);
            this.labelX4.TabIndex = 2;
            this.labelX4.Text = "Classe";
            // 
            // 
            // 
            this.tbNorme.Border.Class = "TextBoxBorder";
            this.tbNorme.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbNorme.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbNorme.DisabledBackColor = System.Drawing.Color.White;
            this.tbNorme.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbNorme.FocusHighlightEnabled = true;
            this.tbNorme.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNorme.Location = new System.Drawing.Point(130, 89);
            this.tbNorme.Name = "tbNorme";
            this.tbNorme.ReadOnly = true;
            this.tbNorme.Size = new System.Drawing.Size(189, 20);
            this.tbNorme.TabIndex = 3;
            // 
            // 
            // 
            this.tbTraitement.Border.Class = "TextBoxBorder";
            this.tbTraitement.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbTraitement.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbTraitement.DisabledBackColor = System.Drawing.Color.White;
            this.tbTraitement.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbTraitement.FocusHighlightEnabled = true;
            this.tbTraitement.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTraitement.Location = new System.Drawing.Point(130, 63);
            this.tbTraitement.Name = "tbTraitement";
            this.tbTraitement.ReadOnly = true;
            this.tbTraitement.Size = new System.Drawing.Size(189, 20);
            this.tbTraitement.TabIndex = 2;
            // 
            // 
            // 
            this.tbClasse.Border.Class = "TextBoxBorder";
            this.tbClasse.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbClasse.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbClasse.DisabledBackColor = System.Drawing.Color.White;
            this.tbClasse.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbClasse.FocusHighlightEnabled = true;
            this.tbClasse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbClasse.Location = new System.Drawing.Point(130, 37);
            this.tbClasse.Name = "tbClasse";
            this.tbClasse.ReadOnly = true;
            this.tbClasse.Size = new System.Drawing.Size(189, 20);
            this.tbClasse.TabIndex = 1;
            // 
            // cadreIdentification
            // 
            this.cadreIdentification.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.cadreIdentification.CanvasColor = System.Drawing.SystemColors.Control;
            this.cadreIdentification.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cadreIdentification.Controls.Add(this.utbModification);
            this.cadreIdentification.Controls.Add(this.utbCreation);
            this.cadreIdentification.Controls.Add(this.labelX11);
            this.cadreIdentification.Controls.Add(this.labelX10);
            this.cadreIdentification.Controls.Add(this.labelX3);
            this.cadreIdentification.Controls.Add(this.textBoxP1);
            this.cadreIdentification.Controls.Add(this.labelX7);
            this.cadreIdentification.Controls.Add(this.textBoxP2);
            this.cadreIdentification.DisabledBackColor = System.Drawing.Color.Empty;
            this.cadreIdentification.Location = new System.Drawing.Point(15, 15);
            this.cadreIdentification.Name = "cadreIdentification";
            this.cadreIdentification.Size = new System.Drawing.Size(660, 88);
            // 
            // 
            // 
            this.cadreIdentification.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.cadreIdentification.Style.BackColorGradientAngle = 90;
            this.cadreIdentification.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.cadreIdentification.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.cadreIdentification.Style.BorderBottomWidth = 1;
            this.cadreIdentification.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.cadreIdentification.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.cadreIdentification.Style.BorderLeftWidth = 1;
            this.cadreIdentification.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.cadreIdentification.Style.BorderRightWidth = 1;
            this.cadreIdentification.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.cadreIdentification.Style.BorderTopWidth = 1;
            this.cadreIdentification.Style.CornerDiameter = 4;
            this.cadreIdentification.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.cadreIdentification.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.cadreIdentification.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.cadreIdentification.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.cadreIdentification.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.cadreIdentification.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cadreIdentification.TabIndex = 0;
            // 
            // utbModification
            // 
            // 
            // 
            // 
            this.utbModification.Border.Class = "TextBoxBorder";
            this.utbModification.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.utbModification.DataBindings.Add(new System.Windows.Forms.Binding("UserId", this.bsPartView, "Field(MODIFIEDBY)", true));
            this.utbModification.DisabledBackColor = System.Drawing.Color.White;
            this.utbModification.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.utbModification.FocusHighlightEnabled = true;
            this.utbModification.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.utbModification.Location = new System.Drawing.Point(434, 49);
            this.utbModification.Name = "utbModification";
            this.utbModification.ReadOnly = true;
            this.utbModification.Size = new System.Drawing.Size(160, 20);
            this.utbModification.TabIndex = 6;
            this.utbModification.UserId = -1;
            // 
            // utbCreation
            // 
            // 
            // 
            // 
            this.utbCreation.Border.Class = "TextBoxBorder";
            this.utbCreation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.utbCreation.DataBindings.Add(new System.Windows.Forms.Binding("UserId", this.bsPartView, "Field(CREATEDBY)", true));
            this.utbCreation.DisabledBackColor = System.Drawing.Color.White;
            this.utbCreation.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.utbCreation.FocusHighlightEnabled = true;
            this.utbCreation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.utbCreation.Location = new System.Drawing.Point(434, 14);
            this.utbCreation.Name = "utbCreation";
            this.utbCreation.ReadOnly = true;
            this.utbCreation.Size = new System.Drawing.Size(160, 20);
            this.utbCreation.TabIndex = 2;
            this.utbCreation.UserId = -1;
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
            this.labelX11.TabIndex = 5;
            this.labelX11.Text = "Modifié le";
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
            this.labelX10.TabIndex = 1;
            this.labelX10.Text = "Créé le";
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
            this.labelX3.TabIndex = 3;
            this.labelX3.Text = "Référence";
            // 
            // textBoxP1
            // 
            // 
            // 
            // 
            this.textBoxP1.Border.Class = "TextBoxBorder";
            this.textBoxP1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxP1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxP1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsPartView, "Field(REFERENCE)", true));
            this.textBoxP1.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxP1.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.textBoxP1.FocusHighlightEnabled = true;
            this.textBoxP1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxP1.Location = new System.Drawing.Point(135, 49);
            this.textBoxP1.Name = "textBoxP1";
            this.textBoxP1.ReadOnly = true;
            this.textBoxP1.Size = new System.Drawing.Size(207, 20);
            this.textBoxP1.TabIndex = 4;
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
            this.labelX7.TabIndex = 0;
            this.labelX7.Text = "N°";
            // 
            // textBoxP2
            // 
            // 
            // 
            // 
            this.textBoxP2.Border.Class = "TextBoxBorder";
            this.textBoxP2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxP2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxP2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsPartView, "Field(ID)", true));
            this.textBoxP2.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxP2.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.textBoxP2.FocusHighlightEnabled = true;
            this.textBoxP2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxP2.Location = new System.Drawing.Point(135, 14);
            this.textBoxP2.Name = "textBoxP2";
            this.textBoxP2.ReadOnly = true;
            this.textBoxP2.Size = new System.Drawing.Size(207, 20);
            this.textBoxP2.TabIndex = 0;
            // 
            // tsGeneral
            // 
            this.tsGeneral.CanReorderTabs = false;
            this.tsGeneral.CloseButtonVisible = false;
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
            this.tsGeneral.Size = new System.Drawing.Size(760, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 0;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineNoNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiInformation);
            this.tsGeneral.Tabs.Add(this.tiAttachments);
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.panel1;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // 
            // panel1
            // 
            this.panel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel1.Controls.Add(this.cadreInformation);
            this.panel1.Controls.Add(this.groupPanel5);
            this.panel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(20, 47);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(760, 320);
            this.panel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel1.Style.GradientAngle = 90;
            this.panel1.TabIndex = 0;
            // 
            // cadreInformation
            // 
            this.cadreInformation.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.cadreInformation.CanvasColor = System.Drawing.SystemColors.Control;
            this.cadreInformation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cadreInformation.Controls.Add(this.commentControl1);
            this.cadreInformation.Controls.Add(this.tbClasse);
            this.cadreInformation.Controls.Add(this.labelX9);
            this.cadreInformation.Controls.Add(this.tbTraitement);
            this.cadreInformation.Controls.Add(this.labelX8);
            this.cadreInformation.Controls.Add(this.tbNorme);
            this.cadreInformation.Controls.Add(this.labelX6);
            this.cadreInformation.Controls.Add(this.tbCode);
            this.cadreInformation.Controls.Add(this.labelX5);
            this.cadreInformation.Controls.Add(this.tbFamille);
            this.cadreInformation.Controls.Add(this.labelX4);
            this.cadreInformation.DisabledBackColor = System.Drawing.Color.Empty;
            this.cadreInformation.Location = new System.Drawing.Point(416, 15);
            this.cadreInformation.Name = "cadreInformation";
            this.cadreInformation.Size = new System.Drawing.Size(333, 285);
            // 
            // 
            // 
            this.cadreInformation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.cadreInformation.Style.BackColorGradientAngle = 90;
            this.cadreInformation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.cadreInformation.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.cadreInformation.Style.BorderBottomWidth = 1;
            this.cadreInformation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.cadreInformation.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.cadreInformation.Style.BorderLeftWidth = 1;
            this.cadreInformation.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.cadreInformation.Style.BorderRightWidth = 1;
            this.cadreInformation.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.cadreInformation.Style.BorderTopWidth = 1;
            this.cadreInformation.Style.CornerDiameter = 4;
            this.cadreInformation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.cadreInformation.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.cadreInformation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.cadreInformation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.cadreInformation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.cadreInformation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cadreInformation.TabIndex = 1;
            // 
            // commentControl1
            // 
            this.commentControl1.BackColor = System.Drawing.Color.White;
            this.commentControl1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsPartView, "Field(REMARQUE)", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.commentControl1.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsPartView, "Field(owner)", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.commentControl1.DataBindings.Add(new System.Windows.Forms.Binding("TimeStamp", this.bsPartView, "Field(ModifieLe)", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.commentControl1.DataBindings.Add(new System.Windows.Forms.Binding("AcceptPreviousText", this.bsPartView, "AcceptPreviousText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.commentControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.commentControl1.Location = new System.Drawing.Point(0, 151);
            this.commentControl1.MinimumSize = new System.Drawing.Size(100, 52);
            this.commentControl1.Name = "commentControl1";
            this.commentControl1.Size = new System.Drawing.Size(327, 128);
            this.commentControl1.TabIndex = 9;
            // 
            // labelX9
            // 
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(8, 11);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(118, 23);
            this.labelX9.TabIndex = 0;
            this.labelX9.Text = "Famille";
            // 
            // labelX8
            // 
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(8, 115);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(118, 23);
            this.labelX8.TabIndex = 8;
            this.labelX8.Text = "Code technique";
            // 
            // 
            // 
            this.tbCode.Border.Class = "TextBoxBorder";
            this.tbCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbCode.DisabledBackColor = System.Drawing.Color.White;
            this.tbCode.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbCode.FocusHighlightEnabled = true;
            this.tbCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCode.Location = new System.Drawing.Point(130, 115);
            this.tbCode.Name = "tbCode";
            this.tbCode.ReadOnly = true;
            this.tbCode.Size = new System.Drawing.Size(189, 20);
            this.tbCode.TabIndex = 4;
            // 
            // 
            // 
            this.tbFamille.Border.Class = "TextBoxBorder";
            this.tbFamille.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFamille.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbFamille.DisabledBackColor = System.Drawing.Color.White;
            this.tbFamille.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbFamille.FocusHighlightEnabled = true;
            this.tbFamille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFamille.Location = new System.Drawing.Point(130, 11);
            this.tbFamille.Name = "tbFamille";
            this.tbFamille.ReadOnly = true;
            this.tbFamille.Size = new System.Drawing.Size(189, 20);
            this.tbFamille.TabIndex = 0;
            // 
            // tiInformation
            // 
            this.tiInformation.AttachedControl = this.pnlInfo;
            this.tiInformation.Name = "tiInformation";
            this.tiInformation.Text = "Informations";
            // 
            // pnlInfo
            // 
            this.pnlInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlInfo.Controls.Add(this.cadreIdentification);
            this.pnlInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(20, 47);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(760, 320);
            this.pnlInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlInfo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlInfo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlInfo.Style.GradientAngle = 90;
            this.pnlInfo.TabIndex = 1;
            // 
            // tiAttachments
            // 
            this.tiAttachments.AttachedControl = this.dlAttachments;
            this.tiAttachments.Name = "tiAttachments";
            this.tiAttachments.Text = "Fichiers";
            // 
            // dlAttachments
            // 
            this.dlAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlAttachments.DocLinkTable = null;
            this.dlAttachments.Location = new System.Drawing.Point(20, 47);
            this.dlAttachments.Name = "dlAttachments";
            this.dlAttachments.SimpleMode = true;
            this.dlAttachments.Size = new System.Drawing.Size(760, 320);
            this.dlAttachments.TabIndex = 2;
            this.dlAttachments.ViewOnly = false;
            // 
            // FormPartProduct
            // 
            this.HelpId = 166;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(800, 460);
            this.MinimumSize = new System.Drawing.Size(800, 460);
            this.Name = "FormPartProduct";
            this.Size = new System.Drawing.Size(800, 460);
            this.Titre = "Matériau";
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
            ((System.ComponentModel.ISupportInitialize)(this.bsPartView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.groupPanel5.ResumeLayout(false);
            this.radioButtonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.diMajo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).EndInit();
            this.cadreIdentification.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.cadreInformation.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.Controls.GroupPanel cadreInformation;
        private DevComponents.DotNetBar.Controls.GroupPanel cadreIdentification;
        private DevComponents.DotNetBar.LabelX labelX7;
        private SPTextBox textBoxP2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private SPTextBox textBoxP1;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX10;
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        private DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiInformation;
        private DevComponents.DotNetBar.PanelEx panel1;
        private DevComponents.DotNetBar.PanelEx pnlInfo;
        internal DevComponents.DotNetBar.LabelX lblQuantity;
        internal SpIntegerInput iiQuantity;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal SPTextBox tbDescription;
        private DevComponents.DotNetBar.LabelX labelX2;
        private UsersTextBox utbModification;
        private UsersTextBox utbCreation;
        internal DBSearchTextBox dbstbProduct;
        private RadioButtonPanel radioButtonPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbChute;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbAtelier;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
        internal DevComponents.DotNetBar.TabItem tiAttachments;
        internal ElnoRa.Data.Documents.DocumentList dlAttachments;
        internal DevComponents.DotNetBar.LabelX lblMajo;
        internal SpDoubleInput diMajo;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        internal SPTextBox tbNorme;
        internal SPTextBox tbTraitement;
        internal SPTextBox tbClasse;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX8;
        internal SPTextBox tbCode;
        internal SPTextBox tbFamille;
        private DevComponents.DotNetBar.LabelX labelX12;
        internal TexteBoxMesure tbmLargeur;
        private DevComponents.DotNetBar.LabelX labelX13;
        internal TexteBoxMesure tbmLongueur;
        internal TexteBoxMesure tbmPoids;
        private DevComponents.DotNetBar.LabelX labelX16;
        internal CommentControl commentControl1;
    }
}
