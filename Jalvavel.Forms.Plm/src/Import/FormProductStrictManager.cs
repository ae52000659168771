/*
 * Sets up and runs a dialog that shows product-strict records in a grid bound to the manager's
 * list. The constructor stores the manager, translates the caption and builds the grid columns.
 * These include a database search column over the manager's product table and a button column that
 * passes the clicked row's record to manager.Add. HandleEvents attaches the grid load,
 * search-before-open and OK/Cancel handlers, and UnhandleEvents detaches those same handlers. OK
 * closes the dialog with DialogResult.OK only when both the form and the manager validate.
 */
using System;
using System.Windows.Forms;
using NormeLin.Base.Product;
using ElnoRa.Data;
using ElnoRa;
using ValvoNia.Base.Support;


namespace Jalvavel.Forms.Plm.Import
{
    public class FormProductStrictManager : FormManager<FormProductStrict>
    {
        /// <summary>
        /// Kept as a field, unlike the other columns, because HandleEvents and UnhandleEvents
        /// attach to its FrmProductSelectBeforeOpen event, so it must already be built when they
        /// run.
        /// </summary>
        ElnoRa.Data.DbSearchTextBoxColumn dgvProductCompose;
        /// <summary>
        /// Process-side object that supplies the product table and the bound list and carries out
        /// Add and Validate for this form.
        /// </summary>
        Jalvavel.Processes.Plm.Import.ImportManager.ProductStrictManager manager;

        public FormProductStrictManager(Jalvavel.Processes.Plm.Import.ImportManager.ProductStrictManager manager)
        {
            // Stored before the grid is formatted because the search column reads
            // manager.ProductTable.
            this.manager = manager;

            this.Form.Text = ValvoNia.Base.Traduction.TradWord(Form.Text);

            FormateDatagridProductStrict();
        }
        /// <summary>
        /// Columns are added in display order, and each DataPropertyName must match a property of
        /// the bound items for its values to show. Internal_Ref and EndValidity get no translated
        /// HeaderText here, unlike the other text columns.
        /// </summary>
        void FormateDatagridProductStrict()
        {
            this.Form.dgvProductStrict.RowTemplateHeight = 25;

            DataGridViewTextBoxColumn dgvInternalRef;

            System.Windows.Forms.DataGridViewTextBoxColumn dgvBCIDATIVE;
            ElnoRa.SP_ButtonDataGridViewColumn dgvNew;
            DataGridViewTextBoxColumn dgvProduct;
            DataGridViewTextBoxColumn dgvCompany;
            DataGridViewTextBoxColumn dgvCode;
            DataGridViewTextBoxColumn dgvSynchro;

            dgvInternalRef = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Internal_Ref", "Filtre", true);
            dgvInternalRef.DataPropertyName = "BIC_Internal_Ref";
            dgvInternalRef.Width = 150;
            this.Form.dgvProductStrict.Columns.Add(dgvInternalRef);

            dgvProduct = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Product compose.", "Filtre", true);
            dgvProduct.DataPropertyName = "Product compose.";
            dgvProduct.HeaderText = ValvoNia.Base.Traduction.TradWord("Produit");
            dgvProduct.Width = 180;
            this.Form.dgvProductStrict.Columns.Add(dgvProduct);

            dgvCode = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Code", "Filtre", true);
            dgvCode.DataPropertyName = "Code";
            dgvCode.HeaderText = ValvoNia.Base.Traduction.TradWord("Code");
            dgvCode.Width = 120;
            this.Form.dgvProductStrict.Columns.Add(dgvCode);

            dgvBCIDATIVE = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("EndValidity", "Filtre", true);
            dgvBCIDATIVE.DataPropertyName = "BCI_DATE_TIME";
            dgvBCIDATIVE.Width = 120;
            this.Form.dgvProductStrict.Columns.Add(dgvBCIDATIVE);

            dgvCompany = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Entrepîse", "Filtre", true);
            dgvCompany.DataPropertyName = "CompanyName";
            dgvCompany.HeaderText = ValvoNia.Base.Traduction.TradWord("Entrepôt");
            dgvCompany.Width = 120;
            this.Form.dgvProductStrict.Columns.Add(dgvCompany);

            dgvSynchro = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CD003", "Filtre", true);
            dgvSynchro.DataPropertyName = "CD003";
            dgvSynchro.HeaderText = ValvoNia.Base.Traduction.TradWord("Calc. Synchro.");
            dgvSynchro.Width = 150;
            this.Form.dgvProductStrict.Columns.Add(dgvSynchro);

            // The search column looks values up in the manager's product table, and
            // ForceSearchButton keeps its search button available in the cell.
            dgvProductCompose = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("ProductCompose", "Product compose.", "Filtre", false, 165);
            dgvProductCompose.SPTable = manager.ProductTable;
            dgvProductCompose.HeaderText = ValvoNia.Base.Traduction.TradWord("Pdt. composant");
            dgvProductCompose.Width = 150;
            dgvProductCompose.ForceSearchButton = true;

            this.Form.dgvProductStrict.Columns.Add(dgvProductCompose);

            // ActionClick is subscribed here rather than in HandleEvents, so UnhandleEvents does
            // not detach it.
            dgvNew = new ElnoRa.SP_ButtonDataGridViewColumn();
            dgvNew.ico = Resources.New;
            dgvNew.Width = 30;
            dgvNew.ActionClick += new DataGridViewCellEventHandler(dgvNew_ActionClick);
            this.Form.dgvProductStrict.Columns.Add(dgvNew);
        }

