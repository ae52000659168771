/*
 * Planning form built on FormStandard, whose constructor only runs the designer-generated layout
 * setup.
 */
namespace Jalvavel.Forms.Plm.Plan
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormPlanBase : Jalvavel.Forms.Data.FormStandard
    {
        public FormPlanBase()
        {
            // Creates and wires the child controls; their fields stay null until this call runs.
            InitializeComponent();
        }
    }
}
