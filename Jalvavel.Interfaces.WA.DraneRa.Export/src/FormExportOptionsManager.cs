/*
 * Connects an ExportOptions object to a FormExportOptions form: the constructor gives the whole
 * object to the form's binding source and two nested parts to sub-editors, while the overrides
 * defer to the base manager.
 */
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.WA.DraneRa;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        private ExportOptions exportOptions;
        public FormExportOptionsManager(ExportOptions options, bool readOnly)
            : base(readOnly)
        {
            exportOptions = options;
            Form.bsOptions.DataSource = options;

            Form.dstvSymmetriesExportOptionsAFPS.Options = exportOptions.Export.Symmetries;

            Form.autoMarkProfileOptions.Options = exportOptions.AutoMarkOptions;
        }


        /// <summary>
        /// No export-specific loading or event wiring is added here; Load, HandleEvents and
        /// UnhandleEvents each only call the base implementation.
        /// </summary>
        public override void Load()
        {
            base.Load();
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
