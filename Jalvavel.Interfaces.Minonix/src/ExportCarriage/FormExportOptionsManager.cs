/*
 * Opens FormExportOptions for a given ExportOptions instance and read-only flag, leaving event
 * wiring to the base manager.
 */
using Jalvavel.Forms;
using NormeLin;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Minonix.ExportCarriage
{
    public sealed class FormExportOptionsManager : Jalvavel.Forms.Data.Link.FormBaseOptionsManager<FormExportOptions>
    {
        private ExportOptions exportOptions;

        public FormExportOptionsManager(ExportOptions options, bool readOnly) : base(readOnly)
        {
            this.exportOptions = options;
            // Replaces the design-time type placeholder with the caller's instance, so the form
            // edits that object directly.
            this.Form.bsOptions.DataSource = this.exportOptions;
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
