namespace Jalvavel.Forms.Plm.WorkResource
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormResource : Jalvavel.Forms.Data.FormStandard
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormResource()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources gérées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResource));
            this.tbRscName = new ElnoRa.SPTextBox();
            this.bsResourceRow = new System.Windows.Forms.BindingSource(this.components);
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dbstbResCat = new ElnoRa.Data.DBSearchTextBox();
            this.tbDescription = new ElnoRa.SPTextBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.dbstbUnitType = new ElnoRa.Data.DBSearchTextBox();
            this.colUiActive1 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.colTranslatedTerm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUiActive2 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.pnlFormulaire = new DevComponents.DotNetBar.PanelEx();
            this.lblTimeGap = new DevComponents.DotNetBar.LabelX();
            this.lblScheduling = new DevComponents.DotNetBar.LabelX();
            this.cbScheduling = new ElnoRa.SpComboBox();
            this.bsResourceScheduleTypeCollection = new System.Windows.Forms.BindingSource(this.components);
            this.lblRscNamOrig = new DevComponents.DotNetBar.LabelX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.spdiTimeGap = new ValvoNia.UI.SpDoubleInput();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsResourceRow)).BeginInit();
            this.pnlFormulaire.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsResourceScheduleTypeCollection)).BeginInit();
            this.groupPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spdiTimeGap)).BeginInit();
            this.SuspendLayout();
            //
            // tsButtonBar
            //
            this.tsButtonBar.Size = new System.Drawing.Size(750, 43);
            //
            // toolBarDockSiteBottom
            //
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(750, 0);
            //
            // ecCle0
            //
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "RSC_NAM";
            this.ecCle0.ChampCle = "RSC_NUM_INT";
            this.ecCle0.Table = "T_RESOURCE_RSC";
            this.ecCle0.Titre = "COL_COD";
            //
            // tbRscName
            //
            // 
            // 
            // 
            this.tbRscName.Border.Class = "TextBoxBorder";
            this.tbRscName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRscName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbRscName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsResourceRow, "RSC_NAM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRscName.DisabledBackColor = System.Drawing.Color.White;
            this.tbRscName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRscName.FocusHighlightEnabled = true;
            this.tbRscName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRscName.Location = new System.Drawing.Point(165, 21);
            this.tbRscName.Name = "tbRscName";
            this.tbRscName.Size = new System.Drawing.Size(266, 20);
            this.tbRscName.TabIndex = 0;
            //
            // bsResourceRow
            //
            this.bsResourceRow.DataSource = typeof(NormeLin.Plm.WorkResource.Resource.Resource_Row);
            //
            // lblName
            //
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Location = new System.Drawing.Point(71, 18);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(91, 23);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Nom";
            //
            // labelX1
            //
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(71, 76);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(91, 23);
            this.labelX1.TabIndex = 3;
            this.labelX1.Text = "Catégorie";
            //
            // labelX2
            //
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(71, 47);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(91, 23);
            this.labelX2.TabIndex = 4;
            this.labelX2.Text = "Description";
            //
            // dbstbResCat
            //
            this.dbstbResCat.AffichageIcone = true;
            this.dbstbResCat.AllowDBNull = true;
            this.dbstbResCat.AllowManualBackColor = false;
            this.dbstbResCat.AutoCreation = true;
            this.dbstbResCat.bConfirmeCreation = true;
            this.dbstbResCat.Champ = "RSC_CTY_COD";
            this.dbstbResCat.ChampCle = "PARAM_BDD_KEY";
            this.dbstbResCat.ChampDefaultSort = null;
            this.dbstbResCat.DataBindings.Add(new System.Windows.Forms.Binding("Text_DBSearchTextBox", this.bsResourceRow, "PARAM_BDD_KEY", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbResCat.ForbiddenChar = null;
            this.dbstbResCat.GetValRequete = false;
            this.dbstbResCat.HasEmptyRow = true;
            this.dbstbResCat.Location = new System.Drawing.Point(165, 79);
            this.dbstbResCat.MandatoryField = false;
            this.dbstbResCat.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbResCat.MaxLength = 32767;
            this.dbstbResCat.ModeRequete = false;
            this.dbstbResCat.Name = "dbstbResCat";
            this.dbstbResCat.ReadOnly = false;
            this.dbstbResCat.Requete = null;
            this.dbstbResCat.SelectionLength = 0;
            this.dbstbResCat.SelectionStart = 0;
            this.dbstbResCat.SelectProfileAuto = false;
            this.dbstbResCat.Size = new System.Drawing.Size(266, 20);
            this.dbstbResCat.TabIndex = 2;
            this.dbstbResCat.Table = "Z_PARAM_BDD_PSE";
            this.dbstbResCat.Titre = null;
            //
            // tbDescription
            //
            this.tbDescription.Border.Class = "TextBoxBorder";
            this.tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsResourceRow, "DESCRIPTION", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDescription.DisabledBackColor = System.Drawing.Color.White;
            this.tbDescription.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbDescription.FocusHighlightEnabled = true;
            this.tbDescription.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDescription.Location = new System.Drawing.Point(165, 50);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.ReadOnly = true;
            this.tbDescription.Size = new System.Drawing.Size(266, 20);
            this.tbDescription.TabIndex = 1;
            //
            // labelX3
            //
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(71, 105);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(91, 23);
            this.labelX3.TabIndex = 7;
            this.labelX3.Text = "Type d'unité";
            //
            // dbstbUnitType
            //
            this.dbstbUnitType.AffichageIcone = true;
            this.dbstbUnitType.AllowDBNull = true;
            this.dbstbUnitType.AllowManualBackColor = false;
            this.dbstbUnitType.AutoCreation = false;
            this.dbstbUnitType.bConfirmeCreation = true;
            this.dbstbUnitType.Champ = "RSC_NAM";
            this.dbstbUnitType.ChampCle = "RSC_NUM_INT";
            this.dbstbUnitType.ChampDefaultSort = null;
            this.dbstbUnitType.DataBindings.Add(new System.Windows.Forms.Binding("Text_DBSearchTextBox", this.bsResourceRow, "UNIT_CODE", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbUnitType.ForbiddenChar = null;
            this.dbstbUnitType.GetValRequete = false;
            this.dbstbUnitType.HasEmptyRow = false;
            this.dbstbUnitType.Location = new System.Drawing.Point(165, 108);
            this.dbstbUnitType.MandatoryField = false;
            this.dbstbUnitType.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbUnitType.MaxLength = 32767;
            this.dbstbUnitType.ModeRequete = false;
            this.dbstbUnitType.Name = "dbstbUnitType";
            this.dbstbUnitType.ReadOnly = true;
            this.dbstbUnitType.Requete = null;
            this.dbstbUnitType.SelectionLength = 0;
            this.dbstbUnitType.SelectionStart = 0;
            this.dbstbUnitType.SelectProfileAuto = false;
            this.dbstbUnitType.Size = new System.Drawing.Size(266, 20);
            this.dbstbUnitType.TabIndex = 3;
            this.dbstbUnitType.Table = "T_RESOURCE_RSC";
            this.dbstbUnitType.Titre = null;
            //
            // colUiActive1
            //
            this.colUiActive1.Checked = true;
            this.colUiActive1.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.colUiActive1.CheckValue = "Y";
            this.colUiActive1.DataPropertyName = "UI_ACTIVE";
            this.colUiActive1.HeaderText = "UI_ACTIVE";
            this.colUiActive1.Name = "colUiActive1";
            this.colUiActive1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colUiActive1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            // colTranslatedTerm
            //
            this.colTranslatedTerm.DataPropertyName = "TRANSLATED_TERM";
            this.colTranslatedTerm.HeaderText = "TRANSLATED_TERM";
            this.colTranslatedTerm.Name = "colTranslatedTerm";
            //
            // colUiActive2
            //
            this.colUiActive2.Checked = true;
            this.colUiActive2.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.colUiActive2.CheckValue = "Y";
            this.colUiActive2.DataPropertyName = "UI_ACTIVE";
            this.colUiActive2.HeaderText = "UI_ACTIVE";
            this.colUiActive2.Name = "colUiActive2";
            this.colUiActive2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colUiActive2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            // pnlFormulaire
            //
            this.pnlFormulaire.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFormulaire.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlFormulaire.Controls.Add(this.spdiTimeGap);
            this.pnlFormulaire.Controls.Add(this.lblTimeGap);
            this.pnlFormulaire.Controls.Add(this.lblScheduling);
            this.pnlFormulaire.Controls.Add(this.cbScheduling);
            this.pnlFormulaire.Controls.Add(this.lblRscNamOrig);
            this.pnlFormulaire.Controls.Add(this.groupPanel2);
            this.pnlFormulaire.Controls.Add(this.tbRscName);
            this.pnlFormulaire.Controls.Add(this.lblName);
            this.pnlFormulaire.Controls.Add(this.labelX1);
            this.pnlFormulaire.Controls.Add(this.dbstbUnitType);
            this.pnlFormulaire.Controls.Add(this.labelX2);
            this.pnlFormulaire.Controls.Add(this.labelX3);
            this.pnlFormulaire.Controls.Add(this.dbstbResCat);
            this.pnlFormulaire.Controls.Add(this.tbDescription);
            this.pnlFormulaire.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFormulaire.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFormulaire.Location = new System.Drawing.Point(20, 20);
            this.pnlFormulaire.Name = "pnlFormulaire";
            this.pnlFormulaire.Size = new System.Drawing.Size(710, 264);
            this.pnlFormulaire.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFormulaire.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFormulaire.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFormulaire.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFormulaire.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlFormulaire.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFormulaire.Style.GradientAngle = 90;
            this.pnlFormulaire.TabIndex = 10;
            //
            // lblTimeGap
            //
            this.lblTimeGap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTimeGap.Location = new System.Drawing.Point(71, 164);
            this.lblTimeGap.Name = "lblTimeGap";
            this.lblTimeGap.Size = new System.Drawing.Size(91, 23);
            this.lblTimeGap.TabIndex = 22;
            this.lblTimeGap.Text = "Time Gap";
            //
            // lblScheduling
            //
            this.lblScheduling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblScheduling.Location = new System.Drawing.Point(71, 136);
            this.lblScheduling.Name = "lblScheduling";
            this.lblScheduling.Size = new System.Drawing.Size(91, 23);
            this.lblScheduling.TabIndex = 20;
            this.lblScheduling.Text = "Scheduling";
            //
            // cbScheduling
            //
            this.cbScheduling.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsResourceRow, "RSC_SCHEDULE_TYP_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbScheduling.DataSource = this.bsResourceScheduleTypeCollection;
            this.cbScheduling.DisplayMember = "NAME";
            this.cbScheduling.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbScheduling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScheduling.ForeColor = System.Drawing.Color.Black;
            this.cbScheduling.FormattingEnabled = true;
            this.cbScheduling.ItemHeight = 14;
            this.cbScheduling.Location = new System.Drawing.Point(165, 137);
            this.cbScheduling.Name = "cbScheduling";
            this.cbScheduling.Size = new System.Drawing.Size(266, 20);
            this.cbScheduling.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbScheduling.TabIndex = 19;
            this.cbScheduling.ValueMember = "NUM_ID";
            //
            // bsResourceScheduleTypeCollection
            //
            this.bsResourceScheduleTypeCollection.DataSource = typeof(ValvoNia.Base.TradCombos.ResourceScheduleTypeCollection);
            //
            // lblRscNamOrig
            //
            // 
            // 
            // 
            this.lblRscNamOrig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRscNamOrig.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsResourceRow, "RSC_NAM_ORIG", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblRscNamOrig.Location = new System.Drawing.Point(437, 18);
            this.lblRscNamOrig.Name = "lblRscNamOrig";
            this.lblRscNamOrig.Size = new System.Drawing.Size(270, 23);
            this.lblRscNamOrig.TabIndex = 18;
            //
            // groupPanel2
            //
            this.groupPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel2.Controls.Add(this.pictureBox1);
            this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel2.Location = new System.Drawing.Point(13, 18);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(48, 48);
            // 
            // 
            // 
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 17;
            //
            // pictureBox1
            //
            this.pictureBox1.Location = new System.Drawing.Point(5, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            //
            // spdiTimeGap
            //
            // 
            // 
            // 
            this.spdiTimeGap.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spdiTimeGap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spdiTimeGap.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spdiTimeGap.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsResourceRow, "TIME_GAP", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spdiTimeGap.Increment = 1D;
            this.spdiTimeGap.Location = new System.Drawing.Point(165, 167);
            this.spdiTimeGap.Name = "spdiTimeGap";
            this.spdiTimeGap.ShowUpDown = true;
            this.spdiTimeGap.Size = new System.Drawing.Size(266, 20);
            this.spdiTimeGap.TabIndex = 23;
            //
            // FormResource
            //
            this.ActiveKey2 = false;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Size = new System.Drawing.Size(750, 400);
            this.HelpId = 141;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "COL_COD";
            this.MinimumSize = new System.Drawing.Size(750, 400);
            this.Name = "FormRessourceGrille";
            this.Titre = "RESOURCES ASSIGNED TO TASKS";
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
            //
            // toolBarDockSiteLeft
            //
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 400);
            //
            // dockSiteLeft
            //
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 400);
            //
            // dockSiteTop
            //
            this.dockSiteTop.Size = new System.Drawing.Size(750, 0);
            //
            // toolBarDockSiteTop
            //
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(750, 0);
            //
            // pnlPrincipal
            //
            this.pnlPrincipal.Controls.Add(this.pnlFormulaire);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(750, 327);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom) | DevComponents.DotNetBar.eBorderSide.Left)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            //
            // lblCle0
            //
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "COL_COD";
            //
            // lblCle1
            //
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            //
            // ecCle1
            //
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "RSC_NAM";
            this.ecCle1.ChampCle = "RSC_NUM_INT";
            this.ecCle1.Table = "T_RESOURCE_RSC";
            //
            // pnlRecherche
            //
            this.pnlRecherche.Size = new System.Drawing.Size(750, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom) 
            | DevComponents.DotNetBar.eBorderSide.Left)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            //
            // toolBarDockSiteRight
            //
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(750, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 400);
            //
            // dockSiteRight
            //
            this.dockSiteRight.Location = new System.Drawing.Point(750, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 400);
            //
            // dockSiteBottom
            //
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 400);
            this.dockSiteBottom.Size = new System.Drawing.Size(750, 0);
            //
            // toolBarDockSiteBottom
            //
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 400);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsResourceRow)).EndInit();
            this.pnlFormulaire.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsResourceScheduleTypeCollection)).EndInit();
            this.groupPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spdiTimeGap)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblName;
        internal ElnoRa.SPTextBox tbRscName;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private ElnoRa.SPTextBox tbDescription;
        internal System.Windows.Forms.BindingSource bsResourceRow;
        private ElnoRa.Data.DBSearchTextBox dbstbUnitType;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn colUiActive1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTranslatedTerm;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn colUiActive2;
        private DevComponents.DotNetBar.PanelEx pnlFormulaire;
        internal ElnoRa.Data.DBSearchTextBox dbstbResCat;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        internal System.Windows.Forms.PictureBox pictureBox1;
        internal DevComponents.DotNetBar.LabelX lblRscNamOrig;
        private DevComponents.DotNetBar.LabelX lblScheduling;
        internal ElnoRa.SpComboBox cbScheduling;
        internal System.Windows.Forms.BindingSource bsResourceScheduleTypeCollection;
        private DevComponents.DotNetBar.LabelX lblTimeGap;
        internal ValvoNia.UI.SpDoubleInput spdiTimeGap;
    }
}
