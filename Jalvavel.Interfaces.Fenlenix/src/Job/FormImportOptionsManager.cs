/*
 * Wraps the import options dialog, pointing its binding source at the given ImportOptions and
 * translating the dialog title before the base translation runs.
 */
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;


namespace Jalvavel.Interfaces.Fenlenix.Job
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions importOptions;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            importOptions = options;
            // Replacing the designer's type-only data source lets the checkbox read and update
            // PartsImport on this object.
            Form.bsOptions.DataSource = importOptions;
        }

        protected override void Trad()
        {
            Form.Text = Traduction.TradWord(Form.Text);
            base.Trad();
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
