namespace ElnoRa
{
    partial class SP_DataGridViewBar
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SP_DataGridViewBar));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.btnNew = new DevComponents.DotNetBar.ButtonItem();
            this.btnEditGrid = new DevComponents.DotNetBar.ButtonItem();
            this.btnDelete = new DevComponents.DotNetBar.ButtonItem();
            this.SearchContainer = new DevComponents.DotNetBar.ItemContainer();
            this.tbSearch = new DevComponents.DotNetBar.TextBoxItem();
            this.btnFind = new DevComponents.DotNetBar.ButtonItem();
            this.BtnSuivant = new DevComponents.DotNetBar.ButtonItem();
            this.BtnPrecedent = new DevComponents.DotNetBar.ButtonItem();
            this.ChbCaseSentive = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnNbSelection = new DevComponents.DotNetBar.ButtonItem();
            this.btnFermerBar = new DevComponents.DotNetBar.ButtonItem();
            this.btnOuvrirBar = new DevComponents.DotNetBar.ButtonX();
            this.ilItemImage = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AccessibleDescription = "DotNetBar Bar (bar1)";
            this.bar1.AccessibleName = "bar1";
            this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.bar1.CanHide = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1,
            this.SearchContainer,
            this.btnFermerBar});
            this.bar1.ItemSpacing = 1;
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Margin = new System.Windows.Forms.Padding(0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(582, 28);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.bar1.TabIndex = 7;
            this.bar1.TabStop = false;
            // 
            // itemContainer1
            // 
            // 
            // 
            // 
            this.itemContainer1.BackgroundStyle.Class = "";
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.BeginGroup = true;
            this.itemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNew,
            this.btnEditGrid,
            this.btnDelete});
            this.itemContainer1.Name = "itemContainer1";
            // 
            // btnNew
            // 
            this.btnNew.AlternateShortCutText = "Ctrl+N";
            this.btnNew.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnNew.FixedSize = new System.Drawing.Size(20, 25);
            this.btnNew.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNew.Icon")));
            this.btnNew.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnNew.ImagePaddingHorizontal = 10;
            this.btnNew.Name = "btnNew";
            this.btnNew.Tooltip = "Cliquez ici pour Ajouter";
            // 
            // btnEditGrid
            // 
            this.btnEditGrid.AlternateShortCutText = "Ctrl+E";
            this.btnEditGrid.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnEditGrid.FixedSize = new System.Drawing.Size(20, 25);
            this.btnEditGrid.Icon = ((System.Drawing.Icon)(resources.GetObject("btnEditGrid.Icon")));
            this.btnEditGrid.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnEditGrid.Name = "btnEditGrid";
            this.btnEditGrid.Tooltip = "Cliquez ici pour editer la ligne";
            // 
            // btnDelete
            // 
            this.btnDelete.AlternateShortCutText = "Ctrl+S";
            this.btnDelete.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDelete.FixedSize = new System.Drawing.Size(20, 25);
            this.btnDelete.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDelete.Icon")));
            this.btnDelete.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Tooltip = "Cliquez ici pour supprimer la ligne";
            // 
            // SearchContainer
            // 
            // 
            // 
            // 
            this.SearchContainer.BackgroundStyle.Class = "";
            this.SearchContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SearchContainer.BeginGroup = true;
            this.SearchContainer.Name = "SearchContainer";
            this.SearchContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tbSearch,
            this.btnFind,
            this.BtnSuivant,
            this.BtnPrecedent,
            this.ChbCaseSentive,
            this.btnNbSelection});
            this.SearchContainer.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // tbSearch
            // 
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.TextBoxWidth = 150;
            this.tbSearch.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.tbSearch.AlwaysShowCaption = true;
            // 
            // btnFind
            // 
            this.btnFind.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnFind.FixedSize = new System.Drawing.Size(20, 25);
            this.btnFind.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFind.Icon")));
            this.btnFind.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnFind.Name = "btnFind";
            this.btnFind.Tooltip = "Rechercher";
            // 
            // BtnSuivant
            // 
            this.BtnSuivant.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.BtnSuivant.FixedSize = new System.Drawing.Size(20, 25);
            this.BtnSuivant.Icon = ((System.Drawing.Icon)(resources.GetObject("BtnSuivant.Icon")));
            this.BtnSuivant.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.BtnSuivant.Name = "BtnSuivant";
            this.BtnSuivant.Text = "Suivant";
            this.BtnSuivant.Tooltip = "Suivant";
            // 
            // BtnPrecedent
            // 
            this.BtnPrecedent.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.BtnPrecedent.FixedSize = new System.Drawing.Size(20, 25);
            this.BtnPrecedent.Icon = ((System.Drawing.Icon)(resources.GetObject("BtnPrecedent.Icon")));
            this.BtnPrecedent.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.BtnPrecedent.Name = "BtnPrecedent";
            this.BtnPrecedent.Text = "Precedent";
            this.BtnPrecedent.Tooltip = "Precedent";
            // 
            // ChbCaseSentive
            // 
            this.ChbCaseSentive.Name = "ChbCaseSentive";
            this.ChbCaseSentive.Text = "Aa";
            // 
            // btnNbSelection
            // 
            this.btnNbSelection.Name = "btnNbSelection";
            // 
            // btnFermerBar
            // 
            this.btnFermerBar.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFermerBar.Icon")));
            this.btnFermerBar.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnFermerBar.ImagePaddingHorizontal = 0;
            this.btnFermerBar.ImagePaddingVertical = 0;
            this.btnFermerBar.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnFermerBar.Name = "btnFermerBar";
            this.btnFermerBar.Tooltip = "Fermer la barre d\'tat";
            this.btnFermerBar.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnFermerBar.FixedSize = new System.Drawing.Size(20, 25);
            this.btnFermerBar.Click += new System.EventHandler(this.MenuFermerBar);
            // 
            // btnOuvrirBar
            // 
            this.btnOuvrirBar.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOuvrirBar.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOuvrirBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnOuvrirBar.FocusCuesEnabled = false;
            this.btnOuvrirBar.Location = new System.Drawing.Point(0, 28);
            this.btnOuvrirBar.Margin = new System.Windows.Forms.Padding(0);
            this.btnOuvrirBar.MaximumSize = new System.Drawing.Size(0, 7);
            this.btnOuvrirBar.MinimumSize = new System.Drawing.Size(0, 7);
            this.btnOuvrirBar.Name = "btnOuvrirBar";
            this.btnOuvrirBar.Size = new System.Drawing.Size(582, 7);
            this.btnOuvrirBar.TabIndex = 9;
            this.btnOuvrirBar.TabStop = false;
            this.btnOuvrirBar.Tooltip = "Cliquez ici pour ouvrir la barre d\'tat";
            this.btnOuvrirBar.Click += new System.EventHandler(this.MenuOuvrirBar);
            // 
            // ilItemImage
            // 
            this.ilItemImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilItemImage.ImageStream")));
            this.ilItemImage.TransparentColor = System.Drawing.Color.Transparent;
            this.ilItemImage.Images.SetKeyName(0, "Photo.png");
            // 
            // SP_DataGridViewBar
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnOuvrirBar);
            this.Controls.Add(this.bar1);
            this.Name = "SP_DataGridViewBar";
            this.Size = new System.Drawing.Size(582, 35);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SP_DataGridViewBar_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.ItemContainer itemContainer1;
        internal DevComponents.DotNetBar.ButtonItem btnNew;
        internal DevComponents.DotNetBar.ButtonItem btnEditGrid;
        internal DevComponents.DotNetBar.ButtonItem btnDelete;
        internal DevComponents.DotNetBar.ItemContainer SearchContainer;
        internal DevComponents.DotNetBar.TextBoxItem tbSearch;
        internal DevComponents.DotNetBar.ButtonItem btnFind;
        internal DevComponents.DotNetBar.ButtonItem BtnSuivant;
        internal DevComponents.DotNetBar.ButtonItem BtnPrecedent;
        internal DevComponents.DotNetBar.CheckBoxItem ChbCaseSentive;
        internal DevComponents.DotNetBar.ButtonItem btnNbSelection;
        internal DevComponents.DotNetBar.ButtonItem btnFermerBar;
        internal DevComponents.DotNetBar.ButtonX btnOuvrirBar;
        internal System.Windows.Forms.ImageList ilItemImage;
        internal DevComponents.DotNetBar.Bar bar1;
    }
}
