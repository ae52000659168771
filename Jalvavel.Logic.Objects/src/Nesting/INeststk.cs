using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Nesting;
using System;

namespace Jalvavel.Logic.Objects.Nesting
{
    /// <summary>
    /// The Stock interface
    /// </summary>
    public interface INeststk : ILogicObjectInsert, ILogicObject, ICloneable
    {
        #region SQL PROPERTIES

        /// <summary>
        /// Stock entry for a nesting; it supports insert and cloning.
        /// </summary>
        int NestingId { get; set; }

        int ProfileId { get; set; }

        int? MaterialId { get; set; }

        int? TreatmentId { get; set; }

        /// <summary>
        /// Optional contract, project and drawing the stock is reserved for.
        /// </summary>
        int? ContractId { get; set; }

        int? ProjectId { get; set; }
        int? DrawingId { get; set; }

        int? StorageId { get; set; }

        int? LocationId { get; set; }

        string StorageName { get; set; }

        string LocationName { get; set; }

        Unite Unit { get; set; }

        /// <summary>
        /// Cut to length mode and lock flag of this stock.
        /// </summary>
        NestingStockCutToLength CutToLength { get; set; }

        NestingStockLock LockFlag { get; set; }

        string TrackingNumber { get; set; }

        /// <summary>
        /// Set when the stock comes from a plate offcut.
        /// </summary>
        int? PlateOffcutId { get; set; }

        /// <summary>
        /// Width is null for bar stock with no width.
        /// </summary>
        double? Length { get; set; }

        double? Width { get; set; }

        int? Quantity { get; set; }

        StockType? StockType { get; set; }

        string OriginId { get; set; }

        string Comment1 { get; set; }

        string Comment2 { get; set; }

        string Comment3 { get; set; }

        int RevisionNumber { get; set; }

        /// <summary>
        /// How the stock was imported.
        /// </summary>
        NestingStockImportOrigin ImportFlag { get; set; }

        double? Tolerance { get; set; }

        int? LinkId { get; set; }

        /// <summary>
        /// StandardGap is an int, while each side gap is a nullable double.
        /// </summary>
        int StandardGap { get; set; }

        double? TopGap { get; set; }

        double? BottomGap { get; set; }

        double? RightGap { get; set; }

        double? LeftGap { get; set; }

        string Guid { get; set; }

        /// <summary>
        /// Bundle links to a nesting and to a stock.
        /// </summary>
        int? BundleNestingId { get; set; }

        int? BundleStockId { get; set; }

        DateTime? DeliveryDate { get; set; }

        DateTime? NextDeliveryDate { get; set; }

        string Filename { get; set; }
        string Order { get; set; }
        string Supplier { get; set; }
        string Certificate { get; set; }
        string ExternalReference { get; set; }
        /// <summary>
        /// Length reported from an external source, beside Length.
        /// </summary>
        double? ExternalLength { get; set; }
        DateTime? ReceptionDate { get; set; }
        int? CountryId { get; set; }
        NestingStockRotation Rotation { get; set; }
        int? Priority { get; set; }
        string Format { get; set; }
        /// <summary>
        /// Bar count, separate from Quantity.
        /// </summary>
        int? BarsQuantity { get; set; }
        #endregion

        // Other-version member that Jalvavel.Logic's DeliveryService (.CreateDelivery, the machine an order line's stock is split for) reads; no provider or mapper of this version fills it.
        string MachineCode { get; set; }

        // Other-version member that Jalvavel.Logic's NestingStockService (.SaveNestingStockList, the order line of a saved order row) reads; no provider or mapper of this version fills it.
        int SourceOrderDetailId { get; set; }

        // Other-version members that Jalvavel.Logic's PriceEnquiryService (.CreateOrdersFromPriceResponses) matches a request line's nesting stock on (client, storage place); no provider or mapper of this version fills them.
        int? CleId { get; set; }
        string Location { get; set; }
        string Rack { get; set; }
        string Column { get; set; }
        string Shelf { get; set; }
        string Zone { get; set; }
    }
}
