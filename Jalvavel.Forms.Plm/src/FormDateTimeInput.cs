/*
 * Dialog with two date-time inputs whose constructor only builds the designer layout.
 */
namespace Jalvavel.Forms.Plm {
    public partial class FormDateTimeInput : FormBaseDialog {
        public FormDateTimeInput() {
            // Creates the date inputs, warning box and buttons before any use.
            InitializeComponent();
        }
    }
}
