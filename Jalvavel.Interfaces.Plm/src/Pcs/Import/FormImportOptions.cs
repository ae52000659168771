/*
 * Builds the import-options dialog, whose controls bind to ImportOptions properties through
 * bsOptions.
 */
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Pcs.Import
{
    public partial class FormImportOptions : FormBaseImportOptions
    {
        public FormImportOptions()
        {
            InitializeComponent();
        }
    }
}
