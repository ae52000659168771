/*
 * Dialog with a TvMefManualChecking control filling its panel and OK/cancel buttons.
 */
namespace Jalvavel.Forms.Plm.Nesting.MefManualChecking
{
    public partial class FormMefManualChecking : FormBaseDialog
    {
        public FormMefManualChecking()
        {
            // Creates the control and buttons, which stay null until this runs.
            InitializeComponent();
        }
    }
}
