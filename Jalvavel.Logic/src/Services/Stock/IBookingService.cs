/*
 * Declares booking operations in two model shapes: DTO methods built on IBookingDto and
 * IBookingSaveDto, and POCO methods built on IBooking. Several write methods carry a
 * manageNestingQuantity flag. The DTO SaveBookings and UpdateBookings default it to true, while
 * SaveBookingsPOCO and UpdateBookingsPOCO require it explicitly. PrepareBookings and
 * ManageBookings both take an IBookingManager argument, and ManageBookings returns a set of ints.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Services.Stock
{
    public interface IBookingService
    {
        List<IBookingDto> CreateBookings(List<IBookingSaveDto> bookingDtoList);

        int DeleteBookings(HashSet<int> bookingIds, bool manageNestingQuantity);

        /// <summary>
        /// Every filter is a positional int or double, so swapped arguments of the same type still
        /// compile; callers must keep the declared order. The result is an int even though length
        /// and width are doubles.
        /// </summary>
        int GetBookedQuantity(DateTime dateTime, int profileId, int materialId, int treatmentId, int trackingId, int nestingId, int storageId, int locationId, double length, double width, int contractId, int projectId, int plateOffcutId, int productId);

        List<IBookingDto> GetBookingList(int nestingId, HashSet<int> bookingIdList);

        IBookingDto GetBooking(int bookingId, BookingExpandMode bookingExpandMode, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode);

        List<IBookingDto> GetBookings(int cpyId, int cntId, int comId, int nesId, int staId, double len, double wdt, int ploId, int trkId, int locId, BookingStatus bookingStatusFilter, BookingExpandMode bookingExpandMode, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode);

        List<IBookingDto> UpdateBookings(List<IBookingSaveDto> bookingDtoList, bool manageNestingQuantity = true);

        List<IBookingDto> SaveBookings(List<IBookingSaveDto> bookingDtoList, bool manageNestingQuantity = true);

        /// <summary>
        /// The id filters default to -1 when omitted. This overload returns only a bool, while
        /// GetUnbooks takes the same parameters and returns a tuple: bookings to update and a set
        /// of ids to delete.
        /// </summary>
        bool Unbook(IStockMovementDto stockOutput, int contractId = -1, int projectId = -1, int nestingId = -1);

        (IEnumerable<IBookingDto> UpdateList, HashSet<int> DeleteIdSet) GetUnbooks(IStockMovementDto stockOutput, int contractId = -1, int projectId = -1, int nestingId = -1);

        /// <summary>
        /// This overload works from a quantity and a single booking; manageNestingQuantity defaults
        /// to true.
        /// </summary>
        bool Unbook(double quantity, IBookingDto booking, bool manageNestingQuantity = true);

        List<IBookingDto> GetStockArticleBookings(IStockMovementDto stockOutput, int contractId = -1, int projectId = -1, int nestingId = -1);

        void ReleaseBookingByIds(HashSet<int> bookingIdList);

        List<IBookingDto> GetBookingByIds(HashSet<int> bookingIdList);

        Dictionary<int, IBookingDto> GetBookingByIdsAsDictionary(HashSet<int> bookingIdList);

        List<IBooking> GetBookingByIdsPOCO(HashSet<int> bookingIdList);

        List<IBooking> GetBookingsAndEquivalentsByNestingId(int nestingId, HashSet<int> bookingIdList);

        List<IBookingDto> GetBookingsByTrackingIds(HashSet<int> trkIds, BookingExpandMode bookingExpandMode, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode);

        List<IBooking> GetBookingsByTrackingIdsPOCO(HashSet<int> trkIds);

        HashSet<int> ManageBookings(IBookingManager bookingManager);

        void PrepareBookings(IBookingManager bookingManager, List<IBookingSaveDto> bookingToPrepareList, bool isCreateAllowed, bool isUpdateAllowed, bool manageNestingQuantity);

        List<IBooking> SaveBookingsPOCO(List<IBooking> bookingList, bool manageNestingQuantity);

        /// <summary>
        /// Returns nothing, unlike the other POCO writes; an omitted expandMode becomes the enum's
        /// zero value.
        /// </summary>
        void CreateBookingsPOCO(List<IBooking> bookings, BookingExpandMode expandMode = default);

        List<IBooking> UpdateBookingsPOCO(List<IBooking> bookings, bool manageNestingQuantity);

        IBookingStats GetBookingStats(int companyId);
    }
}
