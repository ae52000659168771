/*
 * Opens the import options form over a given ImportOptions object, so that edits made on the form
 * are written directly into that object.
 */
using Jalvavel.Forms;
using Jalvavel.Interfaces.Velrevia.Base;
using Jalvavel.Processes.Api.Model;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Velrevia.StockImport
{
    public class FormImportOptionsManager : FormImportBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        private ImportOptions importOptions;

        public FormImportOptionsManager(ImportOptions options, bool readOnly) : base(options, readOnly)
        {
            importOptions = options;
            // This replaces the designer's typeof(ImportOptions) placeholder with the real
            // instance. Without it, the Site binding would not update the caller's object.
            base.Form.bsOptions.DataSource = importOptions;
        }

    }
}
