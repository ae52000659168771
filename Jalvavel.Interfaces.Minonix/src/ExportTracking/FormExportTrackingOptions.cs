/*
 * Binds the options dialog's BindingSource to the caller's ExportTrackingOptions instance, so the
 * text box edits LastProcessedFeedbackId on that object directly. The read-only flag is passed to
 * the base manager, and event hookup is left entirely to the base class.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Minonix.ExportTracking
{
    public partial class FormExportTrackingOptions : FormBaseImportOptions
    {
    }

    public sealed class FormExportOptionsManager : FormBaseOptionsManager<FormExportTrackingOptions>
    {
        private ExportTrackingOptions exportOptions;

        public FormExportOptionsManager(ExportTrackingOptions options, bool readOnly) : base(readOnly)
        {
            exportOptions = options;
            Form.bsOptions.DataSource = exportOptions;
        }

        #region Base

        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }

        #endregion //Base
    }
}
