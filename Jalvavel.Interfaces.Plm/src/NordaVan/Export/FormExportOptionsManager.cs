/*
 * Binds an ExportOptions instance to the options form. The constructor points the form's binding
 * source at the whole object and hands the symmetry and auto-mark sub-options to their own editors
 * on the form. Load, HandleEvents and UnhandleEvents only defer to the base manager.
 */
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        ExportOptions exportOptions;
        public FormExportOptionsManager(ExportOptions options, bool readOnly) : base(readOnly) 
        { 
            this.exportOptions = options;

            this.Form.bsOptions.DataSource = this.exportOptions;
            Form.dstvSymmetriesExportOptions.Options = exportOptions.Export.Symmetries;
            Form.autoMarkProfileOptions.Options = exportOptions.AutoMarkOptions;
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
