/*
 * Runs a dialog for copying a purchase request: OK keeps the entered number in NewNumber and
 * closes with DialogResult.OK, Cancel closes with DialogResult.Cancel, and the button handlers are
 * attached and detached together with the base class's event handling.
 */
using Jalvavel.Forms.Plm.Stock;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
    public sealed class FormStockCopyPurchaseRequestDialogManager : FormBaseDialogManager<FormStockCopyPurchaseRequestDialog>
    {
        /// <summary>
        /// Stays null until OK is pressed with non-blank text.
        /// </summary>
        public string NewNumber { get; private set; }

        public FormStockCopyPurchaseRequestDialogManager()
        {
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnOk.Click += BtnOk_Click;
            Form.btnCancel.Click += BtnCancel_Click;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnOk.Click -= BtnOk_Click;
            Form.btnCancel.Click -= BtnCancel_Click;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input keeps the dialog open and leaves NewNumber unchanged.
            if (string.IsNullOrWhiteSpace(Form.tbxPurchaseRequestNumber.Text))
                return;

            NewNumber = Form.tbxPurchaseRequestNumber.Text;
            Form.DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
