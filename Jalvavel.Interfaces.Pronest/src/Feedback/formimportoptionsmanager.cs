/*
 * Opens the import options dialog on a given ImportOptions object, passing the read-only flag to
 * the base and binding the form's fields to that object.
 */
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Pronest.Feedback
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions _options;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            _options = options;
            Form.bsOptions.DataSource = _options;
        }
    }
}
