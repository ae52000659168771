/*
 * Stock level row combining stock info, dimensions, tracking and project manager data with stock,
 * booked, option and available quantities, optional purchase request and ordered quantities,
 * weight, week index, data type and certificate texts.
 */
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// IStockDimension is reached both directly and through IStockInfoBase; C# merges them, so each
    /// of its members appears once.
    /// </summary>
    public interface IStockLevel : IProjectManager, IStockInfoBase, IStockDimension, ITrackingCharacteristics, ICharacteristics, ILogicObject
    {
        IPlateOffcut PlateOffcut { get; set; }
        int TrackingId { get; set; }
        double StockQuantity { get; set; }
        double BookedQuantity { get; set; }
        double OptionQuantity { get; set; }
        int? UniqueBookingId { get; set; }
        /// <summary>
        /// Stored alongside the stock, booked and option quantities; nothing here derives it from
        /// them.
        /// </summary>
        double AvailableQuantity { get; set; }
        double? PurchReqQuantity { get; set; }
        double? OrderedQuantity { get; set; }
        IContract Contract { get; set; }
        IProject Project { get; set; }
        string EquivalentProfileName { get; set; }
        double? Weight { get; set; }
        int? WeekIndex { get; set; }
        StockLevelDataType StockLevelDataType { get; set; }
        string CertificateNumber { get; set; }
        string CertificateTypeText { get; set; }
        string HeatsText { get; set; }
    }
}
