/*
 * Pairs FormImportOptions with the base options manager and binds the given ImportOptions to the
 * form's bsOptions, so the dialog's controls edit that object in place.
 */
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Data.Customer.Excel.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        #region Variaveis privadas
        private ImportOptions options;
        #endregion

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            this.options = options;
            Form.bsOptions.DataSource = this.options;
        }
    }
}
