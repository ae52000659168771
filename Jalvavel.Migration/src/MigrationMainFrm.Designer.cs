namespace Jalvavel.Migration
{
    public class MigrationMainFrm : System.Windows.Forms.Form
    {
        /// <summary>
        ///  Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public MigrationMainFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  Nettoyage des ressources utilisées.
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        ///  Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        ///  le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MigrationMainFrm));
        this.wizard1 = new DevComponents.DotNetBar.Wizard();
        this.wpHome = new DevComponents.DotNetBar.WizardPage();
        this.label7 = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.wpDataBase = new DevComponents.DotNetBar.WizardPage();
        this.lblDataBase = new System.Windows.Forms.Label();
        this.lblServerName = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.pbDataBaseOk = new System.Windows.Forms.PictureBox();
        this.tbDataBase = new DevComponents.DotNetBar.Controls.TextBoxX();
        this.tbServerName = new DevComponents.DotNetBar.Controls.TextBoxX();
        this.wpBaseFolder = new DevComponents.DotNetBar.WizardPage();
        this.pbDataFolderOk = new System.Windows.Forms.PictureBox();
        this.label8 = new System.Windows.Forms.Label();
        this.tbDataPath = new DevComponents.DotNetBar.Controls.TextBoxX();
        this.pbCompanyOk = new System.Windows.Forms.PictureBox();
        this.cbSelectCompany = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        this.companyTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
        this.label6 = new System.Windows.Forms.Label();
        this.pbBaseFolderOk = new System.Windows.Forms.PictureBox();
        this.label3 = new System.Windows.Forms.Label();
        this.tbBasePath = new DevComponents.DotNetBar.Controls.TextBoxX();
        this.wpElements = new DevComponents.DotNetBar.WizardPage();
        this.tvElements = new DevComponents.AdvTree.AdvTree();
        this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
        this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
        this.imageList1 = new System.Windows.Forms.ImageList(this.components);
        this.nodeStandardFlats = new DevComponents.AdvTree.Node();
        this.cell1 = new DevComponents.AdvTree.Cell();
        this.nodePainting = new DevComponents.AdvTree.Node();
        this.cell3 = new DevComponents.AdvTree.Cell();
        this.nodeTreatment = new DevComponents.AdvTree.Node();
        this.cell4 = new DevComponents.AdvTree.Cell();
        this.nodeMaterial = new DevComponents.AdvTree.Node();
        this.cell5 = new DevComponents.AdvTree.Cell();
        this.nodeStrictMaterial = new DevComponents.AdvTree.Node();
        this.cell6 = new DevComponents.AdvTree.Cell();
        this.nodeProfil = new DevComponents.AdvTree.Node();
        this.cell7 = new DevComponents.AdvTree.Cell();
        this.nodeProfilStrict = new DevComponents.AdvTree.Node();
        this.cell8 = new DevComponents.AdvTree.Cell();
        this.nodeTooling = new DevComponents.AdvTree.Node();
        this.cell2 = new DevComponents.AdvTree.Cell();
        this.nodeProfilGroup = new DevComponents.AdvTree.Node();
        this.cell9 = new DevComponents.AdvTree.Cell();
        this.nodeStandardTooling = new DevComponents.AdvTree.Node();
        this.cell10 = new DevComponents.AdvTree.Cell();
        this.nodeRemonte = new DevComponents.AdvTree.Node();
        this.cellRemonte = new DevComponents.AdvTree.Cell();
        this.nodeRemonteFromDate = new DevComponents.AdvTree.Node();
        this.cell13 = new DevComponents.AdvTree.Cell();
        this.nodePoint = new DevComponents.AdvTree.Node();
        this.cellPoint = new DevComponents.AdvTree.Cell();
        this.nodePointFromDate = new DevComponents.AdvTree.Node();
        this.cell14 = new DevComponents.AdvTree.Cell();
        this.dtiPointStartDate = new ValvoNia.UI.SpDateTimeInput();
        this.dtiFeedbackStartDate = new ValvoNia.UI.SpDateTimeInput();
        this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
        this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
        this.label4 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.wpProcess = new DevComponents.DotNetBar.WizardPage();
        this.tbLog = new System.Windows.Forms.RichTextBox();
        this.pbProcess = new System.Windows.Forms.ProgressBar();
        this.fbdBasePath = new System.Windows.Forms.FolderBrowserDialog();
        this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
        this.bgwProcess = new System.ComponentModel.BackgroundWorker();
        this.fbdDataPath = new System.Windows.Forms.FolderBrowserDialog();
            this.wizard1.SuspendLayout();
            this.wpHome.SuspendLayout();
            this.wpDataBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDataBaseOk)).BeginInit();
            this.wpBaseFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDataFolderOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCompanyOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyTableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBaseFolderOk)).BeginInit();
            this.wpElements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvElements)).BeginInit();
            this.tvElements.SuspendLayout();
            this.wpProcess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiFeedbackStartDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiPointStartDate)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.BackColor = System.Drawing.SystemColors.Control;
            this.wizard1.CancelButtonText = "Annuler";
            this.wizard1.Cursor = System.Windows.Forms.Cursors.Default;
            this.wizard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard1.FinishButtonTabIndex = 3;
            this.wizard1.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
            this.wizard1.FooterStyle.BackColorGradientAngle = 90;
            this.wizard1.FooterStyle.BorderBottomWidth = 1;
            this.wizard1.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizard1.FooterStyle.BorderLeftWidth = 1;
            this.wizard1.FooterStyle.BorderRightWidth = 1;
            this.wizard1.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.wizard1.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
            this.wizard1.FooterStyle.BorderTopWidth = 1;
            this.wizard1.FooterStyle.Class = "";
            this.wizard1.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizard1.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizard1.FooterStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.wizard1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.wizard1.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.wizard1.HeaderDescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizard1.HeaderDescriptionIndent = 16;
            this.wizard1.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.wizard1.HeaderStyle.BackColorGradientAngle = 90;
            this.wizard1.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.wizard1.HeaderStyle.BorderBottomWidth = 1;
            this.wizard1.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizard1.HeaderStyle.BorderLeftWidth = 1;
            this.wizard1.HeaderStyle.BorderRightWidth = 1;
            this.wizard1.HeaderStyle.BorderTopWidth = 1;
            this.wizard1.HeaderStyle.Class = "";
            this.wizard1.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizard1.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizard1.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.wizard1.HelpButtonVisible = false;
            this.wizard1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(578, 410);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.wpHome,
            this.wpDataBase,
            this.wpBaseFolder,
            this.wpElements,
            this.wpProcess});
            // 
            // wpHome
            // 
            this.wpHome.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wpHome.BackColor = System.Drawing.Color.White;
            this.wpHome.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.wpHome.Controls.Add(this.label7);
            this.wpHome.Controls.Add(this.label1);
            this.wpHome.InteriorPage = false;
            this.wpHome.Location = new System.Drawing.Point(0, 0);
            this.wpHome.Name = "wpHome";
            this.wpHome.Size = new System.Drawing.Size(578, 364);
            this.wpHome.Style.BackColor = System.Drawing.Color.White;
            this.wpHome.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wizardPage1.Style.BackgroundImage")));
            this.wpHome.Style.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.TopLeft;
            this.wpHome.Style.Class = "";
            this.wpHome.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpHome.StyleMouseDown.Class = "";
            this.wpHome.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpHome.StyleMouseOver.Class = "";
            this.wpHome.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpHome.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(274, 110);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(292, 140);
            this.label7.TabIndex = 1;
            this.label7.Text = "Cet assistant permet de migrer ses données issues de Stamped C&C vers DevLaser";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            this.label1.Location = new System.Drawing.Point(194, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(331, 66);
            this.label1.TabIndex = 0;
            this.label1.Text = "Bienvenue dans l\'assistant de migration de données";
            // 
            // wpDataBase
            // 
            this.wpDataBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wpDataBase.AntiAlias = false;
            this.wpDataBase.Controls.Add(this.lblDataBase);
            this.wpDataBase.Controls.Add(this.lblServerName);
            this.wpDataBase.Controls.Add(this.label2);
            this.wpDataBase.Controls.Add(this.pbDataBaseOk);
            this.wpDataBase.Controls.Add(this.tbDataBase);
            this.wpDataBase.Controls.Add(this.tbServerName);
            this.wpDataBase.InteriorPage = false;
            this.wpDataBase.Location = new System.Drawing.Point(0, 0);
            this.wpDataBase.Name = "wpDataBase";
            this.wpDataBase.Size = new System.Drawing.Size(578, 364);
            this.wpDataBase.Style.BackColor = System.Drawing.Color.White;
            this.wpDataBase.Style.Class = "";
            this.wpDataBase.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpDataBase.StyleMouseDown.Class = "";
            this.wpDataBase.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpDataBase.StyleMouseOver.Class = "";
            this.wpDataBase.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpDataBase.TabIndex = 10;
            // 
            // lblDataBase
            // 
            this.lblDataBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDataBase.BackColor = System.Drawing.Color.Transparent;
            this.lblDataBase.Location = new System.Drawing.Point(41, 117);
            this.lblDataBase.Name = "lblDataBase";
            this.lblDataBase.Size = new System.Drawing.Size(65, 96);
            this.lblDataBase.TabIndex = 21;
            this.lblDataBase.Text = "Nom de la base de données";
            // 
            // lblServerName
            // 
            this.lblServerName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblServerName.BackColor = System.Drawing.Color.Transparent;
            this.lblServerName.Location = new System.Drawing.Point(41, 81);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(65, 96);
            this.lblServerName.TabIndex = 18;
            this.lblServerName.Text = "Nom du serveur";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(21, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Dossier de base de SQL";
            // 
            // pbDataBaseOk
            // 
            this.pbDataBaseOk.BackColor = System.Drawing.Color.Transparent;
            this.pbDataBaseOk.Location = new System.Drawing.Point(545, 115);
            this.pbDataBaseOk.Name = "pbDataBaseOk";
            this.pbDataBaseOk.Size = new System.Drawing.Size(16, 16);
            this.pbDataBaseOk.TabIndex = 16;
            this.pbDataBaseOk.TabStop = false;
            // 
            // tbDataBase
            // 
            this.tbDataBase.Border.Class = "TextBoxBorder";
            this.tbDataBase.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDataBase.Location = new System.Drawing.Point(124, 113);
            this.tbDataBase.Name = "tbDataBase";
            this.tbDataBase.ReadOnly = true;
            this.tbDataBase.Size = new System.Drawing.Size(415, 20);
            this.tbDataBase.TabIndex = 7;
            // 
            // tbServerName
            // 
            this.tbServerName.Border.Class = "TextBoxBorder";
            this.tbServerName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbServerName.Location = new System.Drawing.Point(124, 77);
            this.tbServerName.Name = "tbServerName";
            this.tbServerName.ReadOnly = true;
            this.tbServerName.Size = new System.Drawing.Size(415, 20);
            this.tbServerName.TabIndex = 4;
            // 
            // wpBaseFolder
            // 
            this.wpBaseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wpBaseFolder.AntiAlias = false;
            this.wpBaseFolder.Controls.Add(this.pbDataFolderOk);
            this.wpBaseFolder.Controls.Add(this.label8);
            this.wpBaseFolder.Controls.Add(this.tbDataPath);
            this.wpBaseFolder.Controls.Add(this.pbCompanyOk);
            this.wpBaseFolder.Controls.Add(this.cbSelectCompany);
            this.wpBaseFolder.Controls.Add(this.label6);
            this.wpBaseFolder.Controls.Add(this.pbBaseFolderOk);
            this.wpBaseFolder.Controls.Add(this.label3);
            this.wpBaseFolder.Controls.Add(this.tbBasePath);
            this.wpBaseFolder.InteriorPage = false;
            this.wpBaseFolder.Location = new System.Drawing.Point(0, 0);
            this.wpBaseFolder.Name = "wpBaseFolder";
            this.wpBaseFolder.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpBaseFolder.Size = new System.Drawing.Size(578, 364);
            this.wpBaseFolder.Style.BackColor = System.Drawing.Color.White;
            this.wpBaseFolder.Style.Class = "";
            this.wpBaseFolder.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpBaseFolder.StyleMouseDown.Class = "";
            this.wpBaseFolder.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpBaseFolder.StyleMouseOver.Class = "";
            this.wpBaseFolder.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpBaseFolder.TabIndex = 9;
            // 
            // pbDataFolderOk
            // 
            this.pbDataFolderOk.BackColor = System.Drawing.Color.Transparent;
            this.pbDataFolderOk.Location = new System.Drawing.Point(559, 154);
            this.pbDataFolderOk.Name = "pbDataFolderOk";
            this.pbDataFolderOk.Size = new System.Drawing.Size(16, 16);
            this.pbDataFolderOk.TabIndex = 10;
            this.pbDataFolderOk.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(21, 112);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(116, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Dossier de données :";
            // 
            // tbDataPath
            // 
            this.tbDataPath.Border.Class = "TextBoxBorder";
            this.tbDataPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDataPath.ButtonCustom.Visible = true;
            this.tbDataPath.Location = new System.Drawing.Point(31, 152);
            this.tbDataPath.Name = "tbDataPath";
            this.tbDataPath.ReadOnly = true;
            this.tbDataPath.Size = new System.Drawing.Size(522, 20);
            this.tbDataPath.TabIndex = 8;
            // 
            // pbCompanyOk
            // 
            this.pbCompanyOk.BackColor = System.Drawing.Color.Transparent;
            this.pbCompanyOk.Location = new System.Drawing.Point(558, 241);
            this.pbCompanyOk.Name = "pbCompanyOk";
            this.pbCompanyOk.Size = new System.Drawing.Size(16, 16);
            this.pbCompanyOk.TabIndex = 7;
            this.pbCompanyOk.TabStop = false;
            // 
            // cbSelectCompany
            // 
            this.cbSelectCompany.DataSource = this.companyTableBindingSource;
            this.cbSelectCompany.DisplayMember = "Name";
            this.cbSelectCompany.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSelectCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelectCompany.FormattingEnabled = true;
            this.cbSelectCompany.ItemHeight = 14;
            this.cbSelectCompany.Location = new System.Drawing.Point(30, 239);
            this.cbSelectCompany.Name = "cbSelectCompany";
            this.cbSelectCompany.Size = new System.Drawing.Size(522, 20);
            this.cbSelectCompany.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbSelectCompany.TabIndex = 6;
            this.cbSelectCompany.ValueMember = "Id";
            // 
            // companyTableBindingSource
            // 
            this.companyTableBindingSource.DataSource = typeof(NormeLin.Base.Company.Company_Table);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(20, 199);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Société à migrer :";
            // 
            // pbBaseFolderOk
            // 
            this.pbBaseFolderOk.BackColor = System.Drawing.Color.Transparent;
            this.pbBaseFolderOk.Location = new System.Drawing.Point(558, 62);
            this.pbBaseFolderOk.Name = "pbBaseFolderOk";
            this.pbBaseFolderOk.Size = new System.Drawing.Size(16, 16);
            this.pbBaseFolderOk.TabIndex = 3;
            this.pbBaseFolderOk.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(20, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(118, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Répertoire Anciennes :";
            // 
            // tbBasePath
            // 
            this.tbBasePath.Border.Class = "TextBoxBorder";
            this.tbBasePath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbBasePath.ButtonCustom.Visible = true;
            this.tbBasePath.Location = new System.Drawing.Point(30, 60);
            this.tbBasePath.Name = "tbBasePath";
            this.tbBasePath.ReadOnly = true;
            this.tbBasePath.Size = new System.Drawing.Size(522, 20);
            this.tbBasePath.TabIndex = 1;
            // 
            // wpElements
            // 
            this.wpElements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wpElements.AntiAlias = false;
            this.wpElements.Controls.Add(this.tvElements);
            this.wpElements.Controls.Add(this.label4);
            this.wpElements.Controls.Add(this.label5);
            this.wpElements.InteriorPage = false;
            this.wpElements.Location = new System.Drawing.Point(0, 0);
            this.wpElements.Name = "wpElements";
            this.wpElements.Size = new System.Drawing.Size(578, 364);
            this.wpElements.Style.BackColor = System.Drawing.Color.White;
            this.wpElements.Style.Class = "";
            this.wpElements.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpElements.StyleMouseDown.Class = "";
            this.wpElements.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpElements.StyleMouseOver.Class = "";
            this.wpElements.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpElements.TabIndex = 11;
            // 
            // tvElements
            // 
            this.tvElements.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvElements.AllowDrop = true;
            this.tvElements.BackColor = System.Drawing.SystemColors.Window;
            this.tvElements.BackgroundStyle.Class = "TreeBorderKey";
            this.tvElements.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvElements.Columns.Add(this.columnHeader1);
            this.tvElements.Columns.Add(this.columnHeader2);
            this.tvElements.Controls.Add(this.dtiFeedbackStartDate);
            this.tvElements.Controls.Add(this.dtiPointStartDate);
            this.tvElements.DragDropEnabled = false;
            this.tvElements.DragDropNodeCopyEnabled = false;
            this.tvElements.ImageList = this.imageList1;
            this.tvElements.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.tvElements.Location = new System.Drawing.Point(23, 40);
            this.tvElements.MultiNodeDragDropAllowed = false;
            this.tvElements.Name = "tvElements";
            this.tvElements.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeStandardFlats,
            this.nodePainting,
            this.nodeTreatment,
            this.nodeMaterial,
            this.nodeProfil,
            this.nodeTooling,
            this.nodeRemonte,
            this.nodePoint});
            this.tvElements.NodesConnector = this.nodeConnector1;
            this.tvElements.NodeStyle = this.elementStyle1;
            this.tvElements.PathSeparator = ";";
            this.tvElements.Size = new System.Drawing.Size(534, 299);
            this.tvElements.Styles.Add(this.elementStyle1);
            this.tvElements.TabIndex = 15;
            this.tvElements.Text = "treeView1";
            this.columnHeader1.Name = "cFonction";
            this.columnHeader1.Width.Absolute = 210;
            this.columnHeader2.Name = "cIsMigrated";
            this.columnHeader2.Text = "Migrer";
            this.columnHeader2.Width.Absolute = 298;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "FabricationStandardCam");
            this.imageList1.Images.SetKeyName(1, "MachineTöle");
            this.imageList1.Images.SetKeyName(2, "Standard");
            this.imageList1.Images.SetKeyName(3, "ListedeProfilé");
            this.imageList1.Images.SetKeyName(4, "ProfilsBrasGroup");
            this.imageList1.Images.SetKeyName(5, "MachineTöle");
            this.imageList1.Images.SetKeyName(6, "GestionnaireBrasSoudage");
            this.imageList1.Images.SetKeyName(7, "MagasinOutilPériphérique");
            this.imageList1.Images.SetKeyName(8, "Standard");
            this.imageList1.Images.SetKeyName(9, "Nitruration");
            this.imageList1.Images.SetKeyName(10, "EntrepriseMaisonMère");
            this.imageList1.Images.SetKeyName(11, "Events_9039");
            this.imageList1.Images.SetKeyName(12, "calendrier");
            // 
            // nodeStandardFlats
            // 
            this.nodeStandardFlats.Cells.Add(this.cell1);
            this.nodeStandardFlats.CheckBoxVisible = true;
            this.nodeStandardFlats.Expanded = true;
            this.nodeStandardFlats.ImageIndex = 2;
            this.nodeStandardFlats.Name = "nodeStandardFlats";
            this.nodeStandardFlats.Text = "Taille de Flan des Outils Standards";
            // 
            // cell1
            // 
            this.cell1.Name = "cCheckBoxSTdTools";
            this.cell1.StyleMouseOver = null;
            this.cell1.Text = "Taille de Flan des Outils Standards";
            // 
            // nodePainting
            // 
            this.nodePainting.Cells.Add(this.cell3);
            this.nodePainting.CheckBoxVisible = true;
            this.nodePainting.DataKeyString = "MilieuxProjection";
            this.nodePainting.ImageIndex = 7;
            this.nodePainting.Name = "nodePainting";
            this.nodePainting.Text = "Milieux de Projection";
            // 
            // cell3
            // 
            this.cell3.Name = "cCheckBoxPainting";
            this.cell3.StyleMouseOver = null;
            // 
            // nodeTreatment
            // 
            this.nodeTreatment.Cells.Add(this.cell4);
            this.nodeTreatment.CheckBoxVisible = true;
            this.nodeTreatment.DataKeyString = "Traitements";
            this.nodeTreatment.ImageIndex = 9;
            this.nodeTreatment.Name = "nodeTreatment";
            this.nodeTreatment.Text = "Traitements";
            // 
            // cell4
            // 
            this.cell4.Name = "cCheckBoxTreatment";
            this.cell4.StyleMouseOver = null;
            // 
            // nodeMaterial
            // 
            this.nodeMaterial.Cells.Add(this.cell5);
            this.nodeMaterial.CheckBoxVisible = true;
            this.nodeMaterial.DataKeyString = "Matieres";
            this.nodeMaterial.Expanded = true;
            this.nodeMaterial.ImageIndex = 8;
            this.nodeMaterial.Name = "nodeMaterial";
            this.nodeMaterial.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeStrictMaterial});
            this.nodeMaterial.Text = "Matières de Référence";
            // 
            // cell5
            // 
            this.cell5.Name = "cCheckBoxMaterial";
            this.cell5.StyleMouseOver = null;
            // 
            // nodeStrictMaterial
            // 
            this.nodeStrictMaterial.Cells.Add(this.cell6);
            this.nodeStrictMaterial.CheckBoxVisible = true;
            this.nodeStrictMaterial.Name = "nodeStrictMaterial";
            this.nodeStrictMaterial.Text = "Matières";
            // 
            // cell6
            // 
            this.cell6.Name = "cCheckBoxStrictMaterial";
            this.cell6.StyleMouseOver = null;
            // 
            // nodeProfil
            // 
            this.nodeProfil.Cells.Add(this.cell7);
            this.nodeProfil.CheckBoxVisible = true;
            this.nodeProfil.DataKeyString = "Profilé";
            this.nodeProfil.Expanded = true;
            this.nodeProfil.ImageIndex = 3;
            this.nodeProfil.Name = "nodeProfil";
            this.nodeProfil.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeProfilStrict});
            this.nodeProfil.Text = "Profilé";
            // 
            // cell7
            // 
            this.cell7.Name = "cCheckBoxProfil";
            this.cell7.StyleMouseOver = null;
            // 
            // nodeProfilStrict
            // 
            this.nodeProfilStrict.Cells.Add(this.cell8);
            this.nodeProfilStrict.CheckBoxVisible = true;
            this.nodeProfilStrict.Name = "nodeProfilStrict";
            this.nodeProfilStrict.Text = "Profilé Brut";
            // 
            // cell8
            // 
            this.cell8.Name = "cCheckBoxProfilStrict";
            this.cell8.StyleMouseOver = null;
            // 
            // nodeTooling
            // 
            this.nodeTooling.Cells.Add(this.cell2);
            this.nodeTooling.CheckBoxVisible = true;
            this.nodeTooling.DataKeyString = "Outillages";
            this.nodeTooling.Expanded = true;
            this.nodeTooling.ImageIndex = 6;
            this.nodeTooling.Name = "nodeTooling";
            this.nodeTooling.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeProfilGroup});
            this.nodeTooling.Text = "Outillages";
            // 
            // cell2
            // 
            this.cell2.Name = "cCheckBoxTooling";
            this.cell2.StyleMouseOver = null;
            this.cell2.Text = "Profilé à pointes";
            // 
            // nodeProfilGroup
            // 
            this.nodeProfilGroup.Cells.Add(this.cell9);
            this.nodeProfilGroup.CheckBoxVisible = true;
            this.nodeProfilGroup.DataKeyString = "ProfilePonctué";
            this.nodeProfilGroup.Expanded = true;
            this.nodeProfilGroup.ImageIndex = 4;
            this.nodeProfilGroup.Name = "nodeProfilGroup";
            this.nodeProfilGroup.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeStandardTooling});
            this.nodeProfilGroup.Text = "Profilé à pointes";
            // 
            // cell9
            // 
            this.cell9.Name = "cCheckBoxProfilTooling";
            this.cell9.StyleMouseOver = null;
            // 
            // nodeStandardTooling
            // 
            this.nodeStandardTooling.Cells.Add(this.cell10);
            this.nodeStandardTooling.CheckBoxVisible = true;
            this.nodeStandardTooling.DataKeyString = "StandardTooling";
            this.nodeStandardTooling.ImageIndex = 5;
            this.nodeStandardTooling.Name = "nodeStandardTooling";
            this.nodeStandardTooling.Text = "Outillages Standards à pointes";
            // 
            // cell10
            // 
            this.cell10.Name = "cCheckBoxStandardTooling";
            this.cell10.StyleMouseOver = null;
            // 
            // nodeRemonte
            // 
            this.nodeRemonte.Cells.Add(this.cellRemonte);
            this.nodeRemonte.CheckBoxVisible = true;
            this.nodeRemonte.DataKeyString = "PointStandardTooling";
            this.nodeRemonte.Editable = false;
            this.nodeRemonte.Expanded = true;
            this.nodeRemonte.ImageIndex = 10;
            this.nodeRemonte.Name = "nodeRemonte";
            this.nodeRemonte.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeRemonteFromDate});
            this.nodeRemonte.Text = "Rémonté de pointes";
            // 
            // cellRemonte
            // 
            this.cellRemonte.Name = "cCheckBoxRegroup";
            this.cellRemonte.StyleMouseOver = null;
            this.cellRemonte.Text = "Rémonté de pointes";
            // 
            // nodeRemonteFromDate
            // 
            this.nodeRemonteFromDate.Cells.Add(this.cell13);
            this.nodeRemonteFromDate.CheckBoxVisible = true;
            this.nodeRemonteFromDate.Expanded = true;
            this.nodeRemonteFromDate.ImageIndex = 11;
            this.nodeRemonteFromDate.Name = "nodeRemonteFromDate";
            this.nodeRemonteFromDate.Text = "Pointes modifiées depuis";
            // 
            // cell13
            // 
            this.cell13.HostedControl = this.dtiFeedbackStartDate;
            this.cell13.Name = "cHostedControlRegroup";
            this.cell13.StyleMouseOver = null;
            // 
            // nodePoint
            // 
            this.nodePoint.Cells.Add(this.cellPoint);
            this.nodePoint.CheckBoxVisible = true;
            this.nodePoint.Expanded = true;
            this.nodePoint.ImageIndex = 12;
            this.nodePoint.Name = "nodePoint";
            this.nodePoint.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodePointFromDate});
            this.nodePoint.Text = "Nouvelles pointes depuis";
            // 
            // cellPoint
            // 
            this.cellPoint.Name = "cCheckBoxPoint";
            this.cellPoint.StyleMouseOver = null;
            this.cellPoint.Text = "Nouvelles pointes depuis";
            // 
            // nodePointFromDate
            // 
            this.nodePointFromDate.Cells.Add(this.cell14);
            this.nodePointFromDate.CheckBoxVisible = true;
            this.nodePointFromDate.Expanded = true;
            this.nodePointFromDate.ImageIndex = 11;
            this.nodePointFromDate.Name = StringTable.GetString(34118);
            this.nodePointFromDate.Text = StringTable.GetString(34234);
            // 
            // cell14
            // 
            this.cell14.HostedControl = this.dtiPointStartDate;
            this.cell14.Name = "cHostedControlPoint";
            this.cell14.StyleMouseOver = null;
            // 
            // dtiPointStartDate
            // 
            this.dtiPointStartDate.BackgroundStyle.Class = "TextBoxBorder";
            this.dtiPointStartDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiPointStartDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiPointStartDate.ButtonDropDown.Visible = true;
            this.dtiPointStartDate.IsPopupCalendarOpen = false;
            this.dtiPointStartDate.Location = new System.Drawing.Point(215, 268);
            this.dtiPointStartDate.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            this.dtiPointStartDate.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dtiPointStartDate.MonthCalendar.BackgroundStyle.Class = "";
            this.dtiPointStartDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiPointStartDate.MonthCalendar.ClearButtonVisible = true;
            this.dtiPointStartDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiPointStartDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiPointStartDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiPointStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiPointStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dtiPointStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiPointStartDate.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dtiPointStartDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiPointStartDate.MonthCalendar.DisplayMonth = new System.DateTime(2011, 11, 1, 0, 0, 0, 0);
            this.dtiPointStartDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiPointStartDate.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.dtiPointStartDate.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            this.dtiPointStartDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiPointStartDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiPointStartDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiPointStartDate.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dtiPointStartDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiPointStartDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiPointStartDate.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.dtiPointStartDate.Name = "dtiPointStartDate";
            this.dtiPointStartDate.Size = new System.Drawing.Size(296, 20);
            this.dtiPointStartDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiPointStartDate.TabIndex = 17;
            // 
            // dtiFeedbackStartDate
            // 
            this.dtiFeedbackStartDate.BackgroundStyle.Class = "TextBoxBorder";
            this.dtiFeedbackStartDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiFeedbackStartDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiFeedbackStartDate.ButtonDropDown.Visible = true;
            this.dtiFeedbackStartDate.IsPopupCalendarOpen = false;
            this.dtiFeedbackStartDate.Location = new System.Drawing.Point(215, 226);
            this.dtiFeedbackStartDate.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            this.dtiFeedbackStartDate.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dtiFeedbackStartDate.MonthCalendar.BackgroundStyle.Class = "";
            this.dtiFeedbackStartDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiFeedbackStartDate.MonthCalendar.ClearButtonVisible = true;
            this.dtiFeedbackStartDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiFeedbackStartDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiFeedbackStartDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiFeedbackStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiFeedbackStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dtiFeedbackStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiFeedbackStartDate.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dtiFeedbackStartDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiFeedbackStartDate.MonthCalendar.DisplayMonth = new System.DateTime(2011, 11, 1, 0, 0, 0, 0);
            this.dtiFeedbackStartDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiFeedbackStartDate.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.dtiFeedbackStartDate.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            this.dtiFeedbackStartDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiFeedbackStartDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiFeedbackStartDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiFeedbackStartDate.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dtiFeedbackStartDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiFeedbackStartDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiFeedbackStartDate.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.dtiFeedbackStartDate.Name = "dtiFeedbackStartDate";
            this.dtiFeedbackStartDate.Size = new System.Drawing.Size(296, 20);
            this.dtiFeedbackStartDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiFeedbackStartDate.TabIndex = 16;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Class = "";
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(446, 346);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 16);
            this.label4.TabIndex = 14;
            this.label4.Text = "Terminé...";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(20, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Éléments a migrer :";
            // 
            // wpProcess
            // 
            this.wpProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wpProcess.AntiAlias = false;
            this.wpProcess.Controls.Add(this.tbLog);
            this.wpProcess.Controls.Add(this.pbProcess);
            this.wpProcess.InteriorPage = false;
            this.wpProcess.Location = new System.Drawing.Point(0, 0);
            this.wpProcess.Name = "wpProcess";
            this.wpProcess.Size = new System.Drawing.Size(578, 364);
            this.wpProcess.Style.BackColor = System.Drawing.Color.White;
            this.wpProcess.Style.Class = "";
            this.wpProcess.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpProcess.StyleMouseDown.Class = "";
            this.wpProcess.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpProcess.StyleMouseOver.Class = "";
            this.wpProcess.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpProcess.TabIndex = 12;
            // 
            // tbLog
            // 
            this.tbLog.Location = new System.Drawing.Point(12, 70);
            this.tbLog.Name = "tbLog";
            this.tbLog.ReadOnly = true;
            this.tbLog.Size = new System.Drawing.Size(559, 198);
            this.tbLog.TabIndex = 1;
            this.tbLog.Text = "";
            // 
            // pbProcess
            // 
            this.pbProcess.Location = new System.Drawing.Point(12, 14);
            this.pbProcess.Name = "pbProcess";
            this.pbProcess.Size = new System.Drawing.Size(559, 42);
            this.pbProcess.TabIndex = 0;
            // 
            // fbdBasePath
            // 
            this.fbdBasePath.ShowNewFolderButton = false;
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2007Silver;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(163)))), ((int)(((byte)(26))))));
            // 
            // bgwProcess
            // 
            this.bgwProcess.WorkerReportsProgress = true;
            this.bgwProcess.WorkerSupportsCancellation = true;
            // 
            // fbdDataPath
            // 
            this.fbdDataPath.ShowNewFolderButton = false;
            // 
            // MigrationMainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(578, 410);
            this.Controls.Add(this.wizard1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MigrationMainFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Migration de base de données";
            this.wizard1.ResumeLayout(false);
            this.wpHome.ResumeLayout(false);
            this.wpDataBase.ResumeLayout(false);
            this.wpDataBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDataBaseOk)).EndInit();
            this.wpBaseFolder.ResumeLayout(false);
            this.wpBaseFolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDataFolderOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCompanyOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyTableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBaseFolderOk)).EndInit();
            this.wpElements.ResumeLayout(false);
            this.wpElements.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvElements)).EndInit();
            this.tvElements.ResumeLayout(false);
            this.wpProcess.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiFeedbackStartDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiPointStartDate)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    internal DevComponents.DotNetBar.Wizard wizard1;
    internal DevComponents.DotNetBar.WizardPage wpHome;
    internal System.Windows.Forms.Label label1;
    internal DevComponents.DotNetBar.WizardPage wpBaseFolder;
    internal DevComponents.DotNetBar.WizardPage wpDataBase;
    internal DevComponents.DotNetBar.Controls.TextBoxX tbBasePath;
    internal System.Windows.Forms.Label label3;
    internal DevComponents.DotNetBar.WizardPage wpElements;
    internal System.Windows.Forms.Label label5;
    internal System.Windows.Forms.FolderBrowserDialog fbdBasePath;
    internal System.Windows.Forms.PictureBox pbBaseFolderOk;
    internal System.Windows.Forms.ImageList imageList1;
    internal DevComponents.DotNetBar.Controls.TextBoxX tbDataBase;
    internal DevComponents.DotNetBar.Controls.TextBoxX tbServerName;
    internal DevComponents.DotNetBar.StyleManager styleManager1;
    internal System.Windows.Forms.PictureBox pbDataBaseOk;
    internal System.Windows.Forms.Label lblDataBase;
    internal System.Windows.Forms.Label lblServerName;
    internal System.Windows.Forms.Label label2;
    internal System.Windows.Forms.Label label4;
    internal DevComponents.DotNetBar.WizardPage wpProcess;
    internal System.Windows.Forms.ProgressBar pbProcess;
    internal System.ComponentModel.BackgroundWorker bgwProcess;
    internal System.Windows.Forms.RichTextBox tbLog;
    internal System.Windows.Forms.Label label6;
    internal DevComponents.DotNetBar.Controls.ComboBoxEx cbSelectCompany;
    internal System.Windows.Forms.BindingSource companyTableBindingSource;
    internal System.Windows.Forms.PictureBox pbCompanyOk;
    internal DevComponents.AdvTree.AdvTree tvElements;
    internal DevComponents.AdvTree.Node nodeStandardFlats;
    internal DevComponents.AdvTree.Node nodePainting;
    internal DevComponents.AdvTree.Node nodeTreatment;
    internal DevComponents.AdvTree.Node nodeMaterial;
    internal DevComponents.AdvTree.Node nodeStrictMaterial;
    internal DevComponents.AdvTree.Node nodeProfil;
    internal DevComponents.AdvTree.Node nodeProfilStrict;
    internal DevComponents.AdvTree.Node nodeTooling;
    internal DevComponents.AdvTree.Node nodeProfilGroup;
    internal DevComponents.AdvTree.Node nodeStandardTooling;
    internal DevComponents.AdvTree.NodeConnector nodeConnector1;
    internal DevComponents.DotNetBar.ElementStyle elementStyle1;
    internal DevComponents.AdvTree.ColumnHeader columnHeader1;
    internal DevComponents.AdvTree.ColumnHeader columnHeader2;
    internal DevComponents.AdvTree.Cell cell1;
    internal DevComponents.AdvTree.Cell cell3;
    internal DevComponents.AdvTree.Cell cell4;
    internal DevComponents.AdvTree.Cell cell5;
    internal DevComponents.AdvTree.Cell cell6;
    internal DevComponents.AdvTree.Cell cell7;
    internal DevComponents.AdvTree.Cell cell8;
    internal DevComponents.AdvTree.Cell cell2;
    internal DevComponents.AdvTree.Cell cell9;
    internal DevComponents.AdvTree.Cell cell10;
    internal System.Windows.Forms.Label label7;
    internal System.Windows.Forms.PictureBox pbDataFolderOk;
    internal System.Windows.Forms.Label label8;
    internal DevComponents.DotNetBar.Controls.TextBoxX tbDataPath;
        internal System.Windows.Forms.FolderBrowserDialog fbdDataPath;
        internal DevComponents.AdvTree.Node nodeRemonte;
        private DevComponents.AdvTree.Cell cellRemonte;
        internal DevComponents.AdvTree.Node nodePoint;
        internal DevComponents.AdvTree.Node nodeRemonteFromDate;
        private DevComponents.AdvTree.Cell cellPoint;
        internal DevComponents.AdvTree.Node nodePointFromDate;
    internal ValvoNia.UI.SpDateTimeInput dtiPointStartDate;
    internal ValvoNia.UI.SpDateTimeInput dtiFeedbackStartDate;
        internal DevComponents.AdvTree.Cell cell13;
        internal DevComponents.AdvTree.Cell cell14;
    }
}
