/*
 * Dialog form whose constructor only runs InitializeComponent to build its controls.
 */
using Jalvavel.Forms;
using Jalvavel.Forms.Base;

namespace Jalvavel.Forms.Plm.Analysis
{
    public partial class FormPartProductionDetail : FormBase
    {
        public FormPartProductionDetail()
        {
            InitializeComponent();
        }
    }
}
