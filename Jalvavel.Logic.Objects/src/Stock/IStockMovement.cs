/*
 * One stock movement: company, time, type and origin, size and quantity, storage and location,
 * optional tracking and plate offcut, article, who made it, origin data, price, per-project
 * allocations, weight and certificate texts.
 */
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Clone comes from ICloneable and returns object, so callers cast the result.
    /// </summary>
    public interface IStockMovement : ILogicObjectInsert, ILogicObject, ICloneable
    {
        int CompanyId { get; set; }
        DateTime MvtDateTime { get; set; }
        StockMovementType MvtType { get; set; }
        StockMovementOrigin MvtOrigin { get; set; }
        double Length { get; set; }
        double Width { get; set; }
        double Quantity { get; set; }
        /// <summary>
        /// OriginId and the three OriginData values are all optional, and nothing here ties them to
        /// MvtOrigin.
        /// </summary>
        int? OriginId { get; set; }
        int StorageId { get; set; }
        int LocationId { get; set; }
        ILocation Location { get; set; }
        int? TrackingId { get; set; }
        ITracking Tracking { get; set; }
        int? PlateOffcutId { get; set; }
        IPlateOffcut PlateOffcut { get; set; }
        int StockArticleId { get; set; }
        /// <summary>
        /// Typed as the concrete StockArticle, unlike IStockInfoBase which uses IStockArticle, so
        /// an IStockArticle value needs a cast to be assigned here.
        /// </summary>
        StockArticle StockArticle { get; set; }
        string UserName { get; set; }
        string EmployeeName { get; set; }
        DateTime CreationDateTime { get; set; }
        string OriginDataString { get; set; }
        int? OriginDataInt1 { get; set; }
        int? OriginDataInt2 { get; set; }
        /// <summary>
        /// Price, IsFixedPrice and PreviousQuantity are stored independently; no member computes
        /// one from another.
        /// </summary>
        double? Price { get; set; }
        List<IStockMovementProject> Projects { get; set; }
        double? Weight { get; set; }
        bool IsFixedPrice { get; set; }
        double? PreviousQuantity { get; set; }
        string CertificateNumber { get; set; }
        string CertificateTypeText { get; set; }
        string HeatsText { get; set; }

        // Other-version member that Jalvavel.Logic's DeliveryService (.CancelDeliveries) reads; no provider or mapper of this version fills it.
        int? ParentStockMovementId { get; set; }
    }
}
