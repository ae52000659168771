/*
 * Builds a dialog whose controls are data-bound to StockImportOptions properties through a binding
 * source.
 */
namespace Jalvavel.Interfaces.Solvivan.StockImport
{
  public partial class FormStockImportOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions
  {
    public FormStockImportOptions()
    {
      InitializeComponent();
    }
  }
}
