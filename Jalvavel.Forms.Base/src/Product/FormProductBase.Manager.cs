/*
 * Drives a product edit form by loading a product, binding it to the form's controls and handling
 * its delete, save and close steps. New builds a blank product row and Open loads an existing
 * product with its Matprofupd rows and its unit. AfterOpenAndNew then binds these tables and
 * registers them with SpDatabase. The name field holds the product name as it was loaded or last
 * saved: BeforeOpenAndNew clears it, Open and AfterSave set it, and BeforeSave compares it with
 * the current name. The lock key comes from the product id, so a new product gets its key only
 * after its first save.
 */
namespace Jalvavel.Forms.Base.Product
{
    using System;
    using DevComponents.DotNetBar;
    using ElnoRa.Data;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Module;
    using ValvoNia.Base.Tools;
    using NormeLin;
    using NormeLin.Base.Funct_Fam;
    using NormeLin.Base.Lock;
    using NormeLin.Base.Matprofupd;
    using NormeLin.Base.Product;
    using NormeLin.Base.ProductDimension;
    using NormeLin.Base.StockArticle;
    using NormeLin.Base.Unit;
    using Jalvavel.Forms.Data;
    using Jalvavel.Processes;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// The constraint on FormProductBase is what gives Form access to the product controls and
    /// binding sources used throughout.
    /// </summary>
    public class FormProductBaseManager<T> : FormStandardManager<T> where T : FormProductBase
    {
        #region " Variables "

        Product_Table productTable;
        Product_Row productRow;
        Unit_Table unitTable;
        FormProductSelect form;
        /// <summary>
        /// A new product leaves this empty after BeforeOpenAndNew, so a non-empty name at the first
        /// save also counts as a rename in BeforeSave.
        /// </summary>
        string name = "";

        #endregion

        #region " Constructeurs "

        public FormProductBaseManager()
        {
            Form.tsProductMain.SelectedTab = Form.tiProductMain;
            LockStandard = new LockStandard(this.Name, IGU.LockStandard);
            ChampObligatoire(Form.dbstbProductFunctFam, Form.tbName, Form.dbstbProductUnit);
            Form.ecCle0.MaxLength = 31;
            Form.tbCode.MaxLength = 31;
            Form.tbName.MaxLength = 128;

            // The status combo is shown only when the supplies module is present and
            // Param.StockLinkId is zero or negative; otherwise the combo and its label are hidden.
            if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && Param.StockLinkId <= 0)
            {
                var source = TradComboListHelper.GetAllWithTrad<ProductStatus>();

                Form.cbProductStatus.DataSource = source;
                Form.cbProductStatus.Visible = true;
                Form.lblPrdStatus.Visible = true;
            }
            else
            {
                Form.cbProductStatus.Visible = false;
                Form.lblPrdStatus.Visible = false;
            }
        }

        #endregion

        #region " Evenements "

        protected override void BeforeOpenAndNew()
        {
            name = string.Empty;
            base.BeforeOpenAndNew();
        }

        protected override void New(string nom)
        {
            // The id -1 is used to get a table with the product schema, and a fresh row is then
            // built on it and appended.
            this.productTable = Product_Factory.GetById(-1);
            this.productRow = new Product_Row(this.productTable.GetTable());
            // A name longer than the column is cut to the column length; for example, with a
            // length of 128 a 140-character name keeps its first 128 characters, and a null name
            // passes through unchanged.
            if (nom != null && nom.Length > this.productTable.PRD_NAME_LENGTH)
                nom = nom.Substring(0, this.productTable.PRD_NAME_LENGTH);
            this.productRow.PRD_NAME = nom;
            this.productTable.NewRow(this.productRow);
        }

        protected override void Open(string key)
        {
            this.productTable = Product_Factory.GetById(Convert.ToInt32(key));
            // The lock key is set only when the query returned rows.
            if (this.productTable.Count > 0)
                LockStandard.Key = LockKey.Key(productTable[0].PRD_ID.ToString());
            this.productRow = this.productTable.GetFirst();
            this.productTable.MatprofUpdTable = Matprofupd_Factory.GetByPrdId(this.productRow.PRD_ID.ToInt32());
            // Keying on MXU_LNG allows one Matprofupd row per MXU_LNG value.
            this.productTable.MatprofUpdTable.SetPrimaryKey("MXU_LNG");
            name = this.productRow.PRD_NAME.ToString();

            UpdateUnitTable(this.productTable[0].UNI_ID.ToInt32());
        }

        protected override void AfterOpenAndNew()
        {
            Form.productTableBindingSource.DataSource = this.productTable;
            // New does not assign MatprofUpdTable, so it can be null here and is registered only
            // when present.
            SpDatabase.Add(productTable);
            if (productTable.MatprofUpdTable != null)
                SpDatabase.Add(productTable.MatprofUpdTable);
            Form.tbCode.MaxLength = 31;
            // The functional family source is loaded from the FFAM_ID of the first product row.
            Form.functFam_TableBindingSource.DataSource = Funct_Fam_Factory.GetById(this.productTable[0].FFAM_ID.ToInt32());
            // This handler is removed in BeforeClose, which pairs each open with one subscription.
            this.productTable.RowDataColumnChange += OnRowDataColumnChange;
            Form.tbName.MaxLength = 128;
        }

