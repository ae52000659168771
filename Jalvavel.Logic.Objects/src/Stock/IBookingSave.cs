using System;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Indicates a logical object that represent a a booking on a stock security
    /// </summary>
    public interface IBookingSave : ILogicObject, ICloneable
    {
        #region Default fields of booking

        /// <summary>
        /// Booking indicating the id
        /// </summary>
        int Id { set; get; }

        /// <summary>
        /// Booking indicating the company
        /// </summary>
        int CompanyId { set; get; }

        /// <summary>
        /// Booking indicating the project id
        /// </summary>
        int? ProjectId { set; get; }

        /// <summary>
        /// Booking indicating the contract id for the current booking
        /// </summary>
        int? ContractId { set; get; }

        /// <summary>
        ///  Storage id  indicates the couple storage & location 
        /// </summary>
        int? StorageId { set; get; }

        /// <summary>
        /// Location id
        /// </summary>
        int? LocationId { set; get; }

        /// <summary>
        /// Tracking id of the tracking
        /// </summary>
        int? TrackingId { set; get; }

        /// <summary>
        /// Nesting id will be present when booking is created from the sales booking grid menu launch plan operations
        /// </summary>
        int? NestingId { set; get; }

        /// <summary>
        /// Plate offcut id
        /// </summary>
        int? PlateOffcutId { set; get; }

        /// <summary>
        /// Stock article id (greater than 0)
        /// </summary>
        int StockArticleId { set; get; }

        /// <summary>
        /// Length (greater than 0)
        /// </summary>
        double Length { set; get; }

        /// <summary>
        /// Width (greater than 0)
        /// </summary>
        double Width { set; get; }

        /// <summary>
        /// Quantity
        /// </summary>
        double Quantity { set; get; }

        /// <summary>
        /// Booking status
        /// </summary>
        BookingStatus Status { set; get; }

        /// <summary>
        /// Booking datetime
        /// </summary>
        DateTime BookingDateTime { set; get; }

        /// <summary>
        /// Booking origin
        /// </summary>
        BookingOrigins Origin { set; get; }

        /// <summary>
        /// Original quantity before to convert into option
        /// </summary>
        double? OptionOriginalQuantity { set; get; }

        /// <summary>
        /// Default comment1 field
        /// </summary>
        string Comment1 { get; set; }

        /// <summary>
        /// Default comment2 field
        /// </summary>
        string Comment2 { get; set; }

        /// <summary>
        /// Default comment3 field
        /// </summary>
        string Comment3 { get; set; }

        #endregion       
    }
}
