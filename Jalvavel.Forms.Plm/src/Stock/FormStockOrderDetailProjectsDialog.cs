/*
 * Builds the dialog's controls, then replaces its title with Traduction.TradWord's result for it.
 */
using System.Windows.Forms;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Stock
{
	public partial class FormStockOrderDetailProjectsDialog : FormBaseDialog
	{
		public FormStockOrderDetailProjectsDialog()
		{
			this.InitializeComponent();
			// Must follow InitializeComponent, which sets the title this call reads.
			this.Text = Traduction.TradWord(this.Text);
		}
	}
}
