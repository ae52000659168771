/*
 * Constructor only builds the designer layout: read-only fields, quantity inputs and a bound grid.
 */
namespace Jalvavel.Forms.Plm.Stock
{
    public partial class FormStockDeliveryQuantityDispatching : Jalvavel.Forms.Data.FormStandardForApi
    {
        public FormStockDeliveryQuantityDispatching()
        {
            // Controls stay null until this runs, so other setup must come after it.
            InitializeComponent();
        }
    }
}
