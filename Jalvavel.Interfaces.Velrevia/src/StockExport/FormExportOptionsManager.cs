/*
 * Binds FormExportOptions to the generic base options manager, handing it the stock export options
 * and the read-only flag. The HandleEvents and UnhandleEvents overrides add nothing beyond calling
 * the base implementations.
 */
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Velrevia.Base;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Interfaces.Velrevia.StockExport
{
    public class FormExportOptionsManager : FormExportBaseOptionsManager<FormExportOptions>, SOLVEVANReadOnly
    {
        public FormExportOptionsManager(ExportOptions options, bool readOnly)
            : base(options, readOnly)
        {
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
