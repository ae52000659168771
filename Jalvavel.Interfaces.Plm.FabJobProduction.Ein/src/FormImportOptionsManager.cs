/*
 * Shows FormImportOptions bound to a given ImportOptions object, with read-only mode passed to the
 * base manager. The event hooks only call the base versions.
 */
using System;

namespace Jalvavel.Interfaces.Plm.FabJobProduction.Ein
{
	public class FormImportOptionsManager : Jalvavel.Forms.Data.Link.FormBaseOptionsManager<FormImportOptions>
	{
		ImportOptions importOptions;
		public FormImportOptionsManager(ImportOptions options, Boolean isReadOnly)
            : base(isReadOnly)
		{
			this.importOptions = options;

			// The BindingSource points at the caller's object, so edits in the form are written to
			// that same object.
			this.Form.bsOptions.DataSource = this.importOptions;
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
