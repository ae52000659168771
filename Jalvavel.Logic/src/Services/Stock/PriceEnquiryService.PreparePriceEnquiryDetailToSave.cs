using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using ZalneBex.Enums;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Repositories.Analysis;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Objects.Exceptions;
using ZalneBex.Enums.Analysis;
using System.Collections.Concurrent;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class PriceEnquiryService : ServiceBase, IPriceEnquiryService
    {
        
        private void PreparePriceEnquiryDetailToSave(
            ZalneBex.Stock.IPriceEnquiryDetailSaveDto detailToPrepare,
            ZalneBex.Stock.IPriceEnquiryDto existingPriceEnquiry)
        {
            // Each edited line must match a line that is already saved on this enquiry, looked up
            // by Id; a line not found there stops the save.
            var existingDetail = existingPriceEnquiry.Details.FirstOrDefault(d => d.Id == detailToPrepare.Id);
            if (existingDetail == null)
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PriceEnquiryRelatedPurchaseRequestNotFound, string.Format(TextLocal.PriceEnquiryDetailNotFound, detailToPrepare.Id, existingPriceEnquiry.Id));
            else if (existingDetail.Status == PriceEnquiryDetailStatus.Invalid)
            {
                //Pour les détails invalides, on n'autorise que le changement d'index
                if (existingDetail.StockArticle.ProfileId != detailToPrepare.ProfileId || existingDetail.StockArticle.TreatmentId != detailToPrepare.TreatmentId
                        || existingDetail.StockArticle.MaterialId != detailToPrepare.MaterialId || existingDetail.StockArticle.ProductId != detailToPrepare.ProductId
                        || existingDetail.Quantity != detailToPrepare.Quantity || existingDetail.Length != detailToPrepare.Length || existingDetail.Width != detailToPrepare.Width || existingDetail.Weight != detailToPrepare.Weight
                        || (existingDetail.Comment ?? "") != (detailToPrepare.Comment ?? ""))
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DetailUpdateNotAllowed, string.Format(TextLocal.PriceEnquiryForbiddenDetailChangesOnInvalid, detailToPrepare.Id, detailToPrepare.Index));
            }

            //On prépare le détail pour la sauvegarde
            var detailToSave = detailToPrepare.ToSavePoco();
            //Le status ne doit pas changer à l'identique de l'existant
            detailToSave.Status = existingDetail.Status;
            ///On calcule le champ purchaserequestdetailid à partir de celui alimenté dans la boite: valable en création ou en modification
            detailToSave.PurchaseRequestDetailId = existingDetail.PurchaseRequestDetailId;
            // This is called after the status and purchase request link are copied from the saved
            // line, so the weight check sees the line as it will be stored.
            PreparePriceEnquiryDetailKeyToSave(detailToSave);
            ///On calcule le champ productionchange à partir de celui alimenté dans la boite: valable en modification
            UpdateProductionChange_PriceEnquiryDetail(detailToSave, existingDetail);
            // Every prepared line is added to the update list, including invalid lines whose only
            // change is allowed by the check above.
            priceEnquiryManager.PriceEnquiryDetailToUpdateKeyList.Add(detailToSave);
            // Zero or negative article ids are not recorded as used.
            if (detailToSave.StockArticleId > 0)
            {
                priceEnquiryManager.UsedStockArticleIdList.Add(detailToSave.StockArticleId);
            }
        }
        
        private void PreparePriceEnquiryDetailKeyToSave(Jalvavel.Logic.Objects.Stock.IPriceEnquiryDetailSave detailToSave)
        {
            // A null weight and a zero weight are both treated as empty. These lines are only
            // collected here; their weight is filled in later by ApplyEmptyWeights.
            if ((detailToSave.Weight ?? 0) == 0)
            {
                hasEmptyWeights = true;
                detailEmptyWeightList.Add(detailToSave);
            }
        }

        /// <summary>
        /// Both created lines and updated lines are checked. The order per line is quantity first,
        /// then dimensions, then weight, so a bad quantity is reported before the others.
        /// </summary>
        private void PrepareEmptyWeights()
        {
            //Pb sur la mcr, sur des poids qui sont à 0
            var listOfAllDetails = new List<Objects.Stock.IPriceEnquiryDetailSave>();
            listOfAllDetails.AddRange(priceEnquiryManager.PriceEnquiryDetailToCreateList);
            listOfAllDetails.AddRange(priceEnquiryManager.PriceEnquiryDetailToUpdateKeyList);
            foreach (var detail in listOfAllDetails)
            {
                if (detail.Quantity <= 0)
                    throw new LogicException(ErrorCode.PriceEnquiryHandlingErrorQuantityNullOrNegativeOrWordIdNull, null, string.Format(TextLocal.PriceEnquiryHandlingErrorQuantityNullOrNegativeOrWordIdNull, detail.Id), null);

                PriceEnquiryDetailDimensionCoherenceVerification(priceEnquiryManager, detail);

                // A null weight is treated as zero here, so a line with no weight at all is
                // rejected along with zero or negative values.
                if ((detail.Weight ?? 0) <= 0)
                    ThrowEmptyWeightsException(detail);
            }
        }

        /// <summary>
        /// The line's length and width are overwritten with the values returned by the check, so
        /// later steps use the corrected dimensions.
        /// </summary>
        private void PriceEnquiryDetailDimensionCoherenceVerification(IPriceEnquiryManager priceEnquiryManager, IPriceEnquiryDetailSave detail)
        {
            (double correctLength, double correctWidth, _) = CheckStockArticleDimensionsPlateOffcutCoherence(stockArticleDictionary, priceEnquiryManager.StockArticleToCreateKeyList, detail.StockArticleId, true, detail.Length, detail.Width, false, null, null,
                TextLocal.PriceEnquiryDetail, true);
            detail.Length = correctLength;
            detail.Width = correctWidth;
        }

        /// <summary>
        /// This uses the quantity error code, but with the empty-weight message text.
        /// </summary>
        private static void ThrowEmptyWeightsException(IPriceEnquiryDetailSave detail)
        {
            {
                throw new LogicException(ErrorCode.PriceEnquiryHandlingErrorQuantityNullOrNegativeOrWordIdNull, null, string.Format(TextLocal.PriceEnquiryHandlingErrorDetailWithEmptyWeightAndStockArticleId, detail.Id), null);
            }
        }

        /// <summary>
        /// This must run before PrepareEmptyWeights. Lines still at zero weight after this step are
        /// rejected there.
        /// </summary>
        private void ApplyEmptyWeights()
        {
            if (hasEmptyWeights)
            {
                var stockArticleWeightDtoList = StockArticleWeightMapper.ToDto.PriceEnquiryDetailDtoList(detailEmptyWeightList, stockArticleDictionary, priceEnquiryManager.StockArticleToCreateKeyList);
                stockManagementService.Value.GetStockArticlesUnitaryWeight(stockArticleWeightDtoList);

                foreach (var detailToSave in detailEmptyWeightList)
                {
                    var stockArticleWeightDto = StockArticleWeightMapper.ToDto.GetStockArticleWeightDto(stockArticleWeightDtoList, detailToSave, stockArticleDictionary, priceEnquiryManager.StockArticleToCreateKeyList);
                    // When no unit weight is found the line keeps its empty weight, and
                    // PrepareEmptyWeights then rejects it. Example: quantity 4 with a unit weight
                    // of 2.5 gives a weight of 10.
                    if (stockArticleWeightDto != null)
                        detailToSave.Weight = detailToSave.Quantity * stockArticleWeightDto.UnitaryWeight;
                }
            }
        }

        /// <summary>
        /// Returns the first purchase request and detail whose detail Id matches. Returns (null,
        /// null) when the list is empty or null, or when nothing matches.
        /// </summary>
        private (ZalneBex.Stock.IPurchaseRequestDto, ZalneBex.Stock.IPurchaseRequestDetailDto) FindPurchaseRequestDtoAndDetailDto(int purchaseRequestDetailId)
        {
            if (purchaseRequestList?.Any() == true)
            {
                foreach (var purchaseRequestDto in purchaseRequestList)
                {
                    if (purchaseRequestDto.Details?.Any() == true)
                    {
                        foreach (var purchaseRequestDetail in purchaseRequestDto.Details)
                        {
                            if (purchaseRequestDetail.Id == purchaseRequestDetailId)
                            {
                                return (purchaseRequestDto, purchaseRequestDetail);
                            }
                        }
                    }
                }
            }
            return (null, null);
        }

        /// <summary>
        /// Each purchase request is prepared after its details have been changed. A status record
        /// is only queued when the request itself is queued.
        /// </summary>
        private void ApplyPurchaseRequestChanges()
        {
            if (purchaseRequestList?.Any() == true)
            {
                foreach (var purchaseRequestDto in purchaseRequestList)
                {
                    (var purchaseRequestSave, var purchaseRequestStatusSave) = purchaseRequestService.Value.PreparePurchaseRequestAfterSaveDetails(purchaseRequestDto, true, null);
                    // A null result means this request has nothing to update.
                    if (purchaseRequestSave != null)
                    {
                        priceEnquiryManager.PurchaseRequestToUpdateList.Add(purchaseRequestSave);
                        if (purchaseRequestStatusSave != null)
                            priceEnquiryManager.PurchaseRequestStatusToCreateList.Add(purchaseRequestStatusSave);
                    }
                }
            }
        }

        /// <summary>
        /// On recopie les modifications apportées par un acheteur dans la boite acceptée: puis si modif qté: on la renvoie: et on met à null previousquantity
        /// </summary>
        /// <param name="detailToUpdate"></param>
        /// <param name="existingDetail"></param>
        /// <exception cref="LogicException"></exception>
        private void UpdateProductionChange_PriceEnquiryDetail(Objects.Stock.IPriceEnquiryDetailSave detailToUpdate, ZalneBex.Stock.IPriceEnquiryDetailDto existingDetail)
        {
            //Une modification peut potentiellement concerner : quantité, dimensions, code article
            if (existingDetail.PurchaseRequestDetailId > 0 && (existingDetail.ProductionChange != PriceEnquiryDetailProductionChange.None) && (detailToUpdate.ProductionChange == PriceEnquiryDetailProductionChange.None))
            {
                //Si le détail a été accepté par un acheteur: on doit récupérer le detaildto

                (var purchaseRequestDto, var purchaseRequestDetailDto) = FindPurchaseRequestDtoAndDetailDto(detailToUpdate.PurchaseRequestDetailId.Value);
                // A production change is only cleared here when the linked purchase request detail
                // is found; a missing one stops the save rather than leaving the change half
                // applied.
                if (purchaseRequestDetailDto == null)
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PriceEnquiryRelatedPurchaseRequestNotFound, string.Format(TextLocal.PriceEnquiryRelatedPurchaseRequestNotFound, detailToUpdate.PurchaseRequestDetailId));
                else
                {
                    // Accepted when no earlier quantity was kept, or when the enquiry quantity
                    // equals that earlier quantity. In that case the purchase request gets its
                    // earlier quantity back, e.g. previous 10, current 12, enquiry 10 gives a
                    // request quantity of 10 again.
                    if (purchaseRequestDetailDto.PreviousQuantity == null || detailToUpdate.Quantity == purchaseRequestDetailDto.PreviousQuantity) //cas où une modif qté a été faite (par arc): on renvoie la qté modifiée en modif de demande de prix
                    {
                        purchaseRequestDetailDto.ProductionChange = PurchaseRequestDetailProductionChange.None;
                        if (purchaseRequestDetailDto.PreviousQuantity != null)
                            purchaseRequestDetailDto.Quantity = purchaseRequestDetailDto.PreviousQuantity.Value;
                        purchaseRequestDetailDto.PreviousQuantity = null;
                        priceEnquiryManager.PurchaseRequestDetailToUpdateList.Add(purchaseRequestDetailDto.ToSave());
                    }
                    else
                    {
                        // The enquiry still matches the current request quantity, so only the
                        // change marker and the kept earlier quantity are cleared; the quantity
                        // itself is left as it is.
                        if (detailToUpdate.Quantity == purchaseRequestDetailDto.Quantity) //cas où il n'y a pas eu de modif qté: on remet opérationnel à vide: le backoffice fera comme s'il n'y avait jamais eu de modif sur la demande de prix lié: pour la regénérer si nécessaire
                        {
                            purchaseRequestDetailDto.ProductionChange = PurchaseRequestDetailProductionChange.None;
                            purchaseRequestDetailDto.PreviousQuantity = null;
                            priceEnquiryManager.PurchaseRequestDetailToUpdateList.Add(purchaseRequestDetailDto.ToSave());
                        }
                        else // cas interdit: supression de dimension non désirée par l'arc = mauvais choix de l'achteur- on prévient
                        {
                            // The enquiry quantity matches neither the earlier nor the current
                            // request quantity, so the edit is refused.
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PriceEnquiryDetailQuantityProductionModification, string.Format(TextLocal.PriceEnquiryDetailQuantityProductionModificationUnauthorized, detailToUpdate.PurchaseRequestDetailId));
                        }
                    }
                }
            }
            // This runs on every call, after the checks above have passed, so the existing detail
            // always ends up with the change value sent for the update.
            existingDetail.ProductionChange = detailToUpdate.ProductionChange;

        }
    }
}
