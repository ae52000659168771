using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Data;
using Jalvavel.Edition.Data;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Edition
{
    [DesignTimeVisible(false)]
    public class FormCustomReport : FormStandard
    {
        private IContainer components;

        internal DevComponents.DotNetBar.Controls.GroupPanel gpGeneralSpec;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpCRSpecs;
        internal SPTextBox tbRepCmt;
        internal SPTextBox tbTepCat;
        internal SPTextBox tbRepNam;
        internal SPTextBox tbRepFil;
        internal DevComponents.DotNetBar.LabelX lblFilterCaption;
        internal DevComponents.DotNetBar.LabelX lblFileCaption;
        internal DevComponents.DotNetBar.LabelX lblCommtCaption;
        internal DevComponents.DotNetBar.LabelX lblCatCaption;
        internal DevComponents.DotNetBar.LabelX lblSupersedesCaption;
        internal DevComponents.DotNetBar.LabelX lblNameCaption;
        internal BindingSource bsReportCRFullRow;
        internal DBSearchTextBox dbstbSupersedes;
        internal OpenFileDialog ofdReportFile;
        private DataGridViewTextBoxColumn colFilter;
        private DataGridViewTextBoxColumn colFilterValue;
        internal DataGridView dgvFilters;
        internal DevComponents.DotNetBar.LabelX lblLicenseCaption;
        internal SpComboBox cbLicense;
        internal BindingSource bsReportLicTable;
        internal DevComponents.DotNetBar.LabelX lblModulParamsCaption;
        internal DataGridView dgvModuleFilters;
        internal DevComponents.DotNetBar.ButtonX btnCopyModuleParam;
        private DataGridViewTextBoxColumn colModuleFilter;
        private DataGridViewTextBoxColumn colModuleFilterValue;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpExport;
        internal DevComponents.DotNetBar.LabelX labelX1;
        internal DevComponents.DotNetBar.LabelX labelX3;
        internal SpComboBox cbExcelFormat;
        internal DevComponents.DotNetBar.LabelX labelX2;
        internal DevComponents.DotNetBar.PanelEx pnlModuleParams;
        private DevComponents.DotNetBar.PanelEx pnlFilters;
        private DevComponents.DotNetBar.PanelEx pnlModuleFilters;
        internal DevComponents.DotNetBar.LabelX labelX4;
        internal PathTextBox ptbExportPath;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbRenameFile;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbDateExport;

        public FormCustomReport()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = default;
            components = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCustomReport));
            gpGeneralSpec = new DevComponents.DotNetBar.Controls.GroupPanel();
            cbLicense = new ElnoRa.SpComboBox();
            bsReportLicTable = new BindingSource(components);
            lblLicenseCaption = new DevComponents.DotNetBar.LabelX();
            dbstbSupersedes = new ElnoRa.Data.DBSearchTextBox();
            bsReportCRFullRow = new BindingSource(components);
            lblCommtCaption = new DevComponents.DotNetBar.LabelX();
            lblCatCaption = new DevComponents.DotNetBar.LabelX();
            lblSupersedesCaption = new DevComponents.DotNetBar.LabelX();
            lblNameCaption = new DevComponents.DotNetBar.LabelX();
            tbRepCmt = new ElnoRa.SPTextBox();
            tbTepCat = new ElnoRa.SPTextBox();
            tbRepNam = new ElnoRa.SPTextBox();
            gpCRSpecs = new DevComponents.DotNetBar.Controls.GroupPanel();
            pnlFilters = new DevComponents.DotNetBar.PanelEx();
            dgvFilters = new DataGridView();
            colFilter = new DataGridViewTextBoxColumn();
            colFilterValue = new DataGridViewTextBoxColumn();
            pnlModuleParams = new DevComponents.DotNetBar.PanelEx();
            pnlModuleFilters = new DevComponents.DotNetBar.PanelEx();
            dgvModuleFilters = new DataGridView();
            colModuleFilter = new DataGridViewTextBoxColumn();
            colModuleFilterValue = new DataGridViewTextBoxColumn();
            btnCopyModuleParam = new DevComponents.DotNetBar.ButtonX();
            lblModulParamsCaption = new DevComponents.DotNetBar.LabelX();
            lblFilterCaption = new DevComponents.DotNetBar.LabelX();
            lblFileCaption = new DevComponents.DotNetBar.LabelX();
            tbRepFil = new ElnoRa.SPTextBox();
            ofdReportFile = new OpenFileDialog();
            gpExport = new DevComponents.DotNetBar.Controls.GroupPanel();
            labelX4 = new DevComponents.DotNetBar.LabelX();
            chbDateExport = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chbRenameFile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            labelX3 = new DevComponents.DotNetBar.LabelX();
            cbExcelFormat = new ElnoRa.SpComboBox();
            labelX2 = new DevComponents.DotNetBar.LabelX();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            ptbExportPath = new ElnoRa.PathTextBox();
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
            gpGeneralSpec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bsReportLicTable).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsReportCRFullRow).BeginInit();
            gpCRSpecs.SuspendLayout();
            pnlFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvFilters).BeginInit();
            pnlModuleParams.SuspendLayout();
            pnlModuleFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvModuleFilters).BeginInit();
            gpExport.SuspendLayout();
            SuspendLayout();
            // 
            // tsButtonBar
            // 
            tsButtonBar.Size = new System.Drawing.Size(960, 43);
            // 
            // pnlRecherche
            // 
            pnlRecherche.Size = new System.Drawing.Size(960, 30);
            pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(gpExport);
            pnlPrincipal.Controls.Add(gpCRSpecs);
            pnlPrincipal.Controls.Add(gpGeneralSpec);
            pnlPrincipal.Margin = new System.Windows.Forms.Padding(0);
            pnlPrincipal.Padding = new System.Windows.Forms.Padding(3);
            pnlPrincipal.Size = new System.Drawing.Size(960, 482);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCle0.Text = "ESNaturalType";
            // 
            // lblCle1
            // 
            lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCle1.Text = "Titre";
            // 
            // ecCle1
            // 
            ecCle1.AutoCreation = true;
            ecCle1.Champ = "Titre";
            ecCle1.ChampCle = "ESNaturalType";
            ecCle1.MaxLength = 31;
            ecCle1.ModeRequete = true;
            ecCle1.Table = "tblESNaturalTypes";
            ecCle1.Titre = "Titre";
            // 
            // dockSiteTop
            // 
            dockSiteTop.Size = new System.Drawing.Size(960, 0);
            // 
            // dockSiteBottom
            // 
            dockSiteBottom.Location = new System.Drawing.Point(0, 555);
            dockSiteBottom.Size = new System.Drawing.Size(960, 0);
            // 
            // dockSiteLeft
            // 
            dockSiteLeft.Size = new System.Drawing.Size(0, 555);
            // 
            // dockSiteRight
            // 
            dockSiteRight.Location = new System.Drawing.Point(960, 0);
            dockSiteRight.Size = new System.Drawing.Size(0, 555);
            // 
            // toolBarDockSiteLeft
            // 
            toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 555);
            // 
            // toolBarDockSiteRight
            // 
            toolBarDockSiteRight.Location = new System.Drawing.Point(960, 0);
            toolBarDockSiteRight.Size = new System.Drawing.Size(0, 555);
            // 
            // toolBarDockSiteTop
            // 
            toolBarDockSiteTop.Size = new System.Drawing.Size(960, 0);
            // 
            // toolBarDockSiteBottom
            // 
            toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 555);
            toolBarDockSiteBottom.Size = new System.Drawing.Size(960, 0);
            // 
            // ecCle0
            // 
            ecCle0.Champ = "NaturalType";
            ecCle0.ChampCle = "ESNaturalType";
            ecCle0.Table = "tblESNaturalTypes";
            ecCle0.Titre = "ESNaturalType";
            // 
            // gpGeneralSpec
            // 
            gpGeneralSpec.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            gpGeneralSpec.CanvasColor = System.Drawing.SystemColors.Control;
            gpGeneralSpec.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            gpGeneralSpec.Controls.Add(cbLicense);
            gpGeneralSpec.Controls.Add(lblLicenseCaption);
            gpGeneralSpec.Controls.Add(dbstbSupersedes);
            gpGeneralSpec.Controls.Add(lblCommtCaption);
            gpGeneralSpec.Controls.Add(lblCatCaption);
            gpGeneralSpec.Controls.Add(lblSupersedesCaption);
            gpGeneralSpec.Controls.Add(lblNameCaption);
            gpGeneralSpec.Controls.Add(tbRepCmt);
            gpGeneralSpec.Controls.Add(tbTepCat);
            gpGeneralSpec.Controls.Add(tbRepNam);
            gpGeneralSpec.DisabledBackColor = System.Drawing.Color.Empty;
            gpGeneralSpec.Location = new System.Drawing.Point(16, 16);
            gpGeneralSpec.Name = "gpGeneralSpec";
            gpGeneralSpec.Size = new System.Drawing.Size(924, 126);
            // 
            // 
            // 
            gpGeneralSpec.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpGeneralSpec.Style.BackColorGradientAngle = 90;
            gpGeneralSpec.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpGeneralSpec.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpGeneralSpec.Style.BorderBottomWidth = 1;
            gpGeneralSpec.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpGeneralSpec.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpGeneralSpec.Style.BorderLeftWidth = 1;
            gpGeneralSpec.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpGeneralSpec.Style.BorderRightWidth = 1;
            gpGeneralSpec.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpGeneralSpec.Style.BorderTopWidth = 1;
            gpGeneralSpec.Style.CornerDiameter = 4;
            gpGeneralSpec.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpGeneralSpec.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpGeneralSpec.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpGeneralSpec.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            gpGeneralSpec.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpGeneralSpec.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpGeneralSpec.TabIndex = 1;
            // 
            // cbLicense
            // 
            cbLicense.DataBindings.Add(new Binding("SelectedValue", bsReportLicTable, "ESLicenceGuid", true, DataSourceUpdateMode.OnPropertyChanged));
            cbLicense.DisplayMember = "Titre";
            cbLicense.DrawMode = DrawMode.OwnerDrawFixed;
            cbLicense.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLicense.ForeColor = System.Drawing.Color.Black;
            cbLicense.FormattingEnabled = true;
            cbLicense.ItemHeight = 14;
            cbLicense.Location = new System.Drawing.Point(439, 18);
            cbLicense.Name = "cbLicense";
            cbLicense.Size = new System.Drawing.Size(194, 20);
            cbLicense.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbLicense.TabIndex = 2;
            // 
            // bsReportLicTable
            // 
            bsReportLicTable.DataSource = typeof(ReportLic_Row);
            // 
            // lblLicenseCaption
            // 
            lblLicenseCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblLicenseCaption.Location = new System.Drawing.Point(350, 15);
            lblLicenseCaption.Name = "lblLicenseCaption";
            lblLicenseCaption.Size = new System.Drawing.Size(63, 23);
            lblLicenseCaption.TabIndex = 20;
            lblLicenseCaption.Text = "GER_CLE";
            // 
            // dbstbSupersedes
            // 
            dbstbSupersedes.AffichageIcone = true;
            dbstbSupersedes.AllowDBNull = true;
            dbstbSupersedes.AllowManualBackColor = false;
            dbstbSupersedes.AutoCreation = false;
            dbstbSupersedes.bConfirmeCreation = true;
            dbstbSupersedes.Champ = "ReportFile";
            dbstbSupersedes.ChampCle = "CustomReportGUID";
            dbstbSupersedes.ChampDefaultSort = null;
            dbstbSupersedes.DataBindings.Add(new Binding("Text", bsReportCRFullRow, "SupersedesReportName", true, DataSourceUpdateMode.OnPropertyChanged));
            dbstbSupersedes.ForbiddenChar = null;
            dbstbSupersedes.GetValRequete = false;
            dbstbSupersedes.HasEmptyRow = true;
            dbstbSupersedes.Location = new System.Drawing.Point(92, 49);
            dbstbSupersedes.MandatoryField = false;
            dbstbSupersedes.Margin = new System.Windows.Forms.Padding(0);
            dbstbSupersedes.MaxLength = 32767;
            dbstbSupersedes.ModeRequete = true;
            dbstbSupersedes.Name = "dbstbSupersedes";
            dbstbSupersedes.ReadOnly = false;
            dbstbSupersedes.Requete = null;
            dbstbSupersedes.SelectionLength = 0;
            dbstbSupersedes.SelectionStart = 0;
            dbstbSupersedes.SelectProfileAuto = false;
            dbstbSupersedes.Size = new System.Drawing.Size(230, 20);
            dbstbSupersedes.TabIndex = 3;
            dbstbSupersedes.Table = "tblCustomReport";
            dbstbSupersedes.Titre = null;
            // 
            // bsReportCRFullRow
            // 
            bsReportCRFullRow.DataSource = typeof(ReportCRFull_Row);
            // 
            // lblCommtCaption
            // 
            lblCommtCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCommtCaption.Location = new System.Drawing.Point(15, 79);
            lblCommtCaption.Name = "lblCommtCaption";
            lblCommtCaption.Size = new System.Drawing.Size(75, 23);
            lblCommtCaption.TabIndex = 18;
            lblCommtCaption.Text = "Commentaire";
            // 
            // lblCatCaption
            // 
            lblCatCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCatCaption.Location = new System.Drawing.Point(350, 47);
            lblCatCaption.Name = "lblCatCaption";
            lblCatCaption.Size = new System.Drawing.Size(70, 23);
            lblCatCaption.TabIndex = 17;
            lblCatCaption.Text = "GER_CATEGORIE";
            // 
            // lblSupersedesCaption
            // 
            lblSupersedesCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSupersedesCaption.Location = new System.Drawing.Point(15, 47);
            lblSupersedesCaption.Name = "lblSupersedesCaption";
            lblSupersedesCaption.Size = new System.Drawing.Size(75, 23);
            lblSupersedesCaption.TabIndex = 16;
            lblSupersedesCaption.Text = "Remplace";
            // 
            // lblNameCaption
            // 
            lblNameCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblNameCaption.Location = new System.Drawing.Point(15, 15);
            lblNameCaption.Name = "lblNameCaption";
            lblNameCaption.Size = new System.Drawing.Size(70, 23);
            lblNameCaption.TabIndex = 15;
            lblNameCaption.Text = "GEN_NAME";
            // 
            // tbRepCmt
            // 
            // 
            // 
            // 
            tbRepCmt.Border.Class = "";
            tbRepCmt.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbRepCmt.DataBindings.Add(new Binding("Text", bsReportCRFullRow, "Comments", true, DataSourceUpdateMode.OnPropertyChanged));
            tbRepCmt.DisabledBackColor = System.Drawing.Color.White;
            tbRepCmt.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbRepCmt.FocusHighlightEnabled = true;
            tbRepCmt.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbRepCmt.Location = new System.Drawing.Point(92, 79);
            tbRepCmt.MaxLength = 2048;
            tbRepCmt.Name = "tbRepCmt";
            tbRepCmt.Size = new System.Drawing.Size(540, 20);
            tbRepCmt.TabIndex = 5;
            // 
            // tbTepCat
            // 
            // 
            // 
            // 
            tbTepCat.Border.Class = "";
            tbTepCat.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbTepCat.DataBindings.Add(new Binding("Text", bsReportCRFullRow, "Category", true, DataSourceUpdateMode.OnPropertyChanged));
            tbTepCat.DisabledBackColor = System.Drawing.Color.White;
            tbTepCat.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbTepCat.FocusHighlightEnabled = true;
            tbTepCat.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbTepCat.Location = new System.Drawing.Point(439, 49);
            tbTepCat.MaxLength = 31;
            tbTepCat.Name = "tbTepCat";
            tbTepCat.Size = new System.Drawing.Size(194, 20);
            tbTepCat.TabIndex = 4;
            // 
            // tbRepNam
            // 
            // 
            // 
            // 
            tbRepNam.Border.Class = "";
            tbRepNam.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbRepNam.CharacterCasing = CharacterCasing.Upper;
            tbRepNam.DataBindings.Add(new Binding("Text", bsReportCRFullRow, "CustomReportGUID", true, DataSourceUpdateMode.OnPropertyChanged));
            tbRepNam.DisabledBackColor = System.Drawing.Color.White;
            tbRepNam.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbRepNam.FocusHighlightEnabled = true;
            tbRepNam.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbRepNam.Location = new System.Drawing.Point(92, 18);
            tbRepNam.MaxLength = 31;
            tbRepNam.Name = "tbRepNam";
            tbRepNam.Size = new System.Drawing.Size(230, 20);
            tbRepNam.TabIndex = 1;
            // 
            // gpCRSpecs
            // 
            gpCRSpecs.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            gpCRSpecs.CanvasColor = System.Drawing.SystemColors.Control;
            gpCRSpecs.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            gpCRSpecs.Controls.Add(pnlFilters);
            gpCRSpecs.Controls.Add(pnlModuleParams);
            gpCRSpecs.Controls.Add(lblFilterCaption);
            gpCRSpecs.Controls.Add(lblFileCaption);
            gpCRSpecs.Controls.Add(tbRepFil);
            gpCRSpecs.DisabledBackColor = System.Drawing.Color.Empty;
            gpCRSpecs.Location = new System.Drawing.Point(16, 161);
            gpCRSpecs.Name = "gpCRSpecs";
            gpCRSpecs.Size = new System.Drawing.Size(924, 196);
            // 
            // 
            // 
            gpCRSpecs.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpCRSpecs.Style.BackColorGradientAngle = 90;
            gpCRSpecs.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpCRSpecs.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpCRSpecs.Style.BorderBottomWidth = 1;
            gpCRSpecs.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpCRSpecs.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpCRSpecs.Style.BorderLeftWidth = 1;
            gpCRSpecs.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpCRSpecs.Style.BorderRightWidth = 1;
            gpCRSpecs.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpCRSpecs.Style.BorderTopWidth = 1;
            gpCRSpecs.Style.CornerDiameter = 4;
            gpCRSpecs.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpCRSpecs.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpCRSpecs.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpCRSpecs.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            gpCRSpecs.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpCRSpecs.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpCRSpecs.TabIndex = 2;
            // 
            // pnlFilters
            // 
            pnlFilters.CanvasColor = System.Drawing.SystemColors.Control;
            pnlFilters.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            pnlFilters.Controls.Add(dgvFilters);
            pnlFilters.DisabledBackColor = System.Drawing.Color.Empty;
            pnlFilters.Location = new System.Drawing.Point(92, 45);
            pnlFilters.Name = "cr";
            pnlFilters.Padding = new System.Windows.Forms.Padding(1);
            pnlFilters.Size = new System.Drawing.Size(348, 126);
            pnlFilters.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlFilters.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlFilters.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlFilters.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlFilters.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlFilters.Style.GradientAngle = 90;
            pnlFilters.TabIndex = 2;
            // 
            // dgvFilters
            // 
            dgvFilters.BackgroundColor = System.Drawing.Color.White;
            dgvFilters.BorderStyle = BorderStyle.None;
            dgvFilters.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFilters.Columns.AddRange(new DataGridViewColumn[] { colFilter, colFilterValue });
            dgvFilters.Dock = DockStyle.Fill;
            dgvFilters.Location = new System.Drawing.Point(1, 1);
            dgvFilters.Name = "dgvFilters";
            dgvFilters.RowHeadersWidth = 25;
            dgvFilters.Size = new System.Drawing.Size(346, 124);
            dgvFilters.TabIndex = 21;
            // 
            // colFilter
            // 
            colFilter.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colFilter.Frozen = true;
            colFilter.HeaderText = "Filtres";
            colFilter.Name = "Column1";
            colFilter.Resizable = DataGridViewTriState.False;
            colFilter.Width = 150;
            // 
            // colFilterValue
            // 
            colFilterValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colFilterValue.Frozen = true;
            colFilterValue.HeaderText = "Value";
            colFilterValue.Name = "Column2";
            colFilterValue.Width = 150;
            // 
            // pnlModuleParams
            // 
            pnlModuleParams.CanvasColor = System.Drawing.SystemColors.Control;
            pnlModuleParams.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            pnlModuleParams.Controls.Add(pnlModuleFilters);
            pnlModuleParams.Controls.Add(btnCopyModuleParam);
            pnlModuleParams.Controls.Add(lblModulParamsCaption);
            pnlModuleParams.DisabledBackColor = System.Drawing.Color.Empty;
            pnlModuleParams.Location = new System.Drawing.Point(465, 19);
            pnlModuleParams.Name = "pnlModuleParams";
            pnlModuleParams.Size = new System.Drawing.Size(436, 163);
            pnlModuleParams.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlModuleParams.Style.BackColor1.Alpha = 0;
            pnlModuleParams.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            pnlModuleParams.Style.BackColor2.Alpha = 0;
            pnlModuleParams.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            pnlModuleParams.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlModuleParams.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlModuleParams.Style.GradientAngle = 90;
            pnlModuleParams.TabIndex = 3;
            // 
            // pnlModuleFilters
            // 
            pnlModuleFilters.CanvasColor = System.Drawing.SystemColors.Control;
            pnlModuleFilters.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            pnlModuleFilters.Controls.Add(dgvModuleFilters);
            pnlModuleFilters.DisabledBackColor = System.Drawing.Color.Empty;
            pnlModuleFilters.Location = new System.Drawing.Point(87, 26);
            pnlModuleFilters.Name = "cs";
            pnlModuleFilters.Padding = new System.Windows.Forms.Padding(1);
            pnlModuleFilters.Size = new System.Drawing.Size(348, 126);
            pnlModuleFilters.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlModuleFilters.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlModuleFilters.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlModuleFilters.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlModuleFilters.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlModuleFilters.Style.GradientAngle = 90;
            pnlModuleFilters.TabIndex = 2;
            pnlModuleFilters.Text = "panelEx1";
            // 
            // dgvModuleFilters
            // 
            dgvModuleFilters.AllowUserToAddRows = false;
            dgvModuleFilters.AllowUserToDeleteRows = false;
            dgvModuleFilters.AllowUserToResizeColumns = false;
            dgvModuleFilters.AllowUserToResizeRows = false;
            dgvModuleFilters.BackgroundColor = System.Drawing.Color.White;
            dgvModuleFilters.BorderStyle = BorderStyle.None;
            dgvModuleFilters.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvModuleFilters.Columns.AddRange(new DataGridViewColumn[] { colModuleFilter, colModuleFilterValue });
            dgvModuleFilters.Dock = DockStyle.Fill;
            dgvModuleFilters.Location = new System.Drawing.Point(1, 1);
            dgvModuleFilters.Name = "dgvModuleFilters";
            dgvModuleFilters.ReadOnly = true;
            dgvModuleFilters.RowHeadersWidth = 25;
            dgvModuleFilters.Size = new System.Drawing.Size(346, 124);
            dgvModuleFilters.TabIndex = 22;
            // 
            // colModuleFilter
            // 
            colModuleFilter.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colModuleFilter.Frozen = true;
            colModuleFilter.HeaderText = "Filtres";
            colModuleFilter.Name = "cFileName";
            colModuleFilter.ReadOnly = true;
            colModuleFilter.Resizable = DataGridViewTriState.False;
            colModuleFilter.Width = 150;
            // 
            // colModuleFilterValue
            // 
            colModuleFilterValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colModuleFilterValue.Frozen = true;
            colModuleFilterValue.HeaderText = "Value";
            colModuleFilterValue.Name = "cValue";
            colModuleFilterValue.ReadOnly = true;
            colModuleFilterValue.Width = 150;
            // 
            // btnCopyModuleParam
            // 
            btnCopyModuleParam.AccessibleRole = AccessibleRole.PushButton;
            btnCopyModuleParam.BackgroundImageLayout = ImageLayout.Zoom;
            btnCopyModuleParam.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnCopyModuleParam.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyModuleParam.Image")));
            btnCopyModuleParam.ImageFixedSize = new System.Drawing.Size(40, 40);
            btnCopyModuleParam.Location = new System.Drawing.Point(9, 26);
            btnCopyModuleParam.Name = "btnCopyModuleParam";
            btnCopyModuleParam.Size = new System.Drawing.Size(45, 45);
            btnCopyModuleParam.TabIndex = 1;
            btnCopyModuleParam.TabStop = false;
            // 
            // lblModulParamsCaption
            // 
            lblModulParamsCaption.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblModulParamsCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblModulParamsCaption.Location = new System.Drawing.Point(87, 1);
            lblModulParamsCaption.Name = "lblModulParamsCaption";
            lblModulParamsCaption.Size = new System.Drawing.Size(348, 23);
            lblModulParamsCaption.TabIndex = 23;
            lblModulParamsCaption.Text = "GER_PARAMETRESECRANMENU";
            // 
            // lblFilterCaption
            // 
            lblFilterCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblFilterCaption.Location = new System.Drawing.Point(15, 45);
            lblFilterCaption.Name = "lblFilterCaption";
            lblFilterCaption.Size = new System.Drawing.Size(68, 23);
            lblFilterCaption.TabIndex = 20;
            lblFilterCaption.Text = "GER_FILTRE";
            // 
            // lblFileCaption
            // 
            lblFileCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblFileCaption.Location = new System.Drawing.Point(15, 19);
            lblFileCaption.Name = "lblFileCaption";
            lblFileCaption.Size = new System.Drawing.Size(70, 23);
            lblFileCaption.TabIndex = 19;
            lblFileCaption.Text = "BMSFileName";
            // 
            // tbRepFil
            // 
            // 
            // 
            // 
            tbRepFil.Border.Class = "";
            tbRepFil.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbRepFil.ButtonCustom.Visible = true;
            tbRepFil.DataBindings.Add(new Binding("Text", bsReportCRFullRow, "ReportFile", true, DataSourceUpdateMode.OnPropertyChanged));
            tbRepFil.DisabledBackColor = System.Drawing.Color.White;
            tbRepFil.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbRepFil.FocusHighlightEnabled = true;
            tbRepFil.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbRepFil.Location = new System.Drawing.Point(92, 19);
            tbRepFil.Name = "tbRepFil";
            tbRepFil.Size = new System.Drawing.Size(348, 20);
            tbRepFil.TabIndex = 1;
            // 
            // ofdReportFile
            // 
            ofdReportFile.DefaultExt = "xml";
            ofdReportFile.Filter = "Extended Markup Language Format (*.xml)|*.xml|Tous les fichiers (*.*)|*.*";
            ofdReportFile.RestoreDirectory = true;
            ofdReportFile.SupportMultiDottedExtensions = true;
            ofdReportFile.Title = "Fichier CrystalReport à dupliquer / importer (*.xml)";
            // 
            // gpExport
            // 
            gpExport.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            gpExport.CanvasColor = System.Drawing.SystemColors.Control;
            gpExport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            gpExport.Controls.Add(labelX4);
            gpExport.Controls.Add(chbDateExport);
            gpExport.Controls.Add(chbRenameFile);
            gpExport.Controls.Add(labelX3);
            gpExport.Controls.Add(cbExcelFormat);
            gpExport.Controls.Add(labelX2);
            gpExport.Controls.Add(labelX1);
            gpExport.Controls.Add(ptbExportPath);
            gpExport.DisabledBackColor = System.Drawing.Color.Empty;
            gpExport.Location = new System.Drawing.Point(16, 368);
            gpExport.Name = "gpExport";
            gpExport.Size = new System.Drawing.Size(924, 97);
            // 
            // 
            // 
            gpExport.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpExport.Style.BackColorGradientAngle = 90;
            gpExport.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpExport.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpExport.Style.BorderBottomWidth = 1;
            gpExport.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpExport.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpExport.Style.BorderLeftWidth = 1;
            gpExport.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpExport.Style.BorderRightWidth = 1;
            gpExport.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpExport.Style.BorderTopWidth = 1;
            gpExport.Style.CornerDiameter = 4;
            gpExport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpExport.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpExport.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpExport.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            gpExport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpExport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpExport.TabIndex = 3;
            gpExport.Text = "Export";
            // 
            // labelX4
            // 
            // 
            // 
            // 
            labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX4.Location = new System.Drawing.Point(465, 41);
            labelX4.Name = "labelX4";
            labelX4.Size = new System.Drawing.Size(75, 23);
            labelX4.TabIndex = 26;
            labelX4.Text = "Text Insert on Date";
            // 
            // chbDateExport
            // 
            // 
            // 
            // 
            chbDateExport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chbDateExport.DataBindings.Add(new Binding("Checked", bsReportCRFullRow, "IsDateExportParameter", true, DataSourceUpdateMode.OnPropertyChanged));
            chbDateExport.Location = new System.Drawing.Point(547, 41);
            chbDateExport.Name = "chbDateExport";
            chbDateExport.Size = new System.Drawing.Size(13, 23);
            chbDateExport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chbDateExport.TabIndex = 25;
            // 
            // chbRenameFile
            // 
            // 
            // 
            // 
            chbRenameFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chbRenameFile.DataBindings.Add(new Binding("Checked", bsReportCRFullRow, "IsRenameExportParameter", true, DataSourceUpdateMode.OnPropertyChanged));
            chbRenameFile.Location = new System.Drawing.Point(547, 12);
            chbRenameFile.Name = "chbRenameFile";
            chbRenameFile.Size = new System.Drawing.Size(13, 23);
            chbRenameFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chbRenameFile.TabIndex = 3;
            // 
            // labelX3
            // 
            // 
            // 
            // 
            labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX3.Location = new System.Drawing.Point(465, 9);
            labelX3.Name = "labelX3";
            labelX3.Size = new System.Drawing.Size(75, 23);
            labelX3.TabIndex = 24;
            labelX3.Text = "Rename File";
            // 
            // cbExcelFormat
            // 
            cbExcelFormat.DataBindings.Add(new Binding("SelectedItem", bsReportCRFullRow, "ExportExcelVersion", true, DataSourceUpdateMode.OnPropertyChanged));
            cbExcelFormat.DisplayMember = "Titre";
            cbExcelFormat.DrawMode = DrawMode.OwnerDrawFixed;
            cbExcelFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            cbExcelFormat.ForeColor = System.Drawing.Color.Black;
            cbExcelFormat.FormattingEnabled = true;
            cbExcelFormat.ItemHeight = 14;
            cbExcelFormat.Location = new System.Drawing.Point(92, 41);
            cbExcelFormat.Name = "cbExcelFormat";
            cbExcelFormat.Size = new System.Drawing.Size(194, 20);
            cbExcelFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbExcelFormat.TabIndex = 2;
            // 
            // labelX2
            // 
            // 
            // 
            // 
            labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX2.Location = new System.Drawing.Point(15, 38);
            labelX2.Name = "labelX2";
            labelX2.Size = new System.Drawing.Size(75, 23);
            labelX2.TabIndex = 22;
            labelX2.Text = "Excel Format";
            // 
            // labelX1
            // 
            // 
            // 
            // 
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Location = new System.Drawing.Point(15, 9);
            labelX1.Name = "labelX1";
            labelX1.Size = new System.Drawing.Size(68, 23);
            labelX1.TabIndex = 21;
            labelX1.Text = "Export path";
            // 
            // ptbExportPath
            // 
            // 
            // 
            // 
            ptbExportPath.BackgroundStyle.Class = "DateTimeInputBackground";
            ptbExportPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ptbExportPath.DataBindings.Add(new Binding("Text", bsReportCRFullRow, "ExportPath", true, DataSourceUpdateMode.OnPropertyChanged));
            ptbExportPath.ForeColor = System.Drawing.SystemColors.ControlText;
            ptbExportPath.Location = new System.Drawing.Point(92, 12);
            ptbExportPath.MandatoryField = false;
            ptbExportPath.Name = "ptbExportPath";
            ptbExportPath.ShowNewFolderButton = false;
            ptbExportPath.Size = new System.Drawing.Size(348, 19);
            ptbExportPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ptbExportPath.TabIndex = 1;
            ptbExportPath.Text = "";
            ptbExportPath.ValidateOnValidPath = true;
            // 
            // FormCustomReport
            // 
            HelpId = 79;
            LabelKey1 = "ESNaturalType";
            LabelKey2 = "Titre";
            MinimumSize = new System.Drawing.Size(960, 555);
            Name = "FormCustomReport";
            Size = new System.Drawing.Size(960, 555);
            Titre = "Titre";
            Controls.SetChildIndex(toolBarDockSiteBottom, 0);
            Controls.SetChildIndex(toolBarDockSiteTop, 0);
            Controls.SetChildIndex(toolBarDockSiteRight, 0);
            Controls.SetChildIndex(toolBarDockSiteLeft, 0);
            Controls.SetChildIndex(dockSiteRight, 0);
            Controls.SetChildIndex(dockSiteLeft, 0);
            Controls.SetChildIndex(dockSiteBottom, 0);
            Controls.SetChildIndex(dockSiteTop, 0);
            Controls.SetChildIndex(tsButtonBar, 0);
            Controls.SetChildIndex(pnlRecherche, 0);
            Controls.SetChildIndex(pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).EndInit();
            pnlRecherche.ResumeLayout(false);
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).EndInit();
            gpGeneralSpec.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bsReportLicTable).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsReportCRFullRow).EndInit();
            gpCRSpecs.ResumeLayout(false);
            pnlFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvFilters).EndInit();
            pnlModuleParams.ResumeLayout(false);
            pnlModuleFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvModuleFilters).EndInit();
            gpExport.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
