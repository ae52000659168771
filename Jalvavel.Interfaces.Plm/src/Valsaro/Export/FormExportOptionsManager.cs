/*
 * Connects an ExportOptions object to the export options form, with the read-only flag passed to
 * the base manager. The constructor binds the options and hands the symmetry and auto-mark
 * settings to their own controls; Load and the event hooks only call the base.
 */
using ValvoNia;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Valsaro.Export
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        ExportOptions options;

        public FormExportOptionsManager(ExportOptions options, bool readOnly) : base(readOnly)
        {
            this.options = options;
            Form.bsOptions.DataSource = options;
            
            Form.dstvSymmetriesExportOptions.Options = this.options.Export.Symmetries;
            Form.autoMarkProfileOptions.Options = this.options.AutoMarkOptions;
        }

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
