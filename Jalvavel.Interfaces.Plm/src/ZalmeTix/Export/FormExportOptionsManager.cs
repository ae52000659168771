/*
 * Binds a given ExportOptions object to the options form owned by the base class by making it the
 * data source of that form's bsOptions. The Load and event overrides only defer to the base class.
 */
using System.Windows.Forms;
using ElnoRa.Data;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.ZalmeTix.Export
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        private ExportOptions exportOptions;

        public FormExportOptionsManager(ExportOptions options, bool readOnly)
            : base(readOnly)
        {
            exportOptions = options;
            // This runs after base(readOnly), so the form comes from the base constructor. Its
            // bound controls then edit this exact ExportOptions instance.
            Form.bsOptions.DataSource = exportOptions;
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
