/*
 * Reads certificates from the repository, maps them to DTOs and passes them through
 * ExpandCertificates so that trackings, documents and countries are attached as the expand mode
 * asks. The repository is injected directly, while every other collaborator is wrapped in Lazy and
 * is created only when its Value is first read. The list read never expands trackings, deliveries
 * or delivery details, and it reuses its company filter as the company id for documents. The
 * single read forwards all expand modes and skips expansion when nothing is found.
 */
namespace Jalvavel.Logic.Services.Stock
{
    using System;
    using Jalvavel.Logic.Services.Base;
    using Jalvavel.Logic.Repositories.Stock;
    using Jalvavel.Logic.Services.Documents;
    using System.Collections.Generic;
    using ZalneBex.Enums.Stock;
    using Jalvavel.Logic.Mappers.Stock;

    internal partial class TrackingService : ServiceBase, ITrackingService
    {

        #region DI

        private readonly ITrackingRepository trackingRepository;

        /// <summary>
        /// Lazy wrappers defer building each service until its Value is read; for example,
        /// documentService is resolved only when documents are expanded.
        /// </summary>
        private readonly Lazy<IExportDataService> exportDataService;
        private readonly Lazy<IDocumentService> documentService;
        private readonly Lazy<IBaseInfoService> baseInfoService;
        private readonly Lazy<IStockManagementService> stockManagementService;
        private readonly Lazy<IReportService> reportService;
        private readonly Lazy<IDeliveryService> deliveryService;
        private readonly Lazy<Nesting.INestingService> nestingService;
        private readonly Lazy<Nesting.INestingStockService> nestingStockService;
        private readonly Lazy<ITradService> tradService;
        private readonly Lazy<IBookingService> bookingService;

        /// <summary>
        /// Only stores its arguments; nothing is resolved or called here.
        /// </summary>
        public TrackingService(ITrackingRepository trackingRepository
            , Lazy<IExportDataService> exportDataService
            , Lazy<IDocumentService> documentService
            , Lazy<IBaseInfoService> baseInfoService
            , Lazy<IStockManagementService> stockManagementService
            , Lazy<IReportService> reportService
            , Lazy<IDeliveryService> deliveryService
            , Lazy<Nesting.INestingService> nestingService
            , Lazy<Nesting.INestingStockService> nestingStockService
            , Lazy<ITradService> tradService
            , Lazy<IBookingService> bookingService
        )
        {
            this.trackingRepository = trackingRepository;
            this.exportDataService = exportDataService;
            this.documentService = documentService;
            this.baseInfoService = baseInfoService;
            this.stockManagementService = stockManagementService;
            this.reportService = reportService;
            this.deliveryService = deliveryService;
            this.nestingService = nestingService;
            this.nestingStockService = nestingStockService;
            this.tradService = tradService;
            this.bookingService = bookingService;
        }

        #endregion DI

        #region Jalvavel.Logic.Services.Stock.Tracking

        /// <summary>
        /// With the default cpyId of -1, requesting the Documents flag throws in
        /// ExpandCertificates, because documents need a positive company id.
        /// </summary>
        public List<ZalneBex.Stock.ICertificateDto> GetCertificates(int cpyId = -1, int ordId = -1, int supId = -1, int crtId = -1, int trkId = -1, int staId = -1, CertificateExpandMode certificateExpandMode = CertificateExpandMode.None)
        {
            var certificate = TrackingMapper.ToDto.CertificateList(trackingRepository.GetCertificates(cpyId: cpyId, ordId: ordId, supId: supId, crtId: crtId, trkId: trkId, staId: staId));

            // Nested trackings, deliveries and delivery details are always left unexpanded here,
            // whatever the caller asks for.
            ExpandCertificates(certificate, certificateExpandMode: certificateExpandMode, trackingExpandMode: TrackingExpandMode.None, deliveryExpandMode: DeliveryExpandMode.None, deliveryDetailExpandMode: DeliveryDetailExpandMode.None, cpyId: cpyId);

            return certificate;
        }

        public ZalneBex.Stock.ICertificateDto GetCertificate(int certificateId, CertificateExpandMode certificateExpandMode, TrackingExpandMode trackingExpandMode, DeliveryExpandMode deliveryExpandMode, DeliveryDetailExpandMode deliveryDetailExpandMode, int? cpyId)
        {
            // The certificate expand mode is also given to the repository, in addition to being
            // used for expansion below.
            ZalneBex.Stock.ICertificateDto certificate = TrackingMapper.ToDto.Certificate(trackingRepository.GetCertificate(certificateId: certificateId, certificateExpandMode: certificateExpandMode));

            // A null result skips expansion and is returned as is.
            if (certificate != null)
            {
                // Wrapping the one certificate in a list reuses the batched expansion path.
                ExpandCertificates(new List<ZalneBex.Stock.ICertificateDto>() { certificate }, certificateExpandMode: certificateExpandMode, trackingExpandMode: trackingExpandMode, deliveryExpandMode: deliveryExpandMode, deliveryDetailExpandMode: deliveryDetailExpandMode, cpyId: cpyId);
            }

            return certificate;
        }

        #endregion Jalvavel.Logic.Services.Stock.Tracking
    }
}
