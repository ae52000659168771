using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ZalneBex.Stock;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The article trackings call of the stock caller, moved here from its piece .SaveOrder (out: most of its calls go to client
    // members in no part) because 053's article trackings screen (Stock/FormStockArticleTrackingsManager) makes it.
    // Its list type StockLevelDtoList (in no part) is the stock-level DTO list the built callers return.
    // The tracking labels call, moved here from its piece .CreatePlateOffcutInventories (out), because 053's print trackings screen
    // (Stock/FormStockPrintTrackingsManager) makes it.
    // The tracking list calls, moved here from its piece .CreatePlateOffcutInventories (out), because 053's inventory edit dialog
    // (Stock/FormStockInventoryEditManager) makes them.
    // The certificate save and delete calls, moved here from its piece .GetPriceEnquiries (out), because 053's certify-trackings screen
    // (Stock/FormStockCertifyTrackingsManager) makes them; the certificates and orders-for-certificate lists too, for
    // 053's certificates screen (Stock/FormStockCertificatesManager).
    internal partial class BackendApiCallerStockMgr
    {
        public List<IStockLevelDto> GetTrackingListForStockArticle(TrackingListFilterDto trackingListFilterDto)
        {
            // Returns null when login fails. Otherwise the client result is wrapped in a new
            // list.
            List<IStockLevelDto> res = null;
            if (LogIn())
            {
                using (HttpClient c = GetHttpClient(null, timeoutInSeconds: 120))
                {
                    res = new StockManagementApiClient(c).GetTrackingListForStockArticle(
                            trackingListFilterDto).Cast<IStockLevelDto>().ToList();
                }
            }
            return res;
        }

        public TrackingLabelsGenerationResultDto GenerateTrackingLabels(GenerateTrackingLabelsArgsDto args)
        {
            TrackingLabelsGenerationResultDto dto = null;
            if (LogIn())
                using (var httpClient = GetHttpClient())
                    dto = new TrackingApiClient(httpClient).GenerateTrackingLabels(args);

            return dto;
        }

        public List<ITrackingDto> GetTrackingList(int cpyId,
            int trackingId,
            int profileId,
            int materialId,
            int treatmentId,
            int productId,
            double length = 0d,
            double width = 0d,
            TrackingExpandMode trackingExpandMode = TrackingExpandMode.None,
            CertificateExpandMode certificateExpandMode = CertificateExpandMode.Minimal)
        {
            // CompanyId is set here but StorageId, LocationId and DateTime are left at their
            // defaults; GetAvailableTrackings fills those instead.
            var trackingListFilterDto = new TrackingListFilterDto()
            {
                CompanyId = cpyId,
                TreatmentId = treatmentId,
                Length = length,
                Width = width,
                ExpandMode = trackingExpandMode,
                TrackingId = trackingId,
                MaterialId = materialId,
                CertificateExpandMode = certificateExpandMode,
                ProductId = productId,
                ProfileId = profileId
            };

            return GetTrackingList(trackingListFilterDto);
        }
        
        public List<ITrackingDto> GetTrackingList(TrackingListFilterDto trackingListFilterDto)
        {
            List<ITrackingDto> trackingDtos = null;
            if (LogIn())
            {
                using var httpClient = GetHttpClient();
                try
                {
                    trackingDtos = new TrackingApiClient(httpClient).GetTrackings(
                        trackingListFilterDto).ToList<ITrackingDto>();
                }
                finally
                {
                    trackingDtos ??= new List<ITrackingDto>();
                }
            }

            return trackingDtos;
        }

        /// <summary>
        /// Returns null when LogIn fails. Exceptions from the service call are not caught here and
        /// reach the caller.
        /// </summary>
        public ZalneBex.Stock.ICertificateDto SaveCertificate(ZalneBex.Stock.CertificateDto certificateDto, byte[] transactionToken = null)
        {
            ZalneBex.Stock.ICertificateDto result = null;

            if (LogIn())
            {
                using (HttpClient httpClient = GetHttpClient())
                {
                    // The transaction token is sent as a Base64 string. A null token is passed on
                    // as null rather than as an empty string.
                    result = new TrackingApiClient(httpClient).SaveCertificate(transactionToken == null ? null : Convert.ToBase64String(transactionToken), certificateDto);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns false only when LogIn fails. True means the delete call returned without
        /// throwing, and a thrown exception still reaches the caller.
        /// </summary>
        public bool DeleteCertificate(int certificateId)
        {
            bool result = false;

            if (LogIn())
            {
                using (HttpClient httpClient = GetHttpClient())
                {
                    new TrackingApiClient(httpClient).DeleteCertificate(certificateId);
                    result = true;
                }
            }

            return result;
        }


        /// <summary>
        /// An id of -1 is the default for every filter. The expand mode defaults to the enum's zero
        /// value. Returns null when LogIn fails.
        /// </summary>
        public List<ICertificateDto> GetCertificatesList(int cpyId = -1, int ordId = -1, int supId = -1, int staId = -1, int trkId = -1, CertificateExpandMode certificateExpandMode = new CertificateExpandMode())
        {
            List<ICertificateDto> result = null;

            if (LogIn())
            {
                using (HttpClient httpClient = GetHttpClient())
                {
                    // The finally block does not catch anything, so an exception from
                    // GetCertificates still propagates and no list is returned in that case.
                    try
                    {
                        result = new TrackingApiClient(httpClient).GetCertificates(cpyId, ordId, supId, null, trkId, staId, certificateExpandMode).ToList<ICertificateDto>();
                    }
                    finally
                    {
                        // On the normal path ToList has already produced a list, so this
                        // assignment leaves the result unchanged.
                        result ??= [];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when LogIn fails and an empty or filled list otherwise. Service exceptions
        /// propagate as in GetCertificatesList.
        /// </summary>
        public List<IOrderDto> GetOrdersForCertificate(int cpyId = -1, bool onlyMissingCertificate = false)
        {
            List<IOrderDto> result = null;

            if (LogIn())
            {
                using (HttpClient httpClient = GetHttpClient())
                {
                    try
                    {
                        result = new TrackingApiClient(httpClient).GetOrdersForCertificate(cpyId, onlyMissingCertificate).ToList<IOrderDto>();
                    }
                    finally
                    {
                        result ??= [];
                    }
                }
            }

            return result;
        }

    }
}
