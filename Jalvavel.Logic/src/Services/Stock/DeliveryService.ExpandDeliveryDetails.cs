/*
 * Loads related data onto delivery details and validates deliveries and delivery details before
 * they are stored. ExpandDeliveryDetails collects detail IDs and stock article IDs in one pass,
 * makes at most one batch call each for trackings, delivery detail projects and stock articles,
 * and then attaches the matches to each detail in a second pass. PrepareDelivery checks every
 * company first, loads the stored copies of existing deliveries, then groups the input by company
 * so each company's configuration is read per group before numbers, duplicates and concurrent
 * changes are checked. PrepareDeliveryDetail requires a stock article on every detail and replaces
 * each detail's length and width with the values returned by the dimension coherence check.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Stock;
using ZalneBex;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class DeliveryService : ServiceBase, IDeliveryService
    {
        #region Private methods
        /// <summary>
        /// Works in place on the given details and returns nothing. Each flag in
        /// deliveryDetailExpandMode is handled on its own; for example ExpandTrackings |
        /// ExpandStockArticles triggers two fetches and leaves DeliveryDetailProjects as they were.
        /// </summary>
        private void ExpandDeliveryDetails(List<IDeliveryDetailDto> deliveryDetailToExpandList, DeliveryDetailExpandMode deliveryDetailExpandMode, TrackingExpandMode trackingExpandMode, CertificateExpandMode certificateExpandMode, DeliveryExpandMode deliveryExpandMode, StockArticleExpandMode stockArticleExpandMode)
        {
            // A None mode, a null list or an empty list makes the method a no-op, so no service is
            // called.
            if (deliveryDetailExpandMode != DeliveryDetailExpandMode.None && deliveryDetailToExpandList != null && deliveryDetailToExpandList.Any())
            {
                var isExpandTrackingEnabled = deliveryDetailExpandMode.HasFlag(DeliveryDetailExpandMode.ExpandTrackings);

                var isExpandDeliveryDetailProjectsEnabled = deliveryDetailExpandMode.HasFlag(DeliveryDetailExpandMode.ExpandDeliveryDetailProjects);

                var isExpandStockArticlesEnabled = deliveryDetailExpandMode.HasFlag(DeliveryDetailExpandMode.ExpandStockArticles);

                // Hash sets drop duplicate IDs so each ID is requested once; this same ID set is
                // also used for the project lookup.
                var deliveryDetailListIdsToExpandTracking = new HashSet<int>();

                var stockArticleIdsToExpand = new HashSet<int>();

                foreach (var deliveryDetail in deliveryDetailToExpandList)
                {
                    deliveryDetailListIdsToExpandTracking.Add(deliveryDetail.Id);

                    // Details with a null or non-positive stock article ID are left out of the
                    // article fetch.
                    if (deliveryDetail.StockArticleId != null && deliveryDetail.StockArticleId > 0)
                    {
                        stockArticleIdsToExpand.Add(deliveryDetail.StockArticleId.Value);
                    }
                }

                // Passing DeliveryDetailExpandMode.None asks for no delivery detail expansion on
                // the returned trackings.
                var trackingList = (isExpandTrackingEnabled == true) ? trackingService.Value.GetTrackingsByDeliveryDetailIds(deliveryDetailListIdsToExpandTracking, trackingExpandMode, certificateExpandMode, deliveryExpandMode, DeliveryDetailExpandMode.None) : null;

                var deliveryDetailProjectList = (isExpandDeliveryDetailProjectsEnabled == true) ? GetDeliveryDetailProjectsByDldIds(deliveryDetailListIdsToExpandTracking) : null;

                var stockArticleIdDictionary = (isExpandStockArticlesEnabled == true) ? stockManagementService.Value.GetStockArticlesByIdsAsDictionary(stockArticleIdsToExpand, stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode.None) : null;

                // When a fetch returned nothing, the matching property on every detail keeps its
                // current value instead of being set to an empty collection.
                var isTrackingListValid = trackingList != null && trackingList.Any();

                var isDeliveryDetailProjectListValid = deliveryDetailProjectList != null && deliveryDetailProjectList.Any();

                var isDictionaryStockArticleListValid = stockArticleIdDictionary != null && stockArticleIdDictionary.Any();

                foreach (var deliveryDetailToExpand in deliveryDetailToExpandList)
                {
                    if (isExpandTrackingEnabled == true && isTrackingListValid == true)
                    {
                        // Each detail scans the whole tracking list, so cost grows with details
                        // times trackings; an item that is not a TrackingDto becomes a null entry
                        // through the as cast.
                        deliveryDetailToExpand.Trackings = trackingList.Where(trk => trk.DeliveryDetailId == deliveryDetailToExpand.Id).Select(trk => trk as TrackingDto).ToList();
                    }

                    if (isExpandDeliveryDetailProjectsEnabled == true && isDeliveryDetailProjectListValid == true)
                    {
                        // Same per-detail filter, wrapped in a new DeliveryDetailProjectDtoList; a
                        // detail with no projects gets an empty list as long as some other detail
                        // had projects.
                        deliveryDetailToExpand.DeliveryDetailProjects = new DeliveryDetailProjectDtoList(deliveryDetailProjectList.Where(dlp => dlp.DeliveryDetailId == deliveryDetailToExpand.Id).Select(
                            dlp => dlp as DeliveryDetailProjectDto));
                    }

                    if (isExpandStockArticlesEnabled == true && isDictionaryStockArticleListValid == true &&
                        deliveryDetailToExpand.StockArticleId != null && deliveryDetailToExpand.StockArticleId > 0)
                    {
                        // Looks the article up by the ID gathered in the first pass; a value that
                        // is not a StockArticleDto is stored as null through the as cast.
                        deliveryDetailToExpand.StockArticle = stockArticleIdDictionary[deliveryDetailToExpand.StockArticleId.Value] as StockArticleDto;
                    }
                }
            }
        }

        /// <summary>
        /// Validates and normalises deliveries before saving and stops at the first failing one, so
        /// deliveries handled earlier in the loop may already have a new Number or trimmed
        /// DeliveryDateTime. isImportProcess lets a supplied number be kept on new deliveries.
        /// </summary>
        private void PrepareDelivery(List<IDelivery> deliveryToPrepareList, bool isImportProcess)
        {
            // A null list fails here; an empty list passes, loads the companies and then does
            // nothing else.
            if (deliveryToPrepareList == null) throw new ArgumentNullException(JsonConvert.SerializeObject(deliveryToPrepareList, Formatting.Indented));

            // Loaded once and searched per delivery with FirstOrDefault.
            var companyIdList = baseInfoService.Value.GetAllCompanies();

            foreach (var deliveryToPrepare in deliveryToPrepareList)
            {
                // A CompanyId of zero or less is a validation error carrying the serialized
                // delivery; a positive ID missing from the company list raises a business error
                // instead.
                if (deliveryToPrepare.CompanyId <= 0) throw new LogicException(ErrorCode.ValidationError, message: JsonConvert.SerializeObject(deliveryToPrepare, Formatting.Indented));

                var company = companyIdList.FirstOrDefault(cpy => cpy.Id == deliveryToPrepare.CompanyId);

                if (company == null) throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ExternalError, string.Format("Bolnavyň ID {0} tapylmady. ", deliveryToPrepare.CompanyId));
            }

            // Only deliveries with a positive Id already exist; their IDs are fetched in a single
            // call so stored values can be compared below.
            var deliveryIdList = new HashSet<int>();

            var deliveryToPrepareGrouppedByCompanyList = new Dictionary<int, List<IDelivery>>();

            foreach (var delivery in deliveryToPrepareList)
            {
                if (delivery.Id > 0)
                {
                    deliveryIdList.Add(delivery.Id);
                }

                // Groups the deliveries keyed by CompanyId so company configuration is handled
                // once per group.
                delivery.AddToDictionary(deliveryToPrepareGrouppedByCompanyList, dlv => dlv.CompanyId, dlv => dlv);
            }

            // Null when every delivery is new, which makes deliveryToPrepareDto null below; all
            // expand modes are None so only the deliveries themselves are loaded.
            var deliveryDictionary = (!deliveryIdList.Any()) ? null : GetDeliveryByIds(deliveryIdList, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, TrackingExpandMode.None, CertificateExpandMode.None, OrderExpandMode.None, OrderDetailExpandMode.None, StockArticleExpandMode.None);

            foreach (var deliveryToPrepareGrouppedByCompany in deliveryToPrepareGrouppedByCompanyList)
            {
                var companyId = deliveryToPrepareGrouppedByCompany.Key;

                ((SolveVanBaseConfiguration)SpConfiguration.Value.GetCompanyConfiguration(companyId)).LoadParameters(new string[] { "<parameter>" });

                // A non-blank DeliveryAutoNumber setting switches the company to automatic
                // numbering; otherwise every delivery must carry its own number.
                var isAutoNumberModeEnabled = !string.IsNullOrWhiteSpace(SpConfiguration.Value.GetCompanyConfiguration(companyId).DeliveryAutoNumber);

                foreach (var deliveryToPrepare in deliveryToPrepareGrouppedByCompany.Value)
                {
                    // Linear search by Id; null for new deliveries or for IDs the fetch did not
                    // return.
                    var deliveryToPrepareDto = (deliveryDictionary != null) ? deliveryDictionary.FirstOrDefault(dld => dld.Id == deliveryToPrepare.Id) : null;

                    if (isAutoNumberModeEnabled == true)
                    {
                        if (deliveryToPrepare.Id <= 0)
                        {
                            // Outside an import a new delivery always gets a generated number,
                            // replacing any supplied one; during an import a supplied non-blank
                            // number is kept.
                            if (isImportProcess == false || string.IsNullOrWhiteSpace(deliveryToPrepare.Number) == true)  // If an import process is in progress, the "Number" attribute is communicated with both the source and destination PelveFen instances
                            {
                                deliveryToPrepare.Number = this.GetDeliveryAutoNumber(deliveryToPrepare.CompanyId, deliveryToPrepare.DeliveryDateTime);

                                if (string.IsNullOrWhiteSpace(deliveryToPrepare.Number) == true) throw new LogicException(ErrorCode.SystemError, message: "Failed to get new delivery number! " + deliveryToPrepare.Number);
                            }
                        }
                        else
                        {
                            // Under auto numbering an existing delivery must have been loaded, and
                            // its number must equal the stored one, so a changed number is
                            // reported as a concurrency error.
                            if (deliveryToPrepareDto == null) throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ExternalError, string.Format("Gelip gideniň ID {0} saýlanyp alynmady. ", deliveryToPrepare.Id));

                            if (deliveryToPrepare.Number != deliveryToPrepareDto.Number)
                                throw new LogicException(ErrorCode.ConcurrencyError, message: string.Format("A different delivery was modified by another user!{0}Delivery ID:{1}", Environment.NewLine, deliveryToPrepare.Id));
                        }
                    }
                    else // If the orders are manually numbered the number field must be filled 
                    {
                        if (string.IsNullOrWhiteSpace(deliveryToPrepare.Number) == true)
                        {
                            throw new LogicException(ErrorCode.ValidationError, message: "Document Number cannot be empty!");
                        }
                    }

                    // Runs the duplicate check for new deliveries and for existing ones whose
                    // number differs from the stored one; an existing delivery keeping its number
                    // is skipped, so it cannot match itself. The lookup is scoped by OrderId, so
                    // the same number under another order passes.
                    if (deliveryToPrepare.Id <= 0 || deliveryToPrepare.Number != ((deliveryToPrepareDto != null) ? deliveryToPrepareDto.Number : null))
                    {
                        var existingDelivery = GetDeliveryByNumber(deliveryToPrepare.OrderId, deliveryToPrepare.Number, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, TrackingExpandMode.None, CertificateExpandMode.None, OrderExpandMode.None, OrderDetailExpandMode.None, StockArticleExpandMode.None, null);

                        if (existingDelivery != null) throw new LogicException(ErrorCode.DuplicateValue, message: string.Format("Another delivery with the number '{0}' is created for this Order!{1}Order ID:{2}", existingDelivery.Number, Environment.NewLine, deliveryToPrepare.OrderId));
                    }

                    // CompanyId and OrderId of an existing delivery must match the stored values;
                    // any difference is treated as a concurrent change.
                    if (deliveryToPrepareDto != null && deliveryToPrepare.CompanyId != deliveryToPrepareDto.CompanyId) throw new LogicException(ErrorCode.ConcurrencyError, message: string.Format("Delivery's Company ID was modified by another user!{0}Delivery ID:{1}", Environment.NewLine, deliveryToPrepare.Id));

                    if (deliveryToPrepareDto != null && deliveryToPrepare.OrderId != deliveryToPrepareDto.OrderId) throw new LogicException(ErrorCode.ConcurrencyError, message: string.Format("Delivery's Order ID was modified by another user!{0}Delivery ID:{1}", Environment.NewLine, deliveryToPrepare.Id));

                    deliveryToPrepare.DeliveryDateTime = deliveryToPrepare.DeliveryDateTime.RemoveMs();
                }
            }
        }

        /// <summary>
        /// Unlike PrepareDelivery, an empty list is rejected here as well as a null one.
        /// </summary>
        private void PrepareDeliveryDetail(List<IDeliveryDetail> deliveryDetailToPrepareList)
        {
            if (deliveryDetailToPrepareList == null || !deliveryDetailToPrepareList.Any()) throw new ArgumentNullException(JsonConvert.SerializeObject(deliveryDetailToPrepareList, Formatting.Indented));

            var stockArticleIdList = new HashSet<int>();

            foreach (var deliveryDetail in deliveryDetailToPrepareList)
            {
                // A missing or non-positive stock article ID is a validation error carrying the
                // serialized detail, so every detail reaching the fetch below has an article.
                if (deliveryDetail.StockArticleId.GetValueOrDefault() <= 0) throw new LogicException(ErrorCode.ValidationError, message: JsonConvert.SerializeObject(deliveryDetail, Formatting.Indented));

                if (deliveryDetail.StockArticleId > 0)
                {
                    stockArticleIdList.Add(deliveryDetail.StockArticleId.Value);
                }
            }

            // One batch fetch for all distinct article IDs, without expansions.
            var stockArticleDictionary = stockManagementService.Value.GetStockArticlesByIdsAsDictionary(stockArticleIdList, StockArticleExpandMode.None, ZalneBex.Enums.Base.ProductExpandMode.None);

            // The check returns a tuple whose first two values overwrite Length and Width and
            // whose third is discarded; OrderDetailId > 0 is passed as a boolean argument.
            foreach (var deliveryDetail in deliveryDetailToPrepareList)
            {
                (deliveryDetail.Length, deliveryDetail.Width, _) = CheckStockArticleDimensionsPlateOffcutCoherence(stockArticleDictionary, null, deliveryDetail.StockArticleId.Value, true, deliveryDetail.Length, deliveryDetail.Width,
                    deliveryDetail.OrderDetailId > 0, null, null, null);
            }
        }
        #endregion
    }
}
