/*
 * Wraps a FormImportOptions and points its binding source at the Import part of the given options,
 * so the form's check boxes read and write those values directly.
 */
namespace Jalvavel.Interfaces.Plm.Elrarel.Import
{
    using System;

    using ValvoNia.Cad.Elrarel.Import;
    using Jalvavel.Forms.Data;
    using Jalvavel.Forms.Data.Link;
    using Jalvavel.Processes.Api.Model;

    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        private ImportOptions options;

        #region Constructor

        public FormImportOptionsManager(ImportOptions options, Boolean isReadOnly) : base(isReadOnly)
        {
            this.options = options;
            // Replacing the designer's type-only data source with a live object is what lets the
            // OnPropertyChanged bindings push each tick into options.Import.
            this.Form.bsOptions.DataSource = options.Import;
        }
        #endregion
        #region Events
        
        /// <summary>
        /// Reloads the macro and analysis parameters when the form holds CAD parameters.
        /// </summary>
        private void UpdateParameterControl(Object sender, EventArgs e)
        {
            // Loading happens only when the helper reports CAD parameters on the form, with macro
            // parameters loaded before analysis parameters.
            if (CadParamsHelper<FormImportOptions>.ContainsCadParams(this.Form))
            {
                CadParamsHelper<FormImportOptions>.GetMacroParamsControl(this.Form).LoadParams();
                CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(this.Form).LoadParams();
            }
        }
        #endregion
    }

}
