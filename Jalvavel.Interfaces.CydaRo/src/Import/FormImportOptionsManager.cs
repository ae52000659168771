/*
 * Binds the given ImportOptions instance to the options form's binding source and passes the
 * read-only flag to the base manager; both event overrides only call through to the base class.
 */
using DevComponents.DotNetBar;

using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.CydaRo.Import
{
    public sealed class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions options;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly): base(isReadOnly)
        {
            this.options = options;
            // The binding source gets the caller's own object, which is the same instance Import
            // holds in its options field, so the form works on those options directly.
            Form.bsSource.DataSource = this.options;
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
