/*
 * Manager for the export options form. It opens the form on the connection tab, hides the nibbling
 * tab and leaves event wiring to the base class.
 */
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Interfaces.Alnelix.JobExport
{
	public class FormExportOptionsManager
		: Base.FormBaseOptionsManager<FormExportOptions>, SOLVEVANReadOnly
	{
		public FormExportOptionsManager(ExportOptions options, bool readOnly)
			: base(options, readOnly)
		{
			Form.tsGeneral.SelectedTab = Form.tiConnection;
			Form.tiNibbling.Visible = false;
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
		}
	}
}
