/*
 * Creates the filter dialog and builds all its controls through InitializeComponent.
 */
namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class FormConfigureProjectSchedulingFilter : FormBase
    {
        public FormConfigureProjectSchedulingFilter()
        {
            InitializeComponent();
        }
    }
}
