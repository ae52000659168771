namespace Jalvavel.Forms.Plm
{
    partial class FormGrpFab
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGrpFab));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblGrpNam = new DevComponents.DotNetBar.LabelX();
            this.lblDes = new DevComponents.DotNetBar.LabelX();
            this.gpIdentification = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbGrpNam = new ElnoRa.SPTextBox();
            this.grpFab_RowBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tbGrpDest = new ElnoRa.SPTextBox();
            this.gpMaxTru = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbmTruValue = new ElnoRa.TexteBoxMesure();
            this.lblTruValue = new DevComponents.DotNetBar.LabelX();
            this.lblAxe = new DevComponents.DotNetBar.LabelX();
            this.chkAxe = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblBackWebMaxTru = new DevComponents.DotNetBar.LabelX();
            this.lblFlangeInfMaxTru = new DevComponents.DotNetBar.LabelX();
            this.lblFlangeSupMaxTru = new DevComponents.DotNetBar.LabelX();
            this.lblWebMaxTru = new DevComponents.DotNetBar.LabelX();
            this.iiBackWebMaxTru = new ElnoRa.SpIntegerInput();
            this.iiFlangeInfMaxTru = new ElnoRa.SpIntegerInput();
            this.iiFlangeSupMaxTru = new ElnoRa.SpIntegerInput();
            this.iiWebMaxTru = new ElnoRa.SpIntegerInput();
            this.gpLimites = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbCutToLength = new ElnoRa.SpComboBox();
            this.lblCutToLength = new DevComponents.DotNetBar.LabelX();
            this.chkPlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblPlate = new DevComponents.DotNetBar.LabelX();
            this.tbmMaxWidth = new ElnoRa.TexteBoxMesure();
            this.tbmMinWidth = new ElnoRa.TexteBoxMesure();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.tbmMaxDiam = new ElnoRa.TexteBoxMesure();
            this.tbmMinDiam = new ElnoRa.TexteBoxMesure();
            this.tbmMaxAngle = new ElnoRa.TexteBoxMesure();
            this.tbmMinAngle = new ElnoRa.TexteBoxMesure();
            this.tbmMaxWeight = new ElnoRa.TexteBoxMesure();
            this.tbmMinWeight = new ElnoRa.TexteBoxMesure();
            this.lblDiam = new DevComponents.DotNetBar.LabelX();
            this.lblAngle = new DevComponents.DotNetBar.LabelX();
            this.lblWeight = new DevComponents.DotNetBar.LabelX();
            this.tbmMaxLength = new ElnoRa.TexteBoxMesure();
            this.lblMax = new DevComponents.DotNetBar.LabelX();
            this.lblMin = new DevComponents.DotNetBar.LabelX();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.tbmMinLength = new ElnoRa.TexteBoxMesure();
            this.gpMaxDia = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblBackWebMaxDia = new DevComponents.DotNetBar.LabelX();
            this.lblFlangeInfMaxDia = new DevComponents.DotNetBar.LabelX();
            this.lblFlangeSupMaxDia = new DevComponents.DotNetBar.LabelX();
            this.lblWebMaxDia = new DevComponents.DotNetBar.LabelX();
            this.iiBackWebMaxDia = new ElnoRa.SpIntegerInput();
            this.iiFlangeInfMaxDia = new ElnoRa.SpIntegerInput();
            this.iiFlangeSupMaxDia = new ElnoRa.SpIntegerInput();
            this.iiWebMaxDia = new ElnoRa.SpIntegerInput();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblError = new DevComponents.DotNetBar.LabelX();
            this.pnlMaximum = new DevComponents.DotNetBar.PanelEx();
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.btnAddAll = new DevComponents.DotNetBar.ButtonX();
            this.btnRemove = new DevComponents.DotNetBar.ButtonX();
            this.pnlMinimum = new DevComponents.DotNetBar.PanelEx();
            this.dgvGrpDet = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.grpDetTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gpUsinage = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.listViewUsinage = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.lblTooling = new DevComponents.DotNetBar.LabelX();
            this.listViewObligatoire = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.chObligatoire = new System.Windows.Forms.ColumnHeader();
            this.lblObligatoire = new DevComponents.DotNetBar.LabelX();
            this.btnInterditSet = new DevComponents.DotNetBar.ButtonX();
            this.btnObligatoireSet = new DevComponents.DotNetBar.ButtonX();
            this.btnInterditRemove = new DevComponents.DotNetBar.ButtonX();
            this.btnObligatoireRemove = new DevComponents.DotNetBar.ButtonX();
            this.listViewInterdit = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.chInterdit = new System.Windows.Forms.ColumnHeader();
            this.lblInterdit = new DevComponents.DotNetBar.LabelX();
            this.pnlDetail = new DevComponents.DotNetBar.PanelEx();
            this.pnlUsinage = new DevComponents.DotNetBar.PanelEx();
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiUsinage = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiDetail = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiPiece = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlPiece = new DevComponents.DotNetBar.PanelEx();
            this.dgvPrefix = new ElnoRa.SP_DataGridView();
            this.grpFabPrefix = new System.Windows.Forms.BindingSource(this.components);
            this.prefixCategorieColumn = new ElnoRa.SPProfileCategoryColumn();
            this.prefixPrefixeColumn = new ElnoRa.SP_TextBoxDataGridViewColumn();
            this.prefixMinAmeColumn = new ElnoRa.SPTextBoxMesureColumn();
            this.prefixMinAileColumn = new ElnoRa.SPTextBoxMesureColumn();
            this.prefixMinEAmeColumn = new ElnoRa.SPTextBoxMesureColumn();
            this.prefixMinEAileColumn = new ElnoRa.SPTextBoxMesureColumn();
            this.prefixMaxAmeColumn = new ElnoRa.SPTextBoxMesureColumn();
            this.prefixMaxAileColumn = new ElnoRa.SPTextBoxMesureColumn();
            this.prefixMaxEAmeColumn = new ElnoRa.SPTextBoxMesureColumn();
            this.prefixMaxEAileColumn = new ElnoRa.SPTextBoxMesureColumn();
            this.dataGridViewTextBoxCategorie = new ElnoRa.SPProfileCategoryColumn();
            this.dataGridViewTextBoxPrefixe = new ElnoRa.SP_TextBoxDataGridViewColumn();
            this.dataGridViewTextBoxMinAme = new ElnoRa.SPTextBoxMesureColumn();
            this.dataGridViewTextBoxMinAile = new ElnoRa.SPTextBoxMesureColumn();
            this.dataGridViewTextBoxMinEAme = new ElnoRa.SPTextBoxMesureColumn();
            this.dataGridViewTextBoxMinEAile = new ElnoRa.SPTextBoxMesureColumn();
            this.dataGridViewTextBoxMaxAme = new ElnoRa.SPTextBoxMesureColumn();
            this.dataGridViewTextBoxMaxAile = new ElnoRa.SPTextBoxMesureColumn();
            this.dataGridViewTextBoxMaxEAme = new ElnoRa.SPTextBoxMesureColumn();
            this.dataGridViewTextBoxMaxEAile = new ElnoRa.SPTextBoxMesureColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.gpIdentification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFab_RowBindingSource)).BeginInit();
            this.gpMaxTru.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiBackWebMaxTru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiFlangeInfMaxTru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiFlangeSupMaxTru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiWebMaxTru)).BeginInit();
            this.gpLimites.SuspendLayout();
            this.gpMaxDia.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiBackWebMaxDia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiFlangeInfMaxDia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiFlangeSupMaxDia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiWebMaxDia)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrpDet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDetTableBindingSource)).BeginInit();
            this.gpUsinage.SuspendLayout();
            this.pnlDetail.SuspendLayout();
            this.pnlUsinage.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.pnlPiece.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrefix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFabPrefix)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(872, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(872, 30);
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
            this.pnlPrincipal.Controls.Add(this.pnlPiece);
            this.pnlPrincipal.Controls.Add(this.pnlDetail);
            this.pnlPrincipal.Controls.Add(this.pnlUsinage);
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(872, 487);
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
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Location = new System.Drawing.Point(4, 3);
            this.lblCle0.Text = "";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Location = new System.Drawing.Point(351, 3);
            this.lblCle1.Text = "";
            // 
            // ecCle1
            // 
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "";
            this.ecCle1.ChampCle = "";
            this.ecCle1.Location = new System.Drawing.Point(457, 4);
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Table = "";
            this.ecCle1.Titre = "";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(872, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 560);
            this.dockSiteBottom.Size = new System.Drawing.Size(872, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 560);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(872, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 560);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 560);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(872, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 560);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(872, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 560);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(872, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "";
            this.ecCle0.ChampCle = "";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "";
            this.ecCle0.Titre = "";
            // 
            // lblGrpNam
            // 
            this.lblGrpNam.BackColor = System.Drawing.Color.Transparent;
            this.lblGrpNam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGrpNam.Location = new System.Drawing.Point(13, 15);
            this.lblGrpNam.Name = "";
            this.lblGrpNam.Size = new System.Drawing.Size(118, 23);
            this.lblGrpNam.TabIndex = 0;
            this.lblGrpNam.Text = "";
            // 
            // lblDes
            // 
            this.lblDes.BackColor = System.Drawing.Color.Transparent;
            this.lblDes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDes.Location = new System.Drawing.Point(13, 41);
            this.lblDes.Name = "";
            this.lblDes.Size = new System.Drawing.Size(118, 23);
            this.lblDes.TabIndex = 2;
            this.lblDes.Text = "";
            // 
            // gpIdentification
            // 
            this.gpIdentification.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gpIdentification.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpIdentification.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpIdentification.Controls.Add(this.tbGrpNam);
            this.gpIdentification.Controls.Add(this.tbGrpDest);
            this.gpIdentification.Controls.Add(this.lblGrpNam);
            this.gpIdentification.Controls.Add(this.lblDes);
            this.gpIdentification.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpIdentification.Location = new System.Drawing.Point(15, 15);
            this.gpIdentification.Name = "";
            this.gpIdentification.Size = new System.Drawing.Size(724, 89);
            this.gpIdentification.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpIdentification.Style.BackColorGradientAngle = 90;
            this.gpIdentification.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpIdentification.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpIdentification.Style.BorderBottomWidth = 1;
            this.gpIdentification.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpIdentification.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpIdentification.Style.BorderLeftWidth = 1;
            this.gpIdentification.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpIdentification.Style.BorderRightWidth = 1;
            this.gpIdentification.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpIdentification.Style.BorderTopWidth = 1;
            this.gpIdentification.Style.CornerDiameter = 4;
            this.gpIdentification.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpIdentification.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpIdentification.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpIdentification.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpIdentification.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpIdentification.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpIdentification.TabIndex = 0;
            // 
            // tbGrpNam
            // 
            this.tbGrpNam.Border.Class = "";
            this.tbGrpNam.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbGrpNam.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbGrpNam.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbGrpNam.DisabledBackColor = System.Drawing.Color.White;
            this.tbGrpNam.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbGrpNam.FocusHighlightEnabled = true;
            this.tbGrpNam.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbGrpNam.Location = new System.Drawing.Point(137, 18);
            this.tbGrpNam.Name = "";
            this.tbGrpNam.Size = new System.Drawing.Size(170, 20);
            this.tbGrpNam.TabIndex = 1;
            // 
            // grpFab_RowBindingSource
            // 
            this.grpFab_RowBindingSource.DataSource = typeof(NormeLin.Plm.GrpFab.GrpFab_Row);
            // 
            // tbGrpDest
            // 
            this.tbGrpDest.Border.Class = "";
            this.tbGrpDest.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbGrpDest.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbGrpDest.DisabledBackColor = System.Drawing.Color.White;
            this.tbGrpDest.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbGrpDest.FocusHighlightEnabled = true;
            this.tbGrpDest.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbGrpDest.Location = new System.Drawing.Point(137, 44);
            this.tbGrpDest.Name = "";
            this.tbGrpDest.Size = new System.Drawing.Size(399, 20);
            this.tbGrpDest.TabIndex = 3;
            // 
            // gpMaxTru
            // 
            this.gpMaxTru.BackColor = System.Drawing.Color.Transparent;
            this.gpMaxTru.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpMaxTru.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpMaxTru.Controls.Add(this.tbmTruValue);
            this.gpMaxTru.Controls.Add(this.lblTruValue);
            this.gpMaxTru.Controls.Add(this.lblAxe);
            this.gpMaxTru.Controls.Add(this.chkAxe);
            this.gpMaxTru.Controls.Add(this.lblBackWebMaxTru);
            this.gpMaxTru.Controls.Add(this.lblFlangeInfMaxTru);
            this.gpMaxTru.Controls.Add(this.lblFlangeSupMaxTru);
            this.gpMaxTru.Controls.Add(this.lblWebMaxTru);
            this.gpMaxTru.Controls.Add(this.iiBackWebMaxTru);
            this.gpMaxTru.Controls.Add(this.iiFlangeInfMaxTru);
            this.gpMaxTru.Controls.Add(this.iiFlangeSupMaxTru);
            this.gpMaxTru.Controls.Add(this.iiWebMaxTru);
            this.gpMaxTru.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpMaxTru.Location = new System.Drawing.Point(489, 130);
            this.gpMaxTru.Name = "";
            this.gpMaxTru.Size = new System.Drawing.Size(250, 254);
            this.gpMaxTru.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpMaxTru.Style.BackColorGradientAngle = 90;
            this.gpMaxTru.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpMaxTru.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMaxTru.Style.BorderBottomWidth = 1;
            this.gpMaxTru.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpMaxTru.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMaxTru.Style.BorderLeftWidth = 1;
            this.gpMaxTru.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMaxTru.Style.BorderRightWidth = 1;
            this.gpMaxTru.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMaxTru.Style.BorderTopWidth = 1;
            this.gpMaxTru.Style.CornerDiameter = 4;
            this.gpMaxTru.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpMaxTru.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpMaxTru.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpMaxTru.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpMaxTru.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMaxTru.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMaxTru.TabIndex = 3;
            this.gpMaxTru.Text = "";
            // 
            // tbmTruValue
            // 
            this.tbmTruValue.BackColor = System.Drawing.Color.Transparent;
            this.tbmTruValue.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmTruValue.Location = new System.Drawing.Point(109, 147);
            this.tbmTruValue.Margin = new System.Windows.Forms.Padding(0);
            this.tbmTruValue.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmTruValue.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmTruValue.Name = "";
            this.tbmTruValue.Size = new System.Drawing.Size(135, 20);
            this.tbmTruValue.TabIndex = 11;
            this.tbmTruValue.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmTruValue.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblTruValue
            // 
            this.lblTruValue.BackColor = System.Drawing.Color.Transparent;
            this.lblTruValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTruValue.Location = new System.Drawing.Point(4, 146);
            this.lblTruValue.Name = "";
            this.lblTruValue.Size = new System.Drawing.Size(99, 23);
            this.lblTruValue.TabIndex = 10;
            this.lblTruValue.Text = "";
            // 
            // lblAxe
            // 
            this.lblAxe.BackColor = System.Drawing.Color.Transparent;
            this.lblAxe.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAxe.Location = new System.Drawing.Point(165, 7);
            this.lblAxe.Name = "";
            this.lblAxe.Size = new System.Drawing.Size(99, 23);
            this.lblAxe.TabIndex = 0;
            this.lblAxe.Text = "";
            // 
            // chkAxe
            // 
            this.chkAxe.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkAxe.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAxe.Enabled = false;
            this.chkAxe.Location = new System.Drawing.Point(178, 31);
            this.chkAxe.Name = "";
            this.chkAxe.Size = new System.Drawing.Size(21, 23);
            this.chkAxe.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkAxe.TabIndex = 3;
            this.chkAxe.Text = "";
            this.chkAxe.TextVisible = false;
            this.chkAxe.CheckedChanged += new System.EventHandler(this.CheckArome);
            // 
            // lblBackWebMaxTru
            // 
            this.lblBackWebMaxTru.BackColor = System.Drawing.Color.Transparent;
            this.lblBackWebMaxTru.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBackWebMaxTru.Location = new System.Drawing.Point(4, 118);
            this.lblBackWebMaxTru.Name = "";
            this.lblBackWebMaxTru.Size = new System.Drawing.Size(99, 23);
            this.lblBackWebMaxTru.TabIndex = 8;
            this.lblBackWebMaxTru.Text = "";
            // 
            // lblFlangeInfMaxTru
            // 
            this.lblFlangeInfMaxTru.BackColor = System.Drawing.Color.Transparent;
            this.lblFlangeInfMaxTru.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFlangeInfMaxTru.Location = new System.Drawing.Point(4, 90);
            this.lblFlangeInfMaxTru.Name = "";
            this.lblFlangeInfMaxTru.Size = new System.Drawing.Size(99, 23);
            this.lblFlangeInfMaxTru.TabIndex = 6;
            this.lblFlangeInfMaxTru.Text = "";
            // 
            // lblFlangeSupMaxTru
            // 
            this.lblFlangeSupMaxTru.BackColor = System.Drawing.Color.Transparent;
            this.lblFlangeSupMaxTru.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFlangeSupMaxTru.Location = new System.Drawing.Point(4, 62);
            this.lblFlangeSupMaxTru.Name = "";
            this.lblFlangeSupMaxTru.Size = new System.Drawing.Size(99, 23);
            this.lblFlangeSupMaxTru.TabIndex = 4;
            this.lblFlangeSupMaxTru.Text = "";
            // 
            // lblWebMaxTru
            // 
            this.lblWebMaxTru.BackColor = System.Drawing.Color.Transparent;
            this.lblWebMaxTru.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWebMaxTru.Location = new System.Drawing.Point(4, 34);
            this.lblWebMaxTru.Name = "";
            this.lblWebMaxTru.Size = new System.Drawing.Size(99, 23);
            this.lblWebMaxTru.TabIndex = 1;
            this.lblWebMaxTru.Text = "";
            // 
            // iiBackWebMaxTru
            // 
            this.iiBackWebMaxTru.BackgroundStyle.Class = "";
            this.iiBackWebMaxTru.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiBackWebMaxTru.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiBackWebMaxTru.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiBackWebMaxTru.Location = new System.Drawing.Point(109, 119);
            this.iiBackWebMaxTru.LockUpdateCheckedObject = true;
            this.iiBackWebMaxTru.MinValue = 0;
            this.iiBackWebMaxTru.Name = "";
            this.iiBackWebMaxTru.ShowUpDown = true;
            this.iiBackWebMaxTru.Size = new System.Drawing.Size(53, 20);
            this.iiBackWebMaxTru.TabIndex = 9;
            // 
            // iiFlangeInfMaxTru
            // 
            this.iiFlangeInfMaxTru.BackgroundStyle.Class = "";
            this.iiFlangeInfMaxTru.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiFlangeInfMaxTru.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiFlangeInfMaxTru.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiFlangeInfMaxTru.Location = new System.Drawing.Point(109, 91);
            this.iiFlangeInfMaxTru.LockUpdateCheckedObject = true;
            this.iiFlangeInfMaxTru.MinValue = 0;
            this.iiFlangeInfMaxTru.Name = "";
            this.iiFlangeInfMaxTru.ShowUpDown = true;
            this.iiFlangeInfMaxTru.Size = new System.Drawing.Size(53, 20);
            this.iiFlangeInfMaxTru.TabIndex = 7;
            // 
            // iiFlangeSupMaxTru
            // 
            this.iiFlangeSupMaxTru.BackgroundStyle.Class = "";
            this.iiFlangeSupMaxTru.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiFlangeSupMaxTru.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiFlangeSupMaxTru.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiFlangeSupMaxTru.Location = new System.Drawing.Point(109, 63);
            this.iiFlangeSupMaxTru.LockUpdateCheckedObject = true;
            this.iiFlangeSupMaxTru.MinValue = 0;
            this.iiFlangeSupMaxTru.Name = "";
            this.iiFlangeSupMaxTru.ShowUpDown = true;
            this.iiFlangeSupMaxTru.Size = new System.Drawing.Size(53, 20);
            this.iiFlangeSupMaxTru.TabIndex = 5;
            // 
            // iiWebMaxTru
            // 
            this.iiWebMaxTru.BackgroundStyle.Class = "";
            this.iiWebMaxTru.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiWebMaxTru.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiWebMaxTru.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiWebMaxTru.Location = new System.Drawing.Point(109, 35);
            this.iiWebMaxTru.LockUpdateCheckedObject = true;
            this.iiWebMaxTru.MinValue = 0;
            this.iiWebMaxTru.Name = "";
            this.iiWebMaxTru.ShowUpDown = true;
            this.iiWebMaxTru.Size = new System.Drawing.Size(53, 20);
            this.iiWebMaxTru.TabIndex = 2;
            this.iiWebMaxTru.ValueChanged += new System.EventHandler(this.CheckUMMPouce);
            // 
            // gpLimites
            // 
            this.gpLimites.BackColor = System.Drawing.Color.Transparent;
            this.gpLimites.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpLimites.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpLimites.Controls.Add(this.cbCutToLength);
            this.gpLimites.Controls.Add(this.lblCutToLength);
            this.gpLimites.Controls.Add(this.chkPlate);
            this.gpLimites.Controls.Add(this.lblPlate);
            this.gpLimites.Controls.Add(this.tbmMaxWidth);
            this.gpLimites.Controls.Add(this.tbmMinWidth);
            this.gpLimites.Controls.Add(this.lblWidth);
            this.gpLimites.Controls.Add(this.tbmMaxDiam);
            this.gpLimites.Controls.Add(this.tbmMinDiam);
            this.gpLimites.Controls.Add(this.tbmMaxAngle);
            this.gpLimites.Controls.Add(this.tbmMinAngle);
            this.gpLimites.Controls.Add(this.tbmMaxWeight);
            this.gpLimites.Controls.Add(this.tbmMinWeight);
            this.gpLimites.Controls.Add(this.lblDiam);
            this.gpLimites.Controls.Add(this.lblAngle);
            this.gpLimites.Controls.Add(this.lblWeight);
            this.gpLimites.Controls.Add(this.tbmMaxLength);
            this.gpLimites.Controls.Add(this.lblMax);
            this.gpLimites.Controls.Add(this.lblMin);
            this.gpLimites.Controls.Add(this.lblLength);
            this.gpLimites.Controls.Add(this.tbmMinLength);
            this.gpLimites.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpLimites.Location = new System.Drawing.Point(15, 130);
            this.gpLimites.Name = "";
            this.gpLimites.Size = new System.Drawing.Size(268, 254);
            this.gpLimites.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpLimites.Style.BackColorGradientAngle = 90;
            this.gpLimites.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpLimites.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLimites.Style.BorderBottomWidth = 1;
            this.gpLimites.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpLimites.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLimites.Style.BorderLeftWidth = 1;
            this.gpLimites.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLimites.Style.BorderRightWidth = 1;
            this.gpLimites.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLimites.Style.BorderTopWidth = 1;
            this.gpLimites.Style.CornerDiameter = 4;
            this.gpLimites.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpLimites.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpLimites.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpLimites.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpLimites.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpLimites.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpLimites.TabIndex = 1;
            this.gpLimites.Text = "";
            // 
            // cbCutToLength
            // 
            this.cbCutToLength.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbCutToLength.DisplayMember = "";
            this.cbCutToLength.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCutToLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCutToLength.ForeColor = System.Drawing.Color.Black;
            this.cbCutToLength.FormattingEnabled = true;
            this.cbCutToLength.ItemHeight = 15;
            this.cbCutToLength.Location = new System.Drawing.Point(114, 200);
            this.cbCutToLength.Name = "";
            this.cbCutToLength.Size = new System.Drawing.Size(139, 21);
            this.cbCutToLength.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCutToLength.TabIndex = 20;
            // 
            // lblCutToLength
            // 
            this.lblCutToLength.BackColor = System.Drawing.Color.Transparent;
            this.lblCutToLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCutToLength.Location = new System.Drawing.Point(6, 198);
            this.lblCutToLength.Name = "";
            this.lblCutToLength.Size = new System.Drawing.Size(102, 23);
            this.lblCutToLength.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblCutToLength.TabIndex = 19;
            this.lblCutToLength.Text = "";
            // 
            // chkPlate
            // 
            this.chkPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkPlate.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkPlate.Location = new System.Drawing.Point(114, 171);
            this.chkPlate.Name = "";
            this.chkPlate.Size = new System.Drawing.Size(20, 23);
            this.chkPlate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkPlate.TabIndex = 18;
            this.chkPlate.Text = "";
            this.chkPlate.TextVisible = false;
            // 
            // lblPlate
            // 
            this.lblPlate.BackColor = System.Drawing.Color.Transparent;
            this.lblPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPlate.Location = new System.Drawing.Point(6, 171);
            this.lblPlate.Name = "";
            this.lblPlate.Size = new System.Drawing.Size(78, 23);
            this.lblPlate.TabIndex = 17;
            this.lblPlate.Text = "";
            // 
            // tbmMaxWidth
            // 
            this.tbmMaxWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmMaxWidth.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMaxWidth.Location = new System.Drawing.Point(193, 63);
            this.tbmMaxWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmMaxWidth.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmMaxWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmMaxWidth.Name = "";
            this.tbmMaxWidth.Size = new System.Drawing.Size(60, 20);
            this.tbmMaxWidth.SP_Affichage_Unite = false;
            this.tbmMaxWidth.TabIndex = 7;
            this.tbmMaxWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmMaxWidth.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmMinWidth
            // 
            this.tbmMinWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmMinWidth.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMinWidth.Location = new System.Drawing.Point(114, 63);
            this.tbmMinWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmMinWidth.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmMinWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmMinWidth.Name = "";
            this.tbmMinWidth.Size = new System.Drawing.Size(60, 20);
            this.tbmMinWidth.SP_Affichage_Unite = false;
            this.tbmMinWidth.TabIndex = 6;
            this.tbmMinWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmMinWidth.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblWidth
            // 
            this.lblWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new System.Drawing.Point(6, 62);
            this.lblWidth.Name = "";
            this.lblWidth.Size = new System.Drawing.Size(85, 23);
            this.lblWidth.TabIndex = 5;
            this.lblWidth.Text = "";
            // 
            // tbmMaxDiam
            // 
            this.tbmMaxDiam.BackColor = System.Drawing.Color.Transparent;
            this.tbmMaxDiam.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMaxDiam.Location = new System.Drawing.Point(193, 147);
            this.tbmMaxDiam.Margin = new System.Windows.Forms.Padding(0);
            this.tbmMaxDiam.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmMaxDiam.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmMaxDiam.Name = "";
            this.tbmMaxDiam.Size = new System.Drawing.Size(60, 20);
            this.tbmMaxDiam.SP_Affichage_Unite = false;
            this.tbmMaxDiam.TabIndex = 16;
            this.tbmMaxDiam.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmMaxDiam.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmMinDiam
            // 
            this.tbmMinDiam.BackColor = System.Drawing.Color.Transparent;
            this.tbmMinDiam.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMinDiam.Location = new System.Drawing.Point(114, 147);
            this.tbmMinDiam.Margin = new System.Windows.Forms.Padding(0);
            this.tbmMinDiam.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmMinDiam.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmMinDiam.Name = "";
            this.tbmMinDiam.Size = new System.Drawing.Size(60, 20);
            this.tbmMinDiam.SP_Affichage_Unite = false;
            this.tbmMinDiam.TabIndex = 15;
            this.tbmMinDiam.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmMinDiam.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmMaxAngle
            // 
            this.tbmMaxAngle.BackColor = System.Drawing.Color.Transparent;
            this.tbmMaxAngle.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMaxAngle.Location = new System.Drawing.Point(193, 119);
            this.tbmMaxAngle.Margin = new System.Windows.Forms.Padding(0);
            this.tbmMaxAngle.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmMaxAngle.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmMaxAngle.Name = "";
            this.tbmMaxAngle.Size = new System.Drawing.Size(60, 20);
            this.tbmMaxAngle.SP_Affichage_Unite = false;
            this.tbmMaxAngle.SP_Allow_Negatif = true;
            this.tbmMaxAngle.TabIndex = 13;
            this.tbmMaxAngle.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmMaxAngle.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmMinAngle
            // 
            this.tbmMinAngle.BackColor = System.Drawing.Color.Transparent;
            this.tbmMinAngle.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMinAngle.Location = new System.Drawing.Point(114, 119);
            this.tbmMinAngle.Margin = new System.Windows.Forms.Padding(0);
            this.tbmMinAngle.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmMinAngle.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmMinAngle.Name = "";
            this.tbmMinAngle.Size = new System.Drawing.Size(60, 20);
            this.tbmMinAngle.SP_Affichage_Unite = false;
            this.tbmMinAngle.SP_Allow_Negatif = true;
            this.tbmMinAngle.TabIndex = 12;
            this.tbmMinAngle.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmMinAngle.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmMaxWeight
            // 
            this.tbmMaxWeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmMaxWeight.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMaxWeight.Location = new System.Drawing.Point(193, 91);
            this.tbmMaxWeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmMaxWeight.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmMaxWeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmMaxWeight.Name = "";
            this.tbmMaxWeight.Size = new System.Drawing.Size(60, 20);
            this.tbmMaxWeight.SP_Affichage_Unite = false;
            this.tbmMaxWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Weight;
            this.tbmMaxWeight.SP_Type_Int = 1;
            this.tbmMaxWeight.TabIndex = 10;
            this.tbmMaxWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmMaxWeight.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmMinWeight
            // 
            this.tbmMinWeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmMinWeight.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMinWeight.Location = new System.Drawing.Point(114, 91);
            this.tbmMinWeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmMinWeight.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmMinWeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmMinWeight.Name = "";
            this.tbmMinWeight.Size = new System.Drawing.Size(60, 20);
            this.tbmMinWeight.SP_Affichage_Unite = false;
            this.tbmMinWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Weight;
            this.tbmMinWeight.SP_Type_Int = 1;
            this.tbmMinWeight.TabIndex = 9;
            this.tbmMinWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmMinWeight.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblDiam
            // 
            this.lblDiam.BackColor = System.Drawing.Color.Transparent;
            this.lblDiam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDiam.Location = new System.Drawing.Point(6, 146);
            this.lblDiam.Name = "";
            this.lblDiam.Size = new System.Drawing.Size(85, 23);
            this.lblDiam.TabIndex = 14;
            this.lblDiam.Text = "";
            // 
            // lblAngle
            // 
            this.lblAngle.BackColor = System.Drawing.Color.Transparent;
            this.lblAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAngle.Location = new System.Drawing.Point(6, 118);
            this.lblAngle.Name = "";
            this.lblAngle.Size = new System.Drawing.Size(85, 23);
            this.lblAngle.TabIndex = 11;
            this.lblAngle.Text = "";
            // 
            // lblWeight
            // 
            this.lblWeight.BackColor = System.Drawing.Color.Transparent;
            this.lblWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWeight.Location = new System.Drawing.Point(6, 90);
            this.lblWeight.Name = "";
            this.lblWeight.Size = new System.Drawing.Size(85, 23);
            this.lblWeight.TabIndex = 8;
            this.lblWeight.Text = "";
            // 
            // tbmMaxLength
            // 
            this.tbmMaxLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmMaxLength.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMaxLength.Location = new System.Drawing.Point(193, 35);
            this.tbmMaxLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmMaxLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmMaxLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmMaxLength.Name = "";
            this.tbmMaxLength.Size = new System.Drawing.Size(60, 20);
            this.tbmMaxLength.SP_Affichage_Unite = false;
            this.tbmMaxLength.TabIndex = 4;
            this.tbmMaxLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmMaxLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblMax
            // 
            this.lblMax.BackColor = System.Drawing.Color.Transparent;
            this.lblMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMax.Location = new System.Drawing.Point(193, 7);
            this.lblMax.Name = "";
            this.lblMax.Size = new System.Drawing.Size(65, 23);
            this.lblMax.TabIndex = 1;
            this.lblMax.Text = "";
            this.lblMax.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblMin
            // 
            this.lblMin.BackColor = System.Drawing.Color.Transparent;
            this.lblMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMin.Location = new System.Drawing.Point(114, 7);
            this.lblMin.Name = "";
            this.lblMin.Size = new System.Drawing.Size(65, 23);
            this.lblMin.TabIndex = 0;
            this.lblMin.Text = "";
            this.lblMin.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblLength
            // 
            this.lblLength.BackColor = System.Drawing.Color.Transparent;
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(6, 34);
            this.lblLength.Name = "";
            this.lblLength.Size = new System.Drawing.Size(85, 23);
            this.lblLength.TabIndex = 2;
            this.lblLength.Text = "";
            // 
            // tbmMinLength
            // 
            this.tbmMinLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmMinLength.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMinLength.Location = new System.Drawing.Point(114, 35);
            this.tbmMinLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmMinLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmMinLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmMinLength.Name = "";
            this.tbmMinLength.Size = new System.Drawing.Size(60, 20);
            this.tbmMinLength.SP_Affichage_Unite = false;
            this.tbmMinLength.TabIndex = 3;
            this.tbmMinLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmMinLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // gpMaxDia
            // 
            this.gpMaxDia.BackColor = System.Drawing.Color.Transparent;
            this.gpMaxDia.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpMaxDia.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpMaxDia.Controls.Add(this.lblBackWebMaxDia);
            this.gpMaxDia.Controls.Add(this.lblFlangeInfMaxDia);
            this.gpMaxDia.Controls.Add(this.lblFlangeSupMaxDia);
            this.gpMaxDia.Controls.Add(this.lblWebMaxDia);
            this.gpMaxDia.Controls.Add(this.iiBackWebMaxDia);
            this.gpMaxDia.Controls.Add(this.iiFlangeInfMaxDia);
            this.gpMaxDia.Controls.Add(this.iiFlangeSupMaxDia);
            this.gpMaxDia.Controls.Add(this.iiWebMaxDia);
            this.gpMaxDia.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpMaxDia.Location = new System.Drawing.Point(298, 130);
            this.gpMaxDia.Name = "";
            this.gpMaxDia.Size = new System.Drawing.Size(178, 254);
            this.gpMaxDia.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpMaxDia.Style.BackColorGradientAngle = 90;
            this.gpMaxDia.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpMaxDia.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMaxDia.Style.BorderBottomWidth = 1;
            this.gpMaxDia.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpMaxDia.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMaxDia.Style.BorderLeftWidth = 1;
            this.gpMaxDia.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMaxDia.Style.BorderRightWidth = 1;
            this.gpMaxDia.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMaxDia.Style.BorderTopWidth = 1;
            this.gpMaxDia.Style.CornerDiameter = 4;
            this.gpMaxDia.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpMaxDia.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpMaxDia.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpMaxDia.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpMaxDia.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMaxDia.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMaxDia.TabIndex = 2;
            this.gpMaxDia.Text = "";
            // 
            // lblBackWebMaxDia
            // 
            this.lblBackWebMaxDia.BackColor = System.Drawing.Color.Transparent;
            this.lblBackWebMaxDia.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBackWebMaxDia.Location = new System.Drawing.Point(3, 118);
            this.lblBackWebMaxDia.Name = "";
            this.lblBackWebMaxDia.Size = new System.Drawing.Size(100, 23);
            this.lblBackWebMaxDia.TabIndex = 6;
            this.lblBackWebMaxDia.Text = "";
            // 
            // lblFlangeInfMaxDia
            // 
            this.lblFlangeInfMaxDia.BackColor = System.Drawing.Color.Transparent;
            this.lblFlangeInfMaxDia.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFlangeInfMaxDia.Location = new System.Drawing.Point(3, 90);
            this.lblFlangeInfMaxDia.Name = "";
            this.lblFlangeInfMaxDia.Size = new System.Drawing.Size(100, 23);
            this.lblFlangeInfMaxDia.TabIndex = 4;
            this.lblFlangeInfMaxDia.Text = "";
            // 
            // lblFlangeSupMaxDia
            // 
            this.lblFlangeSupMaxDia.BackColor = System.Drawing.Color.Transparent;
            this.lblFlangeSupMaxDia.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFlangeSupMaxDia.Location = new System.Drawing.Point(3, 62);
            this.lblFlangeSupMaxDia.Name = "";
            this.lblFlangeSupMaxDia.Size = new System.Drawing.Size(100, 23);
            this.lblFlangeSupMaxDia.TabIndex = 2;
            this.lblFlangeSupMaxDia.Text = "";
            // 
            // lblWebMaxDia
            // 
            this.lblWebMaxDia.BackColor = System.Drawing.Color.Transparent;
            this.lblWebMaxDia.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWebMaxDia.Location = new System.Drawing.Point(3, 34);
            this.lblWebMaxDia.Name = "";
            this.lblWebMaxDia.Size = new System.Drawing.Size(100, 23);
            this.lblWebMaxDia.TabIndex = 0;
            this.lblWebMaxDia.Text = "";
            // 
            // iiBackWebMaxDia
            // 
            this.iiBackWebMaxDia.BackgroundStyle.Class = "";
            this.iiBackWebMaxDia.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiBackWebMaxDia.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiBackWebMaxDia.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiBackWebMaxDia.Location = new System.Drawing.Point(109, 119);
            this.iiBackWebMaxDia.LockUpdateCheckedObject = true;
            this.iiBackWebMaxDia.MinValue = 0;
            this.iiBackWebMaxDia.Name = "";
            this.iiBackWebMaxDia.ShowUpDown = true;
            this.iiBackWebMaxDia.Size = new System.Drawing.Size(53, 20);
            this.iiBackWebMaxDia.TabIndex = 7;
            // 
            // iiFlangeInfMaxDia
            // 
            this.iiFlangeInfMaxDia.BackgroundStyle.Class = "";
            this.iiFlangeInfMaxDia.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiFlangeInfMaxDia.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiFlangeInfMaxDia.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiFlangeInfMaxDia.Location = new System.Drawing.Point(109, 91);
            this.iiFlangeInfMaxDia.LockUpdateCheckedObject = true;
            this.iiFlangeInfMaxDia.MinValue = 0;
            this.iiFlangeInfMaxDia.Name = "";
            this.iiFlangeInfMaxDia.ShowUpDown = true;
            this.iiFlangeInfMaxDia.Size = new System.Drawing.Size(53, 20);
            this.iiFlangeInfMaxDia.TabIndex = 5;
            // 
            // iiFlangeSupMaxDia
            // 
            this.iiFlangeSupMaxDia.BackgroundStyle.Class = "";
            this.iiFlangeSupMaxDia.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiFlangeSupMaxDia.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiFlangeSupMaxDia.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiFlangeSupMaxDia.Location = new System.Drawing.Point(109, 63);
            this.iiFlangeSupMaxDia.LockUpdateCheckedObject = true;
            this.iiFlangeSupMaxDia.MinValue = 0;
            this.iiFlangeSupMaxDia.Name = "";
            this.iiFlangeSupMaxDia.ShowUpDown = true;
            this.iiFlangeSupMaxDia.Size = new System.Drawing.Size(53, 20);
            this.iiFlangeSupMaxDia.TabIndex = 3;
            // 
            // iiWebMaxDia
            // 
            this.iiWebMaxDia.BackgroundStyle.Class = "";
            this.iiWebMaxDia.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiWebMaxDia.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiWebMaxDia.DataBindings.Add(new System.Windows.Forms.Binding("", this.grpFab_RowBindingSource, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiWebMaxDia.Location = new System.Drawing.Point(109, 35);
            this.iiWebMaxDia.LockUpdateCheckedObject = true;
            this.iiWebMaxDia.MinValue = 0;
            this.iiWebMaxDia.Name = "";
            this.iiWebMaxDia.ShowUpDown = true;
            this.iiWebMaxDia.Size = new System.Drawing.Size(53, 20);
            this.iiWebMaxDia.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblError);
            this.panel1.Controls.Add(this.pnlMaximum);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.btnAddAll);
            this.panel1.Controls.Add(this.btnRemove);
            this.panel1.Controls.Add(this.pnlMinimum);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.MaximumSize = new System.Drawing.Size(50000, 25);
            this.panel1.MinimumSize = new System.Drawing.Size(0, 25);
            this.panel1.Name = "";
            this.panel1.Size = new System.Drawing.Size(830, 25);
            this.panel1.TabIndex = 2;
            // 
            // lblError
            // 
            this.lblError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblError.Location = new System.Drawing.Point(3, 3);
            this.lblError.Name = "";
            this.lblError.Size = new System.Drawing.Size(10, 18);
            this.lblError.TabIndex = 5;
            // 
            // pnlMaximum
            // 
            this.pnlMaximum.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMaximum.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMaximum.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMaximum.Location = new System.Drawing.Point(521, 0);
            this.pnlMaximum.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMaximum.MaximumSize = new System.Drawing.Size(280, 25);
            this.pnlMaximum.MinimumSize = new System.Drawing.Size(280, 25);
            this.pnlMaximum.Name = "";
            this.pnlMaximum.Size = new System.Drawing.Size(280, 25);
            this.pnlMaximum.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMaximum.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMaximum.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMaximum.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMaximum.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlMaximum.Style.CornerDiameter = 2;
            this.pnlMaximum.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMaximum.Style.GradientAngle = 90;
            this.pnlMaximum.TabIndex = 1;
            this.pnlMaximum.Text = "";
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.btnAdd.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnAdd.Location = new System.Drawing.Point(168, -1);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(0);
            this.btnAdd.MaximumSize = new System.Drawing.Size(25, 25);
            this.btnAdd.MinimumSize = new System.Drawing.Size(25, 25);
            this.btnAdd.Name = "";
            this.btnAdd.Size = new System.Drawing.Size(25, 25);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Tooltip = "";
            // 
            // btnAddAll
            // 
            this.btnAddAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAddAll.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.btnAddAll.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnAddAll.Location = new System.Drawing.Point(192, -1);
            this.btnAddAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddAll.MaximumSize = new System.Drawing.Size(25, 25);
            this.btnAddAll.MinimumSize = new System.Drawing.Size(25, 25);
            this.btnAddAll.Name = "";
            this.btnAddAll.Size = new System.Drawing.Size(25, 25);
            this.btnAddAll.TabIndex = 4;
            this.btnAddAll.Tooltip = "";
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.btnRemove.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnRemove.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.btnRemove.Location = new System.Drawing.Point(216, -1);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(0);
            this.btnRemove.MaximumSize = new System.Drawing.Size(25, 25);
            this.btnRemove.MinimumSize = new System.Drawing.Size(25, 25);
            this.btnRemove.Name = "";
            this.btnRemove.Size = new System.Drawing.Size(25, 25);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Tooltip = "";
            // 
            // pnlMinimum
            // 
            this.pnlMinimum.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMinimum.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMinimum.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMinimum.Location = new System.Drawing.Point(241, 0);
            this.pnlMinimum.MaximumSize = new System.Drawing.Size(280, 25);
            this.pnlMinimum.MinimumSize = new System.Drawing.Size(280, 25);
            this.pnlMinimum.Name = "";
            this.pnlMinimum.Size = new System.Drawing.Size(280, 25);
            this.pnlMinimum.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMinimum.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMinimum.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMinimum.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMinimum.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlMinimum.Style.CornerDiameter = 2;
            this.pnlMinimum.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMinimum.Style.GradientAngle = 90;
            this.pnlMinimum.TabIndex = 0;
            this.pnlMinimum.Text = "";
            // 
            // dgvGrpDet
            // 
            this.dgvGrpDet.AllowUserToAddRows = false;
            this.dgvGrpDet.AllowUserToResizeColumns = false;
            this.dgvGrpDet.AllowUserToResizeRows = false;
            this.dgvGrpDet.AutoGenerateColumns = false;
            this.dgvGrpDet.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvGrpDet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGrpDet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGrpDet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvGrpDet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxCategorie,
            this.dataGridViewTextBoxPrefixe,
            this.dataGridViewTextBoxMinAme,
            this.dataGridViewTextBoxMinAile,
            this.dataGridViewTextBoxMinEAme,
            this.dataGridViewTextBoxMinEAile,
            this.dataGridViewTextBoxMaxAme,
            this.dataGridViewTextBoxMaxAile,
            this.dataGridViewTextBoxMaxEAme,
            this.dataGridViewTextBoxMaxEAile});
            this.dgvGrpDet.DataSource = this.grpDetTableBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGrpDet.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGrpDet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGrpDet.EnableHeadersVisualStyles = false;
            this.dgvGrpDet.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvGrpDet.Location = new System.Drawing.Point(1, 26);
            this.dgvGrpDet.Margin = new System.Windows.Forms.Padding(0);
            this.dgvGrpDet.Name = "";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGrpDet.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvGrpDet.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvGrpDet.RowTemplate.Height = 30;
            this.dgvGrpDet.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGrpDet.Size = new System.Drawing.Size(830, 393);
            this.dgvGrpDet.StandardTab = true;
            this.dgvGrpDet.TabIndex = 1;
            // 
            // grpDetTableBindingSource
            // 
            this.grpDetTableBindingSource.DataSource = typeof(NormeLin.Plm.GrpDet.GrpDet_Table);
            // 
            // gpUsinage
            // 
            this.gpUsinage.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gpUsinage.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpUsinage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpUsinage.Controls.Add(this.listViewUsinage);
            this.gpUsinage.Controls.Add(this.lblTooling);
            this.gpUsinage.Controls.Add(this.listViewObligatoire);
            this.gpUsinage.Controls.Add(this.lblObligatoire);
            this.gpUsinage.Controls.Add(this.btnInterditSet);
            this.gpUsinage.Controls.Add(this.btnObligatoireSet);
            this.gpUsinage.Controls.Add(this.btnInterditRemove);
            this.gpUsinage.Controls.Add(this.btnObligatoireRemove);
            this.gpUsinage.Controls.Add(this.listViewInterdit);
            this.gpUsinage.Controls.Add(this.lblInterdit);
            this.gpUsinage.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpUsinage.Location = new System.Drawing.Point(15, 15);
            this.gpUsinage.Name = "";
            this.gpUsinage.Size = new System.Drawing.Size(548, 394);
            this.gpUsinage.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpUsinage.Style.BackColorGradientAngle = 90;
            this.gpUsinage.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpUsinage.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUsinage.Style.BorderBottomWidth = 1;
            this.gpUsinage.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpUsinage.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUsinage.Style.BorderLeftWidth = 1;
            this.gpUsinage.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUsinage.Style.BorderRightWidth = 1;
            this.gpUsinage.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUsinage.Style.BorderTopWidth = 1;
            this.gpUsinage.Style.CornerDiameter = 4;
            this.gpUsinage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpUsinage.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpUsinage.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpUsinage.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpUsinage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpUsinage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpUsinage.TabIndex = 11;
            // 
            // listViewUsinage
            // 
            this.listViewUsinage.AllowDrop = true;
            this.listViewUsinage.BackColor = System.Drawing.Color.White;
            this.listViewUsinage.Border.Class = "";
            this.listViewUsinage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewUsinage.DisabledBackColor = System.Drawing.Color.Empty;
            this.listViewUsinage.ForeColor = System.Drawing.Color.Black;
            this.listViewUsinage.HideSelection = false;
            this.listViewUsinage.Location = new System.Drawing.Point(15, 42);
            this.listViewUsinage.Name = "";
            this.listViewUsinage.Size = new System.Drawing.Size(226, 327);
            this.listViewUsinage.TabIndex = 2;
            this.listViewUsinage.TileSize = new System.Drawing.Size(150, 16);
            this.listViewUsinage.UseCompatibleStateImageBehavior = false;
            this.listViewUsinage.View = System.Windows.Forms.View.Tile;
            // 
            // lblTooling
            // 
            this.lblTooling.BackColor = System.Drawing.Color.Transparent;
            this.lblTooling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTooling.Location = new System.Drawing.Point(15, 18);
            this.lblTooling.Name = "";
            this.lblTooling.Size = new System.Drawing.Size(197, 23);
            this.lblTooling.TabIndex = 1;
            this.lblTooling.Text = "";
            // 
            // listViewObligatoire
            // 
            this.listViewObligatoire.AllowDrop = true;
            this.listViewObligatoire.BackColor = System.Drawing.Color.White;
            this.listViewObligatoire.Border.Class = "";
            this.listViewObligatoire.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewObligatoire.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chObligatoire});
            this.listViewObligatoire.DisabledBackColor = System.Drawing.Color.Empty;
            this.listViewObligatoire.ForeColor = System.Drawing.Color.Black;
            this.listViewObligatoire.HideSelection = false;
            this.listViewObligatoire.Location = new System.Drawing.Point(298, 42);
            this.listViewObligatoire.Name = "";
            this.listViewObligatoire.Size = new System.Drawing.Size(229, 150);
            this.listViewObligatoire.TabIndex = 4;
            this.listViewObligatoire.TileSize = new System.Drawing.Size(150, 16);
            this.listViewObligatoire.UseCompatibleStateImageBehavior = false;
            this.listViewObligatoire.View = System.Windows.Forms.View.Tile;
            // 
            // chObligatoire
            // 
            this.chObligatoire.Text = "";
            // 
            // lblObligatoire
            // 
            this.lblObligatoire.BackColor = System.Drawing.Color.Transparent;
            this.lblObligatoire.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblObligatoire.Location = new System.Drawing.Point(298, 18);
            this.lblObligatoire.Name = "";
            this.lblObligatoire.Size = new System.Drawing.Size(200, 23);
            this.lblObligatoire.TabIndex = 3;
            this.lblObligatoire.Text = "";
            // 
            // btnInterditSet
            // 
            this.btnInterditSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnInterditSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnInterditSet.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.btnInterditSet.Location = new System.Drawing.Point(247, 245);
            this.btnInterditSet.Name = "";
            this.btnInterditSet.Size = new System.Drawing.Size(45, 45);
            this.btnInterditSet.TabIndex = 9;
            this.btnInterditSet.TabStop = false;
            // 
            // btnObligatoireSet
            // 
            this.btnObligatoireSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnObligatoireSet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnObligatoireSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnObligatoireSet.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.btnObligatoireSet.Location = new System.Drawing.Point(247, 70);
            this.btnObligatoireSet.Name = "";
            this.btnObligatoireSet.Size = new System.Drawing.Size(45, 45);
            this.btnObligatoireSet.TabIndex = 7;
            this.btnObligatoireSet.TabStop = false;
            // 
            // btnInterditRemove
            // 
            this.btnInterditRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnInterditRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnInterditRemove.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.btnInterditRemove.Location = new System.Drawing.Point(247, 301);
            this.btnInterditRemove.Name = "";
            this.btnInterditRemove.Size = new System.Drawing.Size(45, 45);
            this.btnInterditRemove.TabIndex = 10;
            this.btnInterditRemove.TabStop = false;
            // 
            // btnObligatoireRemove
            // 
            this.btnObligatoireRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnObligatoireRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnObligatoireRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnObligatoireRemove.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.btnObligatoireRemove.Location = new System.Drawing.Point(247, 121);
            this.btnObligatoireRemove.Name = "";
            this.btnObligatoireRemove.Size = new System.Drawing.Size(45, 45);
            this.btnObligatoireRemove.TabIndex = 8;
            this.btnObligatoireRemove.TabStop = false;
            // 
            // listViewInterdit
            // 
            this.listViewInterdit.AllowDrop = true;
            this.listViewInterdit.BackColor = System.Drawing.Color.White;
            this.listViewInterdit.Border.Class = "";
            this.listViewInterdit.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewInterdit.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chInterdit});
            this.listViewInterdit.DisabledBackColor = System.Drawing.Color.Empty;
            this.listViewInterdit.ForeColor = System.Drawing.Color.Black;
            this.listViewInterdit.FullRowSelect = true;
            this.listViewInterdit.HideSelection = false;
            this.listViewInterdit.Location = new System.Drawing.Point(298, 219);
            this.listViewInterdit.Name = "";
            this.listViewInterdit.Size = new System.Drawing.Size(229, 150);
            this.listViewInterdit.TabIndex = 6;
            this.listViewInterdit.TileSize = new System.Drawing.Size(150, 16);
            this.listViewInterdit.UseCompatibleStateImageBehavior = false;
            this.listViewInterdit.View = System.Windows.Forms.View.Tile;
            // 
            // chInterdit
            // 
            this.chInterdit.Text = "";
            // 
            // lblInterdit
            // 
            this.lblInterdit.BackColor = System.Drawing.Color.Transparent;
            this.lblInterdit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblInterdit.Location = new System.Drawing.Point(298, 195);
            this.lblInterdit.Name = "";
            this.lblInterdit.Size = new System.Drawing.Size(200, 23);
            this.lblInterdit.TabIndex = 5;
            this.lblInterdit.Text = "";
            // 
            // pnlDetail
            // 
            this.pnlDetail.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDetail.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDetail.Controls.Add(this.dgvGrpDet);
            this.pnlDetail.Controls.Add(this.panel1);
            this.pnlDetail.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetail.Location = new System.Drawing.Point(20, 47);
            this.pnlDetail.Name = "";
            this.pnlDetail.Padding = new System.Windows.Forms.Padding(1);
            this.pnlDetail.Size = new System.Drawing.Size(832, 420);
            this.pnlDetail.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDetail.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDetail.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDetail.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDetail.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlDetail.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDetail.Style.GradientAngle = 90;
            this.pnlDetail.TabIndex = 7;
            // 
            // pnlUsinage
            // 
            this.pnlUsinage.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlUsinage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlUsinage.Controls.Add(this.gpUsinage);
            this.pnlUsinage.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlUsinage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUsinage.Location = new System.Drawing.Point(20, 47);
            this.pnlUsinage.Name = "";
            this.pnlUsinage.Size = new System.Drawing.Size(832, 420);
            this.pnlUsinage.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlUsinage.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlUsinage.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlUsinage.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlUsinage.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlUsinage.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlUsinage.Style.GradientAngle = 90;
            this.pnlUsinage.TabIndex = 6;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.gpMaxTru);
            this.pnlGeneral.Controls.Add(this.gpIdentification);
            this.pnlGeneral.Controls.Add(this.gpMaxDia);
            this.pnlGeneral.Controls.Add(this.gpLimites);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(20, 47);
            this.pnlGeneral.Name = "";
            this.pnlGeneral.Size = new System.Drawing.Size(832, 420);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 5;
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.CloseButtonVisible = true;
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
            this.tsGeneral.Name = "";
            this.tsGeneral.SelectedTab = this.tiDetail;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(832, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 4;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultiLineFit;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiUsinage);
            this.tsGeneral.Tabs.Add(this.tiDetail);
            this.tsGeneral.Tabs.Add(this.tiPiece);
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "";
            this.tiGeneral.Text = "";
            // 
            // tiUsinage
            // 
            this.tiUsinage.AttachedControl = this.pnlUsinage;
            this.tiUsinage.Name = "";
            this.tiUsinage.Text = "";
            // 
            // tiDetail
            // 
            this.tiDetail.AttachedControl = this.pnlDetail;
            this.tiDetail.Name = "";
            this.tiDetail.Text = "";
            // 
            // tiPiece
            // 
            this.tiPiece.AttachedControl = this.pnlPiece;
            this.tiPiece.Name = "";
            this.tiPiece.Text = "";
            // 
            // pnlPiece
            // 
            this.pnlPiece.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPiece.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPiece.Controls.Add(this.dgvPrefix);
            this.pnlPiece.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPiece.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPiece.Location = new System.Drawing.Point(20, 47);
            this.pnlPiece.Name = "";
            this.pnlPiece.Size = new System.Drawing.Size(832, 420);
            this.pnlPiece.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPiece.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPiece.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPiece.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPiece.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPiece.Style.GradientAngle = 90;
            this.pnlPiece.TabIndex = 17;
            // 
            // dgvPrefix
            // 
            this.dgvPrefix.AllowExpandButtons = false;
            this.dgvPrefix.AllowUserToAddRows = true;
            this.dgvPrefix.AllowUserToChangeEditGrid = true;
            this.dgvPrefix.AllowUserToDeleteRows = true;
            this.dgvPrefix.AllowUserToResizeColumns = true;
            this.dgvPrefix.AllowUserToResizeRows = false;
            this.dgvPrefix.AutoGenerateColumns = false;
            this.dgvPrefix.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvPrefix.CanEditGrid = true;
            this.dgvPrefix.CanShowToolBar = true;
            this.dgvPrefix.ColumnHeaderVisible = true;
            this.dgvPrefix.DataMember = "";
            this.dgvPrefix.DataSource = this.grpFabPrefix;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPrefix.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvPrefix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPrefix.EditGrid = false;
            this.dgvPrefix.EnableButtonNewInBar = true;
            this.dgvPrefix.EnableButtonSupprInBar = true;
            this.dgvPrefix.EnableWaitAnim = false;
            this.dgvPrefix.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvPrefix.Location = new System.Drawing.Point(0, 0);
            this.dgvPrefix.Margin = new System.Windows.Forms.Padding(4);
            this.dgvPrefix.MultiSelect = true;
            this.dgvPrefix.Name = "";
            this.dgvPrefix.RowHeadersVisible = true;
            this.dgvPrefix.SaveConfig = false;
            this.dgvPrefix.ShowColumnContextMenu = true;
            this.dgvPrefix.ShowToolBar = true;
            this.dgvPrefix.Size = new System.Drawing.Size(832, 420);
            this.dgvPrefix.SortString = null;
            this.dgvPrefix.StringAlphaNumeric = true;
            this.dgvPrefix.SupportFiltering = false;
            this.dgvPrefix.TabIndex = 1;
            this.dgvPrefix.VirtualMode = false;
            // 
            // grpFabPrefix
            // 
            this.grpFabPrefix.AllowNew = true;
            this.grpFabPrefix.DataSource = typeof(NormeLin.Plm.GrpFabPrefix.GrpFabPrefix_Table);
            // 
            // prefixCategorieColumn
            // 
            this.prefixCategorieColumn.DataPropertyName = "";
            this.prefixCategorieColumn.HeaderText = "";
            this.prefixCategorieColumn.Name = "";
            this.prefixCategorieColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.prefixCategorieColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // prefixPrefixeColumn
            // 
            this.prefixPrefixeColumn.DataPropertyName = "";
            this.prefixPrefixeColumn.ForbiddenChar = null;
            this.prefixPrefixeColumn.HeaderText = "";
            this.prefixPrefixeColumn.MaxLength = 0;
            this.prefixPrefixeColumn.Name = "";
            this.prefixPrefixeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.prefixPrefixeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // prefixMinAmeColumn
            // 
            this.prefixMinAmeColumn.AffichageUnite = false;
            this.prefixMinAmeColumn.DataPropertyName = "";
            this.prefixMinAmeColumn.DataPropertyUniteName = "";
            this.prefixMinAmeColumn.HeaderText = "";
            this.prefixMinAmeColumn.Name = "";
            this.prefixMinAmeColumn.NbDecimale = 2;
            this.prefixMinAmeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.prefixMinAmeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.prefixMinAmeColumn.SupportNullValue = false;
            this.prefixMinAmeColumn.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.prefixMinAmeColumn.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.prefixMinAmeColumn.VideSiZero = true;
            this.prefixMinAmeColumn.Width = 70;
            // 
            // prefixMinAileColumn
            // 
            this.prefixMinAileColumn.AffichageUnite = false;
            this.prefixMinAileColumn.DataPropertyName = "";
            this.prefixMinAileColumn.DataPropertyUniteName = "";
            this.prefixMinAileColumn.HeaderText = "";
            this.prefixMinAileColumn.Name = "";
            this.prefixMinAileColumn.NbDecimale = 2;
            this.prefixMinAileColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.prefixMinAileColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.prefixMinAileColumn.SupportNullValue = false;
            this.prefixMinAileColumn.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.prefixMinAileColumn.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.prefixMinAileColumn.VideSiZero = true;
            this.prefixMinAileColumn.Width = 70;
            // 
            // prefixMinEAmeColumn
            // 
            this.prefixMinEAmeColumn.AffichageUnite = false;
            this.prefixMinEAmeColumn.DataPropertyName = "";
            this.prefixMinEAmeColumn.DataPropertyUniteName = "";
            this.prefixMinEAmeColumn.HeaderText = "";
            this.prefixMinEAmeColumn.Name = "";
            this.prefixMinEAmeColumn.NbDecimale = 2;
            this.prefixMinEAmeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.prefixMinEAmeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.prefixMinEAmeColumn.SupportNullValue = false;
            this.prefixMinEAmeColumn.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.prefixMinEAmeColumn.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.prefixMinEAmeColumn.VideSiZero = true;
            this.prefixMinEAmeColumn.Width = 70;
            // 
            // prefixMinEAileColumn
            // 
            this.prefixMinEAileColumn.AffichageUnite = false;
            this.prefixMinEAileColumn.DataPropertyName = "";
            this.prefixMinEAileColumn.DataPropertyUniteName = "";
            this.prefixMinEAileColumn.HeaderText = "";
            this.prefixMinEAileColumn.Name = "";
            this.prefixMinEAileColumn.NbDecimale = 2;
            this.prefixMinEAileColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.prefixMinEAileColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.prefixMinEAileColumn.SupportNullValue = false;
            this.prefixMinEAileColumn.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.prefixMinEAileColumn.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.prefixMinEAileColumn.VideSiZero = true;
            this.prefixMinEAileColumn.Width = 70;
            // 
            // prefixMaxAmeColumn
            // 
            this.prefixMaxAmeColumn.AffichageUnite = false;
            this.prefixMaxAmeColumn.DataPropertyName = "";
            this.prefixMaxAmeColumn.DataPropertyUniteName = "";
            this.prefixMaxAmeColumn.HeaderText = "";
            this.prefixMaxAmeColumn.Name = "";
            this.prefixMaxAmeColumn.NbDecimale = 2;
            this.prefixMaxAmeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.prefixMaxAmeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.prefixMaxAmeColumn.SupportNullValue = false;
            this.prefixMaxAmeColumn.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.prefixMaxAmeColumn.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.prefixMaxAmeColumn.VideSiZero = true;
            this.prefixMaxAmeColumn.Width = 70;
            // 
            // prefixMaxAileColumn
            // 
            this.prefixMaxAileColumn.AffichageUnite = false;
            this.prefixMaxAileColumn.DataPropertyName = "";
            this.prefixMaxAileColumn.DataPropertyUniteName = "";
            this.prefixMaxAileColumn.HeaderText = "";
            this.prefixMaxAileColumn.Name = "";
            this.prefixMaxAileColumn.NbDecimale = 2;
            this.prefixMaxAileColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.prefixMaxAileColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.prefixMaxAileColumn.SupportNullValue = false;
            this.prefixMaxAileColumn.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.prefixMaxAileColumn.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.prefixMaxAileColumn.VideSiZero = true;
            this.prefixMaxAileColumn.Width = 70;
            // 
            // prefixMaxEAmeColumn
            // 
            this.prefixMaxEAmeColumn.AffichageUnite = false;
            this.prefixMaxEAmeColumn.DataPropertyName = "";
            this.prefixMaxEAmeColumn.DataPropertyUniteName = "";
            this.prefixMaxEAmeColumn.HeaderText = "";
            this.prefixMaxEAmeColumn.Name = "";
            this.prefixMaxEAmeColumn.NbDecimale = 2;
            this.prefixMaxEAmeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.prefixMaxEAmeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.prefixMaxEAmeColumn.SupportNullValue = false;
            this.prefixMaxEAmeColumn.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.prefixMaxEAmeColumn.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.prefixMaxEAmeColumn.VideSiZero = true;
            this.prefixMaxEAmeColumn.Width = 70;
            // 
            // prefixMaxEAileColumn
            // 
            this.prefixMaxEAileColumn.AffichageUnite = false;
            this.prefixMaxEAileColumn.DataPropertyName = "";
            this.prefixMaxEAileColumn.DataPropertyUniteName = "";
            this.prefixMaxEAileColumn.HeaderText = "";
            this.prefixMaxEAileColumn.Name = "";
            this.prefixMaxEAileColumn.NbDecimale = 2;
            this.prefixMaxEAileColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.prefixMaxEAileColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.prefixMaxEAileColumn.SupportNullValue = false;
            this.prefixMaxEAileColumn.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.prefixMaxEAileColumn.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.prefixMaxEAileColumn.VideSiZero = true;
            this.prefixMaxEAileColumn.Width = 70;
            // 
            // dataGridViewTextBoxCategorie
            // 
            this.dataGridViewTextBoxCategorie.DataPropertyName = "";
            this.dataGridViewTextBoxCategorie.HeaderText = "";
            this.dataGridViewTextBoxCategorie.Name = "";
            this.dataGridViewTextBoxCategorie.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxCategorie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxPrefixe
            // 
            this.dataGridViewTextBoxPrefixe.DataPropertyName = "";
            this.dataGridViewTextBoxPrefixe.ForbiddenChar = null;
            this.dataGridViewTextBoxPrefixe.HeaderText = "";
            this.dataGridViewTextBoxPrefixe.Name = "";
            this.dataGridViewTextBoxPrefixe.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxPrefixe.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxMinAme
            // 
            this.dataGridViewTextBoxMinAme.AffichageUnite = false;
            this.dataGridViewTextBoxMinAme.DataPropertyName = "";
            this.dataGridViewTextBoxMinAme.DataPropertyUniteName = "";
            this.dataGridViewTextBoxMinAme.HeaderText = "";
            this.dataGridViewTextBoxMinAme.Name = "";
            this.dataGridViewTextBoxMinAme.NbDecimale = 2;
            this.dataGridViewTextBoxMinAme.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxMinAme.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxMinAme.SupportNullValue = false;
            this.dataGridViewTextBoxMinAme.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.dataGridViewTextBoxMinAme.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.dataGridViewTextBoxMinAme.VideSiZero = true;
            this.dataGridViewTextBoxMinAme.Width = 70;
            // 
            // dataGridViewTextBoxMinAile
            // 
            this.dataGridViewTextBoxMinAile.AffichageUnite = false;
            this.dataGridViewTextBoxMinAile.DataPropertyName = "";
            this.dataGridViewTextBoxMinAile.DataPropertyUniteName = "";
            this.dataGridViewTextBoxMinAile.HeaderText = "";
            this.dataGridViewTextBoxMinAile.Name = "";
            this.dataGridViewTextBoxMinAile.NbDecimale = 2;
            this.dataGridViewTextBoxMinAile.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxMinAile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxMinAile.SupportNullValue = false;
            this.dataGridViewTextBoxMinAile.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.dataGridViewTextBoxMinAile.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.dataGridViewTextBoxMinAile.VideSiZero = true;
            this.dataGridViewTextBoxMinAile.Width = 70;
            // 
            // dataGridViewTextBoxMinEAme
            // 
            this.dataGridViewTextBoxMinEAme.AffichageUnite = false;
            this.dataGridViewTextBoxMinEAme.DataPropertyName = "";
            this.dataGridViewTextBoxMinEAme.DataPropertyUniteName = "";
            this.dataGridViewTextBoxMinEAme.HeaderText = "";
            this.dataGridViewTextBoxMinEAme.Name = "";
            this.dataGridViewTextBoxMinEAme.NbDecimale = 2;
            this.dataGridViewTextBoxMinEAme.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxMinEAme.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxMinEAme.SupportNullValue = false;
            this.dataGridViewTextBoxMinEAme.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.dataGridViewTextBoxMinEAme.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.dataGridViewTextBoxMinEAme.VideSiZero = true;
            this.dataGridViewTextBoxMinEAme.Width = 70;
            // 
            // dataGridViewTextBoxMinEAile
            // 
            this.dataGridViewTextBoxMinEAile.AffichageUnite = false;
            this.dataGridViewTextBoxMinEAile.DataPropertyName = "";
            this.dataGridViewTextBoxMinEAile.DataPropertyUniteName = "";
            this.dataGridViewTextBoxMinEAile.HeaderText = "";
            this.dataGridViewTextBoxMinEAile.Name = "";
            this.dataGridViewTextBoxMinEAile.NbDecimale = 2;
            this.dataGridViewTextBoxMinEAile.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxMinEAile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxMinEAile.SupportNullValue = false;
            this.dataGridViewTextBoxMinEAile.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.dataGridViewTextBoxMinEAile.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.dataGridViewTextBoxMinEAile.VideSiZero = true;
            this.dataGridViewTextBoxMinEAile.Width = 70;
            // 
            // dataGridViewTextBoxMaxAme
            // 
            this.dataGridViewTextBoxMaxAme.AffichageUnite = false;
            this.dataGridViewTextBoxMaxAme.DataPropertyName = "";
            this.dataGridViewTextBoxMaxAme.DataPropertyUniteName = "";
            this.dataGridViewTextBoxMaxAme.HeaderText = "";
            this.dataGridViewTextBoxMaxAme.Name = "";
            this.dataGridViewTextBoxMaxAme.NbDecimale = 2;
            this.dataGridViewTextBoxMaxAme.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxMaxAme.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxMaxAme.SupportNullValue = false;
            this.dataGridViewTextBoxMaxAme.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.dataGridViewTextBoxMaxAme.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.dataGridViewTextBoxMaxAme.VideSiZero = true;
            this.dataGridViewTextBoxMaxAme.Width = 70;
            // 
            // dataGridViewTextBoxMaxAile
            // 
            this.dataGridViewTextBoxMaxAile.AffichageUnite = false;
            this.dataGridViewTextBoxMaxAile.DataPropertyName = "";
            this.dataGridViewTextBoxMaxAile.DataPropertyUniteName = "";
            this.dataGridViewTextBoxMaxAile.HeaderText = "";
            this.dataGridViewTextBoxMaxAile.Name = "";
            this.dataGridViewTextBoxMaxAile.NbDecimale = 2;
            this.dataGridViewTextBoxMaxAile.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxMaxAile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxMaxAile.SupportNullValue = false;
            this.dataGridViewTextBoxMaxAile.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.dataGridViewTextBoxMaxAile.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.dataGridViewTextBoxMaxAile.VideSiZero = true;
            this.dataGridViewTextBoxMaxAile.Width = 70;
            // 
            // dataGridViewTextBoxMaxEAme
            // 
            this.dataGridViewTextBoxMaxEAme.AffichageUnite = false;
            this.dataGridViewTextBoxMaxEAme.DataPropertyName = "";
            this.dataGridViewTextBoxMaxEAme.DataPropertyUniteName = "";
            this.dataGridViewTextBoxMaxEAme.HeaderText = "";
            this.dataGridViewTextBoxMaxEAme.Name = "";
            this.dataGridViewTextBoxMaxEAme.NbDecimale = 2;
            this.dataGridViewTextBoxMaxEAme.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxMaxEAme.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxMaxEAme.SupportNullValue = false;
            this.dataGridViewTextBoxMaxEAme.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.dataGridViewTextBoxMaxEAme.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.dataGridViewTextBoxMaxEAme.VideSiZero = true;
            this.dataGridViewTextBoxMaxEAme.Width = 70;
            // 
            // dataGridViewTextBoxMaxEAile
            // 
            this.dataGridViewTextBoxMaxEAile.AffichageUnite = false;
            this.dataGridViewTextBoxMaxEAile.DataPropertyName = "";
            this.dataGridViewTextBoxMaxEAile.DataPropertyUniteName = "";
            this.dataGridViewTextBoxMaxEAile.HeaderText = "";
            this.dataGridViewTextBoxMaxEAile.Name = "";
            this.dataGridViewTextBoxMaxEAile.NbDecimale = 2;
            this.dataGridViewTextBoxMaxEAile.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxMaxEAile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxMaxEAile.SupportNullValue = false;
            this.dataGridViewTextBoxMaxEAile.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.dataGridViewTextBoxMaxEAile.Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.dataGridViewTextBoxMaxEAile.VideSiZero = true;
            this.dataGridViewTextBoxMaxEAile.Width = 70;
            // 
            // FormGrpFab
            // 
            this.HelpId = 53;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("")));
            this.LabelKey1 = "";
            this.LabelKey2 = "";
            this.MinimumSize = new System.Drawing.Size(872, 560);
            this.Name = "";
            this.Size = new System.Drawing.Size(872, 560);
            this.Titre = "";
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
            this.gpIdentification.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpFab_RowBindingSource)).EndInit();
            this.gpMaxTru.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiBackWebMaxTru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiFlangeInfMaxTru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiFlangeSupMaxTru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiWebMaxTru)).EndInit();
            this.gpLimites.ResumeLayout(false);
            this.gpMaxDia.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiBackWebMaxDia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiFlangeInfMaxDia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiFlangeSupMaxDia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiWebMaxDia)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrpDet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDetTableBindingSource)).EndInit();
            this.gpUsinage.ResumeLayout(false);
            this.pnlDetail.ResumeLayout(false);
            this.pnlUsinage.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlPiece.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrefix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFabPrefix)).EndInit();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.LabelX lblDes;
        private DevComponents.DotNetBar.LabelX lblGrpNam;
        private DevComponents.DotNetBar.Controls.GroupPanel gpIdentification;
        internal ElnoRa.SPTextBox tbGrpDest;
        internal System.Windows.Forms.BindingSource grpFab_RowBindingSource;
        internal ElnoRa.SPTextBox tbGrpNam;
        private DevComponents.DotNetBar.Controls.GroupPanel gpLimites;
        internal ElnoRa.TexteBoxMesure tbmMaxLength;
        internal ElnoRa.TexteBoxMesure tbmMinLength;
        internal ElnoRa.TexteBoxMesure tbmMaxDiam;
        internal ElnoRa.TexteBoxMesure tbmMinDiam;
        internal ElnoRa.TexteBoxMesure tbmMaxAngle;
        internal ElnoRa.TexteBoxMesure tbmMinAngle;
        internal ElnoRa.TexteBoxMesure tbmMaxWeight;
        internal ElnoRa.TexteBoxMesure tbmMinWeight;
        private DevComponents.DotNetBar.Controls.GroupPanel gpMaxDia;
        private ElnoRa.SpIntegerInput iiWebMaxDia;
        private DevComponents.DotNetBar.Controls.GroupPanel gpMaxTru;
        private ElnoRa.SpIntegerInput iiBackWebMaxTru;
        private ElnoRa.SpIntegerInput iiFlangeInfMaxTru;
        private ElnoRa.SpIntegerInput iiFlangeSupMaxTru;
        private ElnoRa.SpIntegerInput iiWebMaxTru;
        private DevComponents.DotNetBar.LabelX lblWebMaxDia;
        private ElnoRa.SpIntegerInput iiBackWebMaxDia;
        private ElnoRa.SpIntegerInput iiFlangeInfMaxDia;
        private ElnoRa.SpIntegerInput iiFlangeSupMaxDia;
        private DevComponents.DotNetBar.LabelX lblBackWebMaxTru;
        private DevComponents.DotNetBar.LabelX lblFlangeInfMaxTru;
        private DevComponents.DotNetBar.LabelX lblFlangeSupMaxTru;
        private DevComponents.DotNetBar.LabelX lblWebMaxTru;
        private DevComponents.DotNetBar.LabelX lblBackWebMaxDia;
        private DevComponents.DotNetBar.LabelX lblFlangeInfMaxDia;
        private DevComponents.DotNetBar.LabelX lblFlangeSupMaxDia;
        internal DevComponents.DotNetBar.Controls.ListViewEx listViewInterdit;
        private System.Windows.Forms.ColumnHeader chInterdit;
        internal DevComponents.DotNetBar.Controls.ListViewEx listViewObligatoire;
        private System.Windows.Forms.ColumnHeader chObligatoire;
        internal DevComponents.DotNetBar.ButtonX btnInterditRemove;
        internal DevComponents.DotNetBar.ButtonX btnInterditSet;
        internal DevComponents.DotNetBar.ButtonX btnObligatoireRemove;
        internal DevComponents.DotNetBar.ButtonX btnObligatoireSet;
        private DevComponents.DotNetBar.LabelX lblTooling;
        private DevComponents.DotNetBar.LabelX lblInterdit;
        private DevComponents.DotNetBar.LabelX lblObligatoire;
        internal DevComponents.DotNetBar.Controls.DataGridViewX dgvGrpDet;
        internal System.Windows.Forms.BindingSource grpDetTableBindingSource;
        internal DevComponents.DotNetBar.ButtonX btnAdd;
        internal DevComponents.DotNetBar.ButtonX btnRemove;
        private DevComponents.DotNetBar.Controls.GroupPanel gpUsinage;
        internal DevComponents.DotNetBar.Controls.ListViewEx listViewUsinage;
        private System.Windows.Forms.Panel panel1;
        internal DevComponents.DotNetBar.PanelEx pnlMaximum;
        internal DevComponents.DotNetBar.PanelEx pnlMinimum;
        internal DevComponents.DotNetBar.ButtonX btnAddAll;
        private DevComponents.DotNetBar.PanelEx pnlUsinage;
        private DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        internal DevComponents.DotNetBar.TabItem tiDetail;
        private DevComponents.DotNetBar.TabItem tiGeneral;
        private DevComponents.DotNetBar.TabItem tiUsinage;
        private DevComponents.DotNetBar.PanelEx pnlDetail;
        internal DevComponents.DotNetBar.LabelX lblError;
        private ElnoRa.SPProfileCategoryColumn prefixCategorieColumn;
        private ElnoRa.SP_TextBoxDataGridViewColumn prefixPrefixeColumn;
        private ElnoRa.SPTextBoxMesureColumn prefixMinAmeColumn;
        private ElnoRa.SPTextBoxMesureColumn prefixMinAileColumn;
        private ElnoRa.SPTextBoxMesureColumn prefixMinEAmeColumn;
        private ElnoRa.SPTextBoxMesureColumn prefixMinEAileColumn;
        private ElnoRa.SPTextBoxMesureColumn prefixMaxAmeColumn;
        private ElnoRa.SPTextBoxMesureColumn prefixMaxAileColumn;
        private ElnoRa.SPTextBoxMesureColumn prefixMaxEAmeColumn;
        private ElnoRa.SPTextBoxMesureColumn prefixMaxEAileColumn;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkAxe;
        private DevComponents.DotNetBar.LabelX lblAxe;
        internal ElnoRa.TexteBoxMesure tbmMinWidth;
        internal ElnoRa.TexteBoxMesure tbmMaxWidth;
        internal DevComponents.DotNetBar.LabelX lblDiam;
        internal DevComponents.DotNetBar.LabelX lblAngle;
        internal DevComponents.DotNetBar.LabelX lblWeight;
        internal DevComponents.DotNetBar.LabelX lblLength;
        internal DevComponents.DotNetBar.LabelX lblWidth;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkPlate;
        internal DevComponents.DotNetBar.LabelX lblPlate;
        private ElnoRa.TexteBoxMesure tbmTruValue;
        private DevComponents.DotNetBar.LabelX lblTruValue;
        private DevComponents.DotNetBar.PanelEx pnlPiece;
        internal DevComponents.DotNetBar.TabItem tiPiece;
        internal ElnoRa.SP_DataGridView dgvPrefix;
        internal System.Windows.Forms.BindingSource grpFabPrefix;
        internal DevComponents.DotNetBar.LabelX lblCutToLength;
        internal ElnoRa.SpComboBox cbCutToLength;
        internal DevComponents.DotNetBar.LabelX lblMax;
        internal DevComponents.DotNetBar.LabelX lblMin;
        internal ElnoRa.SPProfileCategoryColumn dataGridViewTextBoxCategorie;
        internal ElnoRa.SP_TextBoxDataGridViewColumn dataGridViewTextBoxPrefixe;
        internal ElnoRa.SPTextBoxMesureColumn dataGridViewTextBoxMinAme;
        internal ElnoRa.SPTextBoxMesureColumn dataGridViewTextBoxMinAile;
        internal ElnoRa.SPTextBoxMesureColumn dataGridViewTextBoxMinEAme;
        internal ElnoRa.SPTextBoxMesureColumn dataGridViewTextBoxMinEAile;
        internal ElnoRa.SPTextBoxMesureColumn dataGridViewTextBoxMaxAme;
        internal ElnoRa.SPTextBoxMesureColumn dataGridViewTextBoxMaxAile;
        internal ElnoRa.SPTextBoxMesureColumn dataGridViewTextBoxMaxEAme;
        internal ElnoRa.SPTextBoxMesureColumn dataGridViewTextBoxMaxEAile;
    }
}
