/*
 * Options dialog whose constructor only builds the designer layout.
 */
namespace QuavoRio.Forms
{
	public partial class FormOptions : Jalvavel.Forms.FormBaseDialog
	{
		public FormOptions()
		{
			InitializeComponent();
		}
	}
}
