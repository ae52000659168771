/*
 * Builds the dialog's controls through the designer-generated initialization when constructed.
 */
namespace Jalvavel.Forms.Plm.Blueprint
{
    public partial class FormRegenTransmittal
    {
        public FormRegenTransmittal()
        {
            InitializeComponent();
        }
    }
}
