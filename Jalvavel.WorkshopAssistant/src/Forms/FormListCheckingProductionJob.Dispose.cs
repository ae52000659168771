/*
 * Builds the form's controls on construction and, on explicit disposal, releases the designer
 * container before the base class disposes the form.
 */
using Jalvavel.Forms.Base.WA;

namespace Jalvavel.WorkshopAssistant.Forms;

public partial class FormListCheckingProductionJob : WaFormBase
{
	#region constructor/destructor

	public FormListCheckingProductionJob() => InitializeComponent();

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// InitializeComponent never assigns components, so it can be null here; the
			// null-conditional then skips the call.
			components?.Dispose();
		}
		base.Dispose(disposing);
	}
	#endregion
}
