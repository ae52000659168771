/*
 * Dialog whose constructor only builds the three-page user-import wizard.
 */
namespace Jalvavel.Forms.Base
{
    public sealed partial class FormImportAdUsers : FormBase
    {
        public FormImportAdUsers()
        {
            // Designer controls stay null until this runs.
            InitializeComponent();
        }
    }
}
