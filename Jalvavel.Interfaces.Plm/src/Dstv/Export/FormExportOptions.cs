/*
 * Export options dialog whose tabs and option controls are created in InitializeComponent.
 */
namespace Jalvavel.Interfaces.Plm.Dstv.Export
{
    public partial class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseExportOptions
    {
        public FormExportOptions()
        {
            InitializeComponent();
        }
    }
}
