using System;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock;

/// <summary>
/// Interface d'un objet de sauvegarde de mouvement de stock.
/// </summary>
public interface IStockMovementSave : ILogicObject
{
    /// <inheritdoc cref="StockMovement.Id"/>
    int Id { get; set; }

    /// <inheritdoc cref="StockMovement.CompanyId"/>
    int CompanyId { get; set; }

    /// <inheritdoc cref="StockMovement.MvtDateTime"/>
    DateTime MvtDateTime { get; set; }

    /// <inheritdoc cref="StockMovement.MvtType"/>
    StockMovementType MvtType { get; set; }

    /// <inheritdoc cref="StockMovement.MvtOrigin"/>
    StockMovementOrigin MvtOrigin { get; set; }

    /// <inheritdoc cref="StockMovement.Length"/>
    double Length { get; set; }

    /// <inheritdoc cref="StockMovement.Width"/>
    double Width { get; set; }

    /// <inheritdoc cref="StockMovement.Quantity"/>
    double Quantity { get; set; }

    /// <inheritdoc cref="StockMovement.OriginId"/>
    int? OriginId { get; set; }

    /// <inheritdoc cref="StockMovement.StorageId"/>
    int StorageId { get; set; }

    /// <inheritdoc cref="StockMovement.LocationId"/>
    int LocationId { get; set; }

    /// <inheritdoc cref="ITracking.Id"/>
    int? TrackingId { get; set; }

    /// <inheritdoc cref="StockMovement.PlateOffcutId"/>
    int? PlateOffcutId { get; set; }

    /// <inheritdoc cref="StockMovement.StockArticleId"/>
    int StockArticleId { get; set; }

    /// <inheritdoc cref="StockMovement.Price"/>
    double? Price { get; set; }

    /// <inheritdoc cref="StockMovement.Weight"/>
    double? Weight { get; set; }

    /// <inheritdoc cref="StockMovement.IsFixedPrice"/>
    bool IsFixedPrice { get; set; }
}
