/*
 * Declares the form, whose constructor only builds its designer-defined grid, selection toolbar
 * and status label.
 */
namespace Jalvavel.Forms.Plm.Stock
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormStockPrintTrackings : Jalvavel.Forms.Data.FormStandardForApi
    {
        public FormStockPrintTrackings()
        {
            // Creates every control field, so it must run before any of them is used.
            InitializeComponent();
        }
    }
}
