/*
 * Connects an ExportOptions object to its dialog. The constructor stores the object and makes it
 * the form's binding source, so edits in the bound controls write straight into the caller's
 * instance. The event hooks only defer to the base.
 */
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Evvetia.FeedbackExport
{
    public class FormExportOptionsManager : FormBaseFeedbackExportOptionsManager<FormExportOptions>
    {
        ExportOptions options;

        public FormExportOptionsManager(ExportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            this.options = options;
            Form.bsOptions.DataSource = this.options;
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
