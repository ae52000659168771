/*
 * Options form for the stock export whose constructor only runs the designer-generated
 * InitializeComponent.
 */
using Jalvavel.Interfaces.Velrevia.Base;

namespace Jalvavel.Interfaces.Velrevia.StockExport
{
    public partial class FormExportOptions : FormExportBaseOptions
    {
        public FormExportOptions()
        {
            InitializeComponent();
        }
    }
}
