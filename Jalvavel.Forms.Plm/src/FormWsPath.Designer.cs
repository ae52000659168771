namespace Jalvavel.Forms.Plm
{
    [global::System.ComponentModel.DesignTimeVisible(false)]
    partial class FormWsPath
    {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Method required for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormWsPath));
            this.components = new global::System.ComponentModel.Container();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.tbName = new ElnoRa.SPTextBox();
            this.bsWsPathViewRow = new global::System.Windows.Forms.BindingSource(this.components);
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbSelectType = new ElnoRa.SpComboBox();
            this.bsConnectionTypeCollection = new System.Windows.Forms.BindingSource(this.components);
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.lblFormule = new DevComponents.DotNetBar.LabelX();
            this.chbDefaultWay = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.btnDeleteFormula = new DevComponents.DotNetBar.ButtonX();
            this.btnFormula = new DevComponents.DotNetBar.ButtonX();
            this.chbObligatoire = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbDescription = new ElnoRa.SPTextBox();
            this.lblDescription = new DevComponents.DotNetBar.LabelX();
            this.tabStrip1 = new DevComponents.DotNetBar.TabStrip();
            this.tabItemProperties = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.tiParameter = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.tbmMinLength = new ElnoRa.TexteBoxMesure();
            this.tbmLatencyPeriod = new ElnoRa.TexteBoxMesure();
            this.tbmSpeed = new ElnoRa.TexteBoxMesure();
            this.tbmLength = new ElnoRa.TexteBoxMesure();
            this.lblMesReseau = new DevComponents.DotNetBar.LabelX();
            this.lblQteParOrdre = new DevComponents.DotNetBar.LabelX();
            this.lblQteFixe = new DevComponents.DotNetBar.LabelX();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWsPathViewRow)).BeginInit();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsConnectionTypeCollection)).BeginInit();
            this.panelEx2.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(950, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(950, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.panelEx3);
            this.pnlPrincipal.Controls.Add(this.panelEx2);
            this.pnlPrincipal.Controls.Add(this.tabStrip1);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(950, 214);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Voie";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "Chemin de voie";
            // 
            // ecCle1
            // 
            this.ecCle1.Champ = "Code";
            this.ecCle1.ChampCle = "Num";
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Table = "WsPath";
            this.ecCle1.Titre = "Chemins de voie";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(950, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 287);
            this.dockSiteBottom.Size = new System.Drawing.Size(950, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 287);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(950, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 287);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 287);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(950, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 287);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(950, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 287);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(950, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "Code";
            this.ecCle0.ChampCle = "Num";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "WsPath";
            this.ecCle0.Titre = "Chemins de voie";
            // 
            // lblName
            // 
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Location = new System.Drawing.Point(24, 6);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(63, 23);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Nom";
            // 
            // tbName
            // 
            this.tbName.BackColor = System.Drawing.Color.White;
            this.tbName.Border.Class = "TextBoxBorder";
            this.tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWsPathViewRow, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbName.DisabledBackColor = System.Drawing.Color.White;
            this.tbName.ForeColor = System.Drawing.Color.Black;
            this.tbName.Location = new System.Drawing.Point(148, 9);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(202, 20);
            this.tbName.TabIndex = 1;
            // 
            // bsWsPathViewRow
            // 
            this.bsWsPathViewRow.DataSource = typeof(global::NormeLin.Plm.WsPathViewView.WsPathViewRow);
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.cbSelectType);
            this.groupPanel1.Controls.Add(this.labelX10);
            this.groupPanel1.Controls.Add(this.lblFormule);
            this.groupPanel1.Controls.Add(this.chbDefaultWay);
            this.groupPanel1.Controls.Add(this.panelEx1);
            this.groupPanel1.Controls.Add(this.btnDeleteFormula);
            this.groupPanel1.Controls.Add(this.btnFormula);
            this.groupPanel1.Controls.Add(this.chbObligatoire);
            this.groupPanel1.Controls.Add(this.tbDescription);
            this.groupPanel1.Controls.Add(this.lblDescription);
            this.groupPanel1.Controls.Add(this.tbName);
            this.groupPanel1.Controls.Add(this.lblName);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(24, 23);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(641, 107);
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
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 2;
            // 
            // cbSelectType
            // 
            this.cbSelectType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsWsPathViewRow, "ConnectionType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSelectType.DataSource = this.bsConnectionTypeCollection;
            this.cbSelectType.DisplayMember = "Libelle";
            this.cbSelectType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSelectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelectType.ForeColor = System.Drawing.Color.Black;
            this.cbSelectType.FormattingEnabled = true;
            this.cbSelectType.ItemHeight = 14;
            this.cbSelectType.Location = new System.Drawing.Point(148, 73);
            this.cbSelectType.Name = "cbSelectType";
            this.cbSelectType.Size = new System.Drawing.Size(202, 20);
            this.cbSelectType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbSelectType.TabIndex = 11;
            this.cbSelectType.ValueMember = "Value";
            // 
            // bsConnectionTypeCollection
            // 
            this.bsConnectionTypeCollection.DataSource = typeof(global::ValvoNia.Base.TradCombos.ConnectionTypeCollection);
            // 
            // labelX10
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(24, 71);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(63, 23);
            this.labelX10.TabIndex = 10;
            this.labelX10.Text = "Type";
            // 
            // lblFormule
            // 
            this.lblFormule.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFormule.Location = new System.Drawing.Point(514, 21);
            this.lblFormule.Name = "lblFormule";
            this.lblFormule.Size = new System.Drawing.Size(100, 23);
            this.lblFormule.TabIndex = 9;
            this.lblFormule.Text = "Voie par défaut";
            // 
            // chbDefaultWay
            // 
            this.chbDefaultWay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDefaultWay.CheckValue = "N";
            this.chbDefaultWay.CheckValueChecked = "Y";
            this.chbDefaultWay.CheckValueUnchecked = "N";
            this.chbDefaultWay.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsWsPathViewRow, "DefaultWay", true));
            this.chbDefaultWay.Enabled = false;
            this.chbDefaultWay.Location = new System.Drawing.Point(493, 20);
            this.chbDefaultWay.Name = "chbDefaultWay";
            this.chbDefaultWay.Size = new System.Drawing.Size(21, 23);
            this.chbDefaultWay.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDefaultWay.TabIndex = 8;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Location = new System.Drawing.Point(475, -1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(3, 118);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 7;
            // 
            // btnDeleteFormula
            // 
            this.btnDeleteFormula.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDeleteFormula.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDeleteFormula.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteFormula.Image")));
            this.btnDeleteFormula.Location = new System.Drawing.Point(567, 51);
            this.btnDeleteFormula.Name = "btnDeleteFormula";
            this.btnDeleteFormula.Size = new System.Drawing.Size(40, 40);
            this.btnDeleteFormula.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDeleteFormula.TabIndex = 6;
            this.btnDeleteFormula.Tooltip = "Supprimer la formule";
            // 
            // btnFormula
            // 
            this.btnFormula.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFormula.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnFormula.Image = ((System.Drawing.Image)(resources.GetObject("btnFormula.Image")));
            this.btnFormula.Location = new System.Drawing.Point(511, 51);
            this.btnFormula.Name = "btnFormula";
            this.btnFormula.Size = new System.Drawing.Size(40, 40);
            this.btnFormula.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnFormula.TabIndex = 5;
            this.btnFormula.Tooltip = "Editer la formule";
            // 
            // chbObligatoire
            // 
            this.chbObligatoire.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbObligatoire.CheckValue = "N";
            this.chbObligatoire.CheckValueChecked = "Y";
            this.chbObligatoire.CheckValueUnchecked = "N";
            this.chbObligatoire.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsWsPathViewRow, "Mandatory", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbObligatoire.Location = new System.Drawing.Point(367, 7);
            this.chbObligatoire.Name = "chbObligatoire";
            this.chbObligatoire.Size = new System.Drawing.Size(100, 23);
            this.chbObligatoire.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbObligatoire.TabIndex = 4;
            this.chbObligatoire.Text = "Obligatoire";
            // 
            // tbDescription
            // 
            this.tbDescription.BackColor = System.Drawing.Color.White;
            this.tbDescription.Border.Class = "TextBoxBorder";
            this.tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWsPathViewRow, "Description", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDescription.DisabledBackColor = System.Drawing.Color.White;
            this.tbDescription.ForeColor = System.Drawing.Color.Black;
            this.tbDescription.Location = new System.Drawing.Point(148, 41);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(202, 20);
            this.tbDescription.TabIndex = 3;
            // 
            // lblDescription
            // 
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Location = new System.Drawing.Point(24, 38);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(63, 23);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description";
            // 
            // tabStrip1
            // 
            this.tabStrip1.AutoSelectAttachedControl = true;
            this.tabStrip1.CanReorderTabs = true;
            this.tabStrip1.CloseButtonVisible = true;
            this.tabStrip1.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tabStrip1.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tabStrip1.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tabStrip1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tabStrip1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabStrip1.ForeColor = System.Drawing.Color.Black;
            this.tabStrip1.Location = new System.Drawing.Point(20, 20);
            this.tabStrip1.Name = "tabStrip1";
            this.tabStrip1.SelectedTab = this.tabItemProperties;
            this.tabStrip1.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabStrip1.Size = new System.Drawing.Size(910, 27);
            this.tabStrip1.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tabStrip1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabStrip1.TabIndex = 3;
            this.tabStrip1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabStrip1.Tabs.Add(this.tabItemProperties);
            this.tabStrip1.Tabs.Add(this.tiParameter);
            this.tabStrip1.Text = "tabStrip1";
            // 
            // tabItemProperties
            // 
            this.tabItemProperties.AttachedControl = this.panelEx2;
            this.tabItemProperties.Name = "tabItemProperties";
            this.tabItemProperties.Text = "Propriétés";
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.groupPanel1);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(20, 47);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(910, 147);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 4;
            this.panelEx2.Text = "panelEx1";
            // 
            // tiParameter
            // 
            this.tiParameter.AttachedControl = this.panelEx3;
            this.tiParameter.Name = "tiParameter";
            this.tiParameter.Text = "Paramètres";
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.tbmMinLength);
            this.panelEx3.Controls.Add(this.tbmLatencyPeriod);
            this.panelEx3.Controls.Add(this.tbmSpeed);
            this.panelEx3.Controls.Add(this.tbmLength);
            this.panelEx3.Controls.Add(this.lblMesReseau);
            this.panelEx3.Controls.Add(this.lblQteParOrdre);
            this.panelEx3.Controls.Add(this.lblQteFixe);
            this.panelEx3.Controls.Add(this.lblLength);
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(20, 47);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(910, 147);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 5;
            // 
            // tbmMinLength
            // 
            this.tbmMinLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmMinLength.DataBindings.Add(new System.Windows.Forms.Binding("Valeur", this.bsWsPathViewRow, "MinLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMinLength.Location = new System.Drawing.Point(234, 104);
            this.tbmMinLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmMinLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmMinLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmMinLength.Name = "tbmMinLength";
            this.tbmMinLength.Size = new System.Drawing.Size(140, 20);
            this.tbmMinLength.TabIndex = 7;
            this.tbmMinLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmMinLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmLatencyPeriod
            // 
            this.tbmLatencyPeriod.BackColor = System.Drawing.Color.Transparent;
            this.tbmLatencyPeriod.DataBindings.Add(new System.Windows.Forms.Binding("Valeur", this.bsWsPathViewRow, "LatencyPeriod", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmLatencyPeriod.Location = new System.Drawing.Point(234, 75);
            this.tbmLatencyPeriod.Margin = new System.Windows.Forms.Padding(0);
            this.tbmLatencyPeriod.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmLatencyPeriod.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmLatencyPeriod.Name = "tbmLatencyPeriod";
            this.tbmLatencyPeriod.Size = new System.Drawing.Size(140, 20);
            this.tbmLatencyPeriod.SP_Type = ValvoNia.Base.Enums.MeasurementType.Time;
            this.tbmLatencyPeriod.SP_Type_Int = 7;
            this.tbmLatencyPeriod.TabIndex = 6;
            this.tbmLatencyPeriod.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLatencyPeriod.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmSpeed
            // 
            this.tbmSpeed.BackColor = System.Drawing.Color.Transparent;
            this.tbmSpeed.DataBindings.Add(new System.Windows.Forms.Binding("Valeur", this.bsWsPathViewRow, "Speed", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmSpeed.Location = new System.Drawing.Point(234, 46);
            this.tbmSpeed.Margin = new System.Windows.Forms.Padding(0);
            this.tbmSpeed.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmSpeed.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmSpeed.Name = "tbmSpeed";
            this.tbmSpeed.Size = new System.Drawing.Size(140, 20);
            this.tbmSpeed.SP_Type = ValvoNia.Base.Enums.MeasurementType.Vitesse;
            this.tbmSpeed.SP_Type_Int = 10;
            this.tbmSpeed.TabIndex = 5;
            this.tbmSpeed.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmSpeed.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmLength
            // 
            this.tbmLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmLength.DataBindings.Add(new System.Windows.Forms.Binding("Valeur", this.bsWsPathViewRow, "Length", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmLength.Location = new System.Drawing.Point(234, 17);
            this.tbmLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmLength.Name = "tbmLength";
            this.tbmLength.Size = new System.Drawing.Size(140, 20);
            this.tbmLength.TabIndex = 4;
            this.tbmLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblMesReseau
            // 
            this.lblMesReseau.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMesReseau.Location = new System.Drawing.Point(20, 103);
            this.lblMesReseau.Name = "lblMesReseau";
            this.lblMesReseau.Size = new System.Drawing.Size(169, 23);
            this.lblMesReseau.TabIndex = 3;
            this.lblMesReseau.Text = "Longueur minimale";
            // 
            // lblQteParOrdre
            // 
            this.lblQteParOrdre.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQteParOrdre.Location = new System.Drawing.Point(20, 74);
            this.lblQteParOrdre.Name = "lblQteParOrdre";
            this.lblQteParOrdre.Size = new System.Drawing.Size(169, 23);
            this.lblQteParOrdre.TabIndex = 2;
            this.lblQteParOrdre.Text = "Temps de latence";
            // 
            // lblQteFixe
            // 
            this.lblQteFixe.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQteFixe.Location = new System.Drawing.Point(20, 45);
            this.lblQteFixe.Name = "lblQteFixe";
            this.lblQteFixe.Size = new System.Drawing.Size(169, 23);
            this.lblQteFixe.TabIndex = 1;
            this.lblQteFixe.Text = "Vitesse";
            // 
            // lblLength
            // 
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(20, 16);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(169, 23);
            this.lblLength.TabIndex = 0;
            this.lblLength.Text = "Longueur";
            // 
            // FormWsPath
            // 
            this.HelpId = 169;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Voie";
            this.LabelKey2 = "Chemin de voie";
            this.MinimumSize = new System.Drawing.Size(900, 287);
            this.Name = "FormWsPath";
            this.Size = new System.Drawing.Size(950, 287);
            this.Titre = "Chemin de voie";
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
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWsPathViewRow)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsConnectionTypeCollection)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Backing Fields
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.LabelX lblDescription;
        private DevComponents.DotNetBar.LabelX lblName;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbObligatoire;
        private DevComponents.DotNetBar.TabStrip tabStrip1;
        private DevComponents.DotNetBar.TabItem tabItemProperties;
        internal global::System.Windows.Forms.BindingSource bsWsPathViewRow;
        internal DevComponents.DotNetBar.ButtonX btnDeleteFormula;
        internal DevComponents.DotNetBar.ButtonX btnFormula;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbDefaultWay;
        private DevComponents.DotNetBar.LabelX lblFormule;
        private DevComponents.DotNetBar.LabelX labelX10;
        internal ElnoRa.SpComboBox cbSelectType;
        internal System.Windows.Forms.BindingSource bsConnectionTypeCollection;
        internal ElnoRa.SPTextBox tbName;
        internal ElnoRa.SPTextBox tbDescription;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.LabelX lblMesReseau;
        private DevComponents.DotNetBar.LabelX lblQteParOrdre;
        private DevComponents.DotNetBar.LabelX lblQteFixe;
        private DevComponents.DotNetBar.LabelX lblLength;
        internal ElnoRa.TexteBoxMesure tbmSpeed;
        internal ElnoRa.TexteBoxMesure tbmLength;
        internal ElnoRa.TexteBoxMesure tbmMinLength;
        internal ElnoRa.TexteBoxMesure tbmLatencyPeriod;
        internal DevComponents.DotNetBar.TabItem tiParameter;
        #endregion
    }
}
