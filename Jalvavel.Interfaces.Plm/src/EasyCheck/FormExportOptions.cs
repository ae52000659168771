/*
 * Export options dialog whose controls and data bindings come from InitializeComponent.
 */
namespace Jalvavel.Interfaces.Plm.EasyCheck
{
    public partial class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseExportOptions
    {
        public FormExportOptions()
        {
            InitializeComponent();
        }
    }
}
