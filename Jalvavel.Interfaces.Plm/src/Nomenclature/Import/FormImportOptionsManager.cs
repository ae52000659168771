/*
 * Drives the import-options form: the constructor prepares the form's CAD parameter controls,
 * assigns the given options and refreshes the form, while event wiring is forwarded to the form.
 * Acceptance saves any CAD parameters before base acceptance runs.
 */
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Data;

namespace Jalvavel.Interfaces.Plm.Nomenclature.Import
{
	public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
	{
		public FormImportOptionsManager(BomImportOptions options, bool isReadOnly)
			: base(isReadOnly)
		{
			CadParamsHelper<FormImportOptions>.UpdateForm(this.Form);

			// Options are assigned after the CAD parameter setup and before UpdateForm runs.
			this.Form.ImportOptions = options;
			this.Form.UpdateForm();
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();
			this.Form.HandleEvents();
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			this.Form.UnhandleEvents();
		}

		protected override void Accept()
		{
			// If verification fails, nothing is saved and base acceptance is skipped.
			if(this.Form.Verify())
			{
                if (CadParamsHelper<FormImportOptions>.ContainsCadParams(this.Form))
                {
                    CadParamsHelper<FormImportOptions>.GetMacroParamsControl(this.Form).SaveParams();
                    CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(this.Form).SaveParams();
                }

				base.Accept();
			}
		}
	}
}
