/*
 * Wraps FormImportOptions through the generic base, passing the options and read-only flag
 * straight through; importers construct it, call Load, then ShowDialog.
 */
using Jalvavel.Forms;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Interfaces.Lorbevia.ImportStock;

namespace Jalvavel.Interfaces.Lorbevia.ImportProject
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        public FormImportOptionsManager(BaseOptions options,bool readOnly) : base(options, readOnly)
        {
        }
    }
}
