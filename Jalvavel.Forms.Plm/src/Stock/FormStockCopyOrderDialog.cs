/*
 * Dialog form that builds its controls, then translates its own title.
 */
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Stock
{
	public partial class FormStockCopyOrderDialog : FormBaseDialog
	{
		public FormStockCopyOrderDialog()
		{
			InitializeComponent();
			Text = Traduction.TradWord(Text);
		}
	}
}
