/*
 * Export variant of the options manager: it narrows the options to ExportBaseOptions and the form
 * to FormExportBaseOptions, and its event hooks only call the base hooks.
 */
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Velrevia.Base
{
    public abstract class FormExportBaseOptionsManager<T> : FormBaseOptionsManager<T> where T : FormExportBaseOptions
    {
        public FormExportBaseOptionsManager(ExportBaseOptions options, bool readOnly) : base(options, readOnly)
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
