/*
 * Dialog for import options; its designer binds one checkbox to PartsImport.
 */
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Fenlenix.Job
{
    public partial class FormImportOptions : FormBaseImportOptions
    {
        public FormImportOptions()
        {
            InitializeComponent();
        }
    }
}
