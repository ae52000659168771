/*
 * Moves a quantity from a contract or project booking onto a BAR booking. It finds the booking in
 * the shared bookingsByCompany list that matches both the feedback tracking number and the stock
 * article, and unbooks the quantity from it through the booking service. It then adds that
 * quantity to an existing contract or project booking in the same list, or creates a new booking
 * cloned from stockInfo. The list must be loaded before the call, and new bookings are appended to
 * it. The result is true only when Unbook succeeded and the add or create step ran.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Feedback;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    /// <summary>
    /// Stock movement service.
    /// </summary>
    internal partial class StockMovementService : ServiceBase, IStockMovementService
    {
        #region Public methods

        #region Reassign from contracts/projects pending list to BAR

        /// <summary>
        /// Reassigns the contract or project.
        /// </summary>
        /// <param name="stockInfo">The stock information.</param>
        /// <param name="feedbackBarStock">The feedback bar stock.</param>
        /// <param name="quantity">The quantity.</param>
        /// <returns>True or false (booked or not).</returns>
        private bool ReassignContractOrProject(IBooking stockInfo, IFeedbackBarStock feedbackBarStock, int quantity = 1)
        {
            if (stockInfo == null)
            {
                throw new ArgumentNullException("stockInfo", Resources.STC_EXP_RESERVE_WRONG_DATA);
            }

            if (feedbackBarStock == null)
            {
                throw new ArgumentNullException("feedbackBarStock", Resources.FB_EXP_RESERVE_WRONG_DATA);
            }

            // bookingsByCompany is a field shared across calls. Null means it was never loaded,
            // and that case is reported as out of range rather than as a null argument.
            if (bookingsByCompany == null)
            {
                throw new ArgumentOutOfRangeException("bookingsByCompany", Resources.STC_INF_BOOKING_BARSTOCK_NOT_ASSIGNED);
            }

            if (feedbackBarStock == null)
            {
                throw new ArgumentNullException("feedbackBarStock", Resources.FB_EXP_RESERVE_WRONG_DATA);
            }

            bool reassigned = false;

            // An empty list returns false without calling the booking service.
            if (bookingsByCompany?.Count > 0)
            {
                // Get booking
                IBooking bookingForUnbook = (bookingsByCompany ?? new List<IBooking>()).
                    FirstOrDefault(booking => booking.Tracking?.Number == feedbackBarStock.TrackingNumber &&
                                              booking.StockArticleId == stockInfo.StockArticleId);
                // With no booking matching both tracking and article, nothing is unbooked and the
                // method returns false.
                if (bookingForUnbook != null)
                {
                    // 2. Unbook from Booking
                    if (this.bookingService.Value.Unbook(quantity, bookingForUnbook.ToDto()))
                    {
                        // 3. Send pending booking quantity to BAR
                        IBooking updateBooking = (bookingsByCompany ?? new List<IBooking>()).
                            FirstOrDefault(booking => stockInfo.ContractId > 0 ? booking.ContractId > 0 :
                                                      stockInfo.ProjectId > 0 ? booking.ProjectId > 0 :
                                                      false);

                        // If stockInfo has neither a positive ContractId nor a positive ProjectId,
                        // reference stays null. The selection predicate above is then false for
                        // every booking, so a new booking is created and logged with a null
                        // reference.
                        string reference = null;

                        // Update CN booking
                        if (stockInfo.ContractId > 0)
                        {
                            reference = string.Format(Resources.STC_INF_BOOKING_FROM_CN, stockInfo.ContractId);
                        }
                        else
                        {
                            // Update PE booking
                            if (stockInfo.ProjectId > 0)
                            {
                                reference = string.Format(Resources.STC_INF_BOOKING_FROM_PE, stockInfo.ProjectId);
                            }
                        }

                        if (updateBooking != null)
                        {
                            // The quantity is added to the in-memory booking before saving, so the
                            // list entry and the saved one agree. For example, a booking holding 3
                            // with quantity 1 is saved and logged as 4.
                            updateBooking.Quantity += quantity;
                            this.bookingService.Value.UpdateBookings(new List<IBookingSaveDto>() { updateBooking.ToSaveDto() });
                            Log.WriteLog(LogEventType.Booking, Resources.STC_INF_BOOKING_CREATED);
                            Log.WriteLog(
                                type: LogEventType.BarStockOut,
                                message: string.Format(Resources.STC_INF_UPDATE_BOOKING_WITH_QUANTITY,
                                                        updateBooking.Id,
                                                        updateBooking.Tracking.Number,
                                                        reference,
                                                        updateBooking.Quantity));
                        }
                        else
                        {
                            // Create BAR booking
                            updateBooking = (IBooking)stockInfo.Clone();
                            // Clears the id copied from stockInfo so CreateBookings receives a
                            // record without one. The id the service assigns is copied back after
                            // creation.
                            updateBooking.Id = default;
                            // The booking time is stamped with its milliseconds removed.
                            updateBooking.BookingDateTime = DateTime.Now.RemoveMs();
                            // The new booking takes its tracking from the unbooked booking, so it
                            // keeps the tracking number matched earlier.
                            updateBooking.Tracking = bookingForUnbook.Tracking;
                            updateBooking.Quantity = quantity;

                            List<IBookingDto> createdBooking = this.bookingService.Value.CreateBookings(new List<IBookingSaveDto>() { updateBooking.ToSaveDto() });
                            // Only the first returned booking is used, since exactly one save DTO
                            // was sent.
                            IBookingDto createdBookingItem = createdBooking?.FirstOrDefault();
                            updateBooking.Id = createdBookingItem.Id;
                            // The new booking is appended to the shared list. Because the clone
                            // keeps stockInfo's contract or project id, a later call for the same
                            // kind finds it as updateBooking and adds to it instead of creating
                            // another.
                            bookingsByCompany.Add(updateBooking);
                            Log.WriteLog(LogEventType.Booking, Resources.STC_INF_BOOKING_CREATED);

                            // The log uses the id and quantity returned by the service, not the
                            // local values.
                            Log.WriteLog(
                                type: LogEventType.BarStockOut,
                                message: string.Format(Resources.STC_INF_BOOKING_REALLOCATED,
                                                        createdBookingItem.Id,
                                                        bookingForUnbook.Tracking.Number,
                                                        reference,
                                                        createdBookingItem.Quantity));
                        }

                        // Reached only after Unbook returned true, whichever branch ran.
                        reassigned = true;
                    }
                }
            }

            return reassigned;
        }

        #endregion

        #endregion
    }
}
