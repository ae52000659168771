/*
 * Dialog form; its designer binds three checkboxes to BuildPartGuidOptions.
 */
namespace Jalvavel.Forms.Plm.ProjectManager
{
    public partial class FormBuildPartGuid : FormBaseDialog
    {
        public FormBuildPartGuid()
        {
            InitializeComponent();
        }
    }
}
