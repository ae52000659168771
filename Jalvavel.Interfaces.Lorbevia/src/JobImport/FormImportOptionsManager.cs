/*
 * Pairs FormImportOptions with the generic options manager, passing the options object and the
 * read-only flag through to the base constructor.
 */
using Jalvavel.Forms;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Interfaces.Lorbevia.JobImport
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(options, isReadOnly) { }
    }
}
