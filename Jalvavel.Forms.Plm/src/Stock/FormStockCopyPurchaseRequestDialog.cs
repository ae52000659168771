/*
 * Builds the purchase-request copy dialog, then passes its title through Traduction.TradWord for
 * display.
 */
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Stock
{
    public partial class FormStockCopyPurchaseRequestDialog : FormBaseDialog
    {
        public FormStockCopyPurchaseRequestDialog()
        {
            InitializeComponent();
            Text = Traduction.TradWord(Text);
        }
    }
}
