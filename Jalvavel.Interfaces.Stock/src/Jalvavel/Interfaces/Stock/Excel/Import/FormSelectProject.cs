/*
 * Dialog form whose constructor only builds its controls through InitializeComponent.
 */
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Stock.Excel.Import
{
    public partial class FormSelectProject : Jalvavel.Forms.FormBaseDialog
    {
        public FormSelectProject()
            : base()
		{
			InitializeComponent();
		}
    }
}
