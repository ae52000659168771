/*
 * Drives a FormDialog: once shown, its layout control is re-laid out and repainted. Scanned
 * barcodes are classified, and only action barcodes become an action that clicks OK or Cancel.
 * Escape closes the dialog with Cancel.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base.Enums;
using ElnoRa;
using ValvoNia.Base.WA;
using Jalvavel.Forms.Metro;

namespace Jalvavel.Forms.Base.WA
{
    public class FormDialogManager<T> : MetroUserControlManager<T, IWAContext> where T : FormDialog
    {
        public FormDialogManager(IWAContext context) : base(context) { }

        protected override void OnShown()
        {
            base.OnShown();

            Form.layoutControl.PerformLayout();
            Form.layoutControl.Refresh();
        }

        public override bool ProcessBarCode(string barCode)
        {
            ProdFbkBarcodeAction action = ProdFbkBarcodeAction.Unknown;

            Console.WriteLine("Processo Barcode su Forms, barcode=" + barCode);
                                            
            try
            {
                if (ValvoNia.Base.WA.WaHelper.GetBarcodeType(barCode) == BarcodeType.Action)
                {
                    action = WaHelper.GetBarcodeAction(barCode);
                    // Only action barcodes are read as actions; any other type returns false and
                    // is not handled here.
                    return ProcessBarCodeAction(action);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception from classifying or handling the barcode is shown to the user and
                // reported as unhandled rather than propagated.
                ElnoRa.MessageBox.Show(ex);
                return false;
            }
        }


        /// <summary>
        /// Validate and Cancel return true even when their button is hidden, so the barcode counts
        /// as consumed with no click. Any other action returns false.
        /// </summary>
        public virtual bool ProcessBarCodeAction(ProdFbkBarcodeAction action)
        {
            if (action == ProdFbkBarcodeAction.Validate)
            {
                if (Form.ButtonOkVisible)
                    Form.BtnOk.PerformClick();

                return true;
            }
            else if (action == ProdFbkBarcodeAction.Cancel)
            {
                if (Form.ButtonCancelVisible)
                    Form.BtnCancel.PerformClick();

                return true;
            }

            return false;
        }

        public override void ManageKeyDown(Keys keyCode)
        {
            base.ManageKeyDown(keyCode);

            // This runs after the base handling and closes with Cancel even if the Cancel button
            // is hidden.
            if (keyCode == Keys.Escape)
                Close(DialogResult.Cancel);
        }
    }
}
