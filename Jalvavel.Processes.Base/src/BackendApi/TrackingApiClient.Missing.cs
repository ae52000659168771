using NormeLin;
using System.Collections.Generic;
using System;
using ZalneBex.Enums.Stock;
using ZalneBex.Enums;
using ZalneBex.Stock;
using ZalneBex;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated request bodies of this client did not come with the commit: written on the back-end's
    // certificate and tracking routes (177's TrackingController, under api/sp/backend/stock).
    public partial class TrackingApiClient
    {
        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.CertificateDto> CreateCertificateAsync(CertificateDto certificate, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.CertificateDto>(_httpClient, "POST", "api/sp/backend/stock/certificate", certificate, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.CertificateDto> UpdateCertificateAsync(CertificateDto certificate, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.CertificateDto>(_httpClient, "PUT", "api/sp/backend/stock/certificate", certificate, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<string> DeleteCertificateAsync(int certificateId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<string>(_httpClient, "DELETE", Query("api/sp/backend/stock/certificate", Value("certificateId", certificateId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.CertificateDto> SaveCertificateAsync(string transactionToken, CertificateDto certificateDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.CertificateDto>(_httpClient, "POST", Query("api/sp/backend/stock/certificate/save", Value("transactionToken", transactionToken)), certificateDto, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>> GetOrdersForCertificateAsync(int? companyId, bool? onlyMissingCertificate, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>>(_httpClient, "GET", Query("api/sp/backend/stock/certificate/orders", Value("companyId", companyId), Value("onlyMissingCertificate", onlyMissingCertificate)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>> GetNotCertifiedTrackingsAsync(int orderId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>>(_httpClient, "GET", Query("api/sp/backend/stock/trackings/notcertified", Value("orderId", orderId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.CertificateDto>> GetCertificatesAsync(int? companyId, int? orderId, int? supplierId, int? certificateId, int? trackingId, int? stockArticleId, CertificateExpandMode? certificateExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.CertificateDto>>(_httpClient, "GET", Query("api/sp/backend/stock/certificates", Value("companyId", companyId), Value("orderId", orderId), Value("supplierId", supplierId), Value("certificateId", certificateId), Value("trackingId", trackingId), Value("stockArticleId", stockArticleId), Value("certificateExpandMode", certificateExpandMode)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.CertificateDto> GetCertificateAsync(int certificateId, CertificateExpandMode? certificateExpandMode, TrackingExpandMode? trackingExpandMode, DeliveryExpandMode? deliveryExpandMode, DeliveryDetailExpandMode? deliveryDetailExpandMode, int? companyId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.CertificateDto>(_httpClient, "GET", Query("api/sp/backend/stock/certificate", Value("certificateId", certificateId), Value("certificateExpandMode", certificateExpandMode), Value("trackingExpandMode", trackingExpandMode), Value("deliveryExpandMode", deliveryExpandMode), Value("deliveryDetailExpandMode", deliveryDetailExpandMode), Value("companyId", companyId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>> GetTrackingsAsync(TrackingListFilterDto trackingListFilterDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>>(_httpClient, "PATCH", "api/sp/backend/stock/trackings", trackingListFilterDto, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>> GetAvailableTrackingsAsync(TrackingListFilterDto trackingListFilterDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>>(_httpClient, "PATCH", "api/sp/backend/stock/trackings/available", trackingListFilterDto, cancellationToken);
        }

        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto> GetAvailableTrackings(TrackingListFilterDto trackingListFilterDto)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetAvailableTrackingsAsync(trackingListFilterDto)).GetAwaiter().GetResult();
        }

        // The synchronous form of the tracking list request (GetTrackingsAsync, 177's PATCH trackings), which the stock
        // caller's GetTrackingList makes (053's inventory edit dialog).
        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto> GetTrackings(TrackingListFilterDto trackingListFilterDto)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetTrackingsAsync(trackingListFilterDto)).GetAwaiter().GetResult();
        }

        // The synchronous form of the labels request (TrackingApiClient.EncodeCertificateIdAsync's GenerateLabelsAsync, 177's trackings/labels).
        public virtual ZalneBex.Stock.TrackingLabelsGenerationResultDto GenerateTrackingLabels(GenerateTrackingLabelsArgsDto args)
        {
            return System.Threading.Tasks.Task.Run(async () => await GenerateLabelsAsync(args, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>> GetAvailableTrackingsForManualBarAsync(TrackingListFilterDto trackingListFilterDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>>(_httpClient, "PATCH", "api/sp/backend/stock/trackings/availableformanualbar", trackingListFilterDto, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>> SaveTrackingsAsync(int companyId, System.Collections.Generic.IEnumerable<TrackingDto> trackings, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>>(_httpClient, "POST", Query("api/sp/backend/stock/trackings", Value("companyId", companyId)), trackings, cancellationToken);
        }
    }
}
