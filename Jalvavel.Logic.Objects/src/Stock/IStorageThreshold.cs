using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Stock;

/// <summary>
/// Interface d'un objet de la table STORAGE_THRESHOLD.
/// </summary>
public interface IStorageThreshold : ILogicObject
{
    /// <inheritdoc cref="StorageThreshold.Id"/>
    int Id { get; set; }

    /// <inheritdoc cref="StorageThreshold.StockArticleId"/>
    int StockArticleId { get; set; }

    /// <inheritdoc cref="StorageThreshold.StockArticle"/>
    string StockArticleName { get; set; }

    /// <inheritdoc cref="StorageThreshold.CompanyId"/>
    int CompanyId { get; set; }

    /// <inheritdoc cref="StorageThreshold.StorageId"/>
    int? StorageId { get; set; }

    /// <inheritdoc cref="StorageThreshold.Storage"/>
    string StorageName { get; set; }

    /// <inheritdoc cref="StorageThreshold.ProfileCategory"/>
    Profile_Category ProfileCategory { get; set; }

    /// <inheritdoc cref="StorageThreshold.LocationId"/>
    int? LocationId { get; set; }

    /// <inheritdoc cref="StorageThreshold.Location"/>
    string LocationName { get; set; }

    /// <inheritdoc cref="StorageThreshold.Length"/>
    double Length { get; set; }

    /// <inheritdoc cref="StorageThreshold.Width"/>
    double Width { get; set; }

    /// <inheritdoc cref="StorageThreshold.Minimum"/>
    double? Minimum { get; set; }

    /// <inheritdoc cref="StorageThreshold.Maximum"/>
    double? Maximum { get; set; }
}
