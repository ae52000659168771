using CoreEnums = ValvoNia.Base.Enums;

using System.Drawing;

namespace Jalvavel.Forms.Base {
  [System.ComponentModel.DesignTimeVisible(false)]
  public sealed class FormScrap : Jalvavel.Forms.Data.FormStandard {
    private System.ComponentModel.IContainer components = null;
    private DevComponents.DotNetBar.PanelEx pnlGrid;
    internal ElnoRa.SP_DataGridViewX dgvData;
    private System.Windows.Forms.Panel pnlToolbar;
    internal System.Windows.Forms.BindingSource bsScrapTable;
    internal DevComponents.DotNetBar.PanelEx pnlMaximum;
    internal DevComponents.DotNetBar.PanelEx pnlMinimum;
    internal DevComponents.DotNetBar.ButtonX btnAdd;
    internal DevComponents.DotNetBar.ButtonX btnAll;
    internal DevComponents.DotNetBar.ButtonX btnDelete;
    internal DevComponents.DotNetBar.LabelX lblError;
    private ElnoRa.SPProfileCategoryColumn colCategory;
    private ElnoRa.SP_TextBoxDataGridViewColumn colValue;

    private ElnoRa.SPTextBoxMesureColumn colValueMin;
    private ElnoRa.SPTextBoxMesureColumn colValueMax;
    private ElnoRa.SPTextBoxMesureColumn colIMin;
    private ElnoRa.SPTextBoxMesureColumn colIMax;
    private ElnoRa.SPTextBoxMesureColumn colHMax;
    private ElnoRa.SPTextBoxMesureColumn colHMin;
    private ElnoRa.SPTextBoxMesureColumn colLMax;
    private ElnoRa.SPTextBoxMesureColumn colLMin;
    private ElnoRa.SPTextBoxMesureColumn colActive;
    public FormScrap() : base() {
      this.InitializeComponent();
    }
    protected override void Dispose(bool disposing) {
      if ((disposing) && (this.components != null))
        this.components.Dispose();
      base.Dispose(disposing);
    }
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScrap));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      this.components = new System.ComponentModel.Container();
      this.pnlToolbar = new System.Windows.Forms.Panel();
      this.lblError = new DevComponents.DotNetBar.LabelX();
      this.btnAdd = new DevComponents.DotNetBar.ButtonX();
      this.btnAll = new DevComponents.DotNetBar.ButtonX();
      this.btnDelete = new DevComponents.DotNetBar.ButtonX();
      this.pnlMaximum = new DevComponents.DotNetBar.PanelEx();
      this.pnlMinimum = new DevComponents.DotNetBar.PanelEx();
      this.dgvData = new ElnoRa.SP_DataGridViewX();
      this.colCategory = new ElnoRa.SPProfileCategoryColumn();
      this.colValue = new ElnoRa.SP_TextBoxDataGridViewColumn();
      this.colValueMin = new ElnoRa.SPTextBoxMesureColumn();
      this.colValueMax = new ElnoRa.SPTextBoxMesureColumn();
      this.colIMin = new ElnoRa.SPTextBoxMesureColumn();
      this.colIMax = new ElnoRa.SPTextBoxMesureColumn();
      this.colHMax = new ElnoRa.SPTextBoxMesureColumn();
      this.colHMin = new ElnoRa.SPTextBoxMesureColumn();
      this.colLMax = new ElnoRa.SPTextBoxMesureColumn();
      this.colLMin = new ElnoRa.SPTextBoxMesureColumn();
      this.colActive = new ElnoRa.SPTextBoxMesureColumn();
      this.bsScrapTable = new System.Windows.Forms.BindingSource(this.components);
      this.pnlGrid = new DevComponents.DotNetBar.PanelEx();
      ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
      this.pnlRecherche.SuspendLayout();
      this.pnlPrincipal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
      this.pnlToolbar.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bsScrapTable)).BeginInit();
      this.pnlGrid.SuspendLayout();
      this.SuspendLayout();
      // 
      // Panel1
      // 
      this.pnlToolbar.Controls.Add(this.lblError);
      this.pnlToolbar.Controls.Add(this.btnAdd);
      this.pnlToolbar.Controls.Add(this.btnAll);
      this.pnlToolbar.Controls.Add(this.btnDelete);
      this.pnlToolbar.Controls.Add(this.pnlMaximum);
      this.pnlToolbar.Controls.Add(this.pnlMinimum);
      this.pnlToolbar.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlToolbar.Location = new System.Drawing.Point(20, 20);
      this.pnlToolbar.Margin = new System.Windows.Forms.Padding(0);
      this.pnlToolbar.MaximumSize = new System.Drawing.Size(500000, 25);
      this.pnlToolbar.MinimumSize = new System.Drawing.Size(0, 25);
      this.pnlToolbar.Name = "Panel1";
      this.pnlToolbar.Size = new System.Drawing.Size(903, 25);
      this.pnlToolbar.TabIndex = 0;
      // 
      // Label8
      // 
      this.lblError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblError.Location = new System.Drawing.Point(3, 2);
      this.lblError.Name = "Label8";
      this.lblError.Size = new System.Drawing.Size(10, 18);
      this.lblError.TabIndex = 8;
      // 
      // btnAdd
      // 
      this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
      this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
      this.btnAdd.ImageFixedSize = new Size(20, 20);
      this.btnAdd.Location = new System.Drawing.Point(169, 0);
      this.btnAdd.Margin = new System.Windows.Forms.Padding(0);
      this.btnAdd.MaximumSize = new System.Drawing.Size(25, 25);
      this.btnAdd.MinimumSize = new System.Drawing.Size(25, 25);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(25, 25);
      this.btnAdd.TabIndex = 5;
      this.btnAdd.Tooltip = "Ajouter un rebut";
      // 
      // btnAll
      // 
      this.btnAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnAll.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
      this.btnAll.Image = ((System.Drawing.Image)(resources.GetObject("btnAll.Image")));
      this.btnAll.ImageFixedSize = new Size(20, 20);
      this.btnAll.Location = new System.Drawing.Point(193, 0);
      this.btnAll.Margin = new System.Windows.Forms.Padding(0);
      this.btnAll.MaximumSize = new System.Drawing.Size(25, 25);
      this.btnAll.MinimumSize = new System.Drawing.Size(25, 25);
      this.btnAll.Name = "btnAll";
      this.btnAll.Size = new System.Drawing.Size(25, 25);
      this.btnAll.TabIndex = 7;
      this.btnAll.Tooltip = "Afficher/Cacher Lignes Personnalisables";
      // 
      // btnDelete
      // 
      this.btnDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
      this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
      this.btnDelete.ImageFixedSize = new Size(20, 20);
      this.btnDelete.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      this.btnDelete.Location = new System.Drawing.Point(217, 0);
      this.btnDelete.Margin = new System.Windows.Forms.Padding(0);
      this.btnDelete.MaximumSize = new System.Drawing.Size(25, 25);
      this.btnDelete.MinimumSize = new System.Drawing.Size(25, 25);
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.Size = new System.Drawing.Size(25, 25);
      this.btnDelete.TabIndex = 6;
      this.btnDelete.Tooltip = "Supprimer un rebut";
      // 
      // pnlMaximum
      // 
      this.pnlMaximum.CanvasColor = System.Drawing.SystemColors.Control;
      this.pnlMaximum.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pnlMaximum.Location = new System.Drawing.Point(521, 0);
      this.pnlMaximum.Margin = new System.Windows.Forms.Padding(0);
      this.pnlMaximum.MaximumSize = new System.Drawing.Size(281, 25);
      this.pnlMaximum.MinimumSize = new System.Drawing.Size(281, 25);
      this.pnlMaximum.Name = "pnlMaximum";
      this.pnlMaximum.Size = new System.Drawing.Size(281, 25);
      this.pnlMaximum.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlMaximum.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlMaximum.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.pnlMaximum.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlMaximum.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlMaximum.Style.CornerDiameter = 2;
      this.pnlMaximum.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlMaximum.Style.GradientAngle = 90;
      this.pnlMaximum.TabIndex = 3;
      this.pnlMaximum.Text = "Valeurs Maximales";
      // 
      // PnlMinimum
      // 
      this.pnlMinimum.CanvasColor = System.Drawing.SystemColors.Control;
      this.pnlMinimum.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pnlMinimum.Location = new System.Drawing.Point(241, 0);
      this.pnlMinimum.MaximumSize = new System.Drawing.Size(281, 25);
      this.pnlMinimum.MinimumSize = new System.Drawing.Size(281, 25);
      this.pnlMinimum.Name = "PnlMinimum";
      this.pnlMinimum.Size = new System.Drawing.Size(281, 25);
      this.pnlMinimum.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlMinimum.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlMinimum.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.pnlMinimum.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlMinimum.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlMinimum.Style.CornerDiameter = 2;
      this.pnlMinimum.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlMinimum.Style.GradientAngle = 90;
      this.pnlMinimum.TabIndex = 2;
      this.pnlMinimum.Text = "Valeurs Minimales";
      // 
      // DataGridView1
      // 
      this.dgvData.AllowUserToAddRows = false;
      this.dgvData.AllowUserToResizeColumns = false;
      this.dgvData.AllowUserToResizeRows = false;
      this.dgvData.AutoGenerateColumns = false;
      this.dgvData.BackgroundColor = System.Drawing.Color.White;
      this.dgvData.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCategory,
            this.colValue,
            this.colValueMin,
            this.colValueMax,
            this.colIMin,
            this.colIMax,
            this.colHMax,
            this.colHMin,
            this.colLMax,
            this.colLMin,
            this.colActive});
      this.dgvData.DataSource = this.bsScrapTable;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle1.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvData.DefaultCellStyle = dataGridViewCellStyle1;
      this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvData.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
      this.dgvData.EnableWaitAnim = false;
      this.dgvData.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
      this.dgvData.Location = new System.Drawing.Point(1, 1);
      this.dgvData.Name = "dgvData";
      this.dgvData.OverSelection = false;
      this.dgvData.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dgvData.RowTemplate.Height = 30;
      this.dgvData.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvData.Size = new System.Drawing.Size(901, 260);
      this.dgvData.TabIndex = 1;
      // 
      // ypt_DGVPrDGVCategory
      // 
      this.colCategory.DataPropertyName = "Category";
      this.colCategory.HeaderText = "Categorie";
      this.colCategory.Name = "ypt_DGVPrDGVCategory";
      this.colCategory.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.colCategory.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // ypt_DGVPtBxValeur
      // 
      this.colValue.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.colValue.DataPropertyName = "Value";
      this.colValue.ForbiddenChar = null;
      this.colValue.HeaderText = "Valeur";
      this.colValue.MaxLength = 0;
      this.colValue.Name = "ypt_DGVPtBxValeur";
      this.colValue.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.colValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.colValue.TradValue = false;
      // 
      // ypv_DGVPmColumnValeurMin
      // 
      this.colValueMin.AffichageUnite = false;
      this.colValueMin.DataPropertyName = "MinValue";
      this.colValueMin.DataPropertyUniteName = "";
      this.colValueMin.HeaderText = "Valeur";
      this.colValueMin.Name = "ypv_DGVPmColumnValeurMin";
      this.colValueMin.NbDecimale = 2;
      this.colValueMin.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.colValueMin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.colValueMin.Type = CoreEnums.MeasurementType.Length;
      this.colValueMin.Unite = CoreEnums.Unite.Mm;
      this.colValueMin.VideSiZero = true;
      this.colValueMin.Width = 70;
      // 
      // ypv_DGVPmColumnValeurMax
      // 
      this.colValueMax.AffichageUnite = false;
      this.colValueMax.DataPropertyName = "MaxValue";
      this.colValueMax.DataPropertyUniteName = "";
      this.colValueMax.HeaderText = "Valeur";
      this.colValueMax.Name = "ypv_DGVPmColumnValeurMax";
      this.colValueMax.NbDecimale = 2;
      this.colValueMax.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.colValueMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.colValueMax.Type = CoreEnums.MeasurementType.Length;
      this.colValueMax.Unite = CoreEnums.Unite.Mm;
      this.colValueMax.VideSiZero = true;
      this.colValueMax.Width = 70;
      // 
      // ypv_DGVPmColumnIMin
      // 
      this.colIMin.AffichageUnite = false;
      this.colIMin.DataPropertyName = "MinI";
      this.colIMin.DataPropertyUniteName = "";
      this.colIMin.HeaderText = "Valeur";
      this.colIMin.Name = "ypv_DGVPmColumnIMin";
      this.colIMin.NbDecimale = 2;
      this.colIMin.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.colIMin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.colIMin.Type = CoreEnums.MeasurementType.Length;
      this.colIMin.Unite = CoreEnums.Unite.Mm;
      this.colIMin.VideSiZero = true;
      this.colIMin.Width = 70;
      // 
      // ypv_DGVPmColumnIMax
      // 
      this.colIMax.AffichageUnite = false;
      this.colIMax.DataPropertyName = "MaxI";
      this.colIMax.DataPropertyUniteName = "";
      this.colIMax.HeaderText = "Valeur";
      this.colIMax.Name = "ypv_DGVPmColumnIMax";
      this.colIMax.NbDecimale = 2;
      this.colIMax.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.colIMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.colIMax.Type = CoreEnums.MeasurementType.Length;
      this.colIMax.Unite = CoreEnums.Unite.Mm;
      this.colIMax.VideSiZero = true;
      this.colIMax.Width = 70;
      // 
      // ypv_DGVPmColumnHMax
      // 
      this.colHMax.AffichageUnite = false;
      this.colHMax.DataPropertyName = "Width";
      this.colHMax.DataPropertyUniteName = "";
      this.colHMax.HeaderText = "Valeur";
      this.colHMax.Name = "ypv_DGVPmColumnHMax";
      this.colHMax.NbDecimale = 2;
      this.colHMax.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.colHMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.colHMax.Type = CoreEnums.MeasurementType.Length;
      this.colHMax.Unite = CoreEnums.Unite.Mm;
      this.colHMax.VideSiZero = true;
      this.colHMax.Width = 70;
      // 
      // ypv_DGVPmColumnHMin
      // 
      this.colHMin.AffichageUnite = false;
      this.colHMin.DataPropertyName = "Height";
      this.colHMin.DataPropertyUniteName = "";
      this.colHMin.HeaderText = "Valeur";
      this.colHMin.Name = "ypv_DGVPmColumnHMin";
      this.colHMin.NbDecimale = 2;
      this.colHMin.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.colHMin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.colHMin.Type = CoreEnums.MeasurementType.Length;
      this.colHMin.Unite = CoreEnums.Unite.Mm;
      this.colHMin.VideSiZero = true;
      this.colHMin.Width = 70;
      // 
      // ypv_DGVPmColumnLMax
      // 
      this.colLMax.AffichageUnite = false;
      this.colLMax.DataPropertyName = "Lenght";
      this.colLMax.DataPropertyUniteName = "";
      this.colLMax.HeaderText = "Valeur";
      this.colLMax.Name = "ypv_DGVPmColumnLMax";
      this.colLMax.NbDecimale = 2;
      this.colLMax.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.colLMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.colLMax.Type = CoreEnums.MeasurementType.Length;
      this.colLMax.Unite = CoreEnums.Unite.Mm;
      this.colLMax.VideSiZero = true;
      this.colLMax.Width = 70;
      // 
      // ypv_DGVPmColumnLMin
      // 
      this.colLMin.AffichageUnite = false;
      this.colLMin.DataPropertyName = "MinL";
      this.colLMin.DataPropertyUniteName = "";
      this.colLMin.HeaderText = "Valeur";
      this.colLMin.Name = "ypv_DGVPmColumnLMin";
      this.colLMin.NbDecimale = 2;
      this.colLMin.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.colLMin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.colLMin.Type = CoreEnums.MeasurementType.Length;
      this.colLMin.Unite = CoreEnums.Unite.Mm;
      this.colLMin.VideSiZero = true;
      this.colLMin.Width = 70;
      // 
      // ypv_DGVPmColumnActif
      // 
      this.colActive.AffichageUnite = false;
      this.colActive.DataPropertyName = "Etat";
      this.colActive.DataPropertyUniteName = "";
      this.colActive.HeaderText = "Valeur";
      this.colActive.Name = "ypv_DGVPmColumnActif";
      this.colActive.NbDecimale = 2;
      this.colActive.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.colActive.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.colActive.Type = CoreEnums.MeasurementType.Length;
      this.colActive.Unite = CoreEnums.Unite.Mm;
      this.colActive.VideSiZero = true;
      // 
      // bsScrapTable
      // 
      this.bsScrapTable.DataSource = typeof(NormeLin.Base.Scrap.Scrap_Table);
      // 
      // Panel2
      // 
      this.pnlGrid.CanvasColor = System.Drawing.SystemColors.Control;
      this.pnlGrid.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pnlGrid.Controls.Add(this.dgvData);
      this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlGrid.Location = new System.Drawing.Point(20, 45);
      this.pnlGrid.Name = "Panel2";
      this.pnlGrid.Padding = new System.Windows.Forms.Padding(1);
      this.pnlGrid.Size = new System.Drawing.Size(903, 262);
      this.pnlGrid.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlGrid.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlGrid.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.pnlGrid.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlGrid.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlGrid.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlGrid.Style.GradientAngle = 90;
      this.pnlGrid.TabIndex = 2;
      // 
      // FormScrap
      // 
      this.ecCle0.Champ = "Code";
      this.ecCle0.ChampCle = "Code";
      this.ecCle0.ModeRequete = true;
      this.ecCle0.Table = "Scrap";
      this.ecCle0.Titre = "Cl0 : ";
      this.ActiveKey2 = false;
      this.HelpId = 61;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.LabelKey1 = "Cl0 : ";
      this.MinimumSize = new System.Drawing.Size(943, 398);
      this.Name = "FormScrap";
      this.Size = new System.Drawing.Size(943, 398);
      this.Titre = "Gestion des rebuts";
      this.tsButtonBar.Size = new System.Drawing.Size(943, 41);
      // 
      // PnlRecherche
      // 
      this.pnlRecherche.Size = new System.Drawing.Size(943, 30);
      this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlRecherche.Style.GradientAngle = 90;
      // 
      // PnlPrincipal
      // 
      this.pnlPrincipal.Controls.Add(this.pnlGrid);
      this.pnlPrincipal.Controls.Add(this.pnlToolbar);
      this.pnlPrincipal.Margin = new System.Windows.Forms.Padding(0);
      this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
      this.pnlPrincipal.Size = new System.Drawing.Size(943, 327);
      this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlPrincipal.Style.GradientAngle = 90;
      // 
      // lblCle0
      // 
      this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblCle0.Location = new System.Drawing.Point(4, 3);
      this.lblCle0.Text = "Cl0 : ";
      // 
      // lblCle1
      // 
      this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblCle1.Location = new System.Drawing.Point(351, 3);
      // 
      // DockSiteTop
      // 
      this.dockSiteTop.Size = new System.Drawing.Size(943, 0);
      // 
      // DockSiteBottom
      // 
      this.dockSiteBottom.Location = new System.Drawing.Point(0, 398);
      this.dockSiteBottom.Size = new System.Drawing.Size(943, 0);
      // 
      // DockSiteLeft
      // 
      this.dockSiteLeft.Size = new System.Drawing.Size(0, 398);
      // 
      // DockSiteRight
      // 
      this.dockSiteRight.Location = new System.Drawing.Point(943, 0);
      this.dockSiteRight.Size = new System.Drawing.Size(0, 398);
      // 
      // toolBarDockSiteLeft
      // 
      this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 398);
      // 
      // toolBarDockSiteRight
      // 
      this.toolBarDockSiteRight.Location = new System.Drawing.Point(943, 0);
      this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 398);
      // 
      // toolBarDockSiteTop
      // 
      this.toolBarDockSiteTop.Size = new System.Drawing.Size(943, 0);
      // 
      // toolBarDockSiteBottom
      // 
      this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 398);
      this.toolBarDockSiteBottom.Size = new System.Drawing.Size(943, 0);
      // 
      // ecCle1
      // 
      this.ecCle1.Location = new System.Drawing.Point(457, 4);
      ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
      this.pnlRecherche.ResumeLayout(false);
      this.pnlPrincipal.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
      this.pnlToolbar.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bsScrapTable)).EndInit();
      this.pnlGrid.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