        private void OnRowDataColumnChange(object sender, DataColumnChangeEventArgs e)
        {
        }

        protected override void FormVisible()
        {
            base.FormVisible();
        }

        protected override void Delete(CancelEventArgs e)
        {
            // A product that is still in use is not deleted: the delete is cancelled, a warning is
            // shown and nothing is removed.
            if (Product_Factory.AlreadyInUse(this.productTable[0].PRD_ID.ToInt32(), true))
            {
                e.Cancel = true;
                ElnoRa.MessageBox.Show(Traduction.TradWord(""), Traduction.TradWord(""), SP_Message_Image.Warning, MessageBoxButtons.OK);
                return;
            }
            // The Matprofupd rows are deleted before the product row itself.
            if (this.productTable.MatprofUpdTable != null)
                this.productTable.MatprofUpdTable.Delete();
            this.productTable.DeleteRowCourant();
        }

        protected override void AfterSave()
        {
            name = this.productRow.PRD_NAME.ToString();
            // A new product only has its real PRD_ID after saving, so the lock key is set at that
            // point.
            if (bEnCreation)
                LockStandard.Key = LockKey.Key(this.productRow.PRD_ID.ToString());
        }

        protected override void BeforeClose()
        {
            if (this.productRow != null)
            {
                // A return value carrying the id and name is set only for a row that is already
                // stored, not for one still being created or never attached.
                if (this.productRow.State != DataRowState.Added && this.productRow.State != DataRowState.Detached)
                    Retour = new FormRetour(this.productRow.PRD_ID.ToString(), this.productRow.PRD_NAME.ToString());
            }
            this.productTable.RowDataColumnChange -= OnRowDataColumnChange;
            base.BeforeClose();
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            // The list is cleared on every save, so a rename command queued by an earlier save is
            // not run again.
            SpDatabase.dbcExecAfterLastTable.Clear();
            if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement))
            {
                if (name != productRow.PRD_NAME.ToString())
                    //Mettre à jour le nom du produit dans la table des articles-Fournisseurs si le produit change de nom
                    SpDatabase.dbcExecAfterLastTable.Add(StockArticle_Factory.GetCommandUpdateProductName(productRow.PRD_ID.ToInt32(), productRow.PRD_NAME.ToString()));
            }
            base.BeforeSave(e);
        }

        protected override void Cancel()
        {
        }

        /// <summary>
        /// The base manager is disposed first and then the product selection form, if one was
        /// created.
        /// </summary>
        public override bool Dispose()
        {
            base.Dispose();
            if (this.form != null)
                this.form.Dispose();
            return true;
        }

        #endregion

        #region " Méthodes "

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.ecCle0.FrmProductSelectBeforeOpen += new DBSearchTextBox.FrmProductSelectEventHandler(OnPrecodeBeforeOpen);
            this.Form.productTableBindingSource.ListChanged += new ListChangedEventHandler(OnProductTableListChanged);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // A new delegate instance still removes the earlier subscription because delegates
            // compare equal by target and method.
            this.Form.ecCle0.FrmProductSelectBeforeOpen -= new DBSearchTextBox.FrmProductSelectEventHandler(OnPrecodeBeforeOpen);
            this.Form.productTableBindingSource.ListChanged -= new ListChangedEventHandler(OnProductTableListChanged);
        }

        private void OnDgvPrdLibSuperTooltipShowing(object sender, SuperTooltipEventArgs e)
        {
            if (e.Source.Equals(Form.tbCode))
            {
                // The tooltip shows the suggested code only when it is not blank and differs from
                // the current code; otherwise showing it is cancelled.
                string strSuggestedCode = productTable[0].SuggestedCode;
                if (!string.IsNullOrWhiteSpace(strSuggestedCode) && productTable[0].PRD_CODE.ToString() != strSuggestedCode)
                    Form.superTooltip.GetSuperTooltip(Form.tbCode).BodyText = strSuggestedCode;
                else
                    e.Cancel = true;
            }
        }

        private void OnPrecodeBeforeOpen(object sender, FrmProductSelectBeforeOpenEventArgs e)
        {
        }

        void OnPrdTableAddingNew(object sender, AddingNewEventArgs e)
        {
            (e.NewObject as ProductDimension_Row).PRD_ID = productRow.PRD_ID;
        }

        private void OnProductTableListChanged(object sender, ListChangedEventArgs e)
        {
        }

        void UpdateUnitTable(int UNI_ID)
        {
            // Each call replaces the unit table and rebinds the unit source, so only the unit with
            // the given UNI_ID is bound.
            unitTable = Unit_Factory.GetById(UNI_ID);
            Form.unitTableBindingSource.DataSource = unitTable;
        }

        #endregion
    }
}
