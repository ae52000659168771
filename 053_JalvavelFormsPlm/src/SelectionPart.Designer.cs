#pragma warning disable 1591, 0168, 0219, 0162

namespace Jalvavel.Forms.Plm
{
    public partial class SelectionPart
    {
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(SelectionPart));
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            this.mainBar = new global::DevComponents.DotNetBar.Bar();
            this.imageListToolBar = new global::System.Windows.Forms.ImageList(this.components);
            this.itemToggleFilter = new global::DevComponents.DotNetBar.ItemContainer();
            this.lIBLOCNomTb = new global::DevComponents.DotNetBar.LabelItem();
            this.iTbNom = new global::DevComponents.DotNetBar.ButtonItem();
            this.itemRafraichir = new global::DevComponents.DotNetBar.ItemContainer();
            this.lIBLOCRafraichir = new global::DevComponents.DotNetBar.LabelItem();
            this.iTBRafraichir = new global::DevComponents.DotNetBar.ButtonItem();
            this.itemExport = new global::DevComponents.DotNetBar.ItemContainer();
            this.lIBOCExport = new global::DevComponents.DotNetBar.LabelItem();
            this.iTBExport = new global::DevComponents.DotNetBar.ButtonItem();
            this.itemImport = new global::DevComponents.DotNetBar.ItemContainer();
            this.iTBImport = new global::DevComponents.DotNetBar.ButtonItem();
            this.itemContainerSearch = new global::DevComponents.DotNetBar.ItemContainer();
            this.labelItemLocSearch = new global::DevComponents.DotNetBar.LabelItem();
            this.iTBLOCSearch = new global::DevComponents.DotNetBar.ButtonItem();
            this.itemColonne = new global::DevComponents.DotNetBar.ItemContainer();
            this.lIBLOCColonne = new global::DevComponents.DotNetBar.LabelItem();
            this.iTBColonne = new global::DevComponents.DotNetBar.ButtonItem();
            this.itemCopier = new global::DevComponents.DotNetBar.ItemContainer();
            this.lIBLOCCopier = new global::DevComponents.DotNetBar.LabelItem();
            this.iTBCopier = new global::DevComponents.DotNetBar.ButtonItem();
            this.itemItemSelectionner = new global::DevComponents.DotNetBar.ButtonItem();
            this.ExplorerBar = new global::DevComponents.DotNetBar.Bar();
            this.itemAction1 = new global::DevComponents.DotNetBar.ItemContainer();
            this.iTBAction1 = new global::DevComponents.DotNetBar.ButtonItem();
            this.itemAction2 = new global::DevComponents.DotNetBar.ItemContainer();
            this.iTBAction2 = new global::DevComponents.DotNetBar.ButtonItem();
            this.itemTerminer = new global::DevComponents.DotNetBar.ItemContainer();
            this.itemFermer = new global::DevComponents.DotNetBar.ButtonItem();
            this.tabStrip1 = new global::DevComponents.DotNetBar.TabStrip();
            this.tabSText = new global::DevComponents.DotNetBar.TabItem(this.components);
            this.dGVListe = new global::ElnoRa.SP_DataGridView();
            this.bSListe = new global::System.Windows.Forms.BindingSource(this.components);
            this.tabSGraph = new global::DevComponents.DotNetBar.TabItem(this.components);
            this.textBoxText = new global::ElnoRa.SPTextBox();
            this.panelExMain = new global::DevComponents.DotNetBar.PanelEx();
            this.backgroundWorkerLoadBlocs = new global::ValvoNia.UI.SpBackgroundWorker(this.components);
            this.bckLoadGraphePossesseur = new global::System.ComponentModel.BackgroundWorker();
            ((global::System.ComponentModel.ISupportInitialize)(this.mainBar)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ExplorerBar)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dGVListe)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bSListe)).BeginInit();
            this.panelExMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainBar
            // 
            this.mainBar.BackColor = global::System.Drawing.Color.Transparent;
            this.mainBar.ColorScheme.BarBackground = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mainBar.ColorScheme.BarBackground2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mainBar.ColorScheme.ItemBackground = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mainBar.ColorScheme.ItemBackground2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mainBar.ColorScheme.ItemDesignTimeBorder = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mainBar.ColorScheme.MenuBorder = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mainBar.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.mainBar.DockOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
            this.mainBar.DockSide = global::DevComponents.DotNetBar.eDockSide.Document;
            this.mainBar.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.mainBar.Images = this.imageListToolBar;
            this.mainBar.IsMaximized = false;
            this.mainBar.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.itemToggleFilter,
            this.itemRafraichir,
            this.itemExport,
            this.itemContainerSearch,
            this.itemColonne,
            this.itemCopier,
            this.itemItemSelectionner});
            this.mainBar.Location = new global::System.Drawing.Point(662, 0);
            this.mainBar.Margin = new global::System.Windows.Forms.Padding(0);
            this.mainBar.Name = "mainBar";
            this.mainBar.PaddingLeft = 3;
            this.mainBar.RoundCorners = false;
            this.mainBar.Size = new global::System.Drawing.Size(70, 344);
            this.mainBar.Stretch = true;
            this.mainBar.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainBar.TabIndex = 4;
            this.mainBar.TabStop = false;
            // 
            // imageListToolBar
            // 
            this.imageListToolBar.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
            this.imageListToolBar.TransparentColor = global::System.Drawing.Color.Transparent;
            this.imageListToolBar.Images.SetKeyName(0, "icons8-eteindre.png");
            // 
            // itemToggleFilter
            // 
            this.itemToggleFilter.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemToggleFilter.BeginGroup = true;
            this.itemToggleFilter.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemToggleFilter.ItemSpacing = 2;
            this.itemToggleFilter.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.itemToggleFilter.Name = "itemToggleFilter";
            this.itemToggleFilter.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.lIBLOCNomTb,
            this.iTbNom});
            this.itemToggleFilter.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemToggleFilter.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lIBLOCNomTb
            // 
            this.lIBLOCNomTb.ItemAlignment = global::DevComponents.DotNetBar.eItemAlignment.Center;
            this.lIBLOCNomTb.Name = "lIBLOCNomTb";
            this.lIBLOCNomTb.Tooltip = "Afficher/Cacher le filtre des blocs";
            this.lIBLOCNomTb.Width = 20;
            // 
            // iTbNom
            // 
            this.iTbNom.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTbNom.Icon")));
            this.iTbNom.ImageFixedSize = new global::System.Drawing.Size(32, 32);
            this.iTbNom.Name = "iTbNom";
            this.iTbNom.Tooltip = "Afficher/Cacher le filtre des blocs";
            this.iTbNom.CheckedChanged += new global::System.EventHandler(this.ViewToolBar);
            this.iTbNom.Click += new global::System.EventHandler(this.ToggleToolBarClick);
            // 
            // itemRafraichir
            // 
            this.itemRafraichir.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemRafraichir.BeginGroup = true;
            this.itemRafraichir.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemRafraichir.ItemSpacing = 2;
            this.itemRafraichir.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.itemRafraichir.Name = "itemRafraichir";
            this.itemRafraichir.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.lIBLOCRafraichir,
            this.iTBRafraichir});
            this.itemRafraichir.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemRafraichir.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lIBLOCRafraichir
            // 
            this.lIBLOCRafraichir.Name = "lIBLOCRafraichir";
            this.lIBLOCRafraichir.Tooltip = "Recharger de la base les blocs affichés";
            this.lIBLOCRafraichir.Width = 20;
            // 
            // iTBRafraichir
            // 
            this.iTBRafraichir.BeginGroup = true;
            this.iTBRafraichir.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBRafraichir.Icon")));
            this.iTBRafraichir.Name = "iTBRafraichir";
            this.iTBRafraichir.Tooltip = "Recharger de la base les blocs affichés";
            this.iTBRafraichir.CheckedChanged += new global::System.EventHandler(this.ViewToolBar);
            this.iTBRafraichir.Click += new global::System.EventHandler(this.ToggleToolBarClick);
            // 
            // itemExport
            // 
            this.itemExport.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemExport.BeginGroup = true;
            this.itemExport.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemExport.ItemSpacing = 2;
            this.itemExport.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.itemExport.Name = "itemExport";
            this.itemExport.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.lIBOCExport,
            this.iTBExport});
            this.itemExport.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemExport.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lIBOCExport
            // 
            this.lIBOCExport.Name = "lIBOCExport";
            this.lIBOCExport.Tooltip = "Afficher/Cacher le menu d\'export";
            this.lIBOCExport.Width = 20;
            // 
            // iTBExport
            // 
            this.iTBExport.BeginGroup = true;
            this.iTBExport.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBExport.Icon")));
            this.iTBExport.Name = "iTBExport";
            this.iTBExport.Tooltip = "Afficher/Cacher le menu d\'export";
            this.iTBExport.CheckedChanged += new global::System.EventHandler(this.ViewToolBar);
            this.iTBExport.Click += new global::System.EventHandler(this.ToggleToolBarClick);
            // 
            // itemImport
            // 
            this.itemImport.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemImport.BeginGroup = true;
            this.itemImport.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemImport.LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemImport.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.itemImport.Name = "itemImport";
            this.itemImport.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.iTBImport});
            this.itemImport.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemImport.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // iTBImport
            // 
            this.iTBImport.BeginGroup = true;
            this.iTBImport.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBImport.Icon")));
            this.iTBImport.Name = "iTBImport";
            this.iTBImport.Tooltip = "Importer la liste des blocs";
            this.iTBImport.Click += new global::System.EventHandler(this.BtClickImport);
            // 
            // itemContainerSearch
            // 
            this.itemContainerSearch.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerSearch.BeginGroup = true;
            this.itemContainerSearch.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainerSearch.ItemSpacing = 2;
            this.itemContainerSearch.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.itemContainerSearch.Name = "itemContainerSearch";
            this.itemContainerSearch.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.labelItemLocSearch,
            this.iTBLOCSearch});
            this.itemContainerSearch.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerSearch.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItemLocSearch
            // 
            this.labelItemLocSearch.Name = "labelItemLocSearch";
            this.labelItemLocSearch.Tooltip = "Rechercher";
            this.labelItemLocSearch.Width = 20;
            // 
            // iTBLOCSearch
            // 
            this.iTBLOCSearch.BeginGroup = true;
            this.iTBLOCSearch.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBLOCSearch.Icon")));
            this.iTBLOCSearch.Name = "iTBLOCSearch";
            this.iTBLOCSearch.Tooltip = "Rechercher";
            this.iTBLOCSearch.CheckedChanged += new global::System.EventHandler(this.ViewToolBar);
            this.iTBLOCSearch.Click += new global::System.EventHandler(this.ToggleToolBarClick);
            // 
            // itemColonne
            // 
            this.itemColonne.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemColonne.BeginGroup = true;
            this.itemColonne.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemColonne.ItemSpacing = 2;
            this.itemColonne.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.itemColonne.Name = "itemColonne";
            this.itemColonne.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.lIBLOCColonne,
            this.iTBColonne});
            this.itemColonne.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemColonne.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lIBLOCColonne
            // 
            this.lIBLOCColonne.Name = "lIBLOCColonne";
            this.lIBLOCColonne.Tooltip = "Afficher/Cacher les colonnes";
            this.lIBLOCColonne.Width = 20;
            // 
            // iTBColonne
            // 
            this.iTBColonne.BeginGroup = true;
            this.iTBColonne.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBColonne.Icon")));
            this.iTBColonne.Name = "iTBColonne";
            this.iTBColonne.Tooltip = "Afficher/Cacher les colonnes";
            this.iTBColonne.CheckedChanged += new global::System.EventHandler(this.ViewToolBar);
            this.iTBColonne.Click += new global::System.EventHandler(this.ToggleToolBarClick);
            // 
            // itemCopier
            // 
            this.itemCopier.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemCopier.BeginGroup = true;
            this.itemCopier.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemCopier.ItemSpacing = 2;
            this.itemCopier.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.itemCopier.Name = "itemCopier";
            this.itemCopier.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.lIBLOCCopier,
            this.iTBCopier});
            this.itemCopier.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemCopier.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lIBLOCCopier
            // 
            this.lIBLOCCopier.Name = "lIBLOCCopier";
            this.lIBLOCCopier.Tooltip = "Copier le tableau";
            this.lIBLOCCopier.Width = 20;
            // 
            // iTBCopier
            // 
            this.iTBCopier.BeginGroup = true;
            this.iTBCopier.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBCopier.Icon")));
            this.iTBCopier.Name = "iTBCopier";
            this.iTBCopier.Tooltip = "Copier le tableau";
            this.iTBCopier.CheckedChanged += new global::System.EventHandler(this.ViewToolBar);
            this.iTBCopier.Click += new global::System.EventHandler(this.ToggleToolBarClick);
            // 
            // itemItemSelectionner
            // 
            this.itemItemSelectionner.BeginGroup = true;
            this.itemItemSelectionner.Enabled = false;
            this.itemItemSelectionner.Icon = ((global::System.Drawing.Icon)(resources.GetObject("itemItemSelectionner.Icon")));
            this.itemItemSelectionner.ItemAlignment = global::DevComponents.DotNetBar.eItemAlignment.Far;
            this.itemItemSelectionner.Name = "itemItemSelectionner";
            this.itemItemSelectionner.Tooltip = "Mettre à jour";
            this.itemItemSelectionner.Click += new global::System.EventHandler(this.Selectionner);
            // 
            // ExplorerBar
            // 
            this.ExplorerBar.BackColor = global::System.Drawing.Color.Transparent;
            this.ExplorerBar.ColorScheme.BarBackground = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ExplorerBar.ColorScheme.BarBackground2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ExplorerBar.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.ExplorerBar.DockOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
            this.ExplorerBar.DockSide = global::DevComponents.DotNetBar.eDockSide.Document;
            this.ExplorerBar.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ExplorerBar.IsMaximized = false;
            this.ExplorerBar.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.itemImport,
            this.itemAction1,
            this.itemAction2,
            this.itemTerminer});
            this.ExplorerBar.Location = new global::System.Drawing.Point(0, 0);
            this.ExplorerBar.Name = "ExplorerBar";
            this.ExplorerBar.PaddingRight = 3;
            this.ExplorerBar.RoundCorners = false;
            this.ExplorerBar.Size = new global::System.Drawing.Size(54, 344);
            this.ExplorerBar.Stretch = true;
            this.ExplorerBar.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ExplorerBar.TabIndex = 3;
            this.ExplorerBar.TabStop = false;
            // 
            // itemAction1
            // 
            this.itemAction1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemAction1.BeginGroup = true;
            this.itemAction1.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemAction1.LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemAction1.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.itemAction1.Name = "itemAction1";
            this.itemAction1.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.iTBAction1});
            this.itemAction1.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemAction1.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // iTBAction1
            // 
            this.iTBAction1.BeginGroup = true;
            this.iTBAction1.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBAction1.Icon")));
            this.iTBAction1.Name = "iTBAction1";
            this.iTBAction1.Tooltip = "Action 1";
            this.iTBAction1.Click += new global::System.EventHandler(this.BtAction1Click);
            // 
            // itemAction2
            // 
            this.itemAction2.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemAction2.BeginGroup = true;
            this.itemAction2.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemAction2.LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemAction2.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.itemAction2.Name = "itemAction2";
            this.itemAction2.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.iTBAction2});
            this.itemAction2.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemAction2.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // iTBAction2
            // 
            this.iTBAction2.BeginGroup = true;
            this.iTBAction2.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBAction2.Icon")));
            this.iTBAction2.Name = "iTBAction2";
            this.iTBAction2.Tooltip = "Action 2";
            this.iTBAction2.Click += new global::System.EventHandler(this.BtAction2Click);
            // 
            // itemTerminer
            // 
            this.itemTerminer.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemTerminer.BeginGroup = true;
            this.itemTerminer.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemTerminer.LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemTerminer.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.itemTerminer.Name = "itemTerminer";
            this.itemTerminer.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.itemFermer});
            this.itemTerminer.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemTerminer.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemFermer
            // 
            this.itemFermer.Icon = ((global::System.Drawing.Icon)(resources.GetObject("itemFermer.Icon")));
            this.itemFermer.Name = "itemFermer";
            this.itemFermer.Tooltip = "Fermer le menu rapide";
            this.itemFermer.Click += new global::System.EventHandler(this.BtFermer);
            // 
            // tabStrip1
            // 
            this.tabStrip1.AutoHideSystemBox = true;
            this.tabStrip1.AutoSelectAttachedControl = true;
            this.tabStrip1.CanReorderTabs = false;
            this.tabStrip1.CloseButtonVisible = false;
            this.tabStrip1.ColorScheme.TabBackground = global::System.Drawing.Color.Transparent;
            this.tabStrip1.ColorScheme.TabBackground2 = global::System.Drawing.Color.Transparent;
            this.tabStrip1.ColorScheme.TabItemBackground = global::System.Drawing.Color.Transparent;
            this.tabStrip1.ColorScheme.TabItemBackground2 = global::System.Drawing.Color.Transparent;
            this.tabStrip1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] {
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tabStrip1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] {
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.White, 0F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tabStrip1.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.tabStrip1.FixedTabSize = new global::System.Drawing.Size(150, 0);
            this.tabStrip1.ForeColor = global::System.Drawing.Color.Black;
            this.tabStrip1.Location = new global::System.Drawing.Point(54, 322);
            this.tabStrip1.Margin = new global::System.Windows.Forms.Padding(0);
            this.tabStrip1.Name = "tabStrip1";
            this.tabStrip1.SelectedTab = this.tabSText;
            this.tabStrip1.SelectedTabFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold);
            this.tabStrip1.ShowFocusRectangle = false;
            this.tabStrip1.Size = new global::System.Drawing.Size(608, 22);
            this.tabStrip1.Style = global::DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabStrip1.TabIndex = 7;
            this.tabStrip1.TabLayoutType = global::DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabStrip1.Tabs.Add(this.tabSText);
            this.tabStrip1.Tabs.Add(this.tabSGraph);
            this.tabStrip1.SelectedTabChanged += new global::DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.TabStrip1SelectedTabChanged);
            // 
            // tabSText
            // 
            this.tabSText.AttachedControl = this.dGVListe;
            this.tabSText.Name = "tabSText";
            this.tabSText.Text = "Text";
            // 
            // dGVListe
            // 
            this.dGVListe.AllowDrop = true;
            this.dGVListe.AllowExpandButtons = false;
            this.dGVListe.AllowUserToAddRows = false;
            this.dGVListe.AllowUserToChangeEditGrid = true;
            this.dGVListe.AllowUserToDeleteRows = true;
            this.dGVListe.AllowUserToResizeColumns = true;
            this.dGVListe.AllowUserToResizeRows = false;
            this.dGVListe.AutoGenerateColumns = false;
            this.dGVListe.BackgroundColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dGVListe.CanEditGrid = true;
            this.dGVListe.CanShowToolBar = true;
            this.dGVListe.ColumnHeaderVisible = true;
            this.dGVListe.DataMember = "";
            this.dGVListe.DataSource = this.bSListe;
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dGVListe.DefaultCellStyle = dataGridViewCellStyle1;
            this.dGVListe.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dGVListe.EditGrid = false;
            this.dGVListe.EnableButtonNewInBar = true;
            this.dGVListe.EnableButtonSupprInBar = true;
            this.dGVListe.EnableWaitAnim = false;
            this.dGVListe.GridColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dGVListe.Location = new global::System.Drawing.Point(54, 0);
            this.dGVListe.Margin = new global::System.Windows.Forms.Padding(4);
            this.dGVListe.MultiSelect = true;
            this.dGVListe.Name = "dGVListe";
            this.dGVListe.RowHeadersVisible = false;
            this.dGVListe.SaveConfig = true;
            this.dGVListe.ShowColumnContextMenu = true;
            this.dGVListe.ShowToolBar = false;
            this.dGVListe.Size = new global::System.Drawing.Size(608, 322);
            this.dGVListe.SortString = null;
            this.dGVListe.StringAlphaNumeric = true;
            this.dGVListe.SupportFiltering = false;
            this.dGVListe.TabIndex = 11;
            this.dGVListe.TradContext = 0;
            this.dGVListe.VirtualMode = false;
            this.dGVListe.CurrentRowChanged += new global::System.EventHandler(this.dGVListe_CurrentRowChanged);
            this.dGVListe.CellEndEdit += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.DGVListeCellEndEdit);
            this.dGVListe.DragDrop += new global::System.Windows.Forms.DragEventHandler(this.dGVList_DragDrop);
            this.dGVListe.DragOver += new global::System.Windows.Forms.DragEventHandler(this.dGVList_DragOver);
            this.dGVListe.EndRowsRemoved += new global::ElnoRa.NormeLinGridViewEndRemovedEventHandler(this.DGVListeEndRowsRemoved);
            this.dGVListe.DataGridViewClic += new global::ElnoRa.NormeLinGridViewClicEventHandler(this.DGVListeDataGridViewClic);
            // 
            // tabSGraph
            // 
            this.tabSGraph.AttachedControl = this.textBoxText;
            this.tabSGraph.Name = "tabSGraph";
            this.tabSGraph.Text = "Graph";
            // 
            // textBoxText
            // 
            this.textBoxText.Border.Class = "TextBoxBorder";
            this.textBoxText.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxText.DisabledBackColor = global::System.Drawing.Color.White;
            this.textBoxText.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.textBoxText.FocusHighlightColor = global::System.Drawing.SystemColors.Control;
            this.textBoxText.FocusHighlightEnabled = true;
            this.textBoxText.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxText.Location = new global::System.Drawing.Point(54, 0);
            this.textBoxText.Multiline = true;
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.ReadOnly = true;
            this.textBoxText.ScrollBars = global::System.Windows.Forms.ScrollBars.Both;
            this.textBoxText.Size = new global::System.Drawing.Size(608, 322);
            this.textBoxText.TabIndex = 10;
            // 
            // panelExMain
            // 
            this.panelExMain.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.panelExMain.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExMain.Controls.Add(this.dGVListe);
            this.panelExMain.Controls.Add(this.textBoxText);
            this.panelExMain.Controls.Add(this.tabStrip1);
            this.panelExMain.Controls.Add(this.mainBar);
            this.panelExMain.Controls.Add(this.ExplorerBar);
            this.panelExMain.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.panelExMain.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panelExMain.Location = new global::System.Drawing.Point(0, 0);
            this.panelExMain.Name = "panelExMain";
            this.panelExMain.Size = new global::System.Drawing.Size(732, 344);
            this.panelExMain.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.panelExMain.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExMain.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExMain.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExMain.Style.GradientAngle = 90;
            this.panelExMain.TabIndex = 10;
            // 
            // backgroundWorkerLoadBlocs
            // 
            this.backgroundWorkerLoadBlocs.WorkerSupportsCancellation = false;
            this.backgroundWorkerLoadBlocs.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerLoadBlocsDoWork);
            this.backgroundWorkerLoadBlocs.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerLoadBlocsRunWorkerCompleted);
            // 
            // bckLoadGraphePossesseur
            // 
            this.bckLoadGraphePossesseur.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.BckLoadGraphePossesseurDoWork);
            this.bckLoadGraphePossesseur.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.BckLoadGraphePossesseurRunWorkerCompleted);
            // 
            // SelectionPart
            // 
            this.Controls.Add(this.panelExMain);
            this.Name = "SelectionPart";
            this.Size = new global::System.Drawing.Size(732, 344);
            this.Load += new global::System.EventHandler(this.PnlLoad);
            ((global::System.ComponentModel.ISupportInitialize)(this.mainBar)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ExplorerBar)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dGVListe)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bSListe)).EndInit();
            this.panelExMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
