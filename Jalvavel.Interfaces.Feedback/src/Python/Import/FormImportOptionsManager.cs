/*
 * Hands an ImportOptions object to the import options form so the form's bound fields edit that
 * object directly.
 */
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Feedback.Python.Import
{   
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions importOptions;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly): base(isReadOnly)
        {
            importOptions = options;
            // Replacing the designer's type-only data source with this instance makes the text
            // boxes write each change into it as typed.
            Form.bsOptions.DataSource = importOptions;
        }
    }
}
