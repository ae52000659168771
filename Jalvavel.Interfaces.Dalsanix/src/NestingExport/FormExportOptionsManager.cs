/*
 * Opens FormExportOptions for a given ExportOptions object, binding it to the form's bsOptions and
 * passing the read-only flag to the base manager.
 */
namespace Jalvavel.Interfaces.Dalsanix.NestingExport {
	using System.Windows.Forms;
	using Jalvavel.Forms.Data.Link;
	
	public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>  {
		
		private ExportOptions options;
		
		public FormExportOptionsManager(ExportOptions options, bool isReadOnly) : 
				base(isReadOnly) {
			this.options = options;
			this.Form.bsOptions.DataSource = this.options;
		}
		
		protected override void HandleEvents() {
			base.HandleEvents();
		}
		
		protected override void UnhandleEvents() {
			base.UnhandleEvents();
		}
	}
}
