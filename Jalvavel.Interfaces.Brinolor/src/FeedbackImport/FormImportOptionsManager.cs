/*
 * Points the form's binding source at the given ImportOptions, so edits in the dialog write
 * straight into that object.
 */
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Brinolor.FeedbackImport
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions options;
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            this.options = options;
            this.Form.bsOptions.DataSource = this.options;
        }
    }
}
