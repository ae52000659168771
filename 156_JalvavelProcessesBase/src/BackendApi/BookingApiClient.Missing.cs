namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated request bodies of this client did not come with the commit: the overloads its
    // other pieces call throw.
    public partial class BookingApiClient
    {
        public virtual System.Threading.Tasks.Task<string> DeleteBookingAsync(int bookingId, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("BookingApiClient.DeleteBookingAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.BookingDto> GetBookingAsync(int bookingId, System.Nullable<ZalneBex.Enums.Stock.BookingExpandMode> bookingExpandMode, System.Nullable<ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<ZalneBex.Enums.Base.ProductExpandMode> productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("BookingApiClient.GetBookingAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<string> DeleteBookingsAsync(System.Collections.Generic.IEnumerable<int> bookingIds, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("BookingApiClient.DeleteBookingsAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingDto>> GetBookingsAsync(System.Nullable<int> companyId, System.Nullable<int> contractId, System.Nullable<int> projectId, System.Nullable<int> nestingId, System.Nullable<int> stockArticleId, System.Nullable<double> length, System.Nullable<double> width, System.Nullable<int> plateOffcutId, System.Nullable<int> trackingId, System.Nullable<int> locationId, System.Nullable<ZalneBex.Enums.Stock.BookingStatus> bookingStatus, System.Nullable<ZalneBex.Enums.Stock.BookingExpandMode> bookingExpandMode, System.Nullable<ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<ZalneBex.Enums.Base.ProductExpandMode> productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("BookingApiClient.GetBookingsAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingDto>> SaveBookingsAsync(System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingSaveDto> bookings, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("BookingApiClient.SaveBookingsAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<int> GetBookedQuantityAsync(System.DateTimeOffset dateTime, int profileId, int materialId, int trackingId, int nestingId, int storageId, int locationId, double length, System.Nullable<int> treatmentId, System.Nullable<double> width, System.Nullable<int> contractId, System.Nullable<int> projectId, System.Nullable<int> plateOffcutId, System.Nullable<int> productId, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("BookingApiClient.GetBookedQuantityAsync: its body did not come with the commit");
        }
    }
}
