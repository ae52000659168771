namespace Jalvavel.Processes.Base.BackendApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class BookingApiClient : BackendApiClientBase
    {
        private System.Net.Http.HttpClient _httpClient;
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;
        private bool _readResponseAsString;

        public BookingApiClient(System.Net.Http.HttpClient httpClient)
        {
            this._httpClient = httpClient;
            this._settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => CreateSerializerSettings(), true);
        }

        private Newtonsoft.Json.JsonSerializerSettings CreateSerializerSettings()
        {
            return new Newtonsoft.Json.JsonSerializerSettings();
        }

        protected Newtonsoft.Json.JsonSerializerSettings JsonSerializerSettings {  get { return this._settings.Value; } }

        public virtual System.Threading.Tasks.Task<string> DeleteBookingAsync(int bookingId)
        {
            return DeleteBookingAsync(bookingId, System.Threading.CancellationToken.None);
        }

        public virtual string DeleteBooking(int bookingId)
        {
            return System.Threading.Tasks.Task.Run(() => DeleteBookingAsync(bookingId)).GetAwaiter().GetResult();
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.BookingDto> GetBookingAsync(int bookingId, System.Nullable<ZalneBex.Enums.Stock.BookingExpandMode> bookingExpandMode, System.Nullable<ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<ZalneBex.Enums.Base.ProductExpandMode> productExpandMode)
        {
            return GetBookingAsync(bookingId, bookingExpandMode, stockArticleExpandMode, productExpandMode, System.Threading.CancellationToken.None);
        }

        public virtual ZalneBex.Stock.BookingDto GetBooking(int bookingId, System.Nullable<ZalneBex.Enums.Stock.BookingExpandMode> bookingExpandMode, System.Nullable<ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<ZalneBex.Enums.Base.ProductExpandMode> productExpandMode)
        {
            return System.Threading.Tasks.Task.Run(() => GetBookingAsync(bookingId, bookingExpandMode, stockArticleExpandMode, productExpandMode)).GetAwaiter().GetResult();
        }

        public virtual System.Threading.Tasks.Task<string> DeleteBookingsAsync(System.Collections.Generic.IEnumerable<int> bookingIds)
        {
            return DeleteBookingsAsync(bookingIds, System.Threading.CancellationToken.None);
        }

        public virtual string DeleteBookings(System.Collections.Generic.IEnumerable<int> bookingIds)
        {
            return System.Threading.Tasks.Task.Run(() => DeleteBookingsAsync(bookingIds)).GetAwaiter().GetResult();
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingDto>> GetBookingsAsync(System.Nullable<int> companyId, System.Nullable<int> contractId, System.Nullable<int> projectId, System.Nullable<int> nestingId, System.Nullable<int> stockArticleId, System.Nullable<double> length, System.Nullable<double> width, System.Nullable<int> plateOffcutId, System.Nullable<int> trackingId, System.Nullable<int> locationId, System.Nullable<ZalneBex.Enums.Stock.BookingStatus> bookingStatus, System.Nullable<ZalneBex.Enums.Stock.BookingExpandMode> bookingExpandMode, System.Nullable<ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<ZalneBex.Enums.Base.ProductExpandMode> productExpandMode)
        {
            return GetBookingsAsync(companyId, contractId, projectId, nestingId, stockArticleId, length, width, plateOffcutId, trackingId, locationId, bookingStatus, bookingExpandMode, stockArticleExpandMode, productExpandMode, System.Threading.CancellationToken.None);
        }

        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingDto> GetBookings(System.Nullable<int> companyId, System.Nullable<int> contractId, System.Nullable<int> projectId, System.Nullable<int> nestingId, System.Nullable<int> stockArticleId, System.Nullable<double> length, System.Nullable<double> width, System.Nullable<int> plateOffcutId, System.Nullable<int> trackingId, System.Nullable<int> locationId, System.Nullable<ZalneBex.Enums.Stock.BookingStatus> bookingStatus, System.Nullable<ZalneBex.Enums.Stock.BookingExpandMode> bookingExpandMode, System.Nullable<ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<ZalneBex.Enums.Base.ProductExpandMode> productExpandMode)
        {
            return System.Threading.Tasks.Task.Run(() => GetBookingsAsync(companyId, contractId, projectId, nestingId, stockArticleId, length, width, plateOffcutId, trackingId, locationId, bookingStatus, bookingExpandMode, stockArticleExpandMode, productExpandMode)).GetAwaiter().GetResult();
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingDto>> SaveBookingsAsync(System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingSaveDto> bookings)
        {
            return SaveBookingsAsync(bookings, System.Threading.CancellationToken.None);
        }

        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingDto> SaveBookings(System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingSaveDto> bookings)
        {
            return System.Threading.Tasks.Task.Run(() => SaveBookingsAsync(bookings)).GetAwaiter().GetResult();
        }

        public virtual System.Threading.Tasks.Task<int> GetBookedQuantityAsync(System.DateTimeOffset dateTime, int profileId, int materialId, int trackingId, int nestingId, int storageId, int locationId, double length, System.Nullable<int> treatmentId, System.Nullable<double> width, System.Nullable<int> contractId, System.Nullable<int> projectId, System.Nullable<int> plateOffcutId, System.Nullable<int> productId)
        {
            return GetBookedQuantityAsync(dateTime, profileId, materialId, trackingId, nestingId, storageId, locationId, length, treatmentId, width, contractId, projectId, plateOffcutId, productId, System.Threading.CancellationToken.None);
        }

        public virtual int GetBookedQuantity(System.DateTimeOffset dateTime, int profileId, int materialId, int trackingId, int nestingId, int storageId, int locationId, double length, System.Nullable<int> treatmentId, System.Nullable<double> width, System.Nullable<int> contractId, System.Nullable<int> projectId, System.Nullable<int> plateOffcutId, System.Nullable<int> productId)
        {
            return System.Threading.Tasks.Task.Run(() => GetBookedQuantityAsync(dateTime, profileId, materialId, trackingId, nestingId, storageId, locationId, length, treatmentId, width, contractId, projectId, plateOffcutId, productId)).GetAwaiter().GetResult();
        }

        public bool ReadResponseAsString
        {
            get
            {
                return _readResponseAsString;
            }
            set
            {
                _readResponseAsString = value;
            }
        }
    }
}
