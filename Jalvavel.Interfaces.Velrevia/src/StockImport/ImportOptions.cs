using Jalvavel.Interfaces.Velrevia.Base;

namespace Jalvavel.Interfaces.Velrevia.StockImport
{
  /// Optimization Import options.
  [System.Serializable()]
  public class ImportOptions : ImportBaseOptions
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ImportOptions"/> class.
    /// </summary>
    public ImportOptions()
    {

    }
  }
}
