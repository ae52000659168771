/*
 * Creates the form, building its controls and data bindings at construction.
 */
namespace Jalvavel.Forms.Plm.Plan
{
    public partial class FormPlanningProjectBase : Jalvavel.Forms.Data.FormStandard
    {
        public FormPlanningProjectBase()
        {
            // Control fields stay null until this runs.
            InitializeComponent();
        }
    }
}
