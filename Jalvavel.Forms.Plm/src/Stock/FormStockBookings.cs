/*
 * Shows the stock bookings screen; the constructor only builds the designer-defined controls.
 */
namespace Jalvavel.Forms.Plm.Stock
{
    public partial class FormStockBookings : Jalvavel.Forms.Data.FormStandard
    {
        public FormStockBookings()
        {
            InitializeComponent();
        }
    }
}
