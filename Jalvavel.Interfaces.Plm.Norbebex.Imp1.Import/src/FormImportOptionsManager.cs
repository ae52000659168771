/*
 * Wraps FormImportOptions and binds its controls to a given ImportOptions instance.
 */
using Jalvavel.Forms.Data.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using ValvoNia.Cad.Manufactoring.Export;

namespace Jalvavel.Interfaces.Plm.Norbebex.Imp1.Import {
	public class FormImportOptionsManager : Jalvavel.Forms.Data.Link.FormBaseOptionsManager<FormImportOptions> {
		private ImportOptions importOptions;
		public FormImportOptionsManager( ImportOptions options, bool isReadOnly )
			: base( isReadOnly ) {
			importOptions = options;
			// Swapping the type-only source for the instance makes the controls edit importOptions
			// directly.
			Form.bsOptions.DataSource = importOptions;

			Form.upImportUnit.Enabled = !Param.UniteDefaut;
			// Enabled only when Param.UniteDefaut is false, yet hidden either way.
			Form.upImportUnit.Visible = false;
		}
	}
}
