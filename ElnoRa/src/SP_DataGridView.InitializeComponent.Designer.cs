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
            this.apv = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SP_DataGridView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.apz = new DevComponents.DotNetBar.Bar();
            this.aqa = new DevComponents.DotNetBar.ItemContainer();
            this.aqh = new DevComponents.DotNetBar.ButtonItem();
            this.aqg = new DevComponents.DotNetBar.ButtonItem();
            this.aqi = new DevComponents.DotNetBar.ButtonItem();
            this.aqb = new DevComponents.DotNetBar.ItemContainer();
            this.aqm = new TbSearch();
            this.aqj = new DevComponents.DotNetBar.ButtonItem();
            this.aqd = new DevComponents.DotNetBar.ButtonItem();
            this.aqe = new DevComponents.DotNetBar.ButtonItem();
            this.aql = new DevComponents.DotNetBar.CheckBoxItem();
            this.aqk = new DevComponents.DotNetBar.ButtonItem();
            this.aqo = new DevComponents.DotNetBar.ItemContainer();
            this.aqp = new DevComponents.DotNetBar.ButtonItem();
            this.aqq = new DevComponents.DotNetBar.ButtonItem();
            this.aqs = new DevComponents.DotNetBar.ItemContainer();
            this.aqt = new DevComponents.DotNetBar.ButtonItem();
            this.aqc = new DevComponents.DotNetBar.ItemContainer();
            this.btnApplyFilter = new BarFilterItem();
            this.btnApplySort = new BarSortItem();
            this.aqr = new DevComponents.DotNetBar.CheckBoxItem();
            this.aqf = new DevComponents.DotNetBar.ButtonItem();
            this.apy = new DevComponents.DotNetBar.ButtonX();
            this.apw = new System.Windows.Forms.ImageList(this.apv);
            this.aqn = new DevComponents.DotNetBar.PanelEx();
            this.apx = new SP_DataGridViewX();
            this.aqu = new System.Windows.Forms.SaveFileDialog();
            this.aqv = new DevComponents.DotNetBar.ButtonItem();
            this.aqw = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.apz)).BeginInit();
            this.aqn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.apx)).BeginInit();
            this.SuspendLayout();
            // 
            // bar13
            // 
            this.apz.AccessibleDescription = "DotNetBar Bar (bar13)";
            this.apz.AccessibleName = "DotNetBar Bar";
            this.apz.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.apz.CanHide = true;
            this.apz.Dock = System.Windows.Forms.DockStyle.Top;
            this.apz.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.apz.Font = new System.Drawing.Font("Calibri", 9F);
            this.apz.IsMaximized = false;
            this.apz.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.aqa,
            this.aqb,
            this.aqo,
            this.aqs,
            this.aqc,
            this.aqr,
            this.aqf});
            this.apz.ItemSpacing = 1;
            this.apz.Location = new System.Drawing.Point(1, 1);
            this.apz.Margin = new System.Windows.Forms.Padding(4);
            this.apz.Name = "bar13";
            this.apz.RoundCorners = false;
            this.apz.Size = new System.Drawing.Size(1465, 27);
            this.apz.Stretch = true;
            this.apz.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.apz.TabIndex = 0;
            this.apz.TabStop = false;
            // 
            // MenuIte1
            // 
            this.aqa.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.aqa.BeginGroup = true;
            this.aqa.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.aqa.ItemSpacing = 0;
            this.aqa.Name = "MenuIte1";
            this.aqa.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.aqh,
            this.aqg,
            this.aqi,
            this.aqv,
            this.aqw});
            this.aqa.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.aqa.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // BkCol
            // 
            this.aqh.AlternateShortCutText = "Ctrl+DownArrow";
            this.aqh.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.aqh.Icon = ((System.Drawing.Icon)(resources.GetObject("BkCol.Icon")));
            this.aqh.ImagePaddingHorizontal = 10;
            this.aqh.Name = "BkCol";
            this.aqh.Tooltip = "Ouvrir la barre de menus";
            // 
            // BkTableControl
            // 
            this.aqg.AlternateShortCutText = "Ctrl+UpArrow";
            this.aqg.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.aqg.Icon = ((System.Drawing.Icon)(resources.GetObject("BkTableControl.Icon")));
            this.aqg.Name = "BkTableControl";
            this.aqg.Tooltip = "Fermer la barre de menus";
            // 
            // ParamItem
            // 
            this.aqi.AlternateShortCutText = "";
            this.aqi.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.aqi.Icon = ((System.Drawing.Icon)(resources.GetObject("Gmtr.Icon")));
            this.aqi.Name = "ParamItem";
            this.aqi.Tooltip = "Ouvrir la fenetre de spécification des colonnes visibles";
            // 
            // MenuIte2
            // 
            this.aqb.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.aqb.BeginGroup = true;
            this.aqb.Name = "MenuIte2";
            this.aqb.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.aqm,
            this.aqj,
            this.aqd,
            this.aqe,
            this.aql,
            this.aqk});
            this.aqb.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.aqb.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.aqb.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // TbSearch
            // 
            this.aqm.AlwaysShowCaption = true;
            this.aqm.BeginGroup = true;
            this.aqm.Name = "TbSearch";
            this.aqm.TextBoxWidth = 150;
            this.aqm.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.aqm.WatermarkEnabled = false;
            // 
            // Fltr
            // 
            this.aqj.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.aqj.Icon = ((System.Drawing.Icon)(resources.GetObject("Fltr.Icon")));
            this.aqj.Name = "FilterItem";
            this.aqj.Tooltip = "Afficher les colonnes permettant de filtrer";
            // 
            // Srt
            // 
            this.aqd.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.aqd.Icon = ((System.Drawing.Icon)(resources.GetObject("Srt.Icon")));
            this.aqd.Name = "SortItem";
            this.aqd.Tooltip = "Ouvrir la fenetre de spécification des colonnes sur lesquelles trier";
            // 
            // MenuIte4
            // 
            this.aqe.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.aqe.Icon = ((System.Drawing.Icon)(resources.GetObject("MenuIte4.Icon")));
            this.aqe.Name = "SelectFiltered";
            this.aqe.Tooltip = "Sélectionner les éléments du filtre d'abord, puis pointer sur ce bouton pour cocher les éléments correspondants";
            // 
            // MenuIte5
            // 
            this.aql.Name = "SendBackDataToSP3d";
            this.aql.Text = "Liaison SP3d";
            // 
            // stepEditColumns
            // 
            this.aqk.Name = "stepEditColumns";
            // 
            // ExportItems
            // 
            this.aqo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.aqo.BeginGroup = true;
            this.aqo.Name = "ExportItems";
            this.aqo.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.aqp,
            this.aqq});
            this.aqo.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.aqo.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // printTableItem
            // 
            this.aqp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.aqp.Icon = ((System.Drawing.Icon)(resources.GetObject("printTableItem.Icon")));
            this.aqp.Name = "printTableItem";
            this.aqp.Text = "Imprimer";
            // 
            // copyTableItem
            // 
            this.aqq.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.aqq.Icon = ((System.Drawing.Icon)(resources.GetObject("copyTableItem.Icon")));
            this.aqq.Name = "copyTableItem";
            this.aqq.Text = "";
            // 
            // SpecialItems
            // 
            this.aqs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.aqs.BeginGroup = true;
            this.aqs.Name = "SpecialItems";
            this.aqs.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.aqt});
            this.aqs.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.aqs.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // MenuIte3
            // 
            this.aqt.Icon = ((System.Drawing.Icon)(resources.GetObject("MenuIte3.Icon")));
            this.aqt.Name = "DeSelectAll";
            this.aqt.Tooltip = "Désélectionner tout";
            // 
            // SortItem1
            // 
            this.aqc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.aqc.BeginGroup = true;
            this.aqc.Name = "SortItem1";
            this.aqc.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnApplyFilter,
            this.btnApplySort});
            this.aqc.Text = "";
            this.aqc.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.aqc.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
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
            this.aqr.Checked = true;
            this.aqr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.aqr.Name = "fakeRowCreateButton";
            this.aqr.Text = "Créer une nouvelle ligne";
            this.aqr.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.FakeRowCreateButton_CheckedChanged);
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
            this.apw.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ico1.ImageStream")));
            this.apw.TransparentColor = System.Drawing.Color.Transparent;
            this.apw.Images.SetKeyName(0, "icon_disabled.png");
            // 
            // panel1
            // 
            this.aqn.CanvasColor = System.Drawing.SystemColors.Control;
            this.aqn.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.aqn.Controls.Add(this.apx);
            this.aqn.Controls.Add(this.apy);
            this.aqn.Controls.Add(this.apz);
            this.aqn.DisabledBackColor = System.Drawing.Color.Empty;
            this.aqn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aqn.Location = new System.Drawing.Point(0, 0);
            this.aqn.Margin = new System.Windows.Forms.Padding(4);
            this.aqn.Name = "panel1";
            this.aqn.Padding = new System.Windows.Forms.Padding(1);
            this.aqn.Size = new System.Drawing.Size(1467, 491);
            this.aqn.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.aqn.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.aqn.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.aqn.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.aqn.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.aqn.Style.GradientAngle = 90;
            this.aqn.TabIndex = 4;
            // 
            // sp_dataGridView1
            // 
            this.apx.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.apx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.apx.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.apx.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.apx.DefaultCellStyle = dataGridViewCellStyle2;
            this.apx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.apx.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.apx.EnableHeadersVisualStyles = false;
            this.apx.EnableWaitAnim = false;
            this.apx.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.apx.Location = new System.Drawing.Point(1, 37);
            this.apx.Margin = new System.Windows.Forms.Padding(4);
            this.apx.Name = "sp_dataGridView1";
            this.apx.OverSelection = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.apx.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.apx.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.apx.Size = new System.Drawing.Size(1465, 453);
            this.apx.TabIndex = 1;
            this.apx.TradContext = 0;
            // 
            // saveFileDialog1
            // 
            this.aqu.Filter = "";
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
            this.aqw.AlternateShortCutText = "Ctrl+DownArrow";
            this.aqw.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.aqw.Icon = ((System.Drawing.Icon)(resources.GetObject("exportToExcelButton.Icon")));
            this.aqw.ImagePaddingHorizontal = 10;
            this.aqw.Name = "exportToExcelButton";
            this.aqw.Tooltip = "Exporter le contenu de la table vers Excel";
            this.aqw.Visible = false;
            this.aqw.Click += new System.EventHandler(this.ExportToExcelButton_Click);
            // 
            // NormeLinGridView_Core
            // 
            this.Controls.Add(this.aqn);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "NormeLinGridView_Core";
            this.Size = new System.Drawing.Size(1467, 491);
            ((System.ComponentModel.ISupportInitialize)(this.apz)).EndInit();
            this.aqn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.apx)).EndInit();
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
