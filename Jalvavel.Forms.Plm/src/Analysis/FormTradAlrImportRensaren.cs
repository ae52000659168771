/*
 * Dialog form whose controls are built by InitializeComponent.
 */
namespace Jalvavel.Forms.Plm.Analysis
{
	public partial class FormTradAlrImportRensaren : FormBaseDialog
	{
		public FormTradAlrImportRensaren()
		{
			InitializeComponent();
		}
	}
}
