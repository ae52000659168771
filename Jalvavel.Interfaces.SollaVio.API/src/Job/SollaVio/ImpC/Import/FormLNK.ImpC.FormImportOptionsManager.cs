/*
 * Wraps a FormImportOptions so that its binding source edits the given ImportOptions object
 * directly, and its DSTV control edits that object's dstvOptions.
 */
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Job.SollaVio.ImpC.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions _options;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            _options = options;

            this.Form.bsOptions.DataSource = _options;
            this.Form.dstvOptionsControl1.DstvOptions = _options.dstvOptions;
        }
    }
}
