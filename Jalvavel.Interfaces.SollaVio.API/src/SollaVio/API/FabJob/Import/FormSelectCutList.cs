/*
 * Dialog with a checkable cut-list view and Ok, Cancel and Options buttons, all laid out by
 * InitializeComponent.
 */
using System.Windows.Forms;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
    public partial class FormSelectCutList : FormBaseDialog
    {
        public FormSelectCutList()
        {
            InitializeComponent();
        }
    }
}
