namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated request bodies of this client that did not come with the commit: the reads go to the
    // generated bodies of BookingApiClient.GetAsync, the others are written on the back-end's booking routes
    // (177's BookingController: booking, bookings, booking/savelist, bookedqty).
    public partial class BookingApiClient
    {
        public virtual System.Threading.Tasks.Task<string> DeleteBookingAsync(int bookingId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<string>(_httpClient, "DELETE", Query("api/sp/backend/stock/booking", Value("bookingId", bookingId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.BookingDto> GetBookingAsync(int bookingId, System.Nullable<ZalneBex.Enums.Stock.BookingExpandMode> bookingExpandMode, System.Nullable<ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<ZalneBex.Enums.Base.ProductExpandMode> productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            return GetAsync(bookingId, bookingExpandMode, stockArticleExpandMode, productExpandMode, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<string> DeleteBookingsAsync(System.Collections.Generic.IEnumerable<int> bookingIds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<string>(_httpClient, "DELETE", "api/sp/backend/stock/bookings", bookingIds, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingDto>> GetBookingsAsync(System.Nullable<int> companyId, System.Nullable<int> contractId, System.Nullable<int> projectId, System.Nullable<int> nestingId, System.Nullable<int> stockArticleId, System.Nullable<double> length, System.Nullable<double> width, System.Nullable<int> plateOffcutId, System.Nullable<int> trackingId, System.Nullable<int> locationId, System.Nullable<ZalneBex.Enums.Stock.BookingStatus> bookingStatus, System.Nullable<ZalneBex.Enums.Stock.BookingExpandMode> bookingExpandMode, System.Nullable<ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<ZalneBex.Enums.Base.ProductExpandMode> productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            return GetAsync(companyId, contractId, projectId, nestingId, stockArticleId, length, width, plateOffcutId, trackingId, locationId, bookingStatus, bookingExpandMode, stockArticleExpandMode, productExpandMode, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingDto>> SaveBookingsAsync(System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingSaveDto> bookings, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingDto>>(_httpClient, "POST", "api/sp/backend/stock/booking/savelist", bookings, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<int> GetBookedQuantityAsync(System.DateTimeOffset dateTime, int profileId, int materialId, int trackingId, int nestingId, int storageId, int locationId, double length, System.Nullable<int> treatmentId, System.Nullable<double> width, System.Nullable<int> contractId, System.Nullable<int> projectId, System.Nullable<int> plateOffcutId, System.Nullable<int> productId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<int>(_httpClient, "GET", Query("api/sp/backend/stock/bookedqty", Value("dateTime", dateTime), Value("profileId", profileId), Value("materialId", materialId), Value("trackingId", trackingId), Value("nestingId", nestingId),
                Value("storageId", storageId), Value("locationId", locationId), Value("length", length), Value("treatmentId", treatmentId), Value("width", width), Value("contractId", contractId),
                Value("projectId", projectId), Value("plateOffcutId", plateOffcutId), Value("productId", productId)), null, cancellationToken);
        }
    }
}
