/*
 * Dialog whose constructor just calls InitializeComponent to build its tabbed layout.
 */
namespace Jalvavel.Forms.Plm.Blueprint
{
    public partial class FormSendTransmittal : FormBaseDialog
    {
        public FormSendTransmittal()
        {
            InitializeComponent();
        }
    }
}
