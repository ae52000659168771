/*
 * Manager that opens FormImportOptions over a given ImportOptions instance, optionally read-only.
 * The dialog edits that same object through data binding.
 */
using System.Windows.Forms;

using DevC = DevComponents.DotNetBar.Controls;
using DevDP = DevComponents.DotNetBar;

using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using Jalvavel.Forms;
using ValvoNia.Services.Cad;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Fnc;

namespace Jalvavel.Interfaces.Plm.Ged
{
    public class FormImportOptionsManager
        : FormBaseOptionsManager<FormImportOptions>
    {
        // Methods
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            this.importOptions = options;
            // Replacing the type-only source rebinds bsOptions, and through it bsElements, to this
            // instance.
            base.Form.bsOptions.DataSource = (object)this.importOptions;
        }

        // Fields
        private ImportOptions importOptions;
    }
}