        /// <summary>
        /// The checks are nested, so manager.Validate runs only after Form.Validate succeeds. If
        /// either fails, DialogResult is left unset and the dialog stays open.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            if (Form.Validate())
                if (manager.Validate())
                    Form.DialogResult = DialogResult.OK;
        }
        void btnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Rows whose bound item is not a Product_Strict, including rows with no bound item, are
        /// ignored.
        /// </summary>
        void dgvNew_ActionClick(object sender, DataGridViewCellEventArgs e)
        {
            var pr = Form.dgvProductStrict.Rows[e.RowIndex].DataBoundItem as Jalvavel.Processes.Plm.Import.Objects.Product_Strict;
            if (pr != null)
                manager.Add(pr);
        }

        /// <summary>
        /// The grid is bound to the manager's list only when its Load event fires, after the
        /// constructor has added the columns.
        /// </summary>
        void dgvProductStrict_Load(object sender, EventArgs e)
        {
            this.Form.dgvProductStrict.DataSource = manager.ProductStrictList;
        }
        void dgvProductStrict_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Picks the key the product selection form uses as its default filter. The key starts as
        /// the current row's Product_Strict record and is replaced by the matching product row when
        /// PRD_ID gives a positive id found in the product table. For example, PRD_ID 42 with a row
        /// 42 in the table yields that product row, while an id of 0 or less keeps the record
        /// itself. With no current row the key stays null.
        /// </summary>
        void DefaultFilterProduct(object sender, FrmProductSelectBeforeOpenEventArgs e)
        {
            Product_Row pr = null;
            if (e.FrmProductSelect != null)
            {
                NormeLin.Base.Product.IProductKey key = null;
                if (Form.dgvProductStrict.CurrentRow != null)
                    if (Form.dgvProductStrict.CurrentRow.DataBoundItem != null)
                    {
                        var bic = Form.dgvProductStrict.CurrentRow.DataBoundItem as Jalvavel.Processes.Plm.Import.Objects.Product_Strict;
                        if (bic != null)
                        {
                            key = bic;
                            if (bic.PRD_ID.ToInt32(0) > 0)
                            {
                                pr = manager.ProductTable.FindPrimaryKey(bic.PRD_ID.ToInt32(0));

                                if (pr != null)
                                    key = pr;
                            }
                        }
                    }

                e.FrmProductSelect.DefaultFilterProduct = key;
            }

        }
        /// <summary>
        /// The base handlers are attached first, then this form's handlers. dgvProductCompose must
        /// already exist at this point.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.dgvProductStrict.Load += new EventHandler(dgvProductStrict_Load);
            dgvProductCompose.FrmProductSelectBeforeOpen += new ElnoRa.Data.DBSearchTextBox.FrmProductSelectEventHandler(DefaultFilterProduct);
            this.Form.dgvProductStrict.CellEnter += new DataGridViewCellEventHandler(dgvProductStrict_CellEnter);
            this.Form.btnOK.Click += new EventHandler(btnOK_Click);
            this.Form.btnCancel.Click += new EventHandler(btnCancel_Click);
        }
        /// <summary>
        /// Each handler is removed with a new delegate of the same target and method, which .NET
        /// treats as equal to the one attached in HandleEvents.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.dgvProductStrict.Load -= new EventHandler(dgvProductStrict_Load);
            this.Form.dgvProductStrict.CellEnter -= new DataGridViewCellEventHandler(dgvProductStrict_CellEnter);
            dgvProductCompose.FrmProductSelectBeforeOpen -= new ElnoRa.Data.DBSearchTextBox.FrmProductSelectEventHandler(DefaultFilterProduct);
            this.Form.btnOK.Click -= new EventHandler(btnOK_Click);
            this.Form.btnCancel.Click -= new EventHandler(btnCancel_Click);
        }
    }
}
