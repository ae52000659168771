using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.Stock;
using System;

namespace Jalvavel.Logic.Objects.Stock
{


    /// <summary>
    /// Stock booking that reserves a quantity of a stock article for a project, contract or
    /// nesting; it is cloned with MemberwiseClone, so all references are shared with the source.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, CompanyId={this.CompanyId}, ContractId={this.ContractId}, ProjectId={this.ProjectId}, NestingId={this.NestingId}, Quantity={this.Quantity}, StockArticleId={this.StockArticleId}, Length={this.Length}, Width={this.Width}, TrackingId={this.Tracking?.Id}, TrackingNumber={this.Tracking?.Number}")]
    public class Booking : LogicObjectInsert, IBooking, ICloneable
    {
        /// <summary>
        /// implements IBooking
        /// </summary>
        public int CompanyId { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public int? ProjectId { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public IProject Project { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public int? ContractId { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public IContract Contract { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public double Length { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public int? PlateOffcutId { get; set; }
        /// <summary>
        /// Implements IBooking; program name of the plate offcut, set from the nesting source.
        /// </summary>
        public string PlateOffcutName { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public double Quantity { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public ILocation Location { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public ITracking Tracking { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public int? NestingId { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public int? NestingNumber { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public string FabJobName { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public IPlateOffcut PlateOffcut { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public int StockArticleId { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public StockArticle StockArticle { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public DateTime BookingDateTime { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public BookingStatus Status { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// implements IStockInfoBase
        /// </summary>
        IStockArticle IStockInfoBase.StockArticle
        {
            // Returns the concrete StockArticle, which may be null.
            get { return StockArticle; }
            // Only a concrete StockArticle can be stored through the interface, since the class
            // property has the concrete type.
            set
            {
                // A null value is not a StockArticle, so setting null through IStockInfoBase
                // throws rather than clearing the article; set the class property directly to
                // clear it.
                if (value is StockArticle)
                {
                    // The cast is safe here because of the type check above.
                    StockArticle = (StockArticle)value;
                    return;
                }
                // Any other IStockArticle implementation is rejected with
                // ArgumentOutOfRangeException.
                throw new ArgumentOutOfRangeException("value(StockArticle)");
            }
        }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public IBookingNestingInfo BookingNestingInfo { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public BookingOrigins Origin { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public MefStatusFilter FabJobStatus { get; set; } 

        /// <summary>
        /// implements IBooking
        /// </summary>
        public int? TrackingId { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public double? OptionOriginalQuantity { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public string Comment1 { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public string Comment2 { get; set; }

        /// <summary>
        /// implements IBooking
        /// </summary>
        public string Comment3 { get; set; }

        /// <summary>
        /// Clone with MemberwiseClone
        /// </summary>
        public object Clone()
        {
            // Shallow copy: Project, Contract, Location, Tracking, PlateOffcut, StockArticle and
            // BookingNestingInfo are shared with the source, so editing them through the clone
            // also changes the original; only value fields such as Quantity, Length and Status are
            // independent.
            return (IBooking)MemberwiseClone();
        }
    }
}
