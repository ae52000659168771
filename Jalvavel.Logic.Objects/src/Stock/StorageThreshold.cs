/*
 * Describes one stock threshold for an article at a company. It can be narrowed to a storage and
 * location and carries a length and width. It also holds the article, storage and location names
 * and the profile category alongside the stored keys.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Stock
{
  [System.Diagnostics.DebuggerDisplay("Id={this.Id}, StockArticleId={this.StockArticleId}, CompanyId={this.CompanyId}, StorageId={this.StorageId}, LocationId={this.LocationId}, Length={this.Length}, Width={this.Width}, Minimum={this.Minimum}, Maximum={this.Maximum}")]
  public class StorageThreshold : IStorageThreshold, ILogicObject
  {
    public int Id { get; set; }

    public int StockArticleId { get; set; }

    public int CompanyId { get; set; }

    public int? StorageId { get; set; }

    public int? LocationId { get; set; }

    public double Length { get; set; }

    public double Width { get; set; }

    /// <summary>
    /// Both bounds are nullable, so a threshold can carry only a minimum, only a maximum, or
    /// neither.
    /// </summary>
    public double? Minimum { get; set; }

    public double? Maximum { get; set; }

    /// <summary>
    /// These name and category members have no counterpart in StorageThresholdSave, which carries
    /// only keys, dimensions and bounds.
    /// </summary>
    public string StockArticleName { get; set; }

    public Profile_Category ProfileCategory { get; set; }

    public string StorageName { get; set; }

    public string LocationName { get; set; }
  } // class StorageThreshold
} // namespace
