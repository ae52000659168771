/*
 * A dialog that only builds its designer-laid controls and adds no behaviour of its own.
 */
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
    public partial class FormManualSetup : FormBaseDialog
    {
        public FormManualSetup() { InitializeComponent(); }
    }
}
