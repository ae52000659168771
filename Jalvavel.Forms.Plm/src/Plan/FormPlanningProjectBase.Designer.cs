#pragma warning disable 1591

namespace Jalvavel.Forms.Plm.Plan
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormPlanningProjectBase
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public DevComponents.DotNetBar.LabelX lblName;
        public DevComponents.DotNetBar.PanelEx pnlGenerall;
        public System.Windows.Forms.BindingSource bsPlanningProjectRow;
        public ElnoRa.SPTextBox tbName;
        public DevComponents.DotNetBar.LabelX lblDescription;
        public ElnoRa.SPTextBox tbDescription;
        public DevComponents.DotNetBar.PanelEx pnlGeneralContainer;
        public DevComponents.DotNetBar.TabStrip tsGeneral;
        public DevComponents.DotNetBar.PanelEx pnlInformation;
        public DevComponents.DotNetBar.TabItem tiInformation;
        public DevComponents.DotNetBar.LabelX labelX18;
        public ElnoRa.Data.DBSearchTextBox dbSearchTextBox1;
        public DevComponents.DotNetBar.LabelX labelX15;
        public ElnoRa.Data.DBSearchTextBox dbstbUsrC;
        public DevComponents.DotNetBar.LabelX labelX14;
        public ElnoRa.SPTextBox tbDatM;
        public DevComponents.DotNetBar.LabelX labelX13;
        public ElnoRa.SPTextBox tbDatC;
        public DevComponents.DotNetBar.TabItem tiGeneral;

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlanningProjectBase));
            this.tbName = new ElnoRa.SPTextBox();
            this.bsPlanningProjectRow = new System.Windows.Forms.BindingSource(this.components);
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.pnlGenerall = new DevComponents.DotNetBar.PanelEx();
            this.lblDescription = new DevComponents.DotNetBar.LabelX();
            this.tbDescription = new ElnoRa.SPTextBox();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiInformation = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlInformation = new DevComponents.DotNetBar.PanelEx();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.dbSearchTextBox1 = new ElnoRa.Data.DBSearchTextBox();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.dbstbUsrC = new ElnoRa.Data.DBSearchTextBox();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.tbDatM = new ElnoRa.SPTextBox();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.tbDatC = new ElnoRa.SPTextBox();
            this.pnlGeneralContainer = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPlanningProjectRow)).BeginInit();
            this.pnlGenerall.SuspendLayout();
            this.pnlInformation.SuspendLayout();
            this.pnlGeneralContainer.SuspendLayout();
            this.SuspendLayout();
            // tsButtonBar
            this.tsButtonBar.Size = new System.Drawing.Size(793, 41);
            // pnlRecherche
            this.pnlRecherche.Size = new System.Drawing.Size(793, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.pnlGeneralContainer);
            this.pnlPrincipal.Size = new System.Drawing.Size(793, 143);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // ecCle0
            this.ecCle0.Table = "PLNGPROJ";
            this.ecCle0.Champ = "PGPJNUM";
            this.ecCle0.ChampCle = "PGPJNUM";
            this.ecCle0.Titre = "Intitulé/Libellé";
            // dockSiteTop
            this.dockSiteTop.Size = new System.Drawing.Size(793, 0);
            // dockSiteBottom
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 214);
            this.dockSiteBottom.Size = new System.Drawing.Size(793, 0);
            // dockSiteLeft
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 214);
            // lblCle0
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Intitulé/Libellé";
            // lblCle1
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "Projet de planification";
            // ecCle1
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "PGPJUSR";
            this.ecCle1.ChampCle = "PGPJNUM";
            this.ecCle1.Table = "PLNGPROJ";
            // dockSiteRight
            this.dockSiteRight.Location = new System.Drawing.Point(793, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 214);
            // toolBarDockSiteLeft
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 214);
            // toolBarDockSiteRight
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(793, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 214);
            // toolBarDockSiteTop
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(793, 0);
            // toolBarDockSiteBottom
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 214);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(793, 0);
            // tbName
            this.tbName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbName.Location = new System.Drawing.Point(119, 12);
            this.tbName.Border.Class = "TextBoxBorder";
            this.tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbName.DataBindings.Add(new System.Windows.Forms.Binding("ButtonCustomText", this.bsPlanningProjectRow, "PGPJUSR", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(231, 20);
            this.tbName.TabIndex = 1;
            // bsPlanningProjectRow
            this.bsPlanningProjectRow.DataSource = typeof(NormeLin.Plm.Plan.PlanningProject.PlanningProject_Row);
            // lblName
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Location = new System.Drawing.Point(12, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(104, 23);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name";
            // pnlGenerall
            this.pnlGenerall.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGenerall.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGenerall.Controls.Add(this.lblDescription);
            this.pnlGenerall.Controls.Add(this.tbDescription);
            this.pnlGenerall.Controls.Add(this.lblName);
            this.pnlGenerall.Controls.Add(this.tbName);
            this.pnlGenerall.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGenerall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGenerall.Location = new System.Drawing.Point(0, 22);
            this.pnlGenerall.Name = "pnlGenerall";
            this.pnlGenerall.Size = new System.Drawing.Size(749, 78);
            this.pnlGenerall.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGenerall.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGenerall.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlGenerall.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGenerall.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGenerall.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlGenerall.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGenerall.Style.GradientAngle = 90;
            this.pnlGenerall.TabIndex = 7;
            // lblDescription
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Location = new System.Drawing.Point(12, 42);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(104, 23);
            this.lblDescription.TabIndex = 6;
            this.lblDescription.Text = "Description";
            // tbDescription
            this.tbDescription.Border.Class = "TextBoxBorder";
            this.tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDescription.DataBindings.Add(new System.Windows.Forms.Binding("ButtonCustomText", this.bsPlanningProjectRow, "PGPJCOM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDescription.Location = new System.Drawing.Point(119, 45);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(600, 20);
            this.tbDescription.TabIndex = 3;
            // tsGeneral
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.CloseButtonVisible = true;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.Location = new System.Drawing.Point(0, 0);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(749, 22);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 6;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiInformation);
            // tiGeneral
            this.tiGeneral.AttachedControl = this.pnlGenerall;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Réponse";
            // tiInformation
            this.tiInformation.AttachedControl = this.pnlInformation;
            this.tiInformation.Name = "tiInformation";
            this.tiInformation.Text = "Information";
            // pnlInformation
            this.pnlInformation.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlInformation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlInformation.Controls.Add(this.labelX18);
            this.pnlInformation.Controls.Add(this.dbSearchTextBox1);
            this.pnlInformation.Controls.Add(this.labelX15);
            this.pnlInformation.Controls.Add(this.dbstbUsrC);
            this.pnlInformation.Controls.Add(this.labelX14);
            this.pnlInformation.Controls.Add(this.tbDatM);
            this.pnlInformation.Controls.Add(this.labelX13);
            this.pnlInformation.Controls.Add(this.tbDatC);
            this.pnlInformation.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInformation.Location = new System.Drawing.Point(0, 22);
            this.pnlInformation.Name = "pnlInformation";
            this.pnlInformation.Size = new System.Drawing.Size(749, 78);
            this.pnlInformation.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlInformation.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlInformation.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlInformation.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlInformation.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlInformation.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlInformation.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlInformation.Style.GradientAngle = 90;
            this.pnlInformation.TabIndex = 8;
            // labelX18
            this.labelX18.BackColor = System.Drawing.Color.Transparent;
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.Location = new System.Drawing.Point(324, 42);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(56, 23);
            this.labelX18.TabIndex = 14;
            this.labelX18.Text = "Créateur";
            // dbSearchTextBox1
            this.dbSearchTextBox1.AffichageIcone = true;
            this.dbSearchTextBox1.AllowDBNull = true;
            this.dbSearchTextBox1.AllowManualBackColor = false;
            this.dbSearchTextBox1.AutoCreation = false;
            this.dbSearchTextBox1.bConfirmeCreation = true;
            this.dbSearchTextBox1.Champ = "PUSRNUM";
            this.dbSearchTextBox1.ChampCle = "PGPJNUMUSRC";
            this.dbSearchTextBox1.ChampDefaultSort = null;
            this.dbSearchTextBox1.DataBindings.Add(new System.Windows.Forms.Binding("ButtonCustomValue", this.bsPlanningProjectRow, "PGPJTUSR", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbSearchTextBox1.ForbiddenChar = null;
            this.dbSearchTextBox1.HasEmptyRow = false;
            this.dbSearchTextBox1.Location = new System.Drawing.Point(383, 45);
            this.dbSearchTextBox1.MandatoryField = false;
            this.dbSearchTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.dbSearchTextBox1.MaxLength = 32767;
            this.dbSearchTextBox1.ModeRequete = false;
            this.dbSearchTextBox1.Name = "dbSearchTextBox1";
            this.dbSearchTextBox1.ReadOnly = true;
            this.dbSearchTextBox1.Requete = null;
            this.dbSearchTextBox1.SelectionLength = 0;
            this.dbSearchTextBox1.SelectionStart = 0;
            this.dbSearchTextBox1.Size = new System.Drawing.Size(132, 20);
            this.dbSearchTextBox1.TabIndex = 15;
            this.dbSearchTextBox1.Table = "PUSRNUM";
            this.dbSearchTextBox1.Titre = "PUSRNUM";
            // labelX15
            this.labelX15.BackColor = System.Drawing.Color.Transparent;
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Location = new System.Drawing.Point(324, 9);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(56, 23);
            this.labelX15.TabIndex = 10;
            this.labelX15.Text = "Créateur";
            // dbstbUsrC
            this.dbstbUsrC.AffichageIcone = true;
            this.dbstbUsrC.AllowDBNull = true;
            this.dbstbUsrC.AllowManualBackColor = false;
            this.dbstbUsrC.AutoCreation = false;
            this.dbstbUsrC.bConfirmeCreation = true;
            this.dbstbUsrC.Champ = "PUSRNUM";
            this.dbstbUsrC.ChampCle = "PGPJNUMUSRC";
            this.dbstbUsrC.ChampDefaultSort = null;
            this.dbstbUsrC.DataBindings.Add(new System.Windows.Forms.Binding("ButtonCustomValue", this.bsPlanningProjectRow, "PGPJUSRC", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbUsrC.ForbiddenChar = null;
            this.dbstbUsrC.HasEmptyRow = false;
            this.dbstbUsrC.Location = new System.Drawing.Point(383, 12);
            this.dbstbUsrC.MandatoryField = false;
            this.dbstbUsrC.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbUsrC.MaxLength = 32767;
            this.dbstbUsrC.ModeRequete = false;
            this.dbstbUsrC.Name = "dbstbUsrC";
            this.dbstbUsrC.ReadOnly = true;
            this.dbstbUsrC.Requete = null;
            this.dbstbUsrC.SelectionLength = 0;
            this.dbstbUsrC.SelectionStart = 0;
            this.dbstbUsrC.Size = new System.Drawing.Size(132, 20);
            this.dbstbUsrC.TabIndex = 11;
            this.dbstbUsrC.Table = "PUSRNUM";
            this.dbstbUsrC.Titre = "PUSRNUM";
            // labelX14
            this.labelX14.BackColor = System.Drawing.Color.Transparent;
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(12, 42);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(62, 23);
            this.labelX14.TabIndex = 12;
            this.labelX14.Text = "Modifié le";
            // tbDatM
            this.tbDatM.Border.Class = "TextBoxBorder";
            this.tbDatM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatM.DataBindings.Add(new System.Windows.Forms.Binding("ButtonCustomText", this.bsPlanningProjectRow, "PGPJDATM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDatM.Location = new System.Drawing.Point(119, 45);
            this.tbDatM.Name = "tbDatM";
            this.tbDatM.ReadOnly = true;
            this.tbDatM.Size = new System.Drawing.Size(171, 20);
            this.tbDatM.TabIndex = 13;
            // labelX13
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(12, 9);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(62, 23);
            this.labelX13.TabIndex = 8;
            this.labelX13.Text = "Créé le";
            // tbDatC
            this.tbDatC.Border.Class = "TextBoxBorder";
            this.tbDatC.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatC.DataBindings.Add(new System.Windows.Forms.Binding("ButtonCustomText", this.bsPlanningProjectRow, "PGPJDAT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDatC.Location = new System.Drawing.Point(119, 12);
            this.tbDatC.Name = "tbDatC";
            this.tbDatC.ReadOnly = true;
            this.tbDatC.Size = new System.Drawing.Size(171, 20);
            this.tbDatC.TabIndex = 9;
            // pnlGeneralContainer
            this.pnlGeneralContainer.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneralContainer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneralContainer.Controls.Add(this.pnlInformation);
            this.pnlGeneralContainer.Controls.Add(this.pnlGenerall);
            this.pnlGeneralContainer.Controls.Add(this.tsGeneral);
            this.pnlGeneralContainer.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneralContainer.Location = new System.Drawing.Point(20, 20);
            this.pnlGeneralContainer.Name = "pnlGeneralContainer";
            this.pnlGeneralContainer.Size = new System.Drawing.Size(749, 100);
            this.pnlGeneralContainer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneralContainer.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlGeneralContainer.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlGeneralContainer.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlGeneralContainer.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlGeneralContainer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneralContainer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneralContainer.Style.GradientAngle = 90;
            this.pnlGeneralContainer.TabIndex = 7;
            // FormPlanningProjectBase
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(793, 196);
            this.Name = "FormPlanningProjectBase";
            this.Size = new System.Drawing.Size(793, 214);
            this.LabelKey1 = "Intitulé/Libellé";
            this.LabelKey2 = "Projet de planification";
            this.Titre = "Projet de planification";
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPlanningProjectRow)).EndInit();
            this.pnlGenerall.ResumeLayout(false);
            this.pnlInformation.ResumeLayout(false);
            this.pnlGeneralContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

#pragma warning restore 1591
