/*
 * Dialog that collects a source planning project, a new name and copy options.
 */
using DevComponents.DotNetBar;
using NormeLin.Plm;
using Jalvavel.Edition;
using Jalvavel.Forms.Plm.Feedback;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Plan
{
    public partial class FormCopyPlanningProject : Forms.FormBaseDialog
    {
        public FormCopyPlanningProject()
        {
            // Creates every control field, so nothing may touch them before this call.
            InitializeComponent();
        }
    }
}
