/*
 * Builds the add-weld dialog's designer-defined controls and has no behavior of its own.
 */
using System.Windows.Forms;

using Jalvavel.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager.Welding
{
    public partial class FormAddWeld : FormBaseDialog
    {
        public FormAddWeld()
        {
            InitializeComponent();
        }
    }
}
