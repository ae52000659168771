/*
 * Connects an ExportOptions instance to the options form and passes the read-only flag to the base
 * manager. Binding it as the form's data source makes edits in the Section box write into that
 * same object.
 */
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Brinolor.JobExport;

namespace Jalvavel.Interfaces.Brinolor.JobExport
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        #region Variables

        private ExportOptions options;

        #endregion

        #region Constructors

        public FormExportOptionsManager(ExportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            this.options = options;
            // The form binds to the caller's object itself, so the caller sees the edited values.
            this.Form.bsOptions.DataSource = this.options;            
        }

        #endregion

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
