using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects.Providers;
using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Stock;
using Xunit;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Tests
{
    public class BookingServiceTests
    {
        // The data layer behind the repository: 137's BookingProvider runs on SQL Server only, so
        // the test hands the repository providers that keep their rows in memory.
        private sealed class MemoryBookingProvider : IBookingProvider
        {
            public BookingList Rows = new BookingList();
            public BookingList Options = new BookingList();

            public BookingList GetByIds(HashSet<int> bookingIdList)
            {
                var found = new BookingList();
                found.AddRange(Rows.Where(b => bookingIdList.Contains(b.Id)));
                return found;
            }

            public BookingList GetStockArticleOptions(IBookingSave booking)
            {
                var found = new BookingList();
                found.AddRange(Options.Where(b => b.StockArticleId == booking.StockArticleId && b.CompanyId == booking.CompanyId));
                return found;
            }

            public List<IBooking> GetBookings(int cpyId, int cntId, int comId, int nesId, int staId, double len, double wdt, int ploId, int trkId, int locId, BookingStatus bookingStatusFilter = BookingStatus.All, BookingExpandMode bookingExpandMode = BookingExpandMode.Yes) => throw new NotSupportedException();
            public List<IBooking> GetByStockArticleId(int stockArticleId) => throw new NotSupportedException();
            public int DeleteBookings(int[] booIds) => throw new NotSupportedException();
            public bool BeginCreateBookings() => throw new NotSupportedException();
            public bool EndCreateBookings() => throw new NotSupportedException();
            public List<IBooking> CreateBookings(List<IBooking> bookings, BookingExpandMode expandMode = BookingExpandMode.No) => throw new NotSupportedException();
            public List<IBooking> UpdateBookings(List<IBooking> bookings) => throw new NotSupportedException();
            public IBooking GetBooking(int bookingId, BookingExpandMode expandMode) => throw new NotSupportedException();
            public int GetBookedQuantity(DateTime dateTime, int profileId, int materialId, int treatmentId, int trackingId, int nestingId, int storageId, int locationId, double length, double width, int contractId, int projectId, int plateOffcutId, int productId) => throw new NotSupportedException();
            public BookingList GetStockArticleBookings(IStockMovement stockOutput, int contractId = -1, int projectId = -1, int nestingId = -1) => throw new NotSupportedException();
            public BookingList GetBookingList(int nestingId, HashSet<int> bookingIdList) => throw new NotSupportedException();
            public List<IBooking> GetBookingsAndEquivalentsByNestingId(int nestingId, HashSet<int> bookingIdList) => throw new NotSupportedException();
            public void ReleaseBookingByIds(HashSet<int> bookingIdList) => throw new NotSupportedException();
            public List<IBooking> GetBookingsByTrackingIds(HashSet<int> trkIds, BookingExpandMode expandMode = BookingExpandMode.No) => throw new NotSupportedException();
            public IBookingStats GetBookingStats(int companyId) => throw new NotSupportedException();
        }

        private sealed class MemoryManagerProvider : IManagerProvider
        {
            public IBookingManager Managed;

            public void ManageBookings(IBookingManager bookingManager) => Managed = bookingManager;
            public void ManageHeats(IHeatManager heatManager) => throw new NotSupportedException();
            public void ManageDeleteStockMovement(IDeleteStockMovementManager deleteStockMovementManager) => throw new NotSupportedException();
        }

        [Fact]
        public void Deleting_a_booking_gives_the_quantity_it_took_from_options_back_to_the_first_option()
        {
            var provider = new MemoryBookingProvider();
            provider.Rows.Add(new Booking { Id = 7, CompanyId = 1, StockArticleId = 40, Quantity = 10, OptionOriginalQuantity = 6, Status = BookingStatus.Booked });
            provider.Options.Add(new Booking { Id = 9, CompanyId = 1, StockArticleId = 40, Quantity = 4, Status = BookingStatus.NotBooked });
            var manager = new MemoryManagerProvider();
            var service = new BookingService(new BookingRepository(provider, new Lazy<IManagerProvider>(() => manager)), null, null, null, null, null);

            int deleted = service.DeleteBookings(new HashSet<int> { 7 }, false);

            Assert.Equal(1, deleted);
            Assert.Equal(new[] { 7 }, manager.Managed.BookingToDeleteList);
            var option = Assert.Single(manager.Managed.BookingToUpdateKeyList);
            Assert.Equal(9, option.Id);
            Assert.Equal(10, option.Quantity);
            Assert.Empty(manager.Managed.BookingToCreateList);
        }
    }
}
