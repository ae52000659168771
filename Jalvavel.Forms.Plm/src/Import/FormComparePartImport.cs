/*
 * Builds the part-import comparison dialog by running the designer-generated InitializeComponent
 * when the dialog is constructed.
 */
using Jalvavel.Forms.Base;

namespace Jalvavel.Forms.Plm.Import
{
    public partial class FormComparePartImport : FormBaseDialog
    {
        public FormComparePartImport()
        {
            InitializeComponent();
        }
    }
}
