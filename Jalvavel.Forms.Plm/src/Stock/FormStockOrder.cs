/*
 * Builds the stock order form by running its designer control setup.
 */
namespace Jalvavel.Forms.Plm.Stock
{
    public partial class FormStockOrder : Jalvavel.Forms.Data.FormStandardForApi
    {
        public FormStockOrder()
        {
            // Until this runs, every designer-declared control field is still null.
            InitializeComponent();
        }
    }
}
