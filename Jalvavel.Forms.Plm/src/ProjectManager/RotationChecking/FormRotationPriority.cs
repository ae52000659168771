/*
 * Dialog form hosting the rotation priority control with OK and Cancel buttons.
 */
namespace Jalvavel.Forms.Plm.ProjectManager.RotationChecking
{
    public partial class FormRotationPriority : FormBaseDialog
    {
        public FormRotationPriority()
        {
            InitializeComponent();
        }
    }
}
