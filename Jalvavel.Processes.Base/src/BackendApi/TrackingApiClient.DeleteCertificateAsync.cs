using System.Threading;

namespace Jalvavel.Processes.Base.BackendApi
{
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class TrackingApiClient : BackendApiClientBase
    {
        public async System.Threading.Tasks.Task<string> DeleteCertificateAsync(int certificateId)
        {
            return await DeleteCertificateAsync(certificateId, CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<ZalneBex.Stock.CertificateDto> SaveCertificateAsync(string transactionToken, ZalneBex.Stock.CertificateDto certificateDto)
        {
            return await SaveCertificateAsync(transactionToken, certificateDto, CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>> GetOrdersForCertificateAsync(int? companyId, bool? onlyMissingCertificate)
        {
            return await GetOrdersForCertificateAsync(companyId, onlyMissingCertificate, CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>> GetNotCertifiedTrackingsAsync(int orderId)
        {
            return await GetNotCertifiedTrackingsAsync(orderId, CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>> GetUncertifiedTrackingsAsync(ZalneBex.Stock.TrackingListFilterDto trackingListFilterDto)
        {
            return await GetUncertifiedTrackingsAsync(trackingListFilterDto, CancellationToken.None);
        }
    }
}
