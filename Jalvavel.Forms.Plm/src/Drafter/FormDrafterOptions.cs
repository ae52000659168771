/*
 * Creates the drafter options dialog, building its tabs and buttons through InitializeComponent.
 */
using Jalvavel.Forms;

namespace Jalvavel.Forms.Plm.Drafter
{
    public partial class FormDrafterOptions : FormBaseDialog
    {
        public FormDrafterOptions()
        {
            InitializeComponent();
        }
    }
}
