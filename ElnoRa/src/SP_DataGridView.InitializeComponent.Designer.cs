using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Drawing;
using ElnoRa.NormeLinGridView.Filters;
using ElnoRa.NormeLinGridView.Sort;

namespace ElnoRa
{
    partial class SP_DataGridView
    {
        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SP_DataGridView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolBar = new DevComponents.DotNetBar.Bar();
            this.editItemsContainer = new DevComponents.DotNetBar.ItemContainer();
            this.butNew = new DevComponents.DotNetBar.ButtonItem();
            this.barButtonItemEdit = new DevComponents.DotNetBar.ButtonItem();
            this.butRemove = new DevComponents.DotNetBar.ButtonItem();
            this.searchItemsContainer = new DevComponents.DotNetBar.ItemContainer();
            this.tbSearch = new TbSearch();
            this.butFind = new DevComponents.DotNetBar.ButtonItem();
            this.butNavigateNextCellResult = new DevComponents.DotNetBar.ButtonItem();
            this.butNavigateBackCellResult = new DevComponents.DotNetBar.ButtonItem();
            this.chkCaseSensitive = new DevComponents.DotNetBar.CheckBoxItem();
            this.searchResultCountItem = new DevComponents.DotNetBar.ButtonItem();
            this.expandCollapseItemsContainer = new DevComponents.DotNetBar.ItemContainer();
            this.itemExpandAll = new DevComponents.DotNetBar.ButtonItem();
            this.itemCollapseAll = new DevComponents.DotNetBar.ButtonItem();
            this.specialItemsContainer = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemSource = new DevComponents.DotNetBar.ButtonItem();
            this.filterSortItemsContainer = new DevComponents.DotNetBar.ItemContainer();
            this.btnApplyFilter = new BarFilterItem();
            this.btnApplySort = new BarSortItem();
            this.fakeRowCreateButton = new DevComponents.DotNetBar.CheckBoxItem();
            this.aqf = new DevComponents.DotNetBar.ButtonItem();
            this.apy = new DevComponents.DotNetBar.ButtonX();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.dataGridView = new SP_DataGridViewX();
            this.fileDialogSaveExcel = new System.Windows.Forms.SaveFileDialog();
            this.aqv = new DevComponents.DotNetBar.ButtonItem();
            this.exportToExcelButton = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // bar13
            // 
            this.toolBar.AccessibleDescription = "DotNetBar Bar (bar13)";
            this.toolBar.AccessibleName = "DotNetBar Bar";
            this.toolBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.toolBar.CanHide = true;
            this.toolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBar.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.toolBar.Font = new System.Drawing.Font("Calibri", 9F);
            this.toolBar.IsMaximized = false;
            this.toolBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.editItemsContainer,
            this.searchItemsContainer,
            this.expandCollapseItemsContainer,
            this.specialItemsContainer,
            this.filterSortItemsContainer,
            this.fakeRowCreateButton,
            this.aqf});
            this.toolBar.ItemSpacing = 1;
            this.toolBar.Location = new System.Drawing.Point(1, 1);
            this.toolBar.Margin = new System.Windows.Forms.Padding(4);
            this.toolBar.Name = "bar13";
            this.toolBar.RoundCorners = false;
            this.toolBar.Size = new System.Drawing.Size(1465, 27);
            this.toolBar.Stretch = true;
            this.toolBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolBar.TabIndex = 0;
            this.toolBar.TabStop = false;
            // 
            // MenuIte1
            // 
            this.editItemsContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.editItemsContainer.BeginGroup = true;
            this.editItemsContainer.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.editItemsContainer.ItemSpacing = 0;
            this.editItemsContainer.Name = "MenuIte1";
            this.editItemsContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.butNew,
            this.barButtonItemEdit,
            this.butRemove,
            this.aqv,
            this.exportToExcelButton});
            this.editItemsContainer.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.editItemsContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // BkCol
            // 
            this.butNew.AlternateShortCutText = "Ctrl+DownArrow";
            this.butNew.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.butNew.Icon = ((System.Drawing.Icon)(resources.GetObject("BkCol.Icon")));
            this.butNew.ImagePaddingHorizontal = 10;
            this.butNew.Name = "BkCol";
            this.butNew.Tooltip = "Ouvrir la barre de menus";
            // 
            // BkTableControl
            // 
            this.barButtonItemEdit.AlternateShortCutText = "Ctrl+UpArrow";
            this.barButtonItemEdit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barButtonItemEdit.Icon = ((System.Drawing.Icon)(resources.GetObject("BkTableControl.Icon")));
            this.barButtonItemEdit.Name = "BkTableControl";
            this.barButtonItemEdit.Tooltip = "Fermer la barre de menus";
            // 
            // ParamItem
            // 
            this.butRemove.AlternateShortCutText = "";
            this.butRemove.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.butRemove.Icon = ((System.Drawing.Icon)(resources.GetObject("Gmtr.Icon")));
            this.butRemove.Name = "ParamItem";
            this.butRemove.Tooltip = "Ouvrir la fenetre de spécification des colonnes visibles";
            // 
            // MenuIte2
            // 
            this.searchItemsContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.searchItemsContainer.BeginGroup = true;
            this.searchItemsContainer.Name = "MenuIte2";
            this.searchItemsContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tbSearch,
            this.butFind,
            this.butNavigateNextCellResult,
            this.butNavigateBackCellResult,
            this.chkCaseSensitive,
            this.searchResultCountItem});
            this.searchItemsContainer.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.searchItemsContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.searchItemsContainer.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // TbSearch
            // 
            this.tbSearch.AlwaysShowCaption = true;
            this.tbSearch.BeginGroup = true;
            this.tbSearch.Name = "TbSearch";
            this.tbSearch.TextBoxWidth = 150;
            this.tbSearch.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.tbSearch.WatermarkEnabled = false;
            // 
            // Fltr
            // 
            this.butFind.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.butFind.Icon = ((System.Drawing.Icon)(resources.GetObject("Fltr.Icon")));
            this.butFind.Name = "FilterItem";
            this.butFind.Tooltip = "Afficher les colonnes permettant de filtrer";
            // 
            // Srt
            // 
            this.butNavigateNextCellResult.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.butNavigateNextCellResult.Icon = ((System.Drawing.Icon)(resources.GetObject("Srt.Icon")));
            this.butNavigateNextCellResult.Name = "SortItem";
            this.butNavigateNextCellResult.Tooltip = "Ouvrir la fenetre de spécification des colonnes sur lesquelles trier";
            // 
            // MenuIte4
            // 
            this.butNavigateBackCellResult.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.butNavigateBackCellResult.Icon = ((System.Drawing.Icon)(resources.GetObject("MenuIte4.Icon")));
            this.butNavigateBackCellResult.Name = "SelectFiltered";
            this.butNavigateBackCellResult.Tooltip = "Sélectionner les éléments du filtre d'abord, puis pointer sur ce bouton pour cocher les éléments correspondants";
            // 
            // MenuIte5
            // 
            this.chkCaseSensitive.Name = "SendBackDataToSP3d";
            this.chkCaseSensitive.Text = "Liaison SP3d";
            // 
            // stepEditColumns
            // 
            this.searchResultCountItem.Name = "stepEditColumns";
            // 
            // ExportItems
            // 
            this.expandCollapseItemsContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.expandCollapseItemsContainer.BeginGroup = true;
            this.expandCollapseItemsContainer.Name = "ExportItems";
            this.expandCollapseItemsContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemExpandAll,
            this.itemCollapseAll});
            this.expandCollapseItemsContainer.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.expandCollapseItemsContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // printTableItem
            // 
            this.itemExpandAll.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.itemExpandAll.Icon = ((System.Drawing.Icon)(resources.GetObject("printTableItem.Icon")));
            this.itemExpandAll.Name = "printTableItem";
            this.itemExpandAll.Text = "Imprimer";
            // 
            // copyTableItem
            // 
            this.itemCollapseAll.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.itemCollapseAll.Icon = ((System.Drawing.Icon)(resources.GetObject("copyTableItem.Icon")));
            this.itemCollapseAll.Name = "copyTableItem";
            this.itemCollapseAll.Text = "";
            // 
            // SpecialItems
            // 
            this.specialItemsContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.specialItemsContainer.BeginGroup = true;
            this.specialItemsContainer.Name = "SpecialItems";
            this.specialItemsContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSource});
            this.specialItemsContainer.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.specialItemsContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // MenuIte3
            // 
            this.buttonItemSource.Icon = ((System.Drawing.Icon)(resources.GetObject("MenuIte3.Icon")));
            this.buttonItemSource.Name = "DeSelectAll";
            this.buttonItemSource.Tooltip = "Désélectionner tout";
            // 
            // SortItem1
            // 
            this.filterSortItemsContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.filterSortItemsContainer.BeginGroup = true;
            this.filterSortItemsContainer.Name = "SortItem1";
            this.filterSortItemsContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnApplyFilter,
            this.btnApplySort});
            this.filterSortItemsContainer.Text = "";
            this.filterSortItemsContainer.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.filterSortItemsContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnApplyFilter
            // 
            this.btnApplyFilter.CanCustomize = false;
            this.btnApplyFilter.GlobalItem = false;
            this.btnApplyFilter.Icon = ((System.Drawing.Icon)(resources.GetObject("btnApplyFilter.Icon")));
            this.btnApplyFilter.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnApplyFilter.Name = "barFilterItem";
            this.btnApplyFilter.Text = "Afficher les colonnes permettant de filtrer";
            this.btnApplyFilter.Tooltip = "Afficher les colonnes permettant de filtrer";
            // 
            // btnApplySort
            // 
            this.btnApplySort.CanCustomize = false;
            this.btnApplySort.GlobalItem = false;
            this.btnApplySort.Icon = ((System.Drawing.Icon)(resources.GetObject("btnApplySort.Icon")));
            this.btnApplySort.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnApplySort.Name = "barSortItem";
            this.btnApplySort.Text = "Ouvrir la fenetre de spécification des colonnes sur lesquelles trier";
            this.btnApplySort.Tooltip = "Ouvrir la fenetre de spécification des colonnes sur lesquelles trier";
            // 
            // fakeRowCreateButton
            // 
            this.fakeRowCreateButton.Checked = true;
            this.fakeRowCreateButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fakeRowCreateButton.Name = "fakeRowCreateButton";
            this.fakeRowCreateButton.Text = "Créer une nouvelle ligne";
            this.fakeRowCreateButton.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.FakeRowCreateButton_CheckedChanged);
            // 
            // SwitchFilterItem
            // 
            this.aqf.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.aqf.Icon = ((System.Drawing.Icon)(resources.GetObject("NxtSlpr.Icon")));
            this.aqf.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.aqf.ImagePaddingHorizontal = 0;
            this.aqf.ImagePaddingVertical = 0;
            this.aqf.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.aqf.Name = "SwitchFilterItem";
            this.aqf.RibbonWordWrap = false;
            this.aqf.Tooltip = "Masquer les barres d'infos";
            // 
            // btnCloseFilterBar
            // 
            this.apy.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.apy.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.apy.Dock = System.Windows.Forms.DockStyle.Top;
            this.apy.FocusCuesEnabled = false;
            this.apy.Location = new System.Drawing.Point(1, 28);
            this.apy.Margin = new System.Windows.Forms.Padding(4);
            this.apy.MaximumSize = new System.Drawing.Size(0, 9);
            this.apy.MinimumSize = new System.Drawing.Size(0, 9);
            this.apy.Name = "btnCloseFilterBar";
            this.apy.Size = new System.Drawing.Size(1465, 9);
            this.apy.TabIndex = 3;
            this.apy.TabStop = false;
            this.apy.Tooltip = "Fermer la ligne des filtres de colonnes";
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ico1.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "icon_disabled.png");
            // 
            // panel1
            // 
            this.mainPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.dataGridView);
            this.mainPanel.Controls.Add(this.apy);
            this.mainPanel.Controls.Add(this.toolBar);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(4);
            this.mainPanel.Name = "panel1";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(1);
            this.mainPanel.Size = new System.Drawing.Size(1467, 491);
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            this.mainPanel.TabIndex = 4;
            // 
            // sp_dataGridView1
            // 
            this.dataGridView.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dataGridView.EnableHeadersVisualStyles = false;
            this.dataGridView.EnableWaitAnim = false;
            this.dataGridView.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dataGridView.Location = new System.Drawing.Point(1, 37);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView.Name = "sp_dataGridView1";
            this.dataGridView.OverSelection = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(1465, 453);
            this.dataGridView.TabIndex = 1;
            this.dataGridView.TradContext = 0;
            // 
            // saveFileDialog1
            // 
            this.fileDialogSaveExcel.Filter = "";
            // 
            // buttonItem1
            // 
            this.aqv.AlternateShortCutText = "Ctrl+DownArrow";
            this.aqv.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.aqv.Icon = ((System.Drawing.Icon)(resources.GetObject("downStyle.Icon")));
            this.aqv.ImagePaddingHorizontal = 10;
            this.aqv.Name = "buttonItem1";
            this.aqv.Tooltip = "";
            this.aqv.Visible = false;
            // 
            // exportToExcelButton
            // 
            this.exportToExcelButton.AlternateShortCutText = "Ctrl+DownArrow";
            this.exportToExcelButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.exportToExcelButton.Icon = ((System.Drawing.Icon)(resources.GetObject("exportToExcelButton.Icon")));
            this.exportToExcelButton.ImagePaddingHorizontal = 10;
            this.exportToExcelButton.Name = "exportToExcelButton";
            this.exportToExcelButton.Tooltip = "Exporter le contenu de la table vers Excel";
            this.exportToExcelButton.Visible = false;
            this.exportToExcelButton.Click += new System.EventHandler(this.ExportToExcelButton_Click);
            // 
            // NormeLinGridView_Core
            // 
            this.Controls.Add(this.mainPanel);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "NormeLinGridView_Core";
            this.Size = new System.Drawing.Size(1467, 491);
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Code généré par le Concepteur de composants

        #region Event Handlers

        /// <summary>
        /// Make the process ends
        /// </summary>
        private void GenerateEndprocessButtonClick()
        {
            OnProcessEnding();
        }

        #endregion

    }
}
