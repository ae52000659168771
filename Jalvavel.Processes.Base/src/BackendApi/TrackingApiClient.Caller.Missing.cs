using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The synchronous tracking calls that the stock caller's piece .GetTrackingsAsync makes and whose generated bodies did not come with
    // the commit, on 177's TrackingController routes (under api/sp/backend/stock). The list and save run the requests of
    // TrackingApiClient.Missing.cs; a tracking asked by a name the back end does not find (404) is null, as the caller reads it.
    public partial class TrackingApiClient
    {
        public virtual IEnumerable<TrackingDto> SaveTrackings(int companyId, IEnumerable<TrackingDto> trackings)
        {
            return Task.Run(() => SaveTrackingsAsync(companyId, trackings, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual TrackingDto GetTrackingByName(int companyId, string name)
        {
            try
            {
                return Task.Run(() => SendAsync<TrackingDto>(_httpClient, "GET", Query("api/sp/backend/stock/trackingName", Value("companyId", companyId), Value("name", name)), null, CancellationToken.None)).GetAwaiter().GetResult();
            }
            catch (ApiException e) when (e.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }
        }

        public virtual IEnumerable<TrackingDto> GetAvailableTrackingsForManualBar(TrackingListFilterDto trackingListFilterDto)
        {
            return Task.Run(() => GetAvailableTrackingsForManualBarAsync(trackingListFilterDto, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual TrackingValidationResultDto ValidateTracking(TrackingValidationInfoDto trackingValidationInfoDto)
        {
            return Task.Run(() => SendAsync<TrackingValidationResultDto>(_httpClient, "PATCH", "api/sp/backend/stock/tracking/validate", trackingValidationInfoDto, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual SupplierDto GetOrderSupplierByTrackingId(int trackingId)
        {
            return Task.Run(() => SendAsync<SupplierDto>(_httpClient, "GET", Query("api/sp/backend/stock/supplierId", Value("trackingId", trackingId)), null, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<TrackingDto> SaveTrackingHeats(IEnumerable<ITrackingDto> trackings)
        {
            return Task.Run(() => SendAsync<List<TrackingDto>>(_httpClient, "POST", "api/sp/backend/stock/trackings/heats", trackings, CancellationToken.None)).GetAwaiter().GetResult();
        }
    }
}
