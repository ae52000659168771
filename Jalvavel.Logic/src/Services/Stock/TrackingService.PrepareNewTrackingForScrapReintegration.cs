/*
 * Builds unsaved tracking records for stock that re-enters from a scrap output, and fills related
 * data on lists of tracking DTOs in batch. The reintegration method names the new tracking after
 * the scrap output's number plus the next index from GetLastTrackingIndexForScrapReintegration,
 * and pairs it with an origin link back to the output tracking. ExpandTrackings turns its flag
 * enums into booleans, fetches each related set once with bulk calls, then matches the results to
 * each tracking in memory. The last two methods pass their arguments to the tracking repository
 * and return its result.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex.Enums.Analysis;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class TrackingService : ServiceBase, ITrackingService
    {
        #region Methods

        #region Create Methods

        /// <summary>
        /// Nothing is saved here; the caller gets both objects and must persist them itself.
        /// </summary>
        public (ITracking, ITrackingOrigin) PrepareNewTrackingForScrapReintegration(int outputTrackingId,string outputTrackingNumber, IStockMovement stockInput)
        {
            // The output number is needed for both the comment text and the new number, so a null
            // or empty value throws before anything is built.
            if (string.IsNullOrEmpty(outputTrackingNumber))
                throw new ArgumentNullException("Error while identified Tracking Number of scrap output");
            // Quantity goes through the ToInt32 extension, while length, width, article and
            // company are copied from the input movement. The new stock starts as AvailableInStock
            // with no certificate or delivery detail.
            var trkToCreate = new Tracking
            {
                Id = -1,
                CertificateId = null,
                StockArticleId = stockInput.StockArticleId,
                DeliveryDetailId = null,
                CompanyId = stockInput.CompanyId,
                Quantity = stockInput.Quantity.ToInt32(),
                Length = stockInput.Length,
                Width = stockInput.Width,
                Status = TrackingStatus.AvailableInStock
            };

            // Only the first translation for the main language is used. The ?. yields null if the
            // list itself is null.
            var comment = tradService.Value.GetTradList((int)SpConfiguration.Value.GeneralConfiguration.MainLanguage, new() { ObjectMultilanguageConstants.TRAD_KEY_SCRAP_OUTPUT_REINTEGRATION })?.FirstOrDefault();
            // The translated text is used as a composite format string, with the output tracking
            // number as argument 0.
            trkToCreate.Comment = string.Format(comment, outputTrackingNumber);

            //get the last index of Tracking for this scrap out
            var trkNumberDico = this.GetLastTrackingIndexForScrapReintegration(stockInput.CompanyId, new() { outputTrackingNumber });
            // For example, if the last index recorded for "T100" is 3, the new number is "T100_4".
            // With no entry for the key, or an entry whose value is null (GetValueOrDefault gives
            // 0), it becomes "T100_1".
            var increment = 1;
            if (trkNumberDico.TryGetValue(outputTrackingNumber, out var lastIndex))
                increment = lastIndex.GetValueOrDefault() + 1;

            trkToCreate.Number = $"{outputTrackingNumber}_{increment}";

            // TrackingId takes trkToCreate.Id as it is now, which is -1. Since int is copied by
            // value, it does not follow any later change to the tracking's Id.
            var trkOrigin = new TrackingOrigin
            {
                TrackingId = trkToCreate.Id,
                TrackingIdOriginId = outputTrackingId
            };

            return(trkToCreate, trkOrigin);
        }
        #endregion
               

        #region Service Methods

        /// <summary>
        /// Mutates the given DTOs in place; the flags choose which related objects are fetched and
        /// attached.
        /// </summary>
        public void ExpandTrackings(
            List<ITrackingDto> trackingToExpandList,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode = CertificateExpandMode.None,
            DeliveryExpandMode deliveryExpandMode = DeliveryExpandMode.None,
            DeliveryDetailExpandMode deliveryDetailExpandMode = DeliveryDetailExpandMode.None,
            StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None)
        {
            // With no mode or no trackings, the method returns before any service call.
            if (trackingExpandMode == TrackingExpandMode.None)
                return;

            if (trackingToExpandList is null || !trackingToExpandList.Any())
                return;

            var isExpandStockArticle = trackingExpandMode.HasFlag(TrackingExpandMode.StockArticle);
            var isExpandDelivery = trackingExpandMode.HasFlag(TrackingExpandMode.Delivery);
            var isExpandHeat = trackingExpandMode.HasFlag(TrackingExpandMode.Heat);
            var isExpandCertificate = trackingExpandMode.HasFlag(TrackingExpandMode.Certificate);
            var isExpandLinkedToNST = trackingExpandMode.HasFlag(TrackingExpandMode.LinkToNST);
            var isExpandPlateOffcut = trackingExpandMode.HasFlag(TrackingExpandMode.PlateOffcut);
            // These sub-flags decide whether certificates and deliveries are fetched per company
            // (see below) or in one call with no company.
            var subCertificateExpandMode = certificateExpandMode.HasFlag(CertificateExpandMode.Heat);
            var subDeliveryExpandMode = deliveryExpandMode.HasFlag(DeliveryExpandMode.Order);
            var trkIds = trackingToExpandList.Select(trk => trk.Id).ToHashSet();


            #region Get required data for expansion 

            IEnumerable<IStockArticleDto> stockArticles = null;
            if (isExpandStockArticle)
                stockArticles = stockManagementService.Value.GetStockArticlesByIds(trackingToExpandList.Select(trk => trk.StockArticleId).ToHashSet(), stockArticleExpandMode, ProductExpandMode.None);

            HashSet<int>? plateOffcutsIds = null;
            List<IPlateOffcutDto> plateOffcuts = null;
            if (isExpandPlateOffcut)
            {
                // Only trackings with a plate offcut pass the Where, so the -1 default is never
                // produced.
                plateOffcutsIds = trackingToExpandList.Where(trk => trk.PlateOffcutId.HasValue).Select(trk => trk.PlateOffcutId!.GetValueOrDefault(-1)).ToHashSet();
                plateOffcuts = nestingService.Value.GetPlateOffcutsByIds(plateOffcutsIds);
            }

            List<IHeatDto> heats = null;
            if (isExpandHeat)
                heats = GetHeatByTrkIds(trkIds);

            // Both lists start empty rather than null, so the per-company loop can AddRange into
            // them directly.
            List<ICertificateDto> certifList = new();
            List<IDeliveryDto> deliveries = new();
            if (isExpandCertificate || isExpandDelivery)
            {
                // With heat sub-expansion on certificates or order sub-expansion on deliveries,
                // data is fetched once per company with that company's id. For example, trackings
                // from companies 1 and 2 with both flags set cause two certificate calls and two
                // delivery calls.
                if ((isExpandCertificate && subCertificateExpandMode) || (isExpandDelivery && subDeliveryExpandMode))
                {
                    var companyIds = trackingToExpandList.Select(trk => trk.CompanyId).Distinct();
                    foreach (var companyId in companyIds)
                    {
                        IEnumerable<ITrackingDto> trkCmp = trackingToExpandList.Where(trk => trk.CompanyId == companyId);
                        if (isExpandCertificate)
                        {
                            var certifCmp = GetCertificatesByIds(trkCmp.Where(trk => trk.CertificateId > 0).Select(trk => trk.CertificateId!.Value).ToHashSet(), certificateExpandMode, TrackingExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, companyId);
                            // A null result is replaced by an empty list so AddRange does not
                            // throw.
                            if (certifCmp is null)
                                certifCmp = new();
                            certifList.AddRange(certifCmp);
                        }

                        if (isExpandDelivery)
                        {
                            var delCmp = deliveryService.Value.GetDeliveriesByDeliveryDetailIds(trkCmp.Where(trk => trk.DeliveryDetailId > 0).Select(trk => trk.DeliveryDetailId!.Value).ToHashSet(), deliveryExpandMode, deliveryDetailExpandMode, TrackingExpandMode.None, CertificateExpandMode.None, OrderExpandMode.None, OrderDetailExpandMode.None, StockArticleExpandMode.None, companyId);
                            if (delCmp is null)
                                delCmp = new();
                            deliveries.AddRange(delCmp);
                        }
                    }
                }

                if (isExpandCertificate)
                {
                    // Without heat sub-expansion, a single call across all companies replaces the
                    // list.
                    if (!subCertificateExpandMode)
                    {
                        var certifs = trackingToExpandList.Where(trk => trk.CertificateId > 0).Select(trk => trk.CertificateId!.Value).ToHashSet();
                        certifList = GetCertificatesByIds(certifs, certificateExpandMode, TrackingExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, null);
                    }
                }

                if (isExpandDelivery)
                {
                    if (!subDeliveryExpandMode)
                    {
                        var deliveryDetailIds = trackingToExpandList.Where(trk => trk.DeliveryDetailId > 0).Select(trk => trk.DeliveryDetailId!.Value).ToHashSet();
                        deliveries = deliveryService.Value.GetDeliveriesByDeliveryDetailIds(deliveryDetailIds, deliveryExpandMode, deliveryDetailExpandMode,
                            TrackingExpandMode.None, CertificateExpandMode.None, OrderExpandMode.None, OrderDetailExpandMode.None, StockArticleExpandMode.None, null);
                    }
                }
            }

            List<ITrackingDto> trkNSTList = null;
            if (isExpandLinkedToNST)
                trkNSTList = GetIsLinkedToNST(trkIds);
            #endregion

            #region Global validation
            
            // A fetch that returns nothing leaves the matching property on every tracking
            // untouched instead of overwriting it with null.
            var havingStockArticle = stockArticles is not null && stockArticles.Any();
            var havingPlateOffcut = plateOffcuts is not null && plateOffcuts.Any();
            var havingHeats = heats is not null && heats.Any();
            var havingCertificates = certifList is not null && certifList.Any();
            var havindDeliveries = deliveries is not null && deliveries.Any();
            var havindNSTList = trkNSTList is not null && trkNSTList.Any();
            #endregion

            #region Expand trackings

            foreach (var trackingToExpand in trackingToExpandList)
            {
                #region Expand StockArticle
                // Each lookup scans the fetched list linearly. No match, or an item that is not a
                // StockArticleDto, gives null through the as cast.
                if (isExpandStockArticle && havingStockArticle)
                    trackingToExpand.StockArticle = stockArticles.FirstOrDefault(sa => sa.Id == trackingToExpand.StockArticleId) as StockArticleDto;
                #endregion

                #region Expand Heat
                if (isExpandHeat && havingHeats)
                {
                    // Heats is replaced by a new list holding only the heats whose TrackingId
                    // equals this tracking's Id. Any element that is not a HeatDto becomes a null
                    // entry.
                    trackingToExpand.Heats = new HeatDtoList();
                    trackingToExpand.Heats.AddRange(heats.Where(hea => hea.TrackingId == trackingToExpand.Id).Select(hea => hea as HeatDto).ToList());
                }
                #endregion
                
                #region Expand PlateOffcut
                if (isExpandPlateOffcut && havingPlateOffcut)
                    trackingToExpand.PlateOffcut = plateOffcuts.FirstOrDefault(po => po.Id == trackingToExpand.PlateOffcutId) as PlateOffcutDto;
                #endregion
                
                #region Expand Certificate
                if (isExpandCertificate && havingCertificates)
                    trackingToExpand.Certificate = certifList.FirstOrDefault(uCertif => trackingToExpand.CertificateId == uCertif.Id) as CertificateDto;
                #endregion

                #region Expand delivery
                // The delivery chosen is the first one whose Details include a detail with this
                // tracking's DeliveryDetailId.
                if (isExpandDelivery && havindDeliveries)
                    trackingToExpand.Delivery = deliveries.FirstOrDefault(delivery => trackingToExpand.DeliveryDetailId == delivery.Details.FirstOrDefault(delivDetail => delivDetail.Id == trackingToExpand.DeliveryDetailId)?.Id) as DeliveryDto;
                #endregion
                #region Expand LinkedToNST

                // The value is true only when GetIsLinkedToNST returned this tracking flagged
                // true. A missing tracking or a false flag gives false.
                if (isExpandLinkedToNST && havindNSTList)
                    trackingToExpand.IsLinkedToNST = trkNSTList.FirstOrDefault(trk => trk.Id == trackingToExpand.Id)?.IsLinkedToNST == true;
                #endregion
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// Hands the origin to the repository and returns whatever object it gives back.
        /// </summary>
        public Objects.Stock.ITrackingOrigin CreateTrackingOriginPOCO(ITrackingOrigin trackingOrigin)
        {
            return trackingRepository.CreateTrackingOrigin(trackingOrigin);
        }

        public int DeleteTrackingOriginByTrackingIds(HashSet<int> trkIds)
        {
            // The repository's int result is returned unchanged.
            return trackingRepository.DeleteTrackingOriginByTrackingIds(trkIds);
        }

        #endregion
    }
}
