using System;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.Stock;
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Stock
{

    /// <summary>
    /// Indicates a logical object that represent a booking
    /// </summary>
    public interface IBooking : IStockInfoBase, IStockDimension, ILogicObjectInsert, ILogicObject, ICloneable
    {
        /// <summary>
        /// Company ID
        /// </summary>
        int CompanyId { set; get; }

        /// <summary>
        /// Project id
        /// </summary>
        int? ProjectId { set; get; }

        /// <summary>
        /// Project
        /// </summary>
        IProject Project { set; get; }

        #region Granular fields for report

        /// <summary>
        /// Contract Id used too when the booking comes from plan
        /// </summary>
        int? ContractId { set; get; }

        /// <summary>
        /// Contract used too when the booking comes from plan
        /// </summary>
        IContract Contract { set; get; }

        /// <summary>
        /// Nesting Id used too  when the booking comes from plan and it's there we get the type of nesting from
        /// </summary>
        int? NestingId { set; get; }

        /// <summary>
        /// Number of the nesting
        /// </summary>
        int? NestingNumber { set; get; }

        /// <summary>
        /// Fab job name, it's the gun operation name of the first product of the nesting
        /// </summary>
        string FabJobName { get; set; }

        #endregion

        /// <summary>
        /// Plate offcut id which is link to booking or tracking (booking xor tracking)
        /// </summary>
        IPlateOffcut PlateOffcut { get; set; }

        /// <summary>
        /// Booking datetime
        /// </summary>
        DateTime BookingDateTime { get; set; }

        /// <summary>
        /// Booking status, used when we fetch bookings related to a plate offcut in order to make some 
        /// decisions to make the plate available again or not 
        /// </summary>
        BookingStatus Status { set; get; }

        /// <summary>
        /// Booking nesting info,  all the details to use for creation of a booking for a pur office to mef import
        /// </summary>
        IBookingNestingInfo BookingNestingInfo { get; set; }

        /// <summary>
        /// Origin of the booking
        /// </summary>
        BookingOrigins Origin { get; set; }

        /// <summary>
        /// MEF status when searching bookings from mef bridge search interface
        /// </summary>
        MefStatusFilter FabJobStatus { get; set; }

        /// <summary>
        /// Tracking id would be set when the booking comes from plan
        /// </summary>
        int? TrackingId { set; get; }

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
    }

}
