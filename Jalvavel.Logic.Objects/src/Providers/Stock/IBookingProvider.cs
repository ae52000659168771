/*
 * Reads, creates, updates, deletes and releases stock bookings, and computes booked quantities and
 * booking stats. Lookups filter by company, contract, project, nesting, tracking, location,
 * dimension and offcut ids.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Providers.Stock {
	public interface IBookingProvider {
		/// <summary>
		/// Defaults to all statuses and expanded results, while CreateBookings and
		/// GetBookingsByTrackingIds default to no expansion.
		/// </summary>
		List<IBooking> GetBookings(int cpyId, int cntId, int comId, int nesId, int staId, double len, double wdt, int ploId, int trkId, int locId, BookingStatus bookingStatusFilter = BookingStatus.All, BookingExpandMode bookingExpandMode = BookingExpandMode.Yes);
		List<IBooking> GetByStockArticleId(int stockArticleId);

		int DeleteBookings(int[] booIds);
		/// <summary>
		/// BeginCreateBookings and EndCreateBookings take no arguments and return bool, and the
		/// interface imposes no order between them and CreateBookings.
		/// </summary>
		bool BeginCreateBookings();
		bool EndCreateBookings();

		List<IBooking> CreateBookings(List<IBooking> bookings, BookingExpandMode expandMode = BookingExpandMode.No);
		List<IBooking> UpdateBookings(List<IBooking> bookings);

		IBooking GetBooking(int bookingId, BookingExpandMode expandMode);
		/// <summary>
		/// Returns an int quantity for one combination of date, stock attributes and ownership ids.
		/// </summary>
		int GetBookedQuantity(System.DateTime dateTime, int profileId, int materialId, int treatmentId, int trackingId, int nestingId, int storageId, int locationId,
			double length, double width, int contractId, int projectId, int plateOffcutId, int productId);

		/// <summary>
		/// The contract, project and nesting ids default to -1 when omitted.
		/// </summary>
		BookingList GetStockArticleBookings(IStockMovement stockOutput, int contractId = -1, int projectId = -1, int nestingId = -1);
		BookingList GetStockArticleOptions(IBookingSave booking);
		BookingList GetBookingList(int nestingId, HashSet<int> bookingIdList);
		BookingList GetByIds(HashSet<int> bookingIdList);
		List<IBooking> GetBookingsAndEquivalentsByNestingId(int nestingId, HashSet<int> bookingIdList);
		void ReleaseBookingByIds(HashSet<int> bookingIdList);
		List<IBooking> GetBookingsByTrackingIds(HashSet<int> trkIds, BookingExpandMode expandMode = BookingExpandMode.No);
		IBookingStats GetBookingStats(int companyId);
	}
}
