namespace Jalvavel.Forms.Plm
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormContract : Jalvavel.Forms.Data.FormStandard
    {
        public FormContract()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormContract));
            this.tbDescription = new ElnoRa.SPTextBox();
            this.contract_RowBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tbContract = new ElnoRa.SPTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.erp = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.dbstbClient = new ElnoRa.Data.DBSearchTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbmTheoreticalWeightSum = new ElnoRa.TexteBoxMesure();
            this.lbTheoreticalWeight = new DevComponents.DotNetBar.LabelX();
            this.tbmTheoreticalWeight = new ElnoRa.TexteBoxMesure();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiInformation = new DevComponents.DotNetBar.TabItem(this.components);
            this.err = new DevComponents.DotNetBar.PanelEx();
            this.ers = new ElnoRa.CommentControl();
            this.gpPoidsSurfaceCpy = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbmPoidsNetCpy = new ElnoRa.TexteBoxMesure();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.tbmPoidsPrdCpy = new ElnoRa.TexteBoxMesure();
            this.tbmSurfaceCpy = new ElnoRa.TexteBoxMesure();
            this.tbmPoidsCpy = new ElnoRa.TexteBoxMesure();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.lblPoidsPrdCpy = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.gpPoidsSurface = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pbPoidsPrd = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.pbArea = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.pbPoidsNet = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.pbWeight = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.tbmSurface = new ElnoRa.TexteBoxMesure();
            this.tbmPoidsNet = new ElnoRa.TexteBoxMesure();
            this.lblPoidsPrd = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.tbmPoids = new ElnoRa.TexteBoxMesure();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.tbmPoidsPrd = new ElnoRa.TexteBoxMesure();
            this.gpDate = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.dbstbUsrM = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbUsrC = new ElnoRa.Data.DBSearchTextBox();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.tbDatM = new ElnoRa.SPTextBox();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.tbDatC = new ElnoRa.SPTextBox();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.erq = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contract_RowBindingSource)).BeginInit();
            this.erp.SuspendLayout();
            this.err.SuspendLayout();
            this.gpPoidsSurfaceCpy.SuspendLayout();
            this.gpPoidsSurface.SuspendLayout();
            this.gpDate.SuspendLayout();
            this.erq.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(917, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(917, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.err);
            this.pnlPrincipal.Controls.Add(this.erq);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Size = new System.Drawing.Size(917, 343);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Location = new System.Drawing.Point(4, 3);
            this.lblCle0.Text = "Contract";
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
            this.dockSiteTop.Size = new System.Drawing.Size(917, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 416);
            this.dockSiteBottom.Size = new System.Drawing.Size(917, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 416);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(917, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 416);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 416);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(917, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 416);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(917, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 416);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(917, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "ID";
            this.ecCle0.ChampCle = "ID";
            this.ecCle0.TabIndex = 1;
            this.ecCle0.Table = "CONTRACT";
            this.ecCle0.Titre = "Contract";
            // 
            // tbDescription
            // 
            this.tbDescription.Border.Class = "TextBoxBorder";
            this.tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contract_RowBindingSource, "DESCRIPTION", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDescription.DisabledBackColor = System.Drawing.Color.White;
            this.tbDescription.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDescription.FocusHighlightEnabled = true;
            this.tbDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDescription.Location = new System.Drawing.Point(160, 47);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(209, 20);
            this.tbDescription.TabIndex = 6;
            // 
            // contract_RowBindingSource
            // 
            this.contract_RowBindingSource.DataSource = typeof(NormeLin.Base.Contract.Contract_Row);
            // 
            // tbContract
            // 
            this.tbContract.Border.Class = "TextBoxBorder";
            this.tbContract.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbContract.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbContract.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contract_RowBindingSource, "ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbContract.DisabledBackColor = System.Drawing.Color.White;
            this.tbContract.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbContract.FocusHighlightEnabled = true;
            this.tbContract.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbContract.ForbiddenChar = new char[] {
        ','};
            this.tbContract.Location = new System.Drawing.Point(160, 17);
            this.tbContract.Name = "tbContract";
            this.tbContract.Size = new System.Drawing.Size(209, 20);
            this.tbContract.TabIndex = 5;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(11, 16);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(121, 23);
            this.labelX1.TabIndex = 12;
            this.labelX1.Text = "Contract";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(11, 46);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(121, 23);
            this.labelX3.TabIndex = 14;
            this.labelX3.Text = "Description";
            // 
            // erp
            // 
            this.erp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.erp.CanvasColor = System.Drawing.SystemColors.Control;
            this.erp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.erp.Controls.Add(this.labelX6);
            this.erp.Controls.Add(this.dbstbClient);
            this.erp.Controls.Add(this.labelX2);
            this.erp.Controls.Add(this.tbmTheoreticalWeightSum);
            this.erp.Controls.Add(this.lbTheoreticalWeight);
            this.erp.Controls.Add(this.tbmTheoreticalWeight);
            this.erp.Controls.Add(this.tbContract);
            this.erp.Controls.Add(this.labelX3);
            this.erp.Controls.Add(this.tbDescription);
            this.erp.Controls.Add(this.labelX1);
            this.erp.DisabledBackColor = System.Drawing.Color.Empty;
            this.erp.Location = new System.Drawing.Point(12, 16);
            this.erp.Name = "erp";
            this.erp.Size = new System.Drawing.Size(451, 177);
            this.erp.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.erp.Style.BackColorGradientAngle = 90;
            this.erp.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.erp.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.erp.Style.BorderBottomWidth = 1;
            this.erp.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.erp.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.erp.Style.BorderLeftWidth = 1;
            this.erp.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.erp.Style.BorderRightWidth = 1;
            this.erp.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.erp.Style.BorderTopWidth = 1;
            this.erp.Style.CornerDiameter = 4;
            this.erp.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.erp.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.erp.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.erp.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.erp.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.erp.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.erp.TabIndex = 0;
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(11, 76);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(114, 23);
            this.labelX6.TabIndex = 35;
            this.labelX6.Text = "Client";
            // 
            // dbstbClient
            // 
            this.dbstbClient.AffichageIcone = true;
            this.dbstbClient.AllowDBNull = true;
            this.dbstbClient.AllowManualBackColor = false;
            this.dbstbClient.AutoCreation = false;
            this.dbstbClient.bConfirmeCreation = true;
            this.dbstbClient.Champ = "COMPANY.ADDRESS_1";
            this.dbstbClient.ChampCle = "ID_CLIENT";
            this.dbstbClient.ChampDefaultSort = null;
            this.dbstbClient.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contract_RowBindingSource, "ID_CLIENT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbClient.ForbiddenChar = null;
            this.dbstbClient.GetValRequete = false;
            this.dbstbClient.HasEmptyRow = false;
            this.dbstbClient.Location = new System.Drawing.Point(160, 77);
            this.dbstbClient.MandatoryField = false;
            this.dbstbClient.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbClient.MaxLength = 32767;
            this.dbstbClient.ModeRequete = false;
            this.dbstbClient.Name = "dbstbClient";
            this.dbstbClient.ReadOnly = false;
            this.dbstbClient.Requete = null;
            this.dbstbClient.SelectionLength = 0;
            this.dbstbClient.SelectionStart = 0;
            this.dbstbClient.SelectProfileAuto = false;
            this.dbstbClient.Size = new System.Drawing.Size(209, 20);
            this.dbstbClient.TabIndex = 7;
            this.dbstbClient.Table = "COMPANY";
            this.dbstbClient.Titre = "Client";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(11, 136);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(145, 23);
            this.labelX2.TabIndex = 33;
            this.labelX2.Text = "Poids theorique vendu";
            // 
            // tbmTheoreticalWeightSum
            // 
            this.tbmTheoreticalWeightSum.BackColor = System.Drawing.Color.Transparent;
            this.tbmTheoreticalWeightSum.Location = new System.Drawing.Point(159, 137);
            this.tbmTheoreticalWeightSum.Margin = new System.Windows.Forms.Padding(0);
            this.tbmTheoreticalWeightSum.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmTheoreticalWeightSum.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmTheoreticalWeightSum.Name = "tbmTheoreticalWeightSum";
            this.tbmTheoreticalWeightSum.ReadOnly = true;
            this.tbmTheoreticalWeightSum.Size = new System.Drawing.Size(128, 20);
            this.tbmTheoreticalWeightSum.SP_Nb_Decimale = 4;
            this.tbmTheoreticalWeightSum.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmTheoreticalWeightSum.SP_Type_Int = 1;
            this.tbmTheoreticalWeightSum.TabIndex = 9;
            this.tbmTheoreticalWeightSum.TextBoxBackColor = System.Drawing.Color.White;
            this.tbmTheoreticalWeightSum.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lbTheoreticalWeight
            // 
            this.lbTheoreticalWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbTheoreticalWeight.Location = new System.Drawing.Point(11, 106);
            this.lbTheoreticalWeight.Name = "lbTheoreticalWeight";
            this.lbTheoreticalWeight.Size = new System.Drawing.Size(120, 23);
            this.lbTheoreticalWeight.TabIndex = 31;
            this.lbTheoreticalWeight.Text = "Poids théorique";
            // 
            // tbmTheoreticalWeight
            // 
            this.tbmTheoreticalWeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmTheoreticalWeight.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurSysteme", this.contract_RowBindingSource, "WEIGHT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmTheoreticalWeight.Location = new System.Drawing.Point(159, 107);
            this.tbmTheoreticalWeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmTheoreticalWeight.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmTheoreticalWeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmTheoreticalWeight.Name = "tbmTheoreticalWeight";
            this.tbmTheoreticalWeight.Size = new System.Drawing.Size(128, 20);
            this.tbmTheoreticalWeight.SP_Nb_Decimale = 4;
            this.tbmTheoreticalWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmTheoreticalWeight.SP_Type_Int = 1;
            this.tbmTheoreticalWeight.TabIndex = 8;
            this.tbmTheoreticalWeight.TextBoxBackColor = System.Drawing.Color.White;
            this.tbmTheoreticalWeight.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tsGeneral
            // 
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
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(1, 1);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.SelectedTab = this.tiInformation;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(915, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 0;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiInformation);
            // 
            // tiInformation
            // 
            this.tiInformation.AttachedControl = this.err;
            this.tiInformation.Name = "tiInformation";
            this.tiInformation.Text = "Information";
            // 
            // err
            // 
            this.err.CanvasColor = System.Drawing.SystemColors.Control;
            this.err.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.err.Controls.Add(this.ers);
            this.err.Controls.Add(this.gpPoidsSurfaceCpy);
            this.err.Controls.Add(this.gpPoidsSurface);
            this.err.Controls.Add(this.gpDate);
            this.err.DisabledBackColor = System.Drawing.Color.Empty;
            this.err.Dock = System.Windows.Forms.DockStyle.Fill;
            this.err.Location = new System.Drawing.Point(1, 28);
            this.err.Name = "err";
            this.err.Size = new System.Drawing.Size(915, 314);
            this.err.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.err.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.err.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.err.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.err.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.err.Style.GradientAngle = 90;
            this.err.TabIndex = 1;
            // 
            // ers
            // 
            this.ers.BackColor = System.Drawing.Color.White;
            this.ers.Comment1Caption = "COMMENT_1";
            this.ers.Comment2Caption = "COMMENT_2";
            this.ers.Comment3Caption = "COMMENT_3";
            this.ers.Comment4Visible = false;
            this.ers.DataBindings.Add(new System.Windows.Forms.Binding("Comment1Text", this.contract_RowBindingSource, "COMMENT_1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ers.DataBindings.Add(new System.Windows.Forms.Binding("Comment2Text", this.contract_RowBindingSource, "COMMENT_2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ers.DataBindings.Add(new System.Windows.Forms.Binding("Comment3Text", this.contract_RowBindingSource, "COMMENT_3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ers.Location = new System.Drawing.Point(12, 2);
            this.ers.MinimumSize = new System.Drawing.Size(100, 52);
            this.ers.Name = "ers";
            this.ers.Size = new System.Drawing.Size(892, 106);
            this.ers.TabIndex = 1;
            // 
            // gpPoidsSurfaceCpy
            // 
            this.gpPoidsSurfaceCpy.BackColor = System.Drawing.Color.Transparent;
            this.gpPoidsSurfaceCpy.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPoidsSurfaceCpy.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.gpPoidsSurfaceCpy.Controls.Add(this.tbmPoidsNetCpy);
            this.gpPoidsSurfaceCpy.Controls.Add(this.labelX8);
            this.gpPoidsSurfaceCpy.Controls.Add(this.tbmPoidsPrdCpy);
            this.gpPoidsSurfaceCpy.Controls.Add(this.tbmSurfaceCpy);
            this.gpPoidsSurfaceCpy.Controls.Add(this.tbmPoidsCpy);
            this.gpPoidsSurfaceCpy.Controls.Add(this.labelX4);
            this.gpPoidsSurfaceCpy.Controls.Add(this.lblPoidsPrdCpy);
            this.gpPoidsSurfaceCpy.Controls.Add(this.labelX7);
            this.gpPoidsSurfaceCpy.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpPoidsSurfaceCpy.Location = new System.Drawing.Point(332, 178);
            this.gpPoidsSurfaceCpy.Margin = new System.Windows.Forms.Padding(40);
            this.gpPoidsSurfaceCpy.Name = "gpPoidsSurfaceCpy";
            this.gpPoidsSurfaceCpy.Size = new System.Drawing.Size(572, 127);
            this.gpPoidsSurfaceCpy.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPoidsSurfaceCpy.Style.BackColorGradientAngle = 90;
            this.gpPoidsSurfaceCpy.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPoidsSurfaceCpy.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPoidsSurfaceCpy.Style.BorderBottomWidth = 1;
            this.gpPoidsSurfaceCpy.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPoidsSurfaceCpy.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPoidsSurfaceCpy.Style.BorderLeftWidth = 1;
            this.gpPoidsSurfaceCpy.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPoidsSurfaceCpy.Style.BorderRightWidth = 1;
            this.gpPoidsSurfaceCpy.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPoidsSurfaceCpy.Style.BorderTopWidth = 1;
            this.gpPoidsSurfaceCpy.Style.CornerDiameter = 4;
            this.gpPoidsSurfaceCpy.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPoidsSurfaceCpy.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPoidsSurfaceCpy.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpPoidsSurfaceCpy.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpPoidsSurfaceCpy.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPoidsSurfaceCpy.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPoidsSurfaceCpy.TabIndex = 4;
            this.gpPoidsSurfaceCpy.Text = "Copies des commandes";
            // 
            // tbmPoidsNetCpy
            // 
            this.tbmPoidsNetCpy.BackColor = System.Drawing.Color.Transparent;
            this.tbmPoidsNetCpy.Location = new System.Drawing.Point(124, 31);
            this.tbmPoidsNetCpy.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPoidsNetCpy.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmPoidsNetCpy.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPoidsNetCpy.Name = "tbmPoidsNetCpy";
            this.tbmPoidsNetCpy.ReadOnly = true;
            this.tbmPoidsNetCpy.Size = new System.Drawing.Size(165, 20);
            this.tbmPoidsNetCpy.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmPoidsNetCpy.SP_Type_Int = 1;
            this.tbmPoidsNetCpy.TabIndex = 3;
            this.tbmPoidsNetCpy.TextBoxBackColor = System.Drawing.Color.White;
            this.tbmPoidsNetCpy.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(13, 53);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(62, 23);
            this.labelX8.TabIndex = 4;
            this.labelX8.Text = "Surfaces";
            // 
            // tbmPoidsPrdCpy
            // 
            this.tbmPoidsPrdCpy.BackColor = System.Drawing.Color.Transparent;
            this.tbmPoidsPrdCpy.Location = new System.Drawing.Point(124, 81);
            this.tbmPoidsPrdCpy.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPoidsPrdCpy.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmPoidsPrdCpy.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPoidsPrdCpy.Name = "tbmPoidsPrdCpy";
            this.tbmPoidsPrdCpy.ReadOnly = true;
            this.tbmPoidsPrdCpy.Size = new System.Drawing.Size(165, 20);
            this.tbmPoidsPrdCpy.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmPoidsPrdCpy.SP_Type_Int = 1;
            this.tbmPoidsPrdCpy.TabIndex = 7;
            this.tbmPoidsPrdCpy.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPoidsPrdCpy.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmSurfaceCpy
            // 
            this.tbmSurfaceCpy.BackColor = System.Drawing.Color.Transparent;
            this.tbmSurfaceCpy.Location = new System.Drawing.Point(124, 56);
            this.tbmSurfaceCpy.Margin = new System.Windows.Forms.Padding(0);
            this.tbmSurfaceCpy.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmSurfaceCpy.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmSurfaceCpy.Name = "tbmSurfaceCpy";
            this.tbmSurfaceCpy.ReadOnly = true;
            this.tbmSurfaceCpy.Size = new System.Drawing.Size(165, 20);
            this.tbmSurfaceCpy.SP_Type = ValvoNia.Base.Enums.MeasurementType.Surface;
            this.tbmSurfaceCpy.SP_Type_Int = 2;
            this.tbmSurfaceCpy.TabIndex = 5;
            this.tbmSurfaceCpy.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmSurfaceCpy.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmPoidsCpy
            // 
            this.tbmPoidsCpy.BackColor = System.Drawing.Color.Transparent;
            this.tbmPoidsCpy.Location = new System.Drawing.Point(124, 6);
            this.tbmPoidsCpy.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPoidsCpy.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmPoidsCpy.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPoidsCpy.Name = "tbmPoidsCpy";
            this.tbmPoidsCpy.ReadOnly = true;
            this.tbmPoidsCpy.Size = new System.Drawing.Size(165, 20);
            this.tbmPoidsCpy.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmPoidsCpy.SP_Type_Int = 1;
            this.tbmPoidsCpy.TabIndex = 1;
            this.tbmPoidsCpy.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPoidsCpy.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(13, 28);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(115, 23);
            this.labelX4.TabIndex = 2;
            this.labelX4.Text = "Poids net";
            // 
            // lblPoidsPrdCpy
            // 
            this.lblPoidsPrdCpy.BackColor = System.Drawing.Color.Transparent;
            this.lblPoidsPrdCpy.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPoidsPrdCpy.Location = new System.Drawing.Point(13, 78);
            this.lblPoidsPrdCpy.Name = "lblPoidsPrdCpy";
            this.lblPoidsPrdCpy.Size = new System.Drawing.Size(115, 23);
            this.lblPoidsPrdCpy.TabIndex = 6;
            this.lblPoidsPrdCpy.Text = "Poids prod";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(13, 3);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(115, 23);
            this.labelX7.TabIndex = 0;
            this.labelX7.Text = "Poids";
            // 
            // gpPoidsSurface
            // 
            this.gpPoidsSurface.BackColor = System.Drawing.Color.Transparent;
            this.gpPoidsSurface.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPoidsSurface.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.gpPoidsSurface.Controls.Add(this.pbPoidsPrd);
            this.gpPoidsSurface.Controls.Add(this.pbArea);
            this.gpPoidsSurface.Controls.Add(this.pbPoidsNet);
            this.gpPoidsSurface.Controls.Add(this.pbWeight);
            this.gpPoidsSurface.Controls.Add(this.tbmSurface);
            this.gpPoidsSurface.Controls.Add(this.tbmPoidsNet);
            this.gpPoidsSurface.Controls.Add(this.lblPoidsPrd);
            this.gpPoidsSurface.Controls.Add(this.labelX9);
            this.gpPoidsSurface.Controls.Add(this.tbmPoids);
            this.gpPoidsSurface.Controls.Add(this.labelX17);
            this.gpPoidsSurface.Controls.Add(this.labelX16);
            this.gpPoidsSurface.Controls.Add(this.tbmPoidsPrd);
            this.gpPoidsSurface.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpPoidsSurface.Location = new System.Drawing.Point(12, 178);
            this.gpPoidsSurface.Margin = new System.Windows.Forms.Padding(40);
            this.gpPoidsSurface.Name = "gpPoidsSurface";
            this.gpPoidsSurface.Size = new System.Drawing.Size(312, 127);
            this.gpPoidsSurface.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPoidsSurface.Style.BackColorGradientAngle = 90;
            this.gpPoidsSurface.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPoidsSurface.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPoidsSurface.Style.BorderBottomWidth = 1;
            this.gpPoidsSurface.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPoidsSurface.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPoidsSurface.Style.BorderLeftWidth = 1;
            this.gpPoidsSurface.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPoidsSurface.Style.BorderRightWidth = 1;
            this.gpPoidsSurface.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPoidsSurface.Style.BorderTopWidth = 1;
            this.gpPoidsSurface.Style.CornerDiameter = 4;
            this.gpPoidsSurface.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPoidsSurface.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPoidsSurface.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpPoidsSurface.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpPoidsSurface.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPoidsSurface.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPoidsSurface.TabIndex = 3;
            this.gpPoidsSurface.Text = "Commandes de ce contrat";
            // 
            // pbPoidsPrd
            // 
            this.pbPoidsPrd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbPoidsPrd.Location = new System.Drawing.Point(129, 82);
            this.pbPoidsPrd.Name = "pbPoidsPrd";
            this.pbPoidsPrd.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.pbPoidsPrd.Size = new System.Drawing.Size(115, 18);
            this.pbPoidsPrd.TabIndex = 10;
            this.pbPoidsPrd.Visible = false;
            // 
            // pbArea
            // 
            this.pbArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbArea.Location = new System.Drawing.Point(129, 57);
            this.pbArea.Name = "pbArea";
            this.pbArea.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.pbArea.Size = new System.Drawing.Size(115, 18);
            this.pbArea.TabIndex = 7;
            this.pbArea.Visible = false;
            // 
            // pbPoidsNet
            // 
            this.pbPoidsNet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbPoidsNet.Location = new System.Drawing.Point(129, 32);
            this.pbPoidsNet.Name = "pbPoidsNet";
            this.pbPoidsNet.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.pbPoidsNet.Size = new System.Drawing.Size(115, 18);
            this.pbPoidsNet.TabIndex = 4;
            this.pbPoidsNet.Visible = false;
            // 
            // pbWeight
            // 
            this.pbWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbWeight.Location = new System.Drawing.Point(129, 7);
            this.pbWeight.Name = "pbWeight";
            this.pbWeight.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.pbWeight.Size = new System.Drawing.Size(115, 18);
            this.pbWeight.TabIndex = 1;
            this.pbWeight.Visible = false;
            // 
            // tbmSurface
            // 
            this.tbmSurface.BackColor = System.Drawing.Color.Transparent;
            this.tbmSurface.Location = new System.Drawing.Point(129, 56);
            this.tbmSurface.Margin = new System.Windows.Forms.Padding(0);
            this.tbmSurface.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmSurface.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmSurface.Name = "tbmSurface";
            this.tbmSurface.ReadOnly = true;
            this.tbmSurface.Size = new System.Drawing.Size(165, 20);
            this.tbmSurface.SP_Type = ValvoNia.Base.Enums.MeasurementType.Surface;
            this.tbmSurface.SP_Type_Int = 2;
            this.tbmSurface.TabIndex = 8;
            this.tbmSurface.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmSurface.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmPoidsNet
            // 
            this.tbmPoidsNet.BackColor = System.Drawing.Color.Transparent;
            this.tbmPoidsNet.Location = new System.Drawing.Point(129, 31);
            this.tbmPoidsNet.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPoidsNet.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmPoidsNet.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPoidsNet.Name = "tbmPoidsNet";
            this.tbmPoidsNet.ReadOnly = true;
            this.tbmPoidsNet.Size = new System.Drawing.Size(165, 20);
            this.tbmPoidsNet.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmPoidsNet.SP_Type_Int = 1;
            this.tbmPoidsNet.TabIndex = 5;
            this.tbmPoidsNet.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPoidsNet.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblPoidsPrd
            // 
            this.lblPoidsPrd.BackColor = System.Drawing.Color.Transparent;
            this.lblPoidsPrd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPoidsPrd.Location = new System.Drawing.Point(13, 78);
            this.lblPoidsPrd.Name = "lblPoidsPrd";
            this.lblPoidsPrd.Size = new System.Drawing.Size(115, 23);
            this.lblPoidsPrd.TabIndex = 9;
            this.lblPoidsPrd.Text = "Poids prod";
            // 
            // labelX9
            // 
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(13, 53);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(115, 23);
            this.labelX9.TabIndex = 6;
            this.labelX9.Text = "Surfaces";
            // 
            // tbmPoids
            // 
            this.tbmPoids.BackColor = System.Drawing.Color.Transparent;
            this.tbmPoids.Location = new System.Drawing.Point(129, 6);
            this.tbmPoids.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPoids.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmPoids.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPoids.Name = "tbmPoids";
            this.tbmPoids.ReadOnly = true;
            this.tbmPoids.Size = new System.Drawing.Size(165, 20);
            this.tbmPoids.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmPoids.SP_Type_Int = 1;
            this.tbmPoids.TabIndex = 2;
            this.tbmPoids.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPoids.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // labelX17
            // 
            this.labelX17.BackColor = System.Drawing.Color.Transparent;
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.Location = new System.Drawing.Point(13, 28);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(115, 23);
            this.labelX17.TabIndex = 3;
            this.labelX17.Text = "Poids net";
            // 
            // labelX16
            // 
            this.labelX16.BackColor = System.Drawing.Color.Transparent;
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Location = new System.Drawing.Point(13, 3);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(115, 23);
            this.labelX16.TabIndex = 0;
            this.labelX16.Text = "Poids";
            // 
            // tbmPoidsPrd
            // 
            this.tbmPoidsPrd.BackColor = System.Drawing.Color.Transparent;
            this.tbmPoidsPrd.Location = new System.Drawing.Point(129, 81);
            this.tbmPoidsPrd.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPoidsPrd.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmPoidsPrd.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPoidsPrd.Name = "tbmPoidsPrd";
            this.tbmPoidsPrd.ReadOnly = true;
            this.tbmPoidsPrd.Size = new System.Drawing.Size(165, 20);
            this.tbmPoidsPrd.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmPoidsPrd.SP_Type_Int = 1;
            this.tbmPoidsPrd.TabIndex = 11;
            this.tbmPoidsPrd.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPoidsPrd.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // gpDate
            // 
            this.gpDate.BackColor = System.Drawing.Color.Transparent;
            this.gpDate.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpDate.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.gpDate.Controls.Add(this.labelX13);
            this.gpDate.Controls.Add(this.labelX5);
            this.gpDate.Controls.Add(this.dbstbUsrM);
            this.gpDate.Controls.Add(this.dbstbUsrC);
            this.gpDate.Controls.Add(this.labelX14);
            this.gpDate.Controls.Add(this.tbDatM);
            this.gpDate.Controls.Add(this.labelX12);
            this.gpDate.Controls.Add(this.tbDatC);
            this.gpDate.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpDate.Location = new System.Drawing.Point(12, 114);
            this.gpDate.Name = "gpDate";
            this.gpDate.Size = new System.Drawing.Size(892, 58);
            this.gpDate.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpDate.Style.BackColorGradientAngle = 90;
            this.gpDate.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpDate.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDate.Style.BorderBottomWidth = 1;
            this.gpDate.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpDate.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDate.Style.BorderLeftWidth = 1;
            this.gpDate.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDate.Style.BorderRightWidth = 1;
            this.gpDate.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDate.Style.BorderTopWidth = 1;
            this.gpDate.Style.CornerDiameter = 4;
            this.gpDate.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpDate.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpDate.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpDate.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpDate.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDate.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDate.TabIndex = 2;
            // 
            // labelX13
            // 
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(345, 26);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(75, 23);
            this.labelX13.TabIndex = 6;
            this.labelX13.Text = "Utilisateur";
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(345, -1);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(75, 23);
            this.labelX5.TabIndex = 2;
            this.labelX5.Text = "Utilisateur";
            // 
            // dbstbUsrM
            // 
            this.dbstbUsrM.AffichageIcone = true;
            this.dbstbUsrM.AllowDBNull = true;
            this.dbstbUsrM.AllowManualBackColor = false;
            this.dbstbUsrM.AutoCreation = false;
            this.dbstbUsrM.bConfirmeCreation = true;
            this.dbstbUsrM.Champ = "CATALOG.NAME";
            this.dbstbUsrM.ChampCle = "ID";
            this.dbstbUsrM.ChampDefaultSort = null;
            this.dbstbUsrM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contract_RowBindingSource, "ID_USR_M", true));
            this.dbstbUsrM.ForbiddenChar = null;
            this.dbstbUsrM.GetValRequete = false;
            this.dbstbUsrM.HasEmptyRow = false;
            this.dbstbUsrM.Location = new System.Drawing.Point(423, 29);
            this.dbstbUsrM.MandatoryField = false;
            this.dbstbUsrM.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbUsrM.MaxLength = 32767;
            this.dbstbUsrM.ModeRequete = false;
            this.dbstbUsrM.Name = "dbstbUsrM";
            this.dbstbUsrM.ReadOnly = true;
            this.dbstbUsrM.Requete = null;
            this.dbstbUsrM.SelectionLength = 0;
            this.dbstbUsrM.SelectionStart = 0;
            this.dbstbUsrM.SelectProfileAuto = false;
            this.dbstbUsrM.Size = new System.Drawing.Size(181, 20);
            this.dbstbUsrM.TabIndex = 3;
            this.dbstbUsrM.Table = "USR";
            this.dbstbUsrM.Titre = "USR";
            // 
            // dbstbUsrC
            // 
            this.dbstbUsrC.AffichageIcone = true;
            this.dbstbUsrC.AllowDBNull = true;
            this.dbstbUsrC.AllowManualBackColor = false;
            this.dbstbUsrC.AutoCreation = false;
            this.dbstbUsrC.bConfirmeCreation = true;
            this.dbstbUsrC.Champ = "CATALOG.NAME";
            this.dbstbUsrC.ChampCle = "ID";
            this.dbstbUsrC.ChampDefaultSort = null;
            this.dbstbUsrC.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contract_RowBindingSource, "ID_USR_C", true));
            this.dbstbUsrC.ForbiddenChar = null;
            this.dbstbUsrC.GetValRequete = false;
            this.dbstbUsrC.HasEmptyRow = false;
            this.dbstbUsrC.Location = new System.Drawing.Point(423, 3);
            this.dbstbUsrC.MandatoryField = false;
            this.dbstbUsrC.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbUsrC.MaxLength = 32767;
            this.dbstbUsrC.ModeRequete = false;
            this.dbstbUsrC.Name = "dbstbUsrC";
            this.dbstbUsrC.ReadOnly = true;
            this.dbstbUsrC.Requete = null;
            this.dbstbUsrC.SelectionLength = 0;
            this.dbstbUsrC.SelectionStart = 0;
            this.dbstbUsrC.SelectProfileAuto = false;
            this.dbstbUsrC.Size = new System.Drawing.Size(181, 20);
            this.dbstbUsrC.TabIndex = 2;
            this.dbstbUsrC.Table = "USR";
            this.dbstbUsrC.Titre = "USR";
            // 
            // labelX14
            // 
            this.labelX14.BackColor = System.Drawing.Color.Transparent;
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(7, 26);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(112, 23);
            this.labelX14.TabIndex = 4;
            this.labelX14.Text = "Date de modification";
            // 
            // tbDatM
            // 
            this.tbDatM.Border.Class = "TextBoxBorder";
            this.tbDatM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbDatM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contract_RowBindingSource, "DAT_M", true));
            this.tbDatM.DisabledBackColor = System.Drawing.Color.White;
            this.tbDatM.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbDatM.FocusHighlightEnabled = true;
            this.tbDatM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDatM.Location = new System.Drawing.Point(125, 29);
            this.tbDatM.Name = "tbDatM";
            this.tbDatM.ReadOnly = true;
            this.tbDatM.Size = new System.Drawing.Size(209, 20);
            this.tbDatM.TabIndex = 1;
            // 
            // labelX12
            // 
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(7, 0);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(112, 23);
            this.labelX12.TabIndex = 0;
            this.labelX12.Text = "Date";
            // 
            // tbDatC
            // 
            this.tbDatC.Border.Class = "TextBoxBorder";
            this.tbDatC.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatC.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbDatC.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contract_RowBindingSource, "DAT_C", true));
            this.tbDatC.DisabledBackColor = System.Drawing.Color.White;
            this.tbDatC.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbDatC.FocusHighlightEnabled = true;
            this.tbDatC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDatC.Location = new System.Drawing.Point(125, 3);
            this.tbDatC.Name = "tbDatC";
            this.tbDatC.ReadOnly = true;
            this.tbDatC.Size = new System.Drawing.Size(209, 20);
            this.tbDatC.TabIndex = 0;
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.erq;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "tabItem1";
            // 
            // erq
            // 
            this.erq.CanvasColor = System.Drawing.SystemColors.Control;
            this.erq.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.erq.Controls.Add(this.erp);
            this.erq.DisabledBackColor = System.Drawing.Color.Empty;
            this.erq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.erq.Location = new System.Drawing.Point(1, 28);
            this.erq.Name = "erq";
            this.erq.Size = new System.Drawing.Size(915, 314);
            this.erq.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.erq.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.erq.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.erq.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.erq.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.erq.Style.GradientAngle = 90;
            this.erq.TabIndex = 1;
            // 
            // FormContract
            // 
            this.ActiveKey2 = false;
            this.HelpId = 34;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Contract";
            this.MinimumSize = new System.Drawing.Size(917, 416);
            this.Name = "FormContract";
            this.Size = new System.Drawing.Size(917, 416);
            this.Titre = "Contract";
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
            ((System.ComponentModel.ISupportInitialize)(this.contract_RowBindingSource)).EndInit();
            this.erp.ResumeLayout(false);
            this.err.ResumeLayout(false);
            this.gpPoidsSurfaceCpy.ResumeLayout(false);
            this.gpPoidsSurface.ResumeLayout(false);
            this.gpDate.ResumeLayout(false);
            this.erq.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal ElnoRa.SPTextBox tbContract;
        internal ElnoRa.SPTextBox tbDescription;
        private DevComponents.DotNetBar.Controls.GroupPanel erp;
        internal System.Windows.Forms.BindingSource contract_RowBindingSource;
        private DevComponents.DotNetBar.PanelEx erq;
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiInformation;
        private DevComponents.DotNetBar.PanelEx err;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpDate;
        internal DevComponents.DotNetBar.LabelX labelX13;
        internal DevComponents.DotNetBar.LabelX labelX5;
        internal ElnoRa.Data.DBSearchTextBox dbstbUsrM;
        internal ElnoRa.Data.DBSearchTextBox dbstbUsrC;
        internal DevComponents.DotNetBar.LabelX labelX14;
        internal ElnoRa.SPTextBox tbDatM;
        internal DevComponents.DotNetBar.LabelX labelX12;
        internal ElnoRa.SPTextBox tbDatC;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpPoidsSurface;
        internal DevComponents.DotNetBar.Controls.ProgressBarX pbPoidsNet;
        internal DevComponents.DotNetBar.Controls.ProgressBarX pbWeight;
        internal ElnoRa.TexteBoxMesure tbmPoidsNet;
        internal ElnoRa.TexteBoxMesure tbmPoids;
        internal DevComponents.DotNetBar.LabelX labelX17;
        internal DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.LabelX labelX2;
        internal ElnoRa.TexteBoxMesure tbmTheoreticalWeightSum;
        private DevComponents.DotNetBar.LabelX lbTheoreticalWeight;
        internal ElnoRa.TexteBoxMesure tbmTheoreticalWeight;
        internal DevComponents.DotNetBar.LabelX labelX6;
        internal ElnoRa.Data.DBSearchTextBox dbstbClient;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpPoidsSurfaceCpy;
        internal ElnoRa.TexteBoxMesure tbmSurfaceCpy;
        internal ElnoRa.TexteBoxMesure tbmPoidsCpy;
        internal DevComponents.DotNetBar.LabelX labelX4;
        internal DevComponents.DotNetBar.LabelX labelX7;
        private ElnoRa.CommentControl ers;
        internal ElnoRa.TexteBoxMesure tbmPoidsNetCpy;
        private DevComponents.DotNetBar.LabelX labelX8;
        internal DevComponents.DotNetBar.Controls.ProgressBarX pbArea;
        internal ElnoRa.TexteBoxMesure tbmSurface;
        internal DevComponents.DotNetBar.LabelX labelX9;
        internal ElnoRa.TexteBoxMesure tbmPoidsPrdCpy;
        internal DevComponents.DotNetBar.LabelX lblPoidsPrdCpy;
        internal ElnoRa.TexteBoxMesure tbmPoidsPrd;
        internal DevComponents.DotNetBar.Controls.ProgressBarX pbPoidsPrd;
        internal DevComponents.DotNetBar.LabelX lblPoidsPrd;

    }
}
