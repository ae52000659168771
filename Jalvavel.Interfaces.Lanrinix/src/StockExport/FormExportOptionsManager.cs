/*
 * Binds FormExportOptions to the base options manager. The read-only flag goes to the base, the
 * caller's ExportOptions reference is kept, and both event hooks only call the base
 * implementations.
 */
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Lanrinix.StockExport
{
    public sealed class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        private ExportOptions exportOptions;
        public FormExportOptionsManager(ExportOptions options, bool isReadOnly)
          : base(isReadOnly)
        {
            exportOptions = options;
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
