namespace ElnoRa.Data.Alridex
{
    partial class FrmAssemblyCopie
    {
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAssemblyCopie));
            this.pFond = new DevComponents.DotNetBar.PanelEx();
            this.chbProduct = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblProduct = new DevComponents.DotNetBar.LabelX();
            this.pgDest = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pDestInfo = new DevComponents.DotNetBar.PanelEx();
            this.siiIndice = new ElnoRa.SpIntegerInput();
            this.lblDestInfo = new DevComponents.DotNetBar.LabelX();
            this.pDestProjet = new DevComponents.DotNetBar.PanelEx();
            this.dbstDestProjet = new ElnoRa.Data.DBSearchTextBox();
            this.lblDestProjet = new DevComponents.DotNetBar.LabelX();
            this.pDestNom = new DevComponents.DotNetBar.PanelEx();
            this.txbDestNom = new ElnoRa.SPTextBox();
            this.lblDestNom = new DevComponents.DotNetBar.LabelX();
            this.pDestPlan = new DevComponents.DotNetBar.PanelEx();
            this.dbstDestPlan = new ElnoRa.Data.DBSearchTextBox();
            this.lblDestPlan = new DevComponents.DotNetBar.LabelX();
            this.pgSource = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pSourceAssembly = new DevComponents.DotNetBar.PanelEx();
            this.dbstSourceAssembly = new ElnoRa.Data.DBSearchTextBox();
            this.lblSourceAssembly = new DevComponents.DotNetBar.LabelX();
            this.pSourcePlan = new DevComponents.DotNetBar.PanelEx();
            this.dbstSourcePlan = new ElnoRa.Data.DBSearchTextBox();
            this.lblSourcePlan = new DevComponents.DotNetBar.LabelX();
            this.bgwAssemblyCopy = new System.ComponentModel.BackgroundWorker();
            this.pSourceProjet = new DevComponents.DotNetBar.PanelEx();
            this.dbstSourceProjet = new ElnoRa.Data.DBSearchTextBox();
            this.lblSourceProjet = new DevComponents.DotNetBar.LabelX();
            this.pBottomBarContainer = new DevComponents.DotNetBar.Bar();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnAnnuler = new DevComponents.DotNetBar.ButtonItem();
            this.pFond.SuspendLayout();
            this.pgDest.SuspendLayout();
            this.pDestInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.siiIndice)).BeginInit();
            this.pDestProjet.SuspendLayout();
            this.pDestPlan.SuspendLayout();
            this.pgSource.SuspendLayout();
            this.pSourceAssembly.SuspendLayout();
            this.pSourcePlan.SuspendLayout();
            this.pSourceProjet.SuspendLayout();
            this.pDestNom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBottomBarContainer)).BeginInit();
            this.SuspendLayout();
            // 
            // pFond
            // 
            this.pFond.CanvasColor = System.Drawing.SystemColors.Control;
            this.pFond.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pFond.Controls.Add(this.chbProduct);
            this.pFond.Controls.Add(this.lblProduct);
            this.pFond.Controls.Add(this.pgDest);
            this.pFond.Controls.Add(this.pgSource);
            this.pFond.DisabledBackColor = System.Drawing.Color.Empty;
            this.pFond.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pFond.Location = new System.Drawing.Point(0, 0);
            this.pFond.Margin = new System.Windows.Forms.Padding(10);
            this.pFond.Name = "pFond";
            this.pFond.Padding = new System.Windows.Forms.Padding(10);
            this.pFond.Size = new System.Drawing.Size(355, 348);
            this.pFond.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pFond.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pFond.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pFond.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pFond.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pFond.Style.GradientAngle = 90;
            this.pFond.TabIndex = 6;
            // 
            // chbProduct
            // 
            this.chbProduct.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbProduct.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbProduct.Location = new System.Drawing.Point(111, 10);
            this.chbProduct.Name = "chbProduct";
            this.chbProduct.Size = new System.Drawing.Size(19, 23);
            this.chbProduct.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbProduct.TabIndex = 27;
            this.chbProduct.CheckedChanged += new System.EventHandler(this.chbProduct_CheckedChanged);
            // 
            // lblProduct
            // 
            this.lblProduct.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblProduct.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProduct.Location = new System.Drawing.Point(10, 10);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(95, 23);
            this.lblProduct.TabIndex = 26;
            this.lblProduct.Text = "PLM003_CopyProduct";
            // 
            // pgDest
            // 
            this.pgDest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pgDest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pgDest.CanvasColor = System.Drawing.SystemColors.Control;
            this.pgDest.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pgDest.Controls.Add(this.pDestInfo);
            this.pgDest.Controls.Add(this.pDestProjet);
            this.pgDest.Controls.Add(this.pDestNom);
            this.pgDest.Controls.Add(this.pDestPlan);
            this.pgDest.DisabledBackColor = System.Drawing.Color.Empty;
            this.pgDest.Location = new System.Drawing.Point(10, 175);
            this.pgDest.Margin = new System.Windows.Forms.Padding(5);
            this.pgDest.Name = "pgDest";
            this.pgDest.Padding = new System.Windows.Forms.Padding(5);
            this.pgDest.Size = new System.Drawing.Size(337, 164);
            // 
            // 
            // 
            this.pgDest.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pgDest.BackgroundStyle.BackColorGradientAngle = 90;
            this.pgDest.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pgDest.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgDest.BackgroundStyle.BorderBottomWidth = 1;
            this.pgDest.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pgDest.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgDest.BackgroundStyle.BorderLeftWidth = 1;
            this.pgDest.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgDest.BackgroundStyle.BorderRightWidth = 1;
            this.pgDest.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgDest.BackgroundStyle.BorderTopWidth = 1;
            this.pgDest.BackgroundStyle.CornerDiameter = 4;
            this.pgDest.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pgDest.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pgDest.BackgroundStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pgDest.BackgroundStyle.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.pgDest.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.pgDest.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pgDest.TabIndex = 2;
            this.pgDest.Text = "PLM003_TitleDestProject";
            // 
            // pDestInfo
            // 
            this.pDestInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.pDestInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pDestInfo.Controls.Add(this.siiIndice);
            this.pDestInfo.Controls.Add(this.lblDestInfo);
            this.pDestInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.pDestInfo.Location = new System.Drawing.Point(5, 103);
            this.pDestInfo.MaximumSize = new System.Drawing.Size(1000, 26);
            this.pDestInfo.MinimumSize = new System.Drawing.Size(150, 26);
            this.pDestInfo.Name = "pDestInfo";
            this.pDestInfo.Padding = new System.Windows.Forms.Padding(3);
            this.pDestInfo.Size = new System.Drawing.Size(316, 26);
            this.pDestInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pDestInfo.Style.BackColor1.Alpha = ((byte)(0));
            this.pDestInfo.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pDestInfo.Style.BackColor2.Alpha = ((byte)(0));
            this.pDestInfo.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pDestInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pDestInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pDestInfo.Style.GradientAngle = 90;
            this.pDestInfo.TabIndex = 4;
            // 
            // siiIndice
            // 
            this.siiIndice.BackColor = System.Drawing.Color.Gray;
            // 
            // 
            // 
            this.siiIndice.BackgroundStyle.Class = "DateTimeInputBackground";
            this.siiIndice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.siiIndice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.siiIndice.DisabledBackColor = System.Drawing.Color.White;
            this.siiIndice.Dock = System.Windows.Forms.DockStyle.Left;
            this.siiIndice.Location = new System.Drawing.Point(93, 3);
            this.siiIndice.LockUpdateCheckedObject = ((object)(true));
            this.siiIndice.MinValue = 1;
            this.siiIndice.Name = "siiIndice";
            this.siiIndice.ShowUpDown = true;
            this.siiIndice.Size = new System.Drawing.Size(81, 20);
            this.siiIndice.TabIndex = 5;
            this.siiIndice.Value = 1;
            // 
            // lblDestInfo
            // 
            // 
            // 
            // 
            this.lblDestInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDestInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDestInfo.Location = new System.Drawing.Point(3, 3);
            this.lblDestInfo.Name = "lblDestInfo";
            this.lblDestInfo.Size = new System.Drawing.Size(90, 20);
            this.lblDestInfo.TabIndex = 1;
            this.lblDestInfo.Text = "PLM003_Indice";
            // 
            // pDestProjet
            // 
            this.pDestProjet.CanvasColor = System.Drawing.SystemColors.Control;
            this.pDestProjet.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pDestProjet.Controls.Add(this.dbstDestProjet);
            this.pDestProjet.Controls.Add(this.lblDestProjet);
            this.pDestProjet.DisabledBackColor = System.Drawing.Color.Empty;
            this.pDestProjet.Location = new System.Drawing.Point(5, 8);
            this.pDestProjet.MaximumSize = new System.Drawing.Size(1000, 26);
            this.pDestProjet.MinimumSize = new System.Drawing.Size(150, 26);
            this.pDestProjet.Name = "pDestProjet";
            this.pDestProjet.Padding = new System.Windows.Forms.Padding(3);
            this.pDestProjet.Size = new System.Drawing.Size(316, 26);
            this.pDestProjet.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pDestProjet.Style.BackColor1.Alpha = ((byte)(0));
            this.pDestProjet.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pDestProjet.Style.BackColor2.Alpha = ((byte)(0));
            this.pDestProjet.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pDestProjet.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pDestProjet.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pDestProjet.Style.GradientAngle = 90;
            this.pDestProjet.TabIndex = 1;
            // 
            // dbstDestProjet
            // 
            this.dbstDestProjet.AffichageIcone = true;
            this.dbstDestProjet.AllowDBNull = true;
            this.dbstDestProjet.AllowManualBackColor = false;
            this.dbstDestProjet.AutoCreation = false;
            this.dbstDestProjet.bConfirmeCreation = true;
            this.dbstDestProjet.Champ = "NAM_PROJECT";
            this.dbstDestProjet.ChampCle = "ID_PROJECT";
            this.dbstDestProjet.ChampDefaultSort = null;
            this.dbstDestProjet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbstDestProjet.ForbiddenChar = new char[] {
        ','};
            this.dbstDestProjet.GetValRequete = false;
            this.dbstDestProjet.HasEmptyRow = false;
            this.dbstDestProjet.Location = new System.Drawing.Point(93, 3);
            this.dbstDestProjet.MandatoryField = false;
            this.dbstDestProjet.Margin = new System.Windows.Forms.Padding(0);
            this.dbstDestProjet.MaxLength = 32767;
            this.dbstDestProjet.ModeRequete = true;
            this.dbstDestProjet.Name = "dbstDestProjet";
            this.dbstDestProjet.ReadOnly = false;
            this.dbstDestProjet.Requete = null;
            this.dbstDestProjet.SelectionLength = 0;
            this.dbstDestProjet.SelectionStart = 0;
            this.dbstDestProjet.SelectProfileAuto = false;
            this.dbstDestProjet.Size = new System.Drawing.Size(220, 20);
            this.dbstDestProjet.TabIndex = 2;
            this.dbstDestProjet.Table = "PROJECT";
            this.dbstDestProjet.Titre = "PLM_Project";
            this.dbstDestProjet.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.dbstDestProjet_PropertyChanged);
            this.dbstDestProjet.Enter += new System.EventHandler(this.dbstDestProject_Enter);
            this.dbstDestProjet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // lblDestProjet
            // 
            // 
            // 
            // 
            this.lblDestProjet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDestProjet.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDestProjet.Location = new System.Drawing.Point(3, 3);
            this.lblDestProjet.Name = "lblDestProjet";
            this.lblDestProjet.Size = new System.Drawing.Size(90, 20);
            this.lblDestProjet.TabIndex = 1;
            this.lblDestProjet.Text = "PLM_Project";
            // 
            // pDestNom
            // 
            this.pDestNom.CanvasColor = System.Drawing.SystemColors.Control;
            this.pDestNom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pDestNom.Controls.Add(this.txbDestNom);
            this.pDestNom.Controls.Add(this.lblDestNom);
            this.pDestNom.DisabledBackColor = System.Drawing.Color.Empty;
            this.pDestNom.Location = new System.Drawing.Point(5, 71);
            this.pDestNom.MaximumSize = new System.Drawing.Size(1000, 26);
            this.pDestNom.MinimumSize = new System.Drawing.Size(150, 26);
            this.pDestNom.Name = "pDestNom";
            this.pDestNom.Padding = new System.Windows.Forms.Padding(3);
            this.pDestNom.Size = new System.Drawing.Size(316, 26);
            this.pDestNom.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pDestNom.Style.BackColor1.Alpha = ((byte)(0));
            this.pDestNom.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pDestNom.Style.BackColor2.Alpha = ((byte)(0));
            this.pDestNom.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pDestNom.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pDestNom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pDestNom.Style.GradientAngle = 90;
            this.pDestNom.TabIndex = 3;
            // 
            // txbDestNom
            // 
            // 
            // 
            // 
            this.txbDestNom.Border.Class = "TextBoxBorder";
            this.txbDestNom.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txbDestNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbDestNom.DisabledBackColor = System.Drawing.Color.White;
            this.txbDestNom.Dock = System.Windows.Forms.DockStyle.Left;
            this.txbDestNom.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.txbDestNom.FocusHighlightEnabled = true;
            this.txbDestNom.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbDestNom.ForbiddenChar = new char[] {
        ','};
            this.txbDestNom.Location = new System.Drawing.Point(93, 3);
            this.txbDestNom.Name = "txbDestNom";
            this.txbDestNom.Size = new System.Drawing.Size(220, 20);
            this.txbDestNom.TabIndex = 2;
            this.txbDestNom.TextChanged += new System.EventHandler(this.Control_TextChanged);
            this.txbDestNom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // lblDestNom
            // 
            // 
            // 
            // 
            this.lblDestNom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDestNom.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDestNom.Location = new System.Drawing.Point(3, 3);
            this.lblDestNom.Name = "lblDestNom";
            this.lblDestNom.Size = new System.Drawing.Size(90, 20);
            this.lblDestNom.TabIndex = 1;
            this.lblDestNom.Text = "PLM_Assembly";
            // 
            // pDestPlan
            // 
            this.pDestPlan.CanvasColor = System.Drawing.SystemColors.Control;
            this.pDestPlan.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pDestPlan.Controls.Add(this.dbstDestPlan);
            this.pDestPlan.Controls.Add(this.lblDestPlan);
            this.pDestPlan.DisabledBackColor = System.Drawing.Color.Empty;
            this.pDestPlan.Location = new System.Drawing.Point(5, 39);
            this.pDestPlan.MaximumSize = new System.Drawing.Size(1000, 26);
            this.pDestPlan.MinimumSize = new System.Drawing.Size(150, 26);
            this.pDestPlan.Name = "pDestPlan";
            this.pDestPlan.Padding = new System.Windows.Forms.Padding(3);
            this.pDestPlan.Size = new System.Drawing.Size(316, 26);
            this.pDestPlan.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pDestPlan.Style.BackColor1.Alpha = ((byte)(0));
            this.pDestPlan.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pDestPlan.Style.BackColor2.Alpha = ((byte)(0));
            this.pDestPlan.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pDestPlan.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pDestPlan.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pDestPlan.Style.GradientAngle = 90;
            this.pDestPlan.TabIndex = 2;
            // 
            // dbstDestPlan
            // 
            this.dbstDestPlan.AffichageIcone = true;
            this.dbstDestPlan.AllowDBNull = true;
            this.dbstDestPlan.AllowManualBackColor = false;
            this.dbstDestPlan.AutoCreation = false;
            this.dbstDestPlan.bConfirmeCreation = true;
            this.dbstDestPlan.Champ = "NAM_DRAWING";
            this.dbstDestPlan.ChampCle = "ID_DRAWING";
            this.dbstDestPlan.ChampDefaultSort = null;
            this.dbstDestPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbstDestPlan.ForbiddenChar = new char[] {
        ','};
            this.dbstDestPlan.GetValRequete = false;
            this.dbstDestPlan.HasEmptyRow = false;
            this.dbstDestPlan.Location = new System.Drawing.Point(93, 3);
            this.dbstDestPlan.MandatoryField = false;
            this.dbstDestPlan.Margin = new System.Windows.Forms.Padding(0);
            this.dbstDestPlan.MaxLength = 32767;
            this.dbstDestPlan.ModeRequete = true;
            this.dbstDestPlan.Name = "dbstDestPlan";
            this.dbstDestPlan.ReadOnly = false;
            this.dbstDestPlan.Requete = null;
            this.dbstDestPlan.SelectionLength = 0;
            this.dbstDestPlan.SelectionStart = 0;
            this.dbstDestPlan.SelectProfileAuto = false;
            this.dbstDestPlan.Size = new System.Drawing.Size(220, 20);
            this.dbstDestPlan.TabIndex = 1;
            this.dbstDestPlan.Table = "DRAWING";
            this.dbstDestPlan.Titre = "PLM_Drawing";
            this.dbstDestPlan.KeySelected += new ElnoRa.Data.DBSearchTextBox.KeySelectedEventHandler(this.Champ_KeySelected);
            this.dbstDestPlan.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.dbstDestPlan_PropertyChanged);
            this.dbstDestPlan.Enter += new System.EventHandler(this.dbstDestPlan_Enter);
            this.dbstDestPlan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // lblDestPlan
            // 
            // 
            // 
            // 
            this.lblDestPlan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDestPlan.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDestPlan.Location = new System.Drawing.Point(3, 3);
            this.lblDestPlan.Name = "lblDestPlan";
            this.lblDestPlan.Size = new System.Drawing.Size(90, 20);
            this.lblDestPlan.TabIndex = 1;
            this.lblDestPlan.Text = "PLM_Drawing";
            // 
            // pgSource
            // 
            this.pgSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pgSource.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pgSource.CanvasColor = System.Drawing.SystemColors.Control;
            this.pgSource.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pgSource.Controls.Add(this.pSourceProjet);
            this.pgSource.Controls.Add(this.pSourceAssembly);
            this.pgSource.Controls.Add(this.pSourcePlan);
            this.pgSource.DisabledBackColor = System.Drawing.Color.Empty;
            this.pgSource.Location = new System.Drawing.Point(10, 35);
            this.pgSource.Margin = new System.Windows.Forms.Padding(5);
            this.pgSource.Name = "pgSource";
            this.pgSource.Padding = new System.Windows.Forms.Padding(5);
            this.pgSource.Size = new System.Drawing.Size(335, 128);
            // 
            // 
            // 
            this.pgSource.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pgSource.BackgroundStyle.BackColorGradientAngle = 90;
            this.pgSource.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pgSource.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgSource.BackgroundStyle.BorderBottomWidth = 1;
            this.pgSource.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pgSource.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgSource.BackgroundStyle.BorderLeftWidth = 1;
            this.pgSource.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgSource.BackgroundStyle.BorderRightWidth = 1;
            this.pgSource.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgSource.BackgroundStyle.BorderTopWidth = 1;
            this.pgSource.BackgroundStyle.CornerDiameter = 4;
            this.pgSource.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pgSource.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pgSource.BackgroundStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pgSource.BackgroundStyle.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.pgSource.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.pgSource.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pgSource.TabIndex = 1;
            this.pgSource.Text = "PLM003_TitleSourceProject";
            // 
            // pSourceAssembly
            // 
            this.pSourceAssembly.CanvasColor = System.Drawing.SystemColors.Control;
            this.pSourceAssembly.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pSourceAssembly.Controls.Add(this.dbstSourceAssembly);
            this.pSourceAssembly.Controls.Add(this.lblSourceAssembly);
            this.pSourceAssembly.DisabledBackColor = System.Drawing.Color.Empty;
            this.pSourceAssembly.Location = new System.Drawing.Point(5, 70);
            this.pSourceAssembly.MaximumSize = new System.Drawing.Size(1000, 26);
            this.pSourceAssembly.MinimumSize = new System.Drawing.Size(150, 26);
            this.pSourceAssembly.Name = "pSourceAssembly";
            this.pSourceAssembly.Padding = new System.Windows.Forms.Padding(3);
            this.pSourceAssembly.Size = new System.Drawing.Size(316, 26);
            this.pSourceAssembly.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pSourceAssembly.Style.BackColor1.Alpha = ((byte)(0));
            this.pSourceAssembly.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pSourceAssembly.Style.BackColor2.Alpha = ((byte)(0));
            this.pSourceAssembly.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pSourceAssembly.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pSourceAssembly.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pSourceAssembly.Style.GradientAngle = 90;
            this.pSourceAssembly.TabIndex = 3;
            // 
            // dbstSourceAssembly
            // 
            this.dbstSourceAssembly.AffichageIcone = true;
            this.dbstSourceAssembly.AllowDBNull = true;
            this.dbstSourceAssembly.AllowManualBackColor = false;
            this.dbstSourceAssembly.AutoCreation = false;
            this.dbstSourceAssembly.bConfirmeCreation = true;
            this.dbstSourceAssembly.Champ = "NAM_ASSEMBLY";
            this.dbstSourceAssembly.ChampCle = "ID_ASSEMBLY";
            this.dbstSourceAssembly.ChampDefaultSort = null;
            this.dbstSourceAssembly.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbstSourceAssembly.ForbiddenChar = new char[] {
        ','};
            this.dbstSourceAssembly.GetValRequete = false;
            this.dbstSourceAssembly.HasEmptyRow = false;
            this.dbstSourceAssembly.Location = new System.Drawing.Point(93, 3);
            this.dbstSourceAssembly.MandatoryField = false;
            this.dbstSourceAssembly.Margin = new System.Windows.Forms.Padding(0);
            this.dbstSourceAssembly.MaxLength = 32767;
            this.dbstSourceAssembly.ModeRequete = true;
            this.dbstSourceAssembly.Name = "dbstSourceAssembly";
            this.dbstSourceAssembly.ReadOnly = false;
            this.dbstSourceAssembly.Requete = null;
            this.dbstSourceAssembly.SelectionLength = 0;
            this.dbstSourceAssembly.SelectionStart = 0;
            this.dbstSourceAssembly.SelectProfileAuto = false;
            this.dbstSourceAssembly.Size = new System.Drawing.Size(220, 20);
            this.dbstSourceAssembly.TabIndex = 2;
            this.dbstSourceAssembly.Table = "ASSEMBLY";
            this.dbstSourceAssembly.Titre = "NAM_ASSEMBLY";
            this.dbstSourceAssembly.KeySelected += new ElnoRa.Data.DBSearchTextBox.KeySelectedEventHandler(this.Champ_KeySelected);
            this.dbstSourceAssembly.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.Champ_PropertyChanged);
            this.dbstSourceAssembly.Enter += new System.EventHandler(this.dbstSourceAssembly_Enter);
            this.dbstSourceAssembly.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // lblSourceAssembly
            // 
            // 
            // 
            // 
            this.lblSourceAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSourceAssembly.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSourceAssembly.Location = new System.Drawing.Point(3, 3);
            this.lblSourceAssembly.Name = "lblSourceAssembly";
            this.lblSourceAssembly.Size = new System.Drawing.Size(90, 20);
            this.lblSourceAssembly.TabIndex = 1;
            this.lblSourceAssembly.Text = "PLM_Assembly";
            // 
            // pSourcePlan
            // 
            this.pSourcePlan.CanvasColor = System.Drawing.SystemColors.Control;
            this.pSourcePlan.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pSourcePlan.Controls.Add(this.dbstSourcePlan);
            this.pSourcePlan.Controls.Add(this.lblSourcePlan);
            this.pSourcePlan.DisabledBackColor = System.Drawing.Color.Empty;
            this.pSourcePlan.Location = new System.Drawing.Point(5, 38);
            this.pSourcePlan.MaximumSize = new System.Drawing.Size(1000, 26);
            this.pSourcePlan.MinimumSize = new System.Drawing.Size(150, 26);
            this.pSourcePlan.Name = "pSourcePlan";
            this.pSourcePlan.Padding = new System.Windows.Forms.Padding(3);
            this.pSourcePlan.Size = new System.Drawing.Size(316, 26);
            this.pSourcePlan.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pSourcePlan.Style.BackColor1.Alpha = ((byte)(0));
            this.pSourcePlan.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pSourcePlan.Style.BackColor2.Alpha = ((byte)(0));
            this.pSourcePlan.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pSourcePlan.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pSourcePlan.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pSourcePlan.Style.GradientAngle = 90;
            this.pSourcePlan.TabIndex = 2;
            // 
            // dbstSourcePlan
            // 
            this.dbstSourcePlan.AffichageIcone = true;
            this.dbstSourcePlan.AllowDBNull = true;
            this.dbstSourcePlan.AllowManualBackColor = false;
            this.dbstSourcePlan.AutoCreation = false;
            this.dbstSourcePlan.bConfirmeCreation = true;
            this.dbstSourcePlan.Champ = "NAM_DRAWING";
            this.dbstSourcePlan.ChampCle = "ID_DRAWING";
            this.dbstSourcePlan.ChampDefaultSort = null;
            this.dbstSourcePlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbstSourcePlan.ForbiddenChar = new char[] {
        ','};
            this.dbstSourcePlan.GetValRequete = false;
            this.dbstSourcePlan.HasEmptyRow = false;
            this.dbstSourcePlan.Location = new System.Drawing.Point(93, 3);
            this.dbstSourcePlan.MandatoryField = false;
            this.dbstSourcePlan.Margin = new System.Windows.Forms.Padding(0);
            this.dbstSourcePlan.MaxLength = 32767;
            this.dbstSourcePlan.ModeRequete = true;
            this.dbstSourcePlan.Name = "dbstSourcePlan";
            this.dbstSourcePlan.ReadOnly = false;
            this.dbstSourcePlan.Requete = null;
            this.dbstSourcePlan.SelectionLength = 0;
            this.dbstSourcePlan.SelectionStart = 0;
            this.dbstSourcePlan.SelectProfileAuto = false;
            this.dbstSourcePlan.Size = new System.Drawing.Size(220, 20);
            this.dbstSourcePlan.TabIndex = 2;
            this.dbstSourcePlan.Table = "DRAWING";
            this.dbstSourcePlan.Titre = "PLM_Drawing";
            this.dbstSourcePlan.KeySelected += new ElnoRa.Data.DBSearchTextBox.KeySelectedEventHandler(this.Champ_KeySelected);
            this.dbstSourcePlan.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.dbstSourcePlan_PropertyChanged);
            this.dbstSourcePlan.Enter += new System.EventHandler(this.dbstSourcePlan_Enter);
            this.dbstSourcePlan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // lblSourcePlan
            // 
            // 
            // 
            // 
            this.lblSourcePlan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSourcePlan.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSourcePlan.Location = new System.Drawing.Point(3, 3);
            this.lblSourcePlan.Name = "lblSourcePlan";
            this.lblSourcePlan.Size = new System.Drawing.Size(90, 20);
            this.lblSourcePlan.TabIndex = 1;
            this.lblSourcePlan.Text = "PLM_Drawing";
            // 
            // bgwAssemblyCopy
            // 
            this.bgwAssemblyCopy.WorkerSupportsCancellation = true;
            this.bgwAssemblyCopy.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwAssemblyCopy_DoWork);
            this.bgwAssemblyCopy.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwAssemblyCopy_RunWorkerCompleted);
            // 
            // pSourceProjet
            // 
            this.pSourceProjet.CanvasColor = System.Drawing.SystemColors.Control;
            this.pSourceProjet.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pSourceProjet.Controls.Add(this.dbstSourceProjet);
            this.pSourceProjet.Controls.Add(this.lblSourceProjet);
            this.pSourceProjet.DisabledBackColor = System.Drawing.Color.Empty;
            this.pSourceProjet.Location = new System.Drawing.Point(5, 6);
            this.pSourceProjet.MaximumSize = new System.Drawing.Size(1000, 26);
            this.pSourceProjet.MinimumSize = new System.Drawing.Size(150, 26);
            this.pSourceProjet.Name = "pSourceProjet";
            this.pSourceProjet.Padding = new System.Windows.Forms.Padding(3);
            this.pSourceProjet.Size = new System.Drawing.Size(316, 26);
            this.pSourceProjet.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pSourceProjet.Style.BackColor1.Alpha = ((byte)(0));
            this.pSourceProjet.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pSourceProjet.Style.BackColor2.Alpha = ((byte)(0));
            this.pSourceProjet.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pSourceProjet.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pSourceProjet.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pSourceProjet.Style.GradientAngle = 90;
            this.pSourceProjet.TabIndex = 1;
            // 
            // dbstSourceProjet
            // 
            this.dbstSourceProjet.AffichageIcone = true;
            this.dbstSourceProjet.AllowDBNull = true;
            this.dbstSourceProjet.AllowManualBackColor = false;
            this.dbstSourceProjet.AutoCreation = false;
            this.dbstSourceProjet.bConfirmeCreation = true;
            this.dbstSourceProjet.Champ = "NAM_PROJECT";
            this.dbstSourceProjet.ChampCle = "ID_PROJECT";
            this.dbstSourceProjet.ChampDefaultSort = null;
            this.dbstSourceProjet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbstSourceProjet.ForbiddenChar = new char[] {
        ','};
            this.dbstSourceProjet.GetValRequete = false;
            this.dbstSourceProjet.HasEmptyRow = false;
            this.dbstSourceProjet.Location = new System.Drawing.Point(93, 3);
            this.dbstSourceProjet.MandatoryField = false;
            this.dbstSourceProjet.Margin = new System.Windows.Forms.Padding(0);
            this.dbstSourceProjet.MaxLength = 32767;
            this.dbstSourceProjet.ModeRequete = true;
            this.dbstSourceProjet.Name = "dbstSourceProjet";
            this.dbstSourceProjet.ReadOnly = false;
            this.dbstSourceProjet.Requete = null;
            this.dbstSourceProjet.SelectionLength = 0;
            this.dbstSourceProjet.SelectionStart = 0;
            this.dbstSourceProjet.SelectProfileAuto = false;
            this.dbstSourceProjet.Size = new System.Drawing.Size(220, 20);
            this.dbstSourceProjet.TabIndex = 2;
            this.dbstSourceProjet.Table = "PROJECT";
            this.dbstSourceProjet.Titre = "PLM_Project";
            this.dbstSourceProjet.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.dbstSourceProjet_PropertyChanged);
            this.dbstSourceProjet.Enter += new System.EventHandler(this.dbstSourceProject_Enter);
            this.dbstSourceProjet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // lblSourceProjet
            // 
            // 
            // 
            // 
            this.lblSourceProjet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSourceProjet.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSourceProjet.Location = new System.Drawing.Point(3, 3);
            this.lblSourceProjet.Name = "lblSourceProjet";
            this.lblSourceProjet.Size = new System.Drawing.Size(90, 20);
            this.lblSourceProjet.TabIndex = 1;
            this.lblSourceProjet.Text = "PLM_Project";
            // 
            // pBottomBarContainer
            // 
            this.pBottomBarContainer.AntiAlias = true;
            this.pBottomBarContainer.BarType = DevComponents.DotNetBar.eBarType.Toolbar;
            this.pBottomBarContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBottomBarContainer.Font = new System.Drawing.Font("Arial", 9F);
            this.pBottomBarContainer.IsMaximized = false;
            this.pBottomBarContainer.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnAnnuler});
            this.pBottomBarContainer.Location = new System.Drawing.Point(0, 348);
            this.pBottomBarContainer.Name = "pBottomBarContainer";
            this.pBottomBarContainer.Size = new System.Drawing.Size(355, 44);
            this.pBottomBarContainer.Stretch = true;
            this.pBottomBarContainer.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pBottomBarContainer.TabIndex = 7;
            this.pBottomBarContainer.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "VALIDER1";
            this.btnOk.Click += new System.EventHandler(this.btnValider_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAnnuler.Icon")));
            this.btnAnnuler.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmAssemblyCopie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(355, 392);
            this.Controls.Add(this.pFond);
            this.Controls.Add(this.pBottomBarContainer);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAssemblyCopie";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VALIDER1";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            this.pFond.ResumeLayout(false);
            this.pgDest.ResumeLayout(false);
            this.pDestInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.siiIndice)).EndInit();
            this.pDestProjet.ResumeLayout(false);
            this.pDestPlan.ResumeLayout(false);
            this.pgSource.ResumeLayout(false);
            this.pSourceAssembly.ResumeLayout(false);
            this.pSourcePlan.ResumeLayout(false);
            this.pSourceProjet.ResumeLayout(false);
            this.pDestNom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pBottomBarContainer)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ElnoRa.Data.DBSearchTextBox dbstDestProjet;
        private DevComponents.DotNetBar.LabelX lblDestInfo;
        private DevComponents.DotNetBar.PanelEx pDestProjet;
        private ElnoRa.Data.DBSearchTextBox dbstDestPlan;
        private System.ComponentModel.BackgroundWorker bgwAssemblyCopy;
        private DevComponents.DotNetBar.PanelEx pSourceAssembly;
        private ElnoRa.Data.DBSearchTextBox dbstSourceAssembly;
        private DevComponents.DotNetBar.LabelX lblSourceAssembly;
        private DevComponents.DotNetBar.PanelEx pSourcePlan;
        private ElnoRa.Data.DBSearchTextBox dbstSourcePlan;
        private DevComponents.DotNetBar.LabelX lblSourcePlan;
        private DevComponents.DotNetBar.PanelEx pDestNom;
        private ElnoRa.SPTextBox txbDestNom;
        private DevComponents.DotNetBar.LabelX lblDestNom;
        private DevComponents.DotNetBar.PanelEx pDestInfo;
        private ElnoRa.SpIntegerInput siiIndice;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbProduct;
        internal DevComponents.DotNetBar.LabelX lblProduct;
        private DevComponents.DotNetBar.PanelEx pFond;
        private DevComponents.DotNetBar.Controls.GroupPanel pgDest;
        private DevComponents.DotNetBar.Controls.GroupPanel pgSource;
        private DevComponents.DotNetBar.PanelEx pDestPlan;
        private DevComponents.DotNetBar.LabelX lblDestPlan;
        private DevComponents.DotNetBar.LabelX lblDestProjet;
        private DevComponents.DotNetBar.PanelEx pSourceProjet;
        private ElnoRa.Data.DBSearchTextBox dbstSourceProjet;
        private DevComponents.DotNetBar.LabelX lblSourceProjet;
        private DevComponents.DotNetBar.Bar pBottomBarContainer;
        private DevComponents.DotNetBar.ButtonItem btnOk;
        private DevComponents.DotNetBar.ButtonItem btnAnnuler;
    }
}
