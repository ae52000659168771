/*
 * Runs a product picker dialog: the constructor adds the grid columns in code, then the caller
 * calls MyLoad (full load) or QuickLoad (family filter only) before showing the form, and MyUnLoad
 * afterwards to remove the handlers. Products from ProductView_Factory go into a BindingSource
 * whose Filter follows the selector's search string. The user confirms a row by double-click,
 * Enter in the grid or the Choose button, which stores its id and name and closes with OK; Escape
 * or Cancel reset them and close with Cancel. The caller then reads SelectedProductId,
 * SelectedProduct or ProductViewRow.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Funct_Fam;
using NormeLin.Base.Product;
using NormeLin.Base.ProductView;
using ConversionFunctions=ValvoNia.Base.Tools.ConversionFunctions;
using Module = ValvoNia.Base.Module.ModuleManager;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data
{
    public partial class FormProductSelect : SpOffice2007Form
    {
        public Element SelectedProduct { get { return selectedProduct; } }
        public int SelectedProductId { get { return selectedProductId; } }
        /// <summary>
        /// Builds a new ProductView_Row around the DataRow of the grid's current row, or returns
        /// null when the grid has no current row; it reads the grid live, so it can differ from the
        /// row that was chosen.
        /// </summary>
        public ProductView_Row ProductViewRow { get { return dgvListProduct.CurrentRow != null ? new ProductView_Row(((ProductView_Row)dgvListProduct.CurrentRow.DataBoundItem).DataRow) : null; } }

        /// <summary>
        /// Read by LoadProduct and by the Shown handler, so it must be set before MyLoad is called.
        /// </summary>
        public FillMode FillMode
        {
            get { return fillMode; }
            set { fillMode = value; }
        }

        /// <summary>
        /// When set to anything other than -1, both MyLoad and QuickLoad preselect the functional
        /// family of this assembly in the product selector.
        /// </summary>
        public int FilterAssId
        {
            get { return filterAssId; }
            set { filterAssId = value; }
        }

        /// <summary>
        /// Applied in OnShown, after loading, so it overrides any family chosen from FilterAssId.
        /// </summary>
        public IProductKey DefaultFilterProduct
        {
            get { return defaultFilterProduct; }
            set { defaultFilterProduct = value; }
        }

        /// <summary>
        /// Read only in MyLoad; when false, isInStockCtxt stays false and the factory is asked for
        /// the non-stock product list.
        /// </summary>
        public bool TestStockPlm
        {
            get { return testStockPlm; }
            set { testStockPlm = value; }
        }

        #region Private props

        /// <summary>
        /// -1 means that no product has been chosen; cancel puts it back to -1 and choose replaces
        /// it.
        /// </summary>
        private int selectedProductId = -1;
        private int filterAssId = -1;

        private ProductView_Table productViewTable; // Product data
        private Element selectedProduct;
        private FillMode fillMode;
        /// <summary>
        /// Passed to ProductView_Factory.GetAll; true only when TestStockPlm is set, the supplies
        /// management module is present and Param.StockLinkId is zero or negative.
        /// </summary>
        private bool isInStockCtxt;
        private IProductKey defaultFilterProduct = null;
        private bool testStockPlm = false; 
        #endregion

        #region Initialisation

        public FormProductSelect()
        {
            InitializeComponent();

            // The designer sets the English caption, so it is passed through the translator once
            // the components exist.
            Text = Traduction.TradWord(Text);
            colFAMNAMEDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            colPRDNAMEDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            colPRDCLADataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            colTRTNOMDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            colPRDNRMDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            colPRDCODEDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            colPRDSPEC1DataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            colPRDSPEC2DataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            colPRDSPEC3DataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            colPRDSPEC4DataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            colPRDSPEC5DataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();

            // The designer sets AutoGenerateColumns to false, so only the columns added here and
            // the stock column below appear; each one shows the table field named by its
            // DataPropertyName.
            dgvListProduct.Columns.AddRange(new DataGridViewColumn[]
            {
                colFAMNAMEDataGridViewTextBoxColumn,
                colPRDNAMEDataGridViewTextBoxColumn,
                colPRDCLADataGridViewTextBoxColumn,
                colTRTNOMDataGridViewTextBoxColumn,
                colPRDNRMDataGridViewTextBoxColumn,
                colPRDCODEDataGridViewTextBoxColumn,
                colPRDSPEC1DataGridViewTextBoxColumn,
                colPRDSPEC2DataGridViewTextBoxColumn,
                colPRDSPEC3DataGridViewTextBoxColumn,
                colPRDSPEC4DataGridViewTextBoxColumn,
                colPRDSPEC5DataGridViewTextBoxColumn
            });

            // Marks the product name column as the grid's search column.
            dgvListProduct.SetColumnRecherche(colPRDNAMEDataGridViewTextBoxColumn);

            // Repeats the designer's delete settings and turns off the delete button in the grid
            // toolbar, which the designer left enabled.
            dgvListProduct.AllowUserToDeleteRows = false;
            dgvListProduct.EnableButtonSupprInBar = false;

            // 
            // colFAMNAME
            // 
            colFAMNAMEDataGridViewTextBoxColumn.DataPropertyName = "FAM_NAME";
            colFAMNAMEDataGridViewTextBoxColumn.HeaderText = Traduction.TradWord("Nom") ;
            colFAMNAMEDataGridViewTextBoxColumn.Name = "colFAMNAME";
            colFAMNAMEDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // colPRDNAME
            // 
            colPRDNAMEDataGridViewTextBoxColumn.DataPropertyName = "PRD_NAME";
            colPRDNAMEDataGridViewTextBoxColumn.HeaderText = Traduction.TradWord("Produit");
            colPRDNAMEDataGridViewTextBoxColumn.Name = "colPRDNAME";
            colPRDNAMEDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // colPRDCLADataGridViewTextBoxColumn
            // 
            colPRDCLADataGridViewTextBoxColumn.DataPropertyName = "PRD_CLA";
            colPRDCLADataGridViewTextBoxColumn.HeaderText = Traduction.TradWord("Classification");
            colPRDCLADataGridViewTextBoxColumn.Name = "colPRDCLA";
            colPRDCLADataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // colTRTNOM
            // 
            colTRTNOMDataGridViewTextBoxColumn.DataPropertyName = "TRT_NOM";
            colTRTNOMDataGridViewTextBoxColumn.HeaderText = Traduction.TradWord("Traitement");
            colTRTNOMDataGridViewTextBoxColumn.Name = "colTRTNOM";
            colTRTNOMDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // colPRDNRM
            // 
            colPRDNRMDataGridViewTextBoxColumn.DataPropertyName = "PRD_NOM";
            colPRDNRMDataGridViewTextBoxColumn.HeaderText = Traduction.TradWord("Nom réduit");
            colPRDNRMDataGridViewTextBoxColumn.Name = "colPRDNRM";
            colPRDNRMDataGridViewTextBoxColumn.ReadOnly = true;

            // 
            // colPRDCODE
            // 
            colPRDCODEDataGridViewTextBoxColumn.DataPropertyName = "PRD_CODE";
            colPRDCODEDataGridViewTextBoxColumn.HeaderText = Traduction.TradWord("Code");
            colPRDCODEDataGridViewTextBoxColumn.Name = "colPRDCODE";
            colPRDCODEDataGridViewTextBoxColumn.ReadOnly = true;
            
            // colPRDSPEC1
            colPRDSPEC1DataGridViewTextBoxColumn.DataPropertyName = "PRD_SPEC1";
            colPRDSPEC1DataGridViewTextBoxColumn.HeaderText = Traduction.TradWord("Dimension 1");
            colPRDSPEC1DataGridViewTextBoxColumn.Name = "colPRDSPEC1";
            colPRDSPEC1DataGridViewTextBoxColumn.ReadOnly = true;

            // colPRDSPEC2
            colPRDSPEC2DataGridViewTextBoxColumn.DataPropertyName = "PRD_SPEC2";
            colPRDSPEC2DataGridViewTextBoxColumn.HeaderText = "Dimension 2";
            colPRDSPEC2DataGridViewTextBoxColumn.Name = "colPRDSPEC2";
            colPRDSPEC2DataGridViewTextBoxColumn.ReadOnly = true;

            // colPRDSPEC3
            //
            colPRDSPEC3DataGridViewTextBoxColumn.DataPropertyName = "PRD_SPEC3";
            colPRDSPEC3DataGridViewTextBoxColumn.HeaderText = "acier";
            colPRDSPEC3DataGridViewTextBoxColumn.Name = "colPRDSPEC3";
            colPRDSPEC3DataGridViewTextBoxColumn.ReadOnly = true;
            
            // colPRDSPEC4
            //
            colPRDSPEC4DataGridViewTextBoxColumn.DataPropertyName = "PRD_SPEC4";
            colPRDSPEC4DataGridViewTextBoxColumn.HeaderText = "Aspect";
            colPRDSPEC4DataGridViewTextBoxColumn.Name = "colPRDSPEC4";
            colPRDSPEC4DataGridViewTextBoxColumn.ReadOnly = true;
            
            // colPRDSPEC5
            //
            colPRDSPEC5DataGridViewTextBoxColumn.DataPropertyName="PRD_SPEC5";
            colPRDSPEC5DataGridViewTextBoxColumn.HeaderText = "Ep";
            colPRDSPEC5DataGridViewTextBoxColumn.Name = "colPRDSPEC5";
            colPRDSPEC5DataGridViewTextBoxColumn.ReadOnly = true;

            // DataGrid
            //
            SPTextBoxMesureColumn column = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("colPRDSTD", Traduction.TradWord("Quantité en stock"), Param.Unite, MeasurementType.Length, true);
            column.ReadOnly = true;
            dgvListProduct.Columns.Add(column);
        }

        /// <summary>
        /// Order matters: the stock context must be known before LoadProduct queries the factory,
        /// and the handlers are attached before data arrives, so SearchString changes raised during
        /// loading already update the filter. Each call adds the handlers again, so it must be
        /// paired with one MyUnLoad.
        /// </summary>
        public void MyLoad()
        {
            if (TestStockPlm)
            {
                isInStockCtxt = Module.Manager.HaveModule(Features.SuppliesManagement) && Param.StockLinkId <= 0 ;
            }
            hookEvent();
            SP_Traduction.Trad_Form(this);
            LoadProduct();
        }

        /// <summary>
        /// Attaches handlers and applies the assembly's family, but loads no products and
        /// translates nothing, so the grid keeps whatever data source it already has;
        /// btnSearchClick here only moves focus to the grid.
        /// </summary>
        public void QuickLoad()
        {
            hookEvent();

            if (filterAssId != -1)
            { 
                filterOnProductAssemblyId(filterAssId);
                btnSearchClick(this, EventArgs.Empty);
            }
        }

        public void MyUnLoad()
        {
            unhookEvent();
        }

        /// <summary>
        /// Builds the result count from the binding source after filtering, e.g. 0 or 1 rows give
        /// the singular word ("0 objet trouvé") and 5 rows give the plural one.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (DefaultFilterProduct != null)
            {
                spProdSelector.SetProductFilter(DefaultFilterProduct);
                spProdSelector.SelectProductName();
            }

            string msg = Traduction.TradWord("objet trouvé");
            if (productViewBindingSource.Count > 1)
                msg = Traduction.TradWord("objets trouvés");
            lblResultCount.Text = string.Format("{0} {1}", productViewBindingSource.Count, msg);
        }

        /// <summary>
        /// Every other property change of the selector is ignored; only a new search string
        /// rebuilds the filter.
        /// </summary>
        private void onSpProdSelectorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SearchString")
            {
                FilterData();
            }
        }

        /// <summary>
        /// Replaces the whole filter, including the PRD_ID = -1 filter set by LoadProduct in
        /// AfterFilter mode.
        /// </summary>
        private void FilterData()
        {
            productViewBindingSource.Filter = spProdSelector.FilterString;
        }

        void BtnCancel_Click(object sender, EventArgs e)
        {
            cancel();
        }

        /// <summary>
        /// A RowIndex of -1 is the column header, so double-clicking a header does not choose a
        /// product.
        /// </summary>
        private void dgvListProduct_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                choose(sender, e);
        }

        void btnSearchClick(object sender, EventArgs e)
        {
            dgvListProduct.Focus();
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the focused control. Return only
        /// runs the search while focus is inside the selector; Return in the grid is handled by the
        /// grid's own Enter event instead.
        /// </summary>
        private void Dialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                cancel();
            else if (e.KeyData == Keys.Return)
            {
                if (spProdSelector.Focused || spProdSelector.ContainsFocus)
                    btnSearchClick(this, new EventArgs());
            }
        }

        void btnResetFilter(object sender, EventArgs e)
        {
            spProdSelector.ResetFilter();
            dgvListProduct.Focus();
        }

        /// <summary>
        /// Focuses the grid only when fillMode holds the default (zero) value of FillMode; in any
        /// other mode the focus stays where the form put it.
        /// </summary>
        void focusDataGridOnOpening(object sender, EventArgs e)
        {
            if(fillMode == default(FillMode))
            {
                dgvListProduct.Focus();
            }
        }

        private void dgvListProduct_DataGridViewKeyPressEnter(object sender, EventArgs e)
        {
            choose(sender, e);
        }
        #endregion

        #region Method

        /// <summary>
        /// Clears both results so a caller reading them after Cancel never sees an earlier choice;
        /// setting DialogResult closes a modal form.
        /// </summary>
        private void cancel()
        {
            selectedProductId = -1;
            selectedProduct = null;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// With no current row nothing happens and the dialog stays open. PRD_ID goes through its
        /// string form to StringToInt, and the name together with the id forms the returned
        /// Element.
        /// </summary>
        void choose(object sender, EventArgs e)
        {
            if (dgvListProduct.CurrentRow != null)
            {
                selectedProductId = ConversionFunctions.StringToInt(((ProductView_Row) dgvListProduct.CurrentRow.DataBoundItem)
                                                                        .PRD_ID.ToString());
                var selectedProductName = ((ProductView_Row) dgvListProduct.CurrentRow.DataBoundItem).PRD_NAME.ToString();
                selectedProduct = new Element(selectedProductName, selectedProductId);

                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// In AfterFilter mode the filter PRD_ID = -1 is set before the data source, so the grid
        /// starts empty until a search string replaces the filter. The family preselection also
        /// comes before the query, so any SearchString change it raises runs before the table is
        /// bound.
        /// </summary>
        void LoadProduct()
        {
            if (fillMode == FillMode.AfterFilter)
            {
                productViewBindingSource.Filter = string.Format("PRD_ID = -1");
            }

            if (filterAssId != -1)
                filterOnProductAssemblyId(filterAssId);

            // Loads every product view row; filtering is then done in memory by the binding source
            // and is never sent back to the factory.
            productViewTable = ProductView_Factory.GetAll(isInStockCtxt);

            productViewBindingSource.DataSource = productViewTable;
        }

        /// <summary>
        /// Uses only the first row returned for the assembly; an empty table or a null or DBNull
        /// FAM_ID leaves the selector's current family unchanged.
        /// </summary>
        void filterOnProductAssemblyId(int aAssId)
        {
            Funct_Fam_Table funct_Fam_Table = Funct_Fam_Factory.GetFunctionalFamily(aAssId);
            if (funct_Fam_Table.Count > 0)
            {
                if (funct_Fam_Table[0].FAM_ID != null && funct_Fam_Table[0].FAM_ID !=DBNull.Value)
                {
                    spProdSelector.SelectedFunctionalFamilyId = funct_Fam_Table[0].FAM_ID.ToInt32(0);
                }
            }
        }
        #endregion
        #region gestion des evenements


        /// <summary>
        /// Subscribes nine handlers; each call adds them again, so a second call without
        /// unhookEvent would make every event run its handler twice.
        /// </summary>
        private void hookEvent()
        {
            spProdSelector.PropertyChanged += onSpProdSelectorPropertyChanged;
            dgvListProduct.CellDoubleClick += dgvListProduct_CellDoubleClick;
            btnSearch.Click += new System.EventHandler(btnSearchClick);
            btnChoose.Click += new System.EventHandler(choose);
            KeyDown += new System.Windows.Forms.KeyEventHandler(Dialog_KeyDown);
            btnReset.Click += new System.EventHandler(btnResetFilter);
            dgvListProduct.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(dgvListProduct_DataGridViewKeyPressEnter);
            btnCancel.Click += new System.EventHandler(BtnCancel_Click);
            Shown += focusDataGridOnOpening;
        }

        /// <summary>
        /// Removes the same nine handlers; a newly created delegate for the same method on the same
        /// instance compares equal, so the removals match the subscriptions.
        /// </summary>
        private void unhookEvent()
        {

            spProdSelector.PropertyChanged -= onSpProdSelectorPropertyChanged;

            btnChoose.Click -= new System.EventHandler(choose);
            dgvListProduct.CellDoubleClick -= dgvListProduct_CellDoubleClick;
            Shown -= focusDataGridOnOpening;
            btnReset.Click -= new System.EventHandler(btnResetFilter);
            KeyDown -= new System.Windows.Forms.KeyEventHandler(Dialog_KeyDown);
            btnSearch.Click -= new System.EventHandler(btnSearchClick);
            btnCancel.Click -= new System.EventHandler(BtnCancel_Click);
            dgvListProduct.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(dgvListProduct_DataGridViewKeyPressEnter);
    }
        #endregion

    }
}
