namespace Jalvavel.Logic.Objects.Stock;

/// <summary>
/// Interface l'objet servant de sauvegarde de StorageThreshold.
/// </summary>
public interface IStorageThresholdSave : ILogicObject
{
    /// <inheritdoc cref="StorageThreshold.Id"/>
    int Id { get; set; }

    /// <inheritdoc cref="StorageThreshold.StockArticleId"/>
    int StockArticleId { get; set; }

    /// <inheritdoc cref="StorageThreshold.CompanyId"/>
    int CompanyId { get; set; }

    /// <inheritdoc cref="StorageThreshold.StorageId"/>
    int? StorageId { get; set; }

    /// <inheritdoc cref="StorageThreshold.LocationId"/>
    int? LocationId { get; set; }

    /// <inheritdoc cref="StorageThreshold.Length"/>
    double Length { get; set; }

    /// <inheritdoc cref="StorageThreshold.Width"/>
    double Width { get; set; }

    /// <inheritdoc cref="StorageThreshold.Minimum"/>
    double? Minimum { get; set; }

    /// <inheritdoc cref="StorageThreshold.Maximum"/>
    double? Maximum { get; set; }
}
