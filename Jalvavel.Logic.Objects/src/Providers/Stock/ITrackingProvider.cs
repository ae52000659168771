/*
 * Declares the data-access contract for stock certificates, trackings, tracking origins and heats.
 * Lookups mostly take a HashSet<int> of ids, so duplicate ids collapse before a call. Creates and
 * updates take and return the logic objects, and deletes return an int. Several tracking lookups
 * accept certificate ids, which links certificates to their trackings, and heats can be deleted by
 * tracking ids or by certificate ids.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Providers.Stock
{
    public interface ITrackingProvider
    {
        /// <summary>
        /// Every filter defaults to -1, so a caller can pass by name only the filters it needs.
        /// </summary>
        List<ICertificate> GetCertificates(int cpyId = -1, int ordId = -1, int supId = -1, int crtId = -1, int trkId = -1, int staId = -1);

        ICertificate GetCertificate(int certificateId, CertificateExpandMode certificateExpandMode);

        ICertificate CreateCertificate(ICertificate certificate);

        ICertificate UpdateCertificate(ICertificate certificate);

        int DeleteCertificates(HashSet<int> crtIds);

        int GetCertificateCompanyId(int crtId);

        /// <summary>
        /// Each entry pairs a number with a supplier id, so the same number under two suppliers
        /// makes two distinct entries in the set.
        /// </summary>
        List<ICertificate> GetCertificatesByNumberAndSupplierId(HashSet<(string number, int supplierId)> numbers);

        List<ICertificate> GetCertificateWithNbTrackings(HashSet<int> crtIds);

        List<ICertificate> GetCertificatesByIds(HashSet<int> crtIds);

        List<ITracking> GetTrackings(ITrackingListFilter trackingListFilter);

        List<ITracking> GetTrackingsWithLocation(HashSet<int> trackingIdList);

        List<ITracking> GetTrackingsWithLocationAndMovement(HashSet<int> trackingIdList);

        List<ITracking> UpdateTrackings(List<ITracking> trackings);

        int DeleteTrackings(HashSet<int> trkIds);

        ITracking GetTracking(int trkId);

        ITracking GetTrackingByName(int cpyId, string name);

        List<ITracking> GetTrackingsByIds(HashSet<int> trkIds);

        List<ITracking> GetTrackingsByNumbers(int cpyId, HashSet<string> trkNumbers);

        List<ITracking> GetTrackingsByCertificateIds(HashSet<int> crtIds);

        /// <summary>
        /// The Begin and End pairs for certificates and heats are separate methods returning bool;
        /// nothing in the interface ties them together, so the call order rests with the caller.
        /// </summary>
        bool BeginCreateCertificates();

        bool EndCreateCertificates();

        bool BeginCreateHeats();

        bool EndCreateHeats();

        List<ITracking> GetNotCertifiedTrackings(int ordId);

        List<ITracking> GetAvailableTrackings(ITrackingListFilter trackingListFilter);

        List<ITracking> GetAvailableTrackingsForManualBar(ITrackingListFilter trackingListFilter);

        void CreateTrackings(List<ITracking> trackings);

        List<ITracking> GetTrackingsByDeliveryDetailIds(HashSet<int> dldIds);

        void DeleteCertificateReference(int crtId);

        List<ITracking> GetIsLinkedToNST(HashSet<int> trkIds);

        List<ITracking> GetTrackingByOrderIds(HashSet<int> ordIds);

        int GetNextTrackingNumber(int cpyId, int? year, int? month);

        Dictionary<string, int?> GetLastTrackingIndexForScrapReintegration(int companyId, HashSet<string> originTrackingNumberList);

        ITrackingOrigin CreateTrackingOrigin(ITrackingOrigin trackingOrigin);

        int DeleteTrackingOriginByTrackingIds(HashSet<int> trkIds);

        IHeat CreateHeat(IHeat heat);

        int DeleteHeatByTrackingIds(HashSet<int> trkIds);

        int DeleteHeatsByCertificateIds(HashSet<int> crtIds);

        List<IHeat> GetHeatByTrkIds(HashSet<int> trkIds);
    }
}
