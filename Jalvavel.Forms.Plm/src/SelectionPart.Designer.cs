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
            this.barMain = new global::DevComponents.DotNetBar.Bar();
            this.imageList = new global::System.Windows.Forms.ImageList(this.components);
            this.containerMain = new global::DevComponents.DotNetBar.ItemContainer();
            this.lblCount = new global::DevComponents.DotNetBar.LabelItem();
            this.btnMain = new global::DevComponents.DotNetBar.ButtonItem();
            this.containerButtons = new global::DevComponents.DotNetBar.ItemContainer();
            this.lblCountValue = new global::DevComponents.DotNetBar.LabelItem();
            this.btnTools = new global::DevComponents.DotNetBar.ButtonItem();
            this.containerOptions = new global::DevComponents.DotNetBar.ItemContainer();
            this.lblSelected = new global::DevComponents.DotNetBar.LabelItem();
            this.btnAdd = new global::DevComponents.DotNetBar.ButtonItem();
            this.containerActions = new global::DevComponents.DotNetBar.ItemContainer();
            this.btnRemove = new global::DevComponents.DotNetBar.ButtonItem();
            this.containerInfo = new global::DevComponents.DotNetBar.ItemContainer();
            this.lblSelectedValue = new global::DevComponents.DotNetBar.LabelItem();
            this.btnClear = new global::DevComponents.DotNetBar.ButtonItem();
            this.containerCount = new global::DevComponents.DotNetBar.ItemContainer();
            this.lblQuantity = new global::DevComponents.DotNetBar.LabelItem();
            this.btnRefresh = new global::DevComponents.DotNetBar.ButtonItem();
            this.containerSelected = new global::DevComponents.DotNetBar.ItemContainer();
            this.lblQuantityValue = new global::DevComponents.DotNetBar.LabelItem();
            this.ckbSelectAll = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnConfig = new global::DevComponents.DotNetBar.ButtonItem();
            this.barTools = new global::DevComponents.DotNetBar.Bar();
            this.containerQuantity = new global::DevComponents.DotNetBar.ItemContainer();
            this.btnBuildCam = new global::DevComponents.DotNetBar.ButtonItem();
            this.containerWeight = new global::DevComponents.DotNetBar.ItemContainer();
            this.btnCancelCam = new global::DevComponents.DotNetBar.ButtonItem();
            this.containerStatus = new global::DevComponents.DotNetBar.ItemContainer();
            this.btnOptions = new global::DevComponents.DotNetBar.ButtonItem();
            this.tabStrip = new global::DevComponents.DotNetBar.TabStrip();
            this.tabParts = new global::DevComponents.DotNetBar.TabItem(this.components);
            this.gcPart = new global::ElnoRa.SP_DataGridView();
            this.bindingSource = new global::System.Windows.Forms.BindingSource(this.components);
            this.tabSelection = new global::DevComponents.DotNetBar.TabItem(this.components);
            this.txtFilter = new global::ElnoRa.SPTextBox();
            this.panelMain = new global::DevComponents.DotNetBar.PanelEx();
            this.spBackgroundWorker = new global::ValvoNia.UI.SpBackgroundWorker(this.components);
            this.backgroundWorker = new global::System.ComponentModel.BackgroundWorker();
            ((global::System.ComponentModel.ISupportInitialize)(this.barMain)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.barTools)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gcPart)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainBar
            // 
            this.barMain.BackColor = global::System.Drawing.Color.Transparent;
            this.barMain.ColorScheme.BarBackground = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.barMain.ColorScheme.BarBackground2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.barMain.ColorScheme.ItemBackground = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.barMain.ColorScheme.ItemBackground2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.barMain.ColorScheme.ItemDesignTimeBorder = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.barMain.ColorScheme.MenuBorder = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.barMain.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.barMain.DockOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
            this.barMain.DockSide = global::DevComponents.DotNetBar.eDockSide.Document;
            this.barMain.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.barMain.Images = this.imageList;
            this.barMain.IsMaximized = false;
            this.barMain.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.containerMain,
            this.containerButtons,
            this.containerOptions,
            this.containerInfo,
            this.containerCount,
            this.containerSelected,
            this.btnConfig});
            this.barMain.Location = new global::System.Drawing.Point(662, 0);
            this.barMain.Margin = new global::System.Windows.Forms.Padding(0);
            this.barMain.Name = "mainBar";
            this.barMain.PaddingLeft = 3;
            this.barMain.RoundCorners = false;
            this.barMain.Size = new global::System.Drawing.Size(70, 344);
            this.barMain.Stretch = true;
            this.barMain.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barMain.TabIndex = 4;
            this.barMain.TabStop = false;
            // 
            // imageListToolBar
            // 
            this.imageList.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
            this.imageList.TransparentColor = global::System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "icons8-eteindre.png");
            // 
            // itemToggleFilter
            // 
            this.containerMain.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerMain.BeginGroup = true;
            this.containerMain.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.containerMain.ItemSpacing = 2;
            this.containerMain.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.containerMain.Name = "itemToggleFilter";
            this.containerMain.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.lblCount,
            this.btnMain});
            this.containerMain.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerMain.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lIBLOCNomTb
            // 
            this.lblCount.ItemAlignment = global::DevComponents.DotNetBar.eItemAlignment.Center;
            this.lblCount.Name = "lIBLOCNomTb";
            this.lblCount.Tooltip = "Afficher/Cacher le filtre des blocs";
            this.lblCount.Width = 20;
            // 
            // iTbNom
            // 
            this.btnMain.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTbNom.Icon")));
            this.btnMain.ImageFixedSize = new global::System.Drawing.Size(32, 32);
            this.btnMain.Name = "iTbNom";
            this.btnMain.Tooltip = "Afficher/Cacher le filtre des blocs";
            this.btnMain.CheckedChanged += new global::System.EventHandler(this._menuItemLabelLink_CheckedChanged);
            this.btnMain.Click += new global::System.EventHandler(this._menuItemLabelLink_Click);
            // 
            // itemRafraichir
            // 
            this.containerButtons.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerButtons.BeginGroup = true;
            this.containerButtons.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.containerButtons.ItemSpacing = 2;
            this.containerButtons.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.containerButtons.Name = "itemRafraichir";
            this.containerButtons.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.lblCountValue,
            this.btnTools});
            this.containerButtons.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerButtons.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lIBLOCRafraichir
            // 
            this.lblCountValue.Name = "lIBLOCRafraichir";
            this.lblCountValue.Tooltip = "Recharger de la base les blocs affichés";
            this.lblCountValue.Width = 20;
            // 
            // iTBRafraichir
            // 
            this.btnTools.BeginGroup = true;
            this.btnTools.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBRafraichir.Icon")));
            this.btnTools.Name = "iTBRafraichir";
            this.btnTools.Tooltip = "Recharger de la base les blocs affichés";
            this.btnTools.CheckedChanged += new global::System.EventHandler(this._menuItemLabelLink_CheckedChanged);
            this.btnTools.Click += new global::System.EventHandler(this._menuItemLabelLink_Click);
            // 
            // itemExport
            // 
            this.containerOptions.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerOptions.BeginGroup = true;
            this.containerOptions.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.containerOptions.ItemSpacing = 2;
            this.containerOptions.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.containerOptions.Name = "itemExport";
            this.containerOptions.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.lblSelected,
            this.btnAdd});
            this.containerOptions.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerOptions.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lIBOCExport
            // 
            this.lblSelected.Name = "lIBOCExport";
            this.lblSelected.Tooltip = "Afficher/Cacher le menu d\'export";
            this.lblSelected.Width = 20;
            // 
            // iTBExport
            // 
            this.btnAdd.BeginGroup = true;
            this.btnAdd.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBExport.Icon")));
            this.btnAdd.Name = "iTBExport";
            this.btnAdd.Tooltip = "Afficher/Cacher le menu d\'export";
            this.btnAdd.CheckedChanged += new global::System.EventHandler(this._menuItemLabelLink_CheckedChanged);
            this.btnAdd.Click += new global::System.EventHandler(this._menuItemLabelLink_Click);
            // 
            // itemImport
            // 
            this.containerActions.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerActions.BeginGroup = true;
            this.containerActions.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.containerActions.LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
            this.containerActions.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.containerActions.Name = "itemImport";
            this.containerActions.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.btnRemove});
            this.containerActions.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerActions.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // iTBImport
            // 
            this.btnRemove.BeginGroup = true;
            this.btnRemove.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBImport.Icon")));
            this.btnRemove.Name = "iTBImport";
            this.btnRemove.Tooltip = "Importer la liste des blocs";
            this.btnRemove.Click += new global::System.EventHandler(this.BtClickImport);
            // 
            // itemContainerSearch
            // 
            this.containerInfo.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerInfo.BeginGroup = true;
            this.containerInfo.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.containerInfo.ItemSpacing = 2;
            this.containerInfo.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.containerInfo.Name = "itemContainerSearch";
            this.containerInfo.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.lblSelectedValue,
            this.btnClear});
            this.containerInfo.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerInfo.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItemLocSearch
            // 
            this.lblSelectedValue.Name = "labelItemLocSearch";
            this.lblSelectedValue.Tooltip = "Rechercher";
            this.lblSelectedValue.Width = 20;
            // 
            // iTBLOCSearch
            // 
            this.btnClear.BeginGroup = true;
            this.btnClear.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBLOCSearch.Icon")));
            this.btnClear.Name = "iTBLOCSearch";
            this.btnClear.Tooltip = "Rechercher";
            this.btnClear.CheckedChanged += new global::System.EventHandler(this._menuItemLabelLink_CheckedChanged);
            this.btnClear.Click += new global::System.EventHandler(this._menuItemLabelLink_Click);
            // 
            // itemColonne
            // 
            this.containerCount.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerCount.BeginGroup = true;
            this.containerCount.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.containerCount.ItemSpacing = 2;
            this.containerCount.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.containerCount.Name = "itemColonne";
            this.containerCount.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.lblQuantity,
            this.btnRefresh});
            this.containerCount.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerCount.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lIBLOCColonne
            // 
            this.lblQuantity.Name = "lIBLOCColonne";
            this.lblQuantity.Tooltip = "Afficher/Cacher les colonnes";
            this.lblQuantity.Width = 20;
            // 
            // iTBColonne
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBColonne.Icon")));
            this.btnRefresh.Name = "iTBColonne";
            this.btnRefresh.Tooltip = "Afficher/Cacher les colonnes";
            this.btnRefresh.CheckedChanged += new global::System.EventHandler(this._menuItemLabelLink_CheckedChanged);
            this.btnRefresh.Click += new global::System.EventHandler(this._menuItemLabelLink_Click);
            // 
            // itemCopier
            // 
            this.containerSelected.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerSelected.BeginGroup = true;
            this.containerSelected.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.containerSelected.ItemSpacing = 2;
            this.containerSelected.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.containerSelected.Name = "itemCopier";
            this.containerSelected.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.lblQuantityValue,
            this.ckbSelectAll});
            this.containerSelected.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerSelected.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lIBLOCCopier
            // 
            this.lblQuantityValue.Name = "lIBLOCCopier";
            this.lblQuantityValue.Tooltip = "Copier le tableau";
            this.lblQuantityValue.Width = 20;
            // 
            // iTBCopier
            // 
            this.ckbSelectAll.BeginGroup = true;
            this.ckbSelectAll.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBCopier.Icon")));
            this.ckbSelectAll.Name = "iTBCopier";
            this.ckbSelectAll.Tooltip = "Copier le tableau";
            this.ckbSelectAll.CheckedChanged += new global::System.EventHandler(this._menuItemLabelLink_CheckedChanged);
            this.ckbSelectAll.Click += new global::System.EventHandler(this._menuItemLabelLink_Click);
            // 
            // itemItemSelectionner
            // 
            this.btnConfig.BeginGroup = true;
            this.btnConfig.Enabled = false;
            this.btnConfig.Icon = ((global::System.Drawing.Icon)(resources.GetObject("itemItemSelectionner.Icon")));
            this.btnConfig.ItemAlignment = global::DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnConfig.Name = "itemItemSelectionner";
            this.btnConfig.Tooltip = "Mettre à jour";
            this.btnConfig.Click += new global::System.EventHandler(this.btnSelect_Click);
            // 
            // ExplorerBar
            // 
            this.barTools.BackColor = global::System.Drawing.Color.Transparent;
            this.barTools.ColorScheme.BarBackground = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.barTools.ColorScheme.BarBackground2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.barTools.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.barTools.DockOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
            this.barTools.DockSide = global::DevComponents.DotNetBar.eDockSide.Document;
            this.barTools.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.barTools.IsMaximized = false;
            this.barTools.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.containerActions,
            this.containerQuantity,
            this.containerWeight,
            this.containerStatus});
            this.barTools.Location = new global::System.Drawing.Point(0, 0);
            this.barTools.Name = "ExplorerBar";
            this.barTools.PaddingRight = 3;
            this.barTools.RoundCorners = false;
            this.barTools.Size = new global::System.Drawing.Size(54, 344);
            this.barTools.Stretch = true;
            this.barTools.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barTools.TabIndex = 3;
            this.barTools.TabStop = false;
            // 
            // itemAction1
            // 
            this.containerQuantity.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerQuantity.BeginGroup = true;
            this.containerQuantity.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.containerQuantity.LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
            this.containerQuantity.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.containerQuantity.Name = "itemAction1";
            this.containerQuantity.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.btnBuildCam});
            this.containerQuantity.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerQuantity.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // iTBAction1
            // 
            this.btnBuildCam.BeginGroup = true;
            this.btnBuildCam.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBAction1.Icon")));
            this.btnBuildCam.Name = "iTBAction1";
            this.btnBuildCam.Tooltip = "Action 1";
            this.btnBuildCam.Click += new global::System.EventHandler(this.BtAction1Click);
            // 
            // itemAction2
            // 
            this.containerWeight.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerWeight.BeginGroup = true;
            this.containerWeight.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.containerWeight.LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
            this.containerWeight.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.containerWeight.Name = "itemAction2";
            this.containerWeight.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.btnCancelCam});
            this.containerWeight.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerWeight.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // iTBAction2
            // 
            this.btnCancelCam.BeginGroup = true;
            this.btnCancelCam.Icon = ((global::System.Drawing.Icon)(resources.GetObject("iTBAction2.Icon")));
            this.btnCancelCam.Name = "iTBAction2";
            this.btnCancelCam.Tooltip = "Action 2";
            this.btnCancelCam.Click += new global::System.EventHandler(this.BtAction2Click);
            // 
            // itemTerminer
            // 
            this.containerStatus.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerStatus.BeginGroup = true;
            this.containerStatus.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.containerStatus.LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
            this.containerStatus.MinimumSize = new global::System.Drawing.Size(50, 0);
            this.containerStatus.Name = "itemTerminer";
            this.containerStatus.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.btnOptions});
            this.containerStatus.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.containerStatus.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemFermer
            // 
            this.btnOptions.Icon = ((global::System.Drawing.Icon)(resources.GetObject("itemFermer.Icon")));
            this.btnOptions.Name = "itemFermer";
            this.btnOptions.Tooltip = "Fermer le menu rapide";
            this.btnOptions.Click += new global::System.EventHandler(this.BtFermer);
            // 
            // tabStrip1
            // 
            this.tabStrip.AutoHideSystemBox = true;
            this.tabStrip.AutoSelectAttachedControl = true;
            this.tabStrip.CanReorderTabs = false;
            this.tabStrip.CloseButtonVisible = false;
            this.tabStrip.ColorScheme.TabBackground = global::System.Drawing.Color.Transparent;
            this.tabStrip.ColorScheme.TabBackground2 = global::System.Drawing.Color.Transparent;
            this.tabStrip.ColorScheme.TabItemBackground = global::System.Drawing.Color.Transparent;
            this.tabStrip.ColorScheme.TabItemBackground2 = global::System.Drawing.Color.Transparent;
            this.tabStrip.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] {
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tabStrip.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] {
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.White, 0F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tabStrip.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.tabStrip.FixedTabSize = new global::System.Drawing.Size(150, 0);
            this.tabStrip.ForeColor = global::System.Drawing.Color.Black;
            this.tabStrip.Location = new global::System.Drawing.Point(54, 322);
            this.tabStrip.Margin = new global::System.Windows.Forms.Padding(0);
            this.tabStrip.Name = "tabStrip1";
            this.tabStrip.SelectedTab = this.tabParts;
            this.tabStrip.SelectedTabFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold);
            this.tabStrip.ShowFocusRectangle = false;
            this.tabStrip.Size = new global::System.Drawing.Size(608, 22);
            this.tabStrip.Style = global::DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabStrip.TabIndex = 7;
            this.tabStrip.TabLayoutType = global::DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabStrip.Tabs.Add(this.tabParts);
            this.tabStrip.Tabs.Add(this.tabSelection);
            this.tabStrip.SelectedTabChanged += new global::DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.TabStrip_SelectedTabChanged);
            // 
            // tabSText
            // 
            this.tabParts.AttachedControl = this.gcPart;
            this.tabParts.Name = "tabSText";
            this.tabParts.Text = "Text";
            // 
            // dGVListe
            // 
            this.gcPart.AllowDrop = true;
            this.gcPart.AllowExpandButtons = false;
            this.gcPart.AllowUserToAddRows = false;
            this.gcPart.AllowUserToChangeEditGrid = true;
            this.gcPart.AllowUserToDeleteRows = true;
            this.gcPart.AllowUserToResizeColumns = true;
            this.gcPart.AllowUserToResizeRows = false;
            this.gcPart.AutoGenerateColumns = false;
            this.gcPart.BackgroundColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gcPart.CanEditGrid = true;
            this.gcPart.CanShowToolBar = true;
            this.gcPart.ColumnHeaderVisible = true;
            this.gcPart.DataMember = "";
            this.gcPart.DataSource = this.bindingSource;
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.gcPart.DefaultCellStyle = dataGridViewCellStyle1;
            this.gcPart.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.gcPart.EditGrid = false;
            this.gcPart.EnableButtonNewInBar = true;
            this.gcPart.EnableButtonSupprInBar = true;
            this.gcPart.EnableWaitAnim = false;
            this.gcPart.GridColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.gcPart.Location = new global::System.Drawing.Point(54, 0);
            this.gcPart.Margin = new global::System.Windows.Forms.Padding(4);
            this.gcPart.MultiSelect = true;
            this.gcPart.Name = "dGVListe";
            this.gcPart.RowHeadersVisible = false;
            this.gcPart.SaveConfig = true;
            this.gcPart.ShowColumnContextMenu = true;
            this.gcPart.ShowToolBar = false;
            this.gcPart.Size = new global::System.Drawing.Size(608, 322);
            this.gcPart.SortString = null;
            this.gcPart.StringAlphaNumeric = true;
            this.gcPart.SupportFiltering = false;
            this.gcPart.TabIndex = 11;
            this.gcPart.TradContext = 0;
            this.gcPart.VirtualMode = false;
            this.gcPart.CurrentRowChanged += new global::System.EventHandler(this.Grid_CurrentRowChanged);
            this.gcPart.CellEndEdit += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_CellValueChanged);
            this.gcPart.DragDrop += new global::System.Windows.Forms.DragEventHandler(this.SelectionPart_DragDrop);
            this.gcPart.DragOver += new global::System.Windows.Forms.DragEventHandler(this.SelectionPart_DragEnter);
            this.gcPart.EndRowsRemoved += new global::ElnoRa.NormeLinGridViewEndRemovedEventHandler(this.Grid_EndRemoved);
            this.gcPart.DataGridViewClic += new global::ElnoRa.NormeLinGridViewClicEventHandler(this.Grid_Clic);
            // 
            // tabSGraph
            // 
            this.tabSelection.AttachedControl = this.txtFilter;
            this.tabSelection.Name = "tabSGraph";
            this.tabSelection.Text = "Graph";
            // 
            // textBoxText
            // 
            this.txtFilter.Border.Class = "TextBoxBorder";
            this.txtFilter.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.txtFilter.DisabledBackColor = global::System.Drawing.Color.White;
            this.txtFilter.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.txtFilter.FocusHighlightColor = global::System.Drawing.SystemColors.Control;
            this.txtFilter.FocusHighlightEnabled = true;
            this.txtFilter.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFilter.Location = new global::System.Drawing.Point(54, 0);
            this.txtFilter.Multiline = true;
            this.txtFilter.Name = "textBoxText";
            this.txtFilter.ReadOnly = true;
            this.txtFilter.ScrollBars = global::System.Windows.Forms.ScrollBars.Both;
            this.txtFilter.Size = new global::System.Drawing.Size(608, 322);
            this.txtFilter.TabIndex = 10;
            // 
            // panelExMain
            // 
            this.panelMain.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.panelMain.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelMain.Controls.Add(this.gcPart);
            this.panelMain.Controls.Add(this.txtFilter);
            this.panelMain.Controls.Add(this.tabStrip);
            this.panelMain.Controls.Add(this.barMain);
            this.panelMain.Controls.Add(this.barTools);
            this.panelMain.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.panelMain.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new global::System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelExMain";
            this.panelMain.Size = new global::System.Drawing.Size(732, 344);
            this.panelMain.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.panelMain.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelMain.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;
            this.panelMain.TabIndex = 10;
            // 
            // backgroundWorkerLoadBlocs
            // 
            this.spBackgroundWorker.WorkerSupportsCancellation = false;
            this.spBackgroundWorker.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.SelectionWorker_DoWork);
            this.spBackgroundWorker.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.SelectionWorker_RunWorkerCompleted);
            // 
            // bckLoadGraphePossesseur
            // 
            this.backgroundWorker.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.BuildWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.BuildWorker_RunWorkerCompleted);
            // 
            // SelectionPart
            // 
            this.Controls.Add(this.panelMain);
            this.Name = "SelectionPart";
            this.Size = new global::System.Drawing.Size(732, 344);
            this.Load += new global::System.EventHandler(this.SelectionPart_Load);
            ((global::System.ComponentModel.ISupportInitialize)(this.barMain)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.barTools)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gcPart)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
