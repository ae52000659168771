/*
 * Import dialog offering four stock-target radio choices, all built by InitializeComponent.
 */
namespace Jalvavel.Interfaces.Dalsanix.StockImport
{
    public partial class FormImport : Jalvavel.Forms.FormBaseDialog
    {
        public FormImport()
        {
            // Creates every control; fields stay null until this runs.
            InitializeComponent();
        }
    }
}
