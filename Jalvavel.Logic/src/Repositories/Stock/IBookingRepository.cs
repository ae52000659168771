/*
 * Declares the data-access contract for bookings. Bookings can be read by a wide set of id and
 * size filters, by tracking ids, by ids within a nesting, or one at a time, and can be created,
 * updated, deleted, released or changed through an IBookingManager. Other members return an int
 * booked quantity for a date, stock article bookings and options for a stock output, and
 * per-company booking stats. Callers get a disposable instance and should dispose it after use.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Repositories.Stock
{
    /// <summary>
    /// The interface is internal and extends IDisposable, so only this assembly can use it, and
    /// instances belong in using blocks.
    /// </summary>
    internal interface IBookingRepository : IDisposable
    {
        /// <summary>
        /// The filters default to BookingStatus.NONE and BookingExpandMode.ALL, so a caller that
        /// omits them gets ALL expansion. CreateBookings and GetBookingsByTrackingIds default to
        /// NONE instead.
        /// </summary>
        List<IBooking> GetBookings(int cpyId, int cntId, int comId, int nesId, int staId, double len, double wdt, int ploId, int trkId, int locId, BookingStatus bookingStatusFilter = BookingStatus.NONE, BookingExpandMode bookingExpandMode = BookingExpandMode.ALL);
        void CreateBookings(List<IBooking> bookings, BookingExpandMode expandMode = BookingExpandMode.NONE);
        int DeleteBookingByIds(int[] bookingIds);
        IBooking GetBooking(int bookingId, BookingExpandMode expandMode);
        int GetBookedQuantity(DateTime dateTime, int profileId, int materialId, int treatmentId, int trackingId, int nestingId, int storageId, int locationId, double length, double width, int contractId, int projectId, int plateOffcutId, int productId);
        IBookingList GetBookingList(int nestingId, HashSet<int> bookingIdList);
        IBookingList GetByIds(HashSet<int> bookingIdList);
        List<IBooking> GetBookingsAndEquivalentsByNestingId(int nestingId, HashSet<int> bookingIdList);
        void ReleaseBookingByIds(HashSet<int> bookingIdList);
        List<IBooking> UpdateBookings(List<IBooking> bookings);

        /// <summary>
        /// This returns the concrete BookingList rather than IBookingList. contractId, projectId
        /// and nestingId default to -1 when omitted.
        /// </summary>
        BookingList GetStockArticleBookings(IStockMovement stockOutput, int contractId = -1, int projectId = -1, int nestingId = -1);
        BookingList GetStockArticleOptions(IBookingSave booking);
        List<IBooking> GetBookingsByTrackingIds(HashSet<int> trkIds, BookingExpandMode expandMode = BookingExpandMode.NONE);
        void ManageBookings(IBookingManager bookingManager);
        IBookingStats GetBookingStats(int companyId);
    }
}
