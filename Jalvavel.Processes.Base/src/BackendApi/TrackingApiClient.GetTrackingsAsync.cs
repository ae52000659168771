namespace Jalvavel.Processes.Base.BackendApi
{
    using ZalneBex.Stock;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    public partial class TrackingApiClient : BackendApiClientBase
    {
        public async Task<IEnumerable<TrackingDto>> GetTrackingsAsync(TrackingListFilterDto trackingListFilterDto)
        {
            return await GetTrackingsAsync(trackingListFilterDto, CancellationToken.None);
        }

        public async Task<IEnumerable<TrackingDto>> GetAvailableTrackingsAsync(TrackingListFilterDto trackingListFilterDto)
        {
            return await GetAvailableTrackingsAsync(trackingListFilterDto, CancellationToken.None);
        }

        public async Task<IEnumerable<TrackingDto>> GetAvailableTrackingsForManualBarAsync(TrackingListFilterDto trackingListFilterDto)
        {
            return await GetAvailableTrackingsForManualBarAsync(trackingListFilterDto, CancellationToken.None);
        }

        public async Task<IEnumerable<TrackingDto>> SaveTrackingsAsync(int companyId, IEnumerable<TrackingDto> trackings)
        {
            return await SaveTrackingsAsync(companyId, trackings, CancellationToken.None);
        }
    }
}
