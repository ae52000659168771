/*
 * Stock input form on the API standard form, kept out of the designer toolbox.
 */
namespace Jalvavel.Forms.Plm.Stock
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormStockInput : Jalvavel.Forms.Data.FormStandardForApi
    {
        public FormStockInput()
        {
            // Builds the controls declared in the designer partial class.
            InitializeComponent();
        }
    }
}
