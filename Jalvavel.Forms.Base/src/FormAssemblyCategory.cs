// Written from its manager's uses (FormAssemblyCategoryManager): the screen did not come with the commit and is in no
// part. It holds the controls the manager reads, in a plain layout: the category's name, description and min/max
// dimensions (the min boxes beside the max ones the manager checks; plain text boxes of the stored values: 038's
// measure box reads its events' names through hidden strings), the main-part and secondary-part prefix grids
// with their buttons, and the times tab with its editor and import button. Min is column 1, max column 2 of the
// prefix rows (chosen); the web dimension is H, the flange dimension B, the web and flange thicknesses A and E (chosen).
namespace Jalvavel.Forms.Base
{
    using System.Windows.Forms;
    using ElnoRa;
    using Jalvavel.Forms.Data;
    using NormeLin.Base.Assembly_Category;

    /// <summary>
    /// Fiche catégorie d'assemblage, driven by FormAssemblyCategoryManager.
    /// </summary>
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormAssemblyCategory : FormStandard
    {
        public FormAssemblyCategory()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx pnlGeneral;
        private DevComponents.DotNetBar.PanelEx pnlTimes;
        private DevComponents.DotNetBar.LabelX lblName;
        private DevComponents.DotNetBar.LabelX lblDescription;
        private DevComponents.DotNetBar.LabelX lblLength;
        private DevComponents.DotNetBar.LabelX lblHeight;
        private DevComponents.DotNetBar.LabelX lblWidth;
        private DevComponents.DotNetBar.LabelX lblMaster;
        private DevComponents.DotNetBar.LabelX lblPart;
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiTimes;
        internal BindingSource bsAssemblyCategory;
        internal BindingSource bsAssemblyMasterTable;
        internal BindingSource bsAssemblyPartTable;
        internal SPTextBox tbName;
        internal SPTextBox tbDescription;
        internal DevComponents.DotNetBar.LabelX lblMin;
        internal DevComponents.DotNetBar.LabelX lblMax;
        internal SPTextBox tbmMinLength;
        internal SPTextBox tbmMaxLength;
        internal SPTextBox tbmMinHeight;
        internal SPTextBox tbmMaxHeight;
        internal SPTextBox tbmMinWidth;
        internal SPTextBox tbmMaxWidth;
        internal DevComponents.DotNetBar.ButtonX btnAddMaster;
        internal DevComponents.DotNetBar.ButtonX btnRemoveMaster;
        internal DevComponents.DotNetBar.ButtonX btnAddAllMaster;
        internal DevComponents.DotNetBar.PanelEx pnlMstMinimum;
        internal DevComponents.DotNetBar.PanelEx pnlMstMaximum;
        internal DataGridView dgvAssMaster;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxMstCategorie;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxMstPrefixe;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxMstMinLong;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxMstMinWAme;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxMstMinHAile;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxMstMaxLong;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxMstMaxWAme;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxMstMaxHAile;
        internal DevComponents.DotNetBar.ButtonX btnAddPart;
        internal DevComponents.DotNetBar.ButtonX btnRemovePart;
        internal DevComponents.DotNetBar.ButtonX btnAddAllPart;
        internal DevComponents.DotNetBar.PanelEx pnlPartMinimum;
        internal DevComponents.DotNetBar.PanelEx pnlPartMaximum;
        internal DataGridView dgvAssPart;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxPartCategorie;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxPartPrefixe;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxPartMinLong;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxPartMinWAme;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxPartMinHAile;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxPartMinEAme;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxPartMinEAile;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxPartMaxLong;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxPartMaxWAme;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxPartMaxHAile;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxPartMaxEAme;
        internal DataGridViewTextBoxColumn dataGridViewTextBoxPartMaxEAile;
        internal ElnoRa.Data.AssemblyCategoryTime.AssCatTimeEditor assCatTimeEditor1;
        internal DevComponents.DotNetBar.ButtonX btnImportAssCatTimes;

        private static DataGridViewTextBoxColumn Column(string name, string header, string property)
        {
            return new DataGridViewTextBoxColumn { Name = name, HeaderText = header, DataPropertyName = property, Width = 70 };
        }

        private static SPTextBox Measure(string name, BindingSource source, string field, int x, int y, int tabIndex)
        {
            var box = new SPTextBox();
            // An emptied box stores no limit (DBNull), as a category row without that bound.
            box.DataBindings.Add(new Binding("Text", source, field, true, DataSourceUpdateMode.OnPropertyChanged, System.DBNull.Value));
            box.Location = new System.Drawing.Point(x, y);
            box.Name = name;
            box.Size = new System.Drawing.Size(110, 20);
            box.TabIndex = tabIndex;
            return box;
        }

        private static DevComponents.DotNetBar.LabelX Label(string name, string text, int x, int y)
        {
            return new DevComponents.DotNetBar.LabelX
            {
                BackColor = System.Drawing.Color.Transparent,
                Location = new System.Drawing.Point(x, y),
                Name = name,
                Size = new System.Drawing.Size(121, 23),
                Text = text
            };
        }

        private static DevComponents.DotNetBar.ButtonX Button(string name, string text, int x, int y)
        {
            return new DevComponents.DotNetBar.ButtonX
            {
                Location = new System.Drawing.Point(x, y),
                Name = name,
                Size = new System.Drawing.Size(90, 23),
                Text = text
            };
        }

        private static DataGridView Grid(string name, BindingSource source, int y, params DataGridViewColumn[] columns)
        {
            var grid = new DataGridView
            {
                AutoGenerateColumns = false,
                Location = new System.Drawing.Point(7, y),
                Name = name,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                Size = new System.Drawing.Size(880, 120)
            };
            grid.Columns.AddRange(columns);
            grid.DataSource = source;
            return grid;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsAssemblyCategory = new BindingSource(this.components);
            this.bsAssemblyMasterTable = new BindingSource(this.components);
            this.bsAssemblyPartTable = new BindingSource(this.components);
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiTimes = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.pnlTimes = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.bsAssemblyCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAssemblyMasterTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAssemblyPartTable)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // lblCle0 / ecCle0
            this.lblCle0.Text = "Catégorie";
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = Assembly_Category_Table.Description.Fields.ASS_CAT_NAM;
            this.ecCle0.ChampCle = Assembly_Category_Table.Description.Fields.ASS_CAT_ID;
            this.ecCle0.Table = Assembly_Category_Table.Description.Name;
            this.ecCle0.Titre = "Catégorie d'assemblage";
            // General: name, description, min/max dimensions
            this.lblName = Label("lblName", "Nom", 7, 12);
            this.tbName = new SPTextBox { Location = new System.Drawing.Point(134, 13), Name = "tbName", Size = new System.Drawing.Size(227, 20), TabIndex = 0 };
            this.tbName.DataBindings.Add(new Binding("Text", this.bsAssemblyCategory, Assembly_Category_Table.Description.Fields.ASS_CAT_NAM, true, DataSourceUpdateMode.OnPropertyChanged));
            this.lblDescription = Label("lblDescription", "Description", 7, 41);
            this.tbDescription = new SPTextBox { Location = new System.Drawing.Point(134, 42), Name = "tbDescription", Size = new System.Drawing.Size(400, 20), TabIndex = 1 };
            this.tbDescription.DataBindings.Add(new Binding("Text", this.bsAssemblyCategory, Assembly_Category_Table.Description.Fields.ASS_CAT_DES, true, DataSourceUpdateMode.OnPropertyChanged));
            this.lblMin = Label("lblMin", "Min", 134, 70);
            this.lblMax = Label("lblMax", "Max", 260, 70);
            this.lblLength = Label("lblLength", "Longueur", 7, 95);
            this.tbmMinLength = Measure("tbmMinLength", this.bsAssemblyCategory, Assembly_Category_Table.Description.Fields.ASS_CAT_LEN_MIN, 134, 96, 2);
            this.tbmMaxLength = Measure("tbmMaxLength", this.bsAssemblyCategory, Assembly_Category_Table.Description.Fields.ASS_CAT_LEN_MAX, 260, 96, 3);
            this.lblHeight = Label("lblHeight", "Hauteur", 7, 121);
            this.tbmMinHeight = Measure("tbmMinHeight", this.bsAssemblyCategory, Assembly_Category_Table.Description.Fields.ASS_CAT_DEPTH_MIN, 134, 122, 4);
            this.tbmMaxHeight = Measure("tbmMaxHeight", this.bsAssemblyCategory, Assembly_Category_Table.Description.Fields.ASS_CAT_DEPTH_MAX, 260, 122, 5);
            this.lblWidth = Label("lblWidth", "Largeur", 7, 147);
            this.tbmMinWidth = Measure("tbmMinWidth", this.bsAssemblyCategory, Assembly_Category_Table.Description.Fields.ASS_CAT_WIDTH_MIN, 134, 148, 6);
            this.tbmMaxWidth = Measure("tbmMaxWidth", this.bsAssemblyCategory, Assembly_Category_Table.Description.Fields.ASS_CAT_WIDTH_MAX, 260, 148, 7);
            // Main parts (ASSEMBLY_MASTER rows)
            this.lblMaster = Label("lblMaster", "Pièces principales", 7, 180);
            this.btnAddMaster = Button("btnAddMaster", "Ajouter", 134, 180);
            this.btnAddAllMaster = Button("btnAddAllMaster", "Ajouter A-Z", 230, 180);
            this.btnRemoveMaster = Button("btnRemoveMaster", "Supprimer", 326, 180);
            this.pnlMstMinimum = new DevComponents.DotNetBar.PanelEx { Location = new System.Drawing.Point(150, 206), Name = "pnlMstMinimum", Size = new System.Drawing.Size(210, 20), Text = "Minimum" };
            this.pnlMstMaximum = new DevComponents.DotNetBar.PanelEx { Location = new System.Drawing.Point(360, 206), Name = "pnlMstMaximum", Size = new System.Drawing.Size(210, 20), Text = "Maximum" };
            this.dataGridViewTextBoxMstCategorie = Column("dataGridViewTextBoxMstCategorie", "Catégorie", "ASS_MST_CAT");
            this.dataGridViewTextBoxMstPrefixe = Column("dataGridViewTextBoxMstPrefixe", "Préfixe", "ASS_MST_PRE");
            this.dataGridViewTextBoxMstMinLong = Column("dataGridViewTextBoxMstMinLong", "Longueur", "ASS_MST_LG1");
            this.dataGridViewTextBoxMstMinWAme = Column("dataGridViewTextBoxMstMinWAme", "Âme", "ASS_MST_H1");
            this.dataGridViewTextBoxMstMinHAile = Column("dataGridViewTextBoxMstMinHAile", "Aile", "ASS_MST_B1");
            this.dataGridViewTextBoxMstMaxLong = Column("dataGridViewTextBoxMstMaxLong", "Longueur", "ASS_MST_LG2");
            this.dataGridViewTextBoxMstMaxWAme = Column("dataGridViewTextBoxMstMaxWAme", "Âme", "ASS_MST_H2");
            this.dataGridViewTextBoxMstMaxHAile = Column("dataGridViewTextBoxMstMaxHAile", "Aile", "ASS_MST_B2");
            this.dgvAssMaster = Grid("dgvAssMaster", this.bsAssemblyMasterTable, 226,
                this.dataGridViewTextBoxMstCategorie, this.dataGridViewTextBoxMstPrefixe,
                this.dataGridViewTextBoxMstMinLong, this.dataGridViewTextBoxMstMinWAme, this.dataGridViewTextBoxMstMinHAile,
                this.dataGridViewTextBoxMstMaxLong, this.dataGridViewTextBoxMstMaxWAme, this.dataGridViewTextBoxMstMaxHAile);
            // Secondary parts (assembly part rows)
            this.lblPart = Label("lblPart", "Pièces secondaires", 7, 356);
            this.btnAddPart = Button("btnAddPart", "Ajouter", 134, 356);
            this.btnAddAllPart = Button("btnAddAllPart", "Ajouter A-Z", 230, 356);
            this.btnRemovePart = Button("btnRemovePart", "Supprimer", 326, 356);
            this.pnlPartMinimum = new DevComponents.DotNetBar.PanelEx { Location = new System.Drawing.Point(150, 382), Name = "pnlPartMinimum", Size = new System.Drawing.Size(350, 20), Text = "Minimum" };
            this.pnlPartMaximum = new DevComponents.DotNetBar.PanelEx { Location = new System.Drawing.Point(500, 382), Name = "pnlPartMaximum", Size = new System.Drawing.Size(350, 20), Text = "Maximum" };
            this.dataGridViewTextBoxPartCategorie = Column("dataGridViewTextBoxPartCategorie", "Catégorie", "ASS_PCE_CAT");
            this.dataGridViewTextBoxPartPrefixe = Column("dataGridViewTextBoxPartPrefixe", "Préfixe", "ASS_PCE_PRE");
            this.dataGridViewTextBoxPartMinLong = Column("dataGridViewTextBoxPartMinLong", "Longueur", "ASS_PCE_LG1");
            this.dataGridViewTextBoxPartMinWAme = Column("dataGridViewTextBoxPartMinWAme", "Âme", "ASS_PCE_H1");
            this.dataGridViewTextBoxPartMinHAile = Column("dataGridViewTextBoxPartMinHAile", "Aile", "ASS_PCE_B1");
            this.dataGridViewTextBoxPartMinEAme = Column("dataGridViewTextBoxPartMinEAme", "Ép. âme", "ASS_PCE_A1");
            this.dataGridViewTextBoxPartMinEAile = Column("dataGridViewTextBoxPartMinEAile", "Ép. aile", "ASS_PCE_E1");
            this.dataGridViewTextBoxPartMaxLong = Column("dataGridViewTextBoxPartMaxLong", "Longueur", "ASS_PCE_LG2");
            this.dataGridViewTextBoxPartMaxWAme = Column("dataGridViewTextBoxPartMaxWAme", "Âme", "ASS_PCE_H2");
            this.dataGridViewTextBoxPartMaxHAile = Column("dataGridViewTextBoxPartMaxHAile", "Aile", "ASS_PCE_B2");
            this.dataGridViewTextBoxPartMaxEAme = Column("dataGridViewTextBoxPartMaxEAme", "Ép. âme", "ASS_PCE_A2");
            this.dataGridViewTextBoxPartMaxEAile = Column("dataGridViewTextBoxPartMaxEAile", "Ép. aile", "ASS_PCE_E2");
            this.dgvAssPart = Grid("dgvAssPart", this.bsAssemblyPartTable, 402,
                this.dataGridViewTextBoxPartCategorie, this.dataGridViewTextBoxPartPrefixe,
                this.dataGridViewTextBoxPartMinLong, this.dataGridViewTextBoxPartMinWAme, this.dataGridViewTextBoxPartMinHAile,
                this.dataGridViewTextBoxPartMinEAme, this.dataGridViewTextBoxPartMinEAile,
                this.dataGridViewTextBoxPartMaxLong, this.dataGridViewTextBoxPartMaxWAme, this.dataGridViewTextBoxPartMaxHAile,
                this.dataGridViewTextBoxPartMaxEAme, this.dataGridViewTextBoxPartMaxEAile);
            // pnlGeneral
            this.pnlGeneral.Controls.AddRange(new Control[]
            {
                this.lblName, this.tbName, this.lblDescription, this.tbDescription, this.lblMin, this.lblMax,
                this.lblLength, this.tbmMinLength, this.tbmMaxLength, this.lblHeight, this.tbmMinHeight, this.tbmMaxHeight,
                this.lblWidth, this.tbmMinWidth, this.tbmMaxWidth,
                this.lblMaster, this.btnAddMaster, this.btnAddAllMaster, this.btnRemoveMaster, this.pnlMstMinimum, this.pnlMstMaximum, this.dgvAssMaster,
                this.lblPart, this.btnAddPart, this.btnAddAllPart, this.btnRemovePart, this.pnlPartMinimum, this.pnlPartMaximum, this.dgvAssPart
            });
            this.pnlGeneral.Dock = DockStyle.Fill;
            this.pnlGeneral.Name = "pnlGeneral";
            // Times: the time editor and its import button
            this.assCatTimeEditor1 = new ElnoRa.Data.AssemblyCategoryTime.AssCatTimeEditor { Location = new System.Drawing.Point(7, 36), Name = "assCatTimeEditor1", Size = new System.Drawing.Size(880, 480) };
            this.btnImportAssCatTimes = Button("btnImportAssCatTimes", "Importer", 7, 7);
            this.pnlTimes.Controls.Add(this.assCatTimeEditor1);
            this.pnlTimes.Controls.Add(this.btnImportAssCatTimes);
            this.pnlTimes.Dock = DockStyle.Fill;
            this.pnlTimes.Name = "pnlTimes";
            // tsGeneral
            this.tsGeneral.Dock = DockStyle.Top;
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.Size = new System.Drawing.Size(900, 26);
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            this.tiTimes.AttachedControl = this.pnlTimes;
            this.tiTimes.Name = "tiTimes";
            this.tiTimes.Text = "Temps";
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiTimes);
            this.tsGeneral.SelectedTab = this.tiGeneral;
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.pnlTimes);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.MinimumSize = new System.Drawing.Size(900, 560);
            this.pnlPrincipal.Size = new System.Drawing.Size(900, 560);
            // binding sources
            this.bsAssemblyCategory.DataSource = typeof(Assembly_Category_Row);
            this.bsAssemblyMasterTable.DataSource = typeof(NormeLin.Base.Assembly_Master.Assembly_Master_Row);
            this.bsAssemblyPartTable.DataSource = typeof(NormeLin.Base.Assembly_Part.Assembly_Part_Row);
            // FormAssemblyCategory
            this.ActiveKey2 = false;
            this.LabelKey1 = "Catégorie";
            this.MinimumSize = new System.Drawing.Size(900, 640);
            this.Name = "FormAssemblyCategory";
            this.Size = new System.Drawing.Size(900, 640);
            this.Text = "Catégorie d'assemblage";
            ((System.ComponentModel.ISupportInitialize)(this.bsAssemblyCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAssemblyMasterTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAssemblyPartTable)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
