/*
 * Wraps FormImportOptions and binds its form to the given ImportOptions instance.
 */
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model.Link;
namespace Jalvavel.Interfaces.Telvabex.FeedbackImport
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions options;
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            this.options = options;
            // Replaces the type-only data source, so bound edits land on the caller's object.
            base.Form.bsOptions.DataSource = this.options;
        }
    }
}
