using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ZalneBex.Stock;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The article trackings call of the stock caller, moved here from its piece .2 (out: most of its calls go to client
    // members in no part) because 053's article trackings screen (Stock/FormStockArticleTrackingsManager) makes it.
    // Its list type StockLevelDtoList (in no part) is the stock-level DTO list the built callers return.
    // The tracking labels call, moved here from its piece .3 (out), because 053's print trackings screen
    // (Stock/FormStockPrintTrackingsManager) makes it.
    // The tracking list calls, moved here from its piece .3 (out), because 053's inventory edit dialog
    // (Stock/FormStockInventoryEditManager) makes them.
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
    }
}
