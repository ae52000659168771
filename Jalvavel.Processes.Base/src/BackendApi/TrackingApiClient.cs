using NormeLin;
using ZalneBex;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Base.BackendApi
{
    #pragma warning disable 1591 // Disable warning CS1591; there is no documentation available for imported Open Api Document

#pragma warning disable 1573
#pragma warning disable 472
#pragma warning disable 114
#pragma warning disable 108

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class TrackingApiClient : BackendApiClientBase
    {
        private System.Net.Http.HttpClient _httpClient;
        private Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;
        private bool _readResponseAsString;

        public TrackingApiClient(System.Net.Http.HttpClient httpClient) 
        {
            _httpClient = httpClient;
            _settings = new Lazy<Newtonsoft.Json.JsonSerializerSettings>(CreateSerializerSettings, true);
        }

        private Newtonsoft.Json.JsonSerializerSettings CreateSerializerSettings()
        {
            return new Newtonsoft.Json.JsonSerializerSettings();
        }

        protected Newtonsoft.Json.JsonSerializerSettings JsonSerializerSettings 
        { 
            get { return _settings.Value; }
        }

        /// <param name="companyId">Id der Firma</param>
        /// <param name="orderId">Id der Bestellung</param>
        /// <param name="supplierId">Id des Lieferanten</param>
        /// <param name="certificateId">Id eines Certificates das nicht in der Rückgabe enthalten sein soll</param>
        /// <param name="trackingId">id des Trackings falls vorhanden</param>
        /// <param name="stockArticleId">Id des Stockartikels falls vorhanden</param>
        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.CertificateDto>> GetCertificatesAsync(int? companyId, int? orderId, int? supplierId, int? certificateId, int? trackingId, int? stockArticleId, CertificateExpandMode? certificateExpandMode)
        {
            return GetCertificatesAsync(companyId, orderId, supplierId, certificateId, trackingId, stockArticleId, certificateExpandMode, System.Threading.CancellationToken.None);
        }

        /// <param name="companyId">Id der Firma</param>
        /// <param name="orderId">Id der Bestellung</param>
        /// <param name="supplierId">Id des Lieferanten</param>
        /// <param name="certificateId">Id eines Certificates das nicht in der Rückgabe enthalten sein soll</param>
        /// <param name="trackingId">id des Trackings falls vorhanden</param>
        /// <param name="stockArticleId">Id des Stockartikels falls vorhanden</param>
        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.CertificateDto> GetCertificates(int? companyId, int? orderId, int? supplierId, int? certificateId, int? trackingId, int? stockArticleId, CertificateExpandMode? certificateExpandMode)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetCertificatesAsync(companyId, orderId, supplierId, certificateId, trackingId, stockArticleId, certificateExpandMode)).GetAwaiter().GetResult();
        }

        /// <param name="certificateId">Id des Certificates das zurückgeliefert werden soll</param>
        /// <param name="certificateExpandMode">true, wenn die Daten des Tracking zurückgegeben werden sollen</param>
        /// <param name="trackingExpandMode">true, wenn die Daten der Bewegung zurückgegeben werden sollen</param>
        /// <param name="deliveryExpandMode">true, wenn die Wordfiles mit zurückgegeben werden sollen</param>
        /// <param name="deliveryDetailExpandMode">true, wenn die Wordfiles mit zurückgegeben werden sollen</param>
        /// <param name="companyId">Id der Firma</param>
        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.CertificateDto> GetCertificateAsync(int certificateId, CertificateExpandMode? certificateExpandMode, TrackingExpandMode? trackingExpandMode, DeliveryExpandMode? deliveryExpandMode, DeliveryDetailExpandMode? deliveryDetailExpandMode, int? companyId)
        {
            return GetCertificateAsync(certificateId, certificateExpandMode, trackingExpandMode, deliveryExpandMode, deliveryDetailExpandMode, companyId, System.Threading.CancellationToken.None);
        }

        /// <param name="certificateId">Id des Certificates das zurückgeliefert werden soll</param>
        /// <param name="certificateExpandMode">true, wenn die Daten des Tracking zurückgegeben werden sollen</param>
        /// <param name="trackingExpandMode">true, wenn die Daten der Bewegung zurückgegeben werden sollen</param>
        /// <param name="deliveryExpandMode">true, wenn die Wordfiles mit zurückgegeben werden sollen</param>
        /// <param name="deliveryDetailExpandMode">true, wenn die Wordfiles mit zurückgegeben werden sollen</param>
        /// <param name="companyId">Id der Firma</param>
        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual ZalneBex.Stock.CertificateDto GetCertificate(int certificateId, CertificateExpandMode? certificateExpandMode, TrackingExpandMode? trackingExpandMode, DeliveryExpandMode? deliveryExpandMode, DeliveryDetailExpandMode? deliveryDetailExpandMode, int? companyId)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetCertificateAsync(certificateId, certificateExpandMode, trackingExpandMode, deliveryExpandMode, deliveryDetailExpandMode, companyId)).GetAwaiter().GetResult();
        }

        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.CertificateDto> CreateCertificateAsync(CertificateDto certificate)
        {
            return CreateCertificateAsync(certificate, System.Threading.CancellationToken.None);
        }

        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual ZalneBex.Stock.CertificateDto CreateCertificate(CertificateDto certificate)
        {
            return System.Threading.Tasks.Task.Run(async () => await CreateCertificateAsync(certificate)).GetAwaiter().GetResult();
        }

        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.CertificateDto> UpdateCertificateAsync(CertificateDto certificate)
        {
            return UpdateCertificateAsync(certificate, System.Threading.CancellationToken.None);
        }

        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual ZalneBex.Stock.CertificateDto UpdateCertificate(CertificateDto certificate)
        {
            return System.Threading.Tasks.Task.Run(async () => await UpdateCertificateAsync(certificate)).GetAwaiter().GetResult();
        }

        /// <param name="certificateId">Id des Certificate der entfernt werden soll</param>
        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<string> DeleteCertificateAsync(int certificateId)
        {
            return DeleteCertificateAsync(certificateId, System.Threading.CancellationToken.None);
        }

        /// <param name="certificateId">Id des Certificate der entfernt werden soll</param>
        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual string DeleteCertificate(int certificateId)
        {
            return System.Threading.Tasks.Task.Run(async () => await DeleteCertificateAsync(certificateId)).GetAwaiter().GetResult();
        }

        /// <param name="transactionToken">übertragungscode aus überprüfung</param>
        /// <param name="certificateDto">Certificate das gespeichert werden soll</param>
        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.CertificateDto> SaveCertificateAsync(string transactionToken, CertificateDto certificateDto)
        {
            return SaveCertificateAsync(transactionToken, certificateDto, System.Threading.CancellationToken.None);
        }

        /// <param name="transactionToken">übertragungscode aus überprüfung</param>
        /// <param name="certificateDto">Certificate das gespeichert werden soll</param>
        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual ZalneBex.Stock.CertificateDto SaveCertificate(string transactionToken, CertificateDto certificateDto)
        {
            return System.Threading.Tasks.Task.Run(async () => await SaveCertificateAsync(transactionToken, certificateDto)).GetAwaiter().GetResult();
        }

        /// <param name="companyId">Id der Firma</param>
        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>> GetOrdersForCertificateAsync(int? companyId, bool? onlyMissingCertificate)
        {
            return GetOrdersForCertificateAsync(companyId, onlyMissingCertificate, System.Threading.CancellationToken.None);
        }

        /// <param name="companyId">Id der Firma</param>
        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto> GetOrdersForCertificate(int? companyId, bool? onlyMissingCertificate)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetOrdersForCertificateAsync(companyId, onlyMissingCertificate)).GetAwaiter().GetResult();
        }

        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>> GetNotCertifiedTrackingsAsync(int orderId)
        {
            return GetNotCertifiedTrackingsAsync(orderId, System.Threading.CancellationToken.None);
        }

        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto> GetNotCertifiedTrackings(int orderId)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetNotCertifiedTrackingsAsync(orderId)).GetAwaiter().GetResult();
        }
    }

#pragma warning restore 1591
}
