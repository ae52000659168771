/*
 * Declares the data-access contract for stock certificates, trackings, tracking origins and heats,
 * filtered mostly by company, order, supplier, delivery detail or certificate ids. Most batch
 * methods take a HashSet of ids, so duplicate ids never reach the implementation. Most deletes
 * return an int, while DeleteCertificateReference returns nothing. CreateTrackings returns
 * nothing, whereas UpdateTrackings hands back a list of trackings.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
namespace Jalvavel.Logic.Repositories.Stock
{
    /// <summary>
    /// Inherits IDisposable, so whoever obtains a repository owns it and should dispose it when
    /// done, for example with a using block.
    /// </summary>
    internal interface ITrackingRepository : IDisposable
    {
        /// <summary>
        /// Every filter id defaults to -1, so a caller can pass only the filters it needs as named
        /// arguments.
        /// </summary>
        List<ICertificate> GetCertificates(int cpyId = -1, int ordId = -1, int supId = -1, int crtId = -1, int trkId = -1, int staId = -1);
        ICertificate GetCertificate(int certificateId, CertificateExpandMode certificateExpandMode);
        ICertificate CreateCertificate(ICertificate certificate);
        ICertificate UpdateCertificate(ICertificate certificate);
        int DeleteCertificates(HashSet<int> crtIds);
        int GetCertificateCompanyId(int certificateId);
        List<ICertificate> GetCertificatesByNumberAndSupplierId(List<ICertificate> certificates);
        List<ICertificate> GetCertificateWithNbTrackings(HashSet<int> crtIds);
        List<ICertificate> GetCertificatesByIds(HashSet<int> crtIds);
        List<ITracking> GetNotCertifiedTrackings(int ordId);
        List<ITracking> GetTrackings(ITrackingListFilter trackingListFilter);
        List<ITracking> GetTrackingsByIds(HashSet<int> trackingIdList);
        List<ITracking> GetTrackingsWithLocation(HashSet<int> trackingIdList);
        List<ITracking> GetTrackingsWithLocationAndMovement(HashSet<int> trackingIdList);
        List<ITracking> GetTrackingsByNumbers(int cpyId, HashSet<string> trackingNameList);
        List<ITracking> GetAvailableTrackings(ITrackingListFilter trackingListFilter);
        List<ITracking> GetAvailableTrackingsForManualBar(ITrackingListFilter trackingListFilter);
        ITracking GetTrackingByName(int cpyId, string name);
        ISupplier GetOrderSupplierFromTrackingId(int trackingId);
        void CreateTrackings(List<ITracking> trackings);
        List<ITracking> UpdateTrackings(List<ITracking> trackings);
        int DeleteTrackings(HashSet<int> trkIds);
        List<ITracking> GetTrackingsByDeliveryDetailIds(HashSet<int> dldIds);
        void DeleteCertificateReference(int crtId);
        List<ITracking> GetIsLinkedToNST(HashSet<int> trkIds);
        List<ITracking> GetTrackingByOrderIds(HashSet<int> ordIds);
        List<ITracking> GetTrackingsByCertificateIds(HashSet<int> crtIds);
        /// <summary>
        /// Year and month are nullable, so a caller can ask for the next number of a company
        /// without giving one or both of them.
        /// </summary>
        int GetNextTrackingNumber(int cpyId, int? year, int? month);
        /// <summary>
        /// Keyed by origin tracking number with a nullable int value, so a number can map to null
        /// instead of an index.
        /// </summary>
        Dictionary<string, int?> GetLastTrackingIndexForScrapReintegration(int companyId, HashSet<string> originTrackingNumberList);
        ITrackingOrigin CreateTrackingOrigin(ITrackingOrigin trackingOrigin);
        int DeleteTrackingOriginByTrackingIds(HashSet<int> trkIds);
        IHeat CreateHeat(IHeat heat);
        /// <summary>
        /// Takes a single manager object rather than separate create, update and delete calls, so
        /// all heat changes travel as one argument.
        /// </summary>
        void ManageHeats(IHeatManager heatManager);
        int DeleteHeatByTrackingIds(HashSet<int> trkIds);
        int DeleteHeatsByCertificateIds(HashSet<int> crtIds);
        List<IHeat> GetHeatByTrkIds(HashSet<int> trkIds);
    }
}
