/*
 * Builds the import options form by running its designer layout.
 */
namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    public partial class FormImportOptions
    {
        public FormImportOptions()
        {
            InitializeComponent();
        }
    }
}
