/*
 * Carries the stored fields of a storage threshold: keys for article and company, an optional
 * storage and location, a length and width, and nullable minimum and maximum bounds.
 */
namespace Jalvavel.Logic.Objects.Stock
{
  [System.Diagnostics.DebuggerDisplay("Id={this.Id}, StockArticleId={this.StockArticleId}, CompanyId={this.CompanyId}, StorageId={this.StorageId}, LocationId={this.LocationId}, Length={this.Length}, Width={this.Width}, Minimum={this.Minimum}, Maximum={this.Maximum}")]
  public class StorageThresholdSave : IStorageThresholdSave, ILogicObject
  {
    public int Id { get; set; }

    public int StockArticleId { get; set; }

    public int CompanyId { get; set; }

    public int? StorageId { get; set; }

    public int? LocationId { get; set; }

    public double Length { get; set; }

    public double Width { get; set; }

    public double? Minimum { get; set; }

    public double? Maximum { get; set; }
  } // class StorageThresholdSave
} // namespace
