using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ZalneBex.Stock;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The booking calls of the stock caller (the delete, list and single-booking calls, the lots available for a booking
    // and the free quantity), moved here from its pieces .CreatePlateOffcutInventories and .SaveOrder (out: most of their calls go to client members in no
    // part) because 053's booking screen (Stock/FormStockBookingManager) makes them.
    internal partial class BackendApiCallerStockMgr
    {
        #region Booking

        public List<ITrackingDto> GetAvailableTrackings(DateTime dateTime,
            int profileId, int materialId, int storageId, int locationId, double length,
            int treatmentId = -1, double width = 0d, int plateOffcutId = -1, int productId = -1)
        {
            // No CompanyId is set here. The -1 defaults for treatment, plate offcut and product
            // are passed on as they are.
            var trackingListFilterDto = new TrackingListFilterDto()
            {
                TreatmentId = treatmentId,
                Length = length,
                LocationId = locationId,
                StorageId = storageId,
                ProductId = productId,
                MaterialId = materialId,
                PlateOffcutId = plateOffcutId,
                DateTime = dateTime,
                ProfileId = profileId,
                Width = width
            };
            return GetAvailableTrackings(trackingListFilterDto);
        }
        public List<ITrackingDto> GetAvailableTrackings(TrackingListFilterDto trackingListFilterDto)
        {
            List<ITrackingDto> trackingDtos = null;
            if (LogIn())
            {
                using var httpClient = GetHttpClient();
                try
                {
                    trackingDtos = new TrackingApiClient(httpClient)
                        .GetAvailableTrackings(trackingListFilterDto)
                        .ToList<ITrackingDto>();
                }
                finally
                {
                    trackingDtos ??= new List<ITrackingDto>();
                }
            }

            return trackingDtos;
        }

        /// <summary>
        /// Defaults such as -1 for the ids and 0 for width are forwarded to the backend unchanged.
        /// </summary>
        public int GetAvailableQuantity(DateTime dateTime, int profileId, int materialId, int trackingId,
            int storageId, int locationId, double length, int treatmentId = -1,
            double width = 0, int plateOffcutId = -1, int productId = -1)
        {
            // Zero is returned both when login fails and when no stock is available, and callers
            // cannot tell the two cases apart.
            int availableQty = 0;

            if (LogIn())
            {
                using (HttpClient c = GetHttpClient(null, timeoutInSeconds: 120))
                {
                    // The cast to DateTimeOffset gives a Utc-kind value an offset of zero. Local
                    // and Unspecified values get the machine's local offset, so the kind of
                    // dateTime affects the instant that is sent.
                    availableQty = new StockManagementApiClient(c).GetAvailableQuantity(
                        (DateTimeOffset)dateTime,
                        profileId, materialId, trackingId, storageId, locationId, length, treatmentId,
                        width, plateOffcutId, productId);
                }
            }

            return availableQty;
        }

        public bool DeleteBooking(int bookingId)
        {
            bool res = false;
            // False here means LogIn failed and nothing was deleted.
            if (LogIn())
                using (HttpClient httpClient = GetHttpClient())
                {
                    new BookingApiClient(httpClient).DeleteBooking(bookingId);
                    // True only means the call returned without throwing; API errors propagate
                    // instead of giving false.
                    res = true;
                }
            return res;
        }

        public bool DeleteBookings(int[] bookingIds)
        {
            bool res = false;
            if (LogIn())
                using (HttpClient httpClient = GetHttpClient())
                {
                    new BookingApiClient(httpClient)
                        .DeleteBookings(bookingIds);
                    // All ids go in one request, so success is reported for the whole array or not
                    // at all.
                    res = true;
                }

            return res;
        }
        
        public List<IBookingDto> GetBookings(int cpyId, int cntId, int comId, int nesId, 
            int staId, double len, double wdt, int ploId, int trkId, int locId, 
            BookingStatus bookingStatus, BookingExpandMode bookingExpandMode, 
            StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            // Null when LogIn fails; empty when the call returns no bookings.
            List<IBookingDto> bookings = null;
            if (LogIn())
                using (var httpClient = GetHttpClient())
                {
                    try
                    {
                        bookings = new BookingApiClient(httpClient).GetBookings(
                            cpyId, cntId, comId, nesId, staId, len, wdt, ploId, trkId, 
                            locId, bookingStatus, bookingExpandMode, stockArticleExpandMode, 
                            productExpandMode)
                            .ToList<IBookingDto>();
                    }
                    finally
                    {
                        bookings ??= new List<IBookingDto>();
                    }
                }

            return bookings;
        }
        public IBookingDto GetBooking(int bookingId, BookingExpandMode bookingExpandMode, 
            StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            // The shared Get helper does the login and disposes the client for this call.
            return Get<IBookingDto>(httpC => new BookingApiClient(httpC).GetBooking(
                        bookingId, bookingExpandMode, stockArticleExpandMode, productExpandMode));
        }

        #endregion
    }
}
