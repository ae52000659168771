/*
 * Runs the dialog that copies a stock price enquiry. It fills a supplier selector with available
 * and chosen lists and sets the number box according to whether the context has an auto-number
 * pattern. When OK passes validation, it publishes NewNumber and SupplierIds and closes with
 * DialogResult.OK. Cancel closes without setting either property, so both stay null.
 */
using Jalvavel.Forms.Plm.Stock.Contexts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using ElnoRa;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Stock
{
    public sealed class FormStockCopyPriceEnquiryDialogManager : FormBaseDialogManager<FormStockCopyPriceEnquiryDialog>
    {        
        /// <summary>
        /// Supplies the enquiry being copied, the auto-number flag and the API caller used to load
        /// its suppliers.
        /// </summary>
        private StockPriceEnquiryContext priceEnquiryContext;
        private ElnoRa.ErrorProvider errorProvider;
        /// <summary>
        /// Requires the number box to be filled and flags failures on errorProvider, which
        /// btnOk_Click checks.
        /// </summary>
        private ChampObligatoire requiredFields;

        public string NewNumber
        {
            get { return newNumber; }
            private set { newNumber = value; }
        }
        /// <summary>
        /// Set on OK to the typed number, or to null when the context has an auto-number pattern.
        /// </summary>
        private string newNumber;

        public List<int> SupplierIds
        {
            get { return supplierIds; }
            private set { supplierIds = value; }
        }
        /// <summary>
        /// Rebuilt as a new list on each successful OK from the chosen items whose Tag is a
        /// supplier DTO.
        /// </summary>
        private List<int> supplierIds;

        public FormStockCopyPriceEnquiryDialogManager(StockPriceEnquiryContext stockPriceEnquiryContext)
        {            
            priceEnquiryContext = stockPriceEnquiryContext;            
            errorProvider = new ElnoRa.ErrorProvider();
            requiredFields = new ChampObligatoire { ErrorProvider = errorProvider };
            requiredFields.Add(Form.tbxPriceEnquiryNumber);
            // In auto-number mode the box is disabled but keeps non-empty text, so the whitespace
            // check in btnOk_Click still passes. That text is then ignored and NewNumber becomes
            // null.
            if (priceEnquiryContext.HasStockPriceEnquiryAutoNumPattern)
            {
                Form.tbxPriceEnquiryNumber.Text = "Numéro Modèle"; 
                Form.tbxPriceEnquiryNumber.Enabled = false;
            }
            else
            {
                Form.tbxPriceEnquiryNumber.Text = null;
                Form.tbxPriceEnquiryNumber.Enabled = true;
            }
            Form.suppliersSelectorControl.AvailableItemsKeyTrad = "StockPriceEnquiryListSuppliers";
            Form.suppliersSelectorControl.ChosenItemsKeyTrad = "StockPriceEnquiryCopyChosenSuppliers";
            LoadSuppliers();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOk.Click += btnOk_Click;
            Form.btnCancel.Click += btnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Mirrors HandleEvents, removing each Click handler attached there.
            Form.btnCancel.Click -= btnCancel_Click;
            Form.btnOk.Click -= btnOk_Click;
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            // Any error flagged during verification ends the click with the dialog left open.
            requiredFields.Verify(true);
            if (errorProvider.HasError)
                return;
            // A blank or whitespace-only number leaves the dialog open and sets no result.
            if (!string.IsNullOrWhiteSpace(Form.tbxPriceEnquiryNumber.Text))            
            {
                NewNumber = priceEnquiryContext.HasStockPriceEnquiryAutoNumPattern ? null : Form.tbxPriceEnquiryNumber.Text;
                var chosenSuppliers = Form.suppliersSelectorControl.GetChosenItems();
                SupplierIds = new List<int>();
                if (chosenSuppliers != null && chosenSuppliers.Any())
                {
                    foreach (var chosenSupplier in chosenSuppliers)
                    {
                        // Items whose Tag is not a supplier DTO are skipped instead of failing.
                        var itemTag = chosenSupplier.Tag as IPriceEnquirySupplierDto;
                        if (itemTag != null)
                            SupplierIds.Add(itemTag.SupplierId);
                    }
                }
                Form.DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void LoadSuppliers()
        {                        
            var suppliers = priceEnquiryContext.StockMgrApiCaller.GetAllSuppliersForPriceEnquiry(priceEnquiryContext.PriceEnquiry.CompanyId, priceEnquiryContext.PriceEnquiry.Id);
            var availableItems = new List<ListViewItem>();
            var chosenItems = new List<ListViewItem>();
            if (suppliers != null && suppliers.Any())
            {                
                foreach (var supplier in suppliers)
                {                                     
                    int? supplierPriceEnquiryId = supplier.PriceEnquiryId;
                    int priceEnquiryId = priceEnquiryContext.PriceEnquiry.Id;
                    // Suppliers already linked to this enquiry start as chosen and the rest as
                    // available. Example: for enquiry Id 7, a supplier with PriceEnquiryId 7 is
                    // chosen, while one with 3 or null is available, because comparing a null int?
                    // with an int yields false.
                    if (supplierPriceEnquiryId == priceEnquiryId)
                    {                        
                        chosenItems.Add(new ListViewItem
                        {
                            Name = supplier.SupplierName,
                            Text = supplier.SupplierName,
                            Tag = supplier
                        });
                    }
                    else
                    {
                        availableItems.Add(new ListViewItem
                        {
                            Name = supplier.SupplierName,
                            Text = supplier.SupplierName,
                            Tag = supplier
                        });
                    }
                }
            }
            // Runs even when the API returns null or nothing, so the selector then gets two empty
            // lists.
            Form.suppliersSelectorControl.Initialize(availableItems, chosenItems);            
        }
    }
}
