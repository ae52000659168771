/*
 * Declares the contract for reading and writing certificates, trackings, tracking origins and
 * tracking heats. Most reads take one expand-mode enum for each related entity (tracking,
 * certificate, delivery, delivery detail), so the caller chooses how much of the graph comes back.
 * Many operations come in two forms: one returns DTO interfaces, and a POCO variant works on
 * ITracking, ICertificate or ITrackingOrigin objects. Bulk lookups and deletes take HashSet<int>
 * ids, which already removes duplicates, and each delete returns an int.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    public interface ITrackingService
    {
        #region Certificate
        /// <summary>
        /// All six ids default to -1 and the expand mode defaults to None, so a caller can use
        /// named arguments to set only the ids it needs.
        /// </summary>
        List<ICertificateDto> GetCertificates(
            int cpyId = -1,
            int ordId = -1,
            int supId = -1,
            int crtId = -1,
            int trkId = -1,
            int staId = -1,
            CertificateExpandMode certificateExpandMode = CertificateExpandMode.None);

        /// <summary>
        /// Unlike GetCertificates, every expand mode here must be passed explicitly, and the
        /// company id is a nullable int with no -1 default.
        /// </summary>
        ICertificateDto GetCertificate(int certificateId,
            CertificateExpandMode certificateExpandMode,
            TrackingExpandMode trackingExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode,
            int? cpyId);

        /// <summary>
        /// The transaction token is an optional byte array that defaults to null; UpdateCertificate
        /// and SaveCertificate accept the same optional parameter.
        /// </summary>
        ICertificateDto CreateCertificate(ICertificateDto certificateDto, byte[] transactionToken = null);

        ICertificateDto UpdateCertificate(ICertificateDto certificateDto, byte[] transactionToken = null);

        ICertificateDto SaveCertificate(ICertificateDto certificateDto, byte[] transactionToken = null);

        int DeleteCertificates(HashSet<int> crtIds);

        /// <summary>
        /// Takes a list of certificate DTOs as input and returns a list of the same type, so the
        /// lookup keys travel inside the DTOs.
        /// </summary>
        List<ICertificateDto> GetCertificatesByNumberAndSupplierId(List<ICertificateDto> certificates);

        /// <summary>
        /// Returns POCO ICertificate objects rather than DTOs, for a set of certificate ids.
        /// </summary>
        List<ICertificate> GetCertificateWithNbTrackingsPOCO(HashSet<int> crtIds);

        /// <summary>
        /// Set-based counterpart of GetCertificate, with the same four expand modes and nullable
        /// company id, but for many ids at once.
        /// </summary>
        List<ICertificateDto> GetCertificatesByIds(
            HashSet<int> crtIds,
            CertificateExpandMode certificateExpandMode,
            TrackingExpandMode trackingExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode,
            int? cpyId);

        #endregion Certificate

        #region Tracking
        List<ITrackingDto> GetNotCertifiedTrackings(int ordId);
        List<ITrackingDto> GetTrackings(ITrackingListFilterDto trackingListFilterDto);

        /// <summary>
        /// The expand parameters run in a different order from GetCertificate: the tracking mode
        /// comes first and the certificate mode second, so positional arguments must follow this
        /// order.
        /// </summary>
        ITrackingDto GetTrackingByName(
            int cpyId,
            string name,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode);

        List<ITrackingDto> GetAvailableTrackings(ITrackingListFilterDto trackingListFilterDto);
        
        List<ITrackingDto> GetAvailableTrackingsForManualBar(ITrackingListFilterDto trackingListFilterDto);

        ITrackingLabelsGenerationResultDto GenerateTrackingLabels(GenerateTrackingLabelsArgsDto args);

        ITrackingValidationResultDto ValidateTracking(ITrackingValidationInfoDto validationInfo);

        ISupplierDto GetOrderSupplierFromTrackingId(int trackingId);

        /// <summary>
        /// Only the company id and the list are required; the tracking and stock-article expand
        /// modes both default to None.
        /// </summary>
        List<ITrackingDto> CreateTrackings(
            int companyId,
            List<ITrackingDto> trackingsDto,
            TrackingExpandMode trackingExpandMode = TrackingExpandMode.None,
            StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None);

        /// <summary>
        /// POCO variant of CreateTrackings, which returns nothing.
        /// </summary>
        void CreateTrackingsPOCO(int companyId, List<ITracking> trackings);
        
        List<ITrackingDto> GetTrackingsByNumbers(int cpyId, HashSet<string> trackingNameList);
        List<ITrackingDto> UpdateTrackings(int companyId, List<ITrackingDto> trackings);
        List<ITracking> UpdateTrackingsPOCO(int companyId, List<ITracking> trackings);
        List<ITrackingDto> SaveTrackings(int companyId, List<ITrackingDto> trackings);

        /// <summary>
        /// Only the tracking expand mode is required; the certificate, delivery and delivery-detail
        /// modes default to None.
        /// </summary>
        List<ITrackingDto> GetTrackingsByIds(
            HashSet<int> trackingIdList,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode = CertificateExpandMode.None,
            DeliveryExpandMode deliveryExpandMode = DeliveryExpandMode.None,
            DeliveryDetailExpandMode deliveryDetailExpandMode = DeliveryDetailExpandMode.None);

        /// <summary>
        /// Returns the trackings keyed by int instead of as a list, and takes no expand modes.
        /// </summary>
        Dictionary<int, ITrackingDto> GetTrackingsByIdsAsDictionary(HashSet<int> trackingIdList);

        List<ITracking> GetTrackingsByIdsPOCO(HashSet<int> trackingIdList);
        List<ITrackingDto> GetTrackingsWithLocation(HashSet<int> trackingIdList);
        List<ITrackingDto> GetTrackingsWithLocationAndMovement(HashSet<int> trackingIdList);

        int DeleteTrackings(HashSet<int> trkIds);

        /// <summary>
        /// Looks up trackings by delivery-detail ids, with all four expand modes required.
        /// </summary>
        List<ITrackingDto> GetTrackingsByDeliveryDetailIds(
            HashSet<int> dldIds,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode);

        List<ITracking> GetTrackingsByDeliveryDetailIdsPOCO(HashSet<int> dldIds);

        /// <summary>
        /// Takes a single certificate id and returns nothing.
        /// </summary>
        void DeleteCertificateReference(int crtId);
        List<ITrackingDto> GetIsLinkedToNST(HashSet<int> trkIds);

        List<ITrackingDto> GetTrackingByOrderIds(
            HashSet<int> ordIds,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode);

        List<ITrackingDto> GetTrackingsByCertificateIds(
            HashSet<int> crtIds,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode);

        ITrackingBarcodeInfoDto GetTrackingBarcodeInfos(ITrackingBarcodeArgsDto trackingBarcodeArgs);

        /// <summary>
        /// Builds a tracking number string from a company id and a creation date.
        /// </summary>
        string GetNewTrackingNumber(int cpyId, DateTime creationDate);

        /// <summary>
        /// Keys are the origin tracking numbers passed in; values are nullable ints.
        /// </summary>
        Dictionary<string, int?> GetLastTrackingIndexForScrapReintegration(
            int companyId, 
            HashSet<string> originTrackingNumberList);

        (ITracking, ITrackingOrigin) PrepareNewTrackingForScrapReintegration(
            int outputTrackingId,
            string outputTrackingNumber,
            IStockMovement stockInput);
        #endregion Tracking

        /// <summary>
        /// Returns nothing. Besides the four modes the getters use, it also takes a
        /// StockArticleExpandMode, which the id-based getters do not accept.
        /// </summary>
        void ExpandTrackings(
            List<ITrackingDto> trackingToExpandList,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode,
            StockArticleExpandMode stockArticleExpandMode);

        #region TrackingOrigin
        ITrackingOrigin CreateTrackingOriginPOCO(ITrackingOrigin trackingOrigin);
        int DeleteTrackingOriginByTrackingIds(HashSet<int> trkIds);
        #endregion TrackingOrigin

        #region TrackingHeat
        /// <summary>
        /// Takes and returns tracking DTOs rather than heat DTOs.
        /// </summary>
        List<ITrackingDto> SaveTrackingHeats(List<ITrackingDto> trackings);
        int DeleteHeatByTrackingIds(HashSet<int> trkIds);
        int DeleteHeatsByCertificateIds(HashSet<int> crtIds);
        List<IHeatDto> GetHeatByTrkIds(HashSet<int> trkIds);
        /// <summary>
        /// Same input as GetHeatByTrkIds, but the heats are grouped in lists under int keys.
        /// </summary>
        Dictionary<int, List<IHeatDto>> GetHeatByTrkIdsDictionary(HashSet<int> trkIds);

        #endregion TrackingHeat
    }
}
