/*
 * Collects an order number and a supplier in a dialog, and hands them to the caller once it closes
 * with OK. The constructor marks both fields as required. It also pre-fills the number box
 * according to the context's auto-numbering setting and preselects the context order's supplier.
 * The supplier list is fetched only when the selector asks for it. OK validates the fields, sets
 * NewNumber and SupplierId, and closes the dialog; Cancel closes it without setting them.
 */
#region using

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ElnoRa;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

using ErrorProvider = ElnoRa.ErrorProvider;

#endregion using

namespace Jalvavel.Forms.Plm.Stock
{
    public sealed class FormStockCopyOrderDialogManager :
        FormBaseDialogManager<FormStockCopyOrderDialog>
    {
        #region Constructeurs

        public FormStockCopyOrderDialogManager(
            StockOrderContext stockOrderContext)
        {
            mStockOrderContext = stockOrderContext;

            // Initialise les controles
            mErrorProvider = new ErrorProvider();
            // The same error provider is kept in a field so OnButtonOk can read HasError after
            // Verify.
            mChampObligatoire = new ChampObligatoire() { ErrorProvider = mErrorProvider };

            mChampObligatoire.Add(Form.tbxOrderNumber, Form.stbcSupplier);

            if (mStockOrderContext.HasStockOrderAutoNumPattern)
            {
                // The placeholder text keeps the required check satisfied while the box is
                // disabled; OnButtonOk never returns this text as NewNumber.
                Form.tbxOrderNumber.Text = ApplicationTraductionKeys.STOCK_NUMBER_AUTOMATIC;
                Form.tbxOrderNumber.Enabled = false;
            }
            else
            {
                Form.tbxOrderNumber.Text = null;
                Form.tbxOrderNumber.Enabled = true;
            }
            
            // Preselecting the order's supplier lets OK succeed without the list ever being
            // opened.
            Form.stbcSupplier.SelectedEntity = new SupplierViewModel(mStockOrderContext.Order.Supplier);

        }

        #endregion Constructeurs
        #region Propriétés

        /// <summary>
        /// Set only by OnButtonOk, so it stays null after Cancel.
        /// </summary>
        public string NewNumber { get; private set; }

        public int? SupplierId { get; private set; }

        #endregion Propriétés
        #region Méthodes protégées

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnOk.Click += OnButtonOk;
            Form.btnCancel.Click += OnButtonCancel;
            Form.stbcSupplier.EntitiesListRequired += OnSupplierEntitiesListRequired;

        }

        private void OnSupplierEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            // Fetched each time the selector requests entities, filtered by the order's company.
            List<ISupplierDto> suppliers = mStockOrderContext.StockMgrApiCaller.GetSuppliersList(mStockOrderContext.Order.CompanyId);
           
            // Falls back to an empty list when conversion yields null, so the selector always
            // receives a list.
            e.Entities = SupplierViewModelList.ToViewModelObjectList(suppliers) ?? new SupplierViewModelList();

        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnOk.Click -= OnButtonOk;
            Form.btnCancel.Click -= OnButtonCancel;
            Form.stbcSupplier.EntitiesListRequired -= OnSupplierEntitiesListRequired;
        }

        #endregion Méthodes protégées
        #region Méthodes privées

        private void OnButtonOk(object sender, EventArgs e)
        {
            // Verify flags empty required fields in mErrorProvider; any flag keeps the dialog
            // open.
            mChampObligatoire.Verify(true);

            if (mErrorProvider.HasError)
            {
                return;
            }

            // A blank number or a selection that is not a SupplierViewModel returns silently,
            // leaving the dialog open.
            if (!String.IsNullOrWhiteSpace(Form.tbxOrderNumber.Text))
            {
                SupplierViewModel supplier = Form.stbcSupplier.SelectedEntity as SupplierViewModel;

                if (supplier != null)
                {
                    // With an auto-number pattern NewNumber is null, otherwise it is the typed
                    // text.
                    NewNumber = mStockOrderContext.HasStockOrderAutoNumPattern ? null : Form.tbxOrderNumber.Text;
                    SupplierId = supplier.Id;

                    Form.DialogResult = DialogResult.OK;

                    Close();
                }
            }
        }

        private void OnButtonCancel(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion Méthodes privées
        #region Attributs

        private readonly StockOrderContext mStockOrderContext;
        private readonly ErrorProvider mErrorProvider;
        private readonly ChampObligatoire mChampObligatoire;

        #endregion Attributs
    }
}
