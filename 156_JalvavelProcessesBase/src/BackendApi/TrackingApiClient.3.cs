namespace Jalvavel.Processes.Base.BackendApi
{
    using ZalneBex.Stock;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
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
