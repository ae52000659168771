/*
 * Builds the provisional-plan form on top of FormPlanBase: the constructor runs the designer setup
 * and then hides the inherited filter button, and Dispose releases the component container before
 * the base.
 */
namespace Jalvavel.Forms.Plm.Plan
{
    public sealed partial class FormProvisionalPlan : FormPlanBase
    {
        private System.ComponentModel.IContainer components = null;

        public FormProvisionalPlan()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so it overrides any visibility the designer
            // setup assigns to the button.
            this.btnFilter.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
