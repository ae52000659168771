/*
 * Dialog showing a nesting grid, with OK and Cancel buttons.
 */
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Feedback
{
	public partial class FormFixNesting : Jalvavel.Forms.FormBaseDialog
	{
		public FormFixNesting()
		{
			// Creates the grid, its panel and the buttons before any are used.
			InitializeComponent();
		}
	}
}
