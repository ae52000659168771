using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Lanrinix.StockExport
{
    public partial class FormExportOptions : FormBaseExportOptions
    {
    }
}
