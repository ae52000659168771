using NormeLin;
using System.Collections.Generic;
using System;
using ZalneBex.Enums.Stock;
using ZalneBex.Enums;
using ZalneBex.Stock;
using ZalneBex;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated request bodies of this client did not come with the commit: the overloads its
    // other pieces call throw.
    public partial class TrackingApiClient
    {
        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.CertificateDto> CreateCertificateAsync(CertificateDto certificate, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("TrackingApiClient.CreateCertificateAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.CertificateDto> UpdateCertificateAsync(CertificateDto certificate, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("TrackingApiClient.UpdateCertificateAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<string> DeleteCertificateAsync(int certificateId, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("TrackingApiClient.DeleteCertificateAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.CertificateDto> SaveCertificateAsync(string transactionToken, CertificateDto certificateDto, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("TrackingApiClient.SaveCertificateAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>> GetOrdersForCertificateAsync(int? companyId, bool? onlyMissingCertificate, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("TrackingApiClient.GetOrdersForCertificateAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>> GetNotCertifiedTrackingsAsync(int orderId, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("TrackingApiClient.GetNotCertifiedTrackingsAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.CertificateDto>> GetCertificatesAsync(int? companyId, int? orderId, int? supplierId, int? certificateId, int? trackingId, int? stockArticleId, CertificateExpandMode? certificateExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("TrackingApiClient.GetCertificatesAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.CertificateDto> GetCertificateAsync(int certificateId, CertificateExpandMode? certificateExpandMode, TrackingExpandMode? trackingExpandMode, DeliveryExpandMode? deliveryExpandMode, DeliveryDetailExpandMode? deliveryDetailExpandMode, int? companyId, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("TrackingApiClient.GetCertificateAsync: its body did not come with the commit");
        }
    }
}
