/*
 * Forwards booking queries, creation, updates, deletion, release and booked-quantity lookups to an
 * injected booking provider. Bulk booking management goes to a manager provider that is created
 * lazily. No method alters arguments or results, so matching rules, expansion to equivalents and
 * the result for empty sets all belong to the providers. Optional enum and -1 defaults fill in
 * omitted arguments before a call is forwarded. State is limited to the two provider references
 * and a disposed flag.
 */
using Jalvavel.Logic.Objects.Providers;
using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Repositories.Stock
{
    internal class BookingRepository : RepositoryBase, IBookingRepository, IDisposable
    {
        #region Declarations
        private bool disposedValue;
        private IBookingProvider bookingProvider;
        /// <summary>
        /// Because of the Lazy wrapper, the manager provider is only built when ManageBookings
        /// first reads Value. No other method here triggers its creation.
        /// </summary>
        private Lazy<IManagerProvider> managerProvider;

        #endregion

        #region Constructor
        public BookingRepository(IBookingProvider bookingProvider, Lazy<IManagerProvider> managerProvider)
        {
            this.bookingProvider = bookingProvider;
            this.managerProvider = managerProvider;
        }
        #endregion

        #region Query
        /// <summary>
        /// Omitted filters default to BookingStatus.NONE and BookingExpandMode.ALL. C# compiles
        /// optional defaults into each call site, so callers must be rebuilt after these values
        /// change.
        /// </summary>
        public List<IBooking> GetBookings(int cpyId, int cntId, int comId, int nesId, int staId, double len, double wdt, int ploId, int trkId, int locId, BookingStatus bookingStatusFilter = BookingStatus.NONE, BookingExpandMode bookingExpandMode = BookingExpandMode.ALL)
        {
            return bookingProvider.GetBookings(cpyId, cntId, comId, nesId, staId, len, wdt, ploId, trkId, locId, bookingStatusFilter, bookingExpandMode);
        }

        public IBooking GetBooking(int bookingId, BookingExpandMode expandMode)
        {
            return bookingProvider.GetBooking(bookingId, expandMode);
        }

        /// <summary>
        /// Here the default expand mode is BookingExpandMode.None, unlike the ALL default of
        /// GetBookings. Nothing is returned, so any change to the passed bookings comes from the
        /// provider.
        /// </summary>
        public void CreateBookings(List<IBooking> bookings, BookingExpandMode expandMode = BookingExpandMode.None)
        {
            bookingProvider.CreateBookings(bookings, expandMode);
        }

        /// <summary>
        /// Returns the provider's count unchanged. The array may hold duplicate ids, whereas the
        /// HashSet-based methods cannot.
        /// </summary>
        public int DeleteBookingByIds(int[] bookingIds) => this.bookingProvider.DeleteBookings(bookingIds);

        #endregion

        #region Book Quantity
        /// <summary>
        /// All fourteen values are forwarded in the same order. Most are int, so swapping two
        /// arguments still compiles; keep the order in step with the provider's signature.
        /// </summary>
        public int GetBookedQuantity(System.DateTime dateTime, int profileId, int materialId, int treatmentId, int trackingId, int nestingId, int storageId, int locationId, double length, double width, int contractId, int projectId, int plateOffcutId, int productId)
        {
            return bookingProvider.GetBookedQuantity(dateTime, profileId, materialId, treatmentId, trackingId, nestingId, storageId, locationId, length, width, contractId, projectId, plateOffcutId, productId);
        }
        #endregion

        #region BookingList

        public IBookingList GetBookingList(int nestingId, HashSet<int> bookingIdList)
        {
            return bookingProvider.GetBookingList(nestingId, bookingIdList);
        }
        #endregion

        /// <summary>
        /// Unlike GetBookingList, no nesting id narrows the lookup; only the id set is passed.
        /// </summary>
        public IBookingList GetByIds(HashSet<int> bookingIdList)
        {
            return bookingProvider.GetByIds(bookingIdList);
        }

        public List<IBooking> GetBookingsAndEquivalentsByNestingId(int nestingId, HashSet<int> bookingIdList)
        {
            return bookingProvider.GetBookingsAndEquivalentsByNestingId(nestingId, bookingIdList);
        }

        public void ReleaseBookingByIds(HashSet<int> bookingIdList)
        {
            bookingProvider.ReleaseBookingByIds(bookingIdList);
        }

        #region Update

        public List<IBooking> UpdateBookings(List<IBooking> bookings) => this.bookingProvider.UpdateBookings(bookings);
        #endregion

        #region Dispose
        /// <summary>
        /// Only sets disposedValue. Neither provider is released and the Lazy value is never
        /// touched, so calls after the first do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region MainSearchRefactor
        /// <summary>
        /// An omitted contract, project or nesting id reaches the provider as -1. The concrete
        /// BookingList type is returned, not IBookingList.
        /// </summary>
        public BookingList GetStockArticleBookings(IStockMovement stockOutput, int contractId = -1, int projectId = -1, int nestingId = -1) => this.bookingProvider.GetStockArticleBookings(stockOutput, contractId, projectId, nestingId);
        #endregion

        #region SearcAutocompleteRefactor
        public BookingList GetStockArticleOptions(IBookingSave booking) => this.bookingProvider.GetStockArticleOptions(booking);
        #endregion

        #region GetBookingsByTrackingIds
        /// <summary>
        /// Gets list of bookings bound to given trackings.
        /// </summary>
        /// <param name="trkIds">List of tracking ids.</param>
        /// <param name="expandMode">Defines whether bookings will be expanded to find equivalents or not.</param>
        /// <returns>Returns list of bookings into storage area.</returns>
        public List<IBooking> GetBookingsByTrackingIds(HashSet<int> trkIds, BookingExpandMode expandMode = BookingExpandMode.None) => this.bookingProvider.GetBookingsByTrackingIds(trkIds, expandMode);
        #endregion


        /// <summary>
        /// The first call through here constructs the manager provider, so any failure in its
        /// creation surfaces at this point rather than in the constructor.
        /// </summary>
        public void ManageBookings(IBookingManager bookingManager) => this.managerProvider.Value.ManageBookings(bookingManager);

        public IBookingStats GetBookingStats(int companyId) => this.bookingProvider.GetBookingStats(companyId);


    }
}
