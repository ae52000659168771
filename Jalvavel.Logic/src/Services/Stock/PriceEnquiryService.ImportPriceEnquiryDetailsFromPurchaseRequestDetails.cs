/*
 * Covers the link between price enquiry details and purchase request details, the handling of
 * production changes on those details, and thin reads of suppliers and price responses. Importing
 * creates one new detail per purchase request detail, numbered after the highest existing index.
 * The new details are passed to a PriceEnquiryManager, committed with ManagePriceEnquiries, and
 * then reloaded from the manager's result lists. Production-change processing first calls
 * GetPriceEnquiryDetailToProcessProductionChange to find the eligible details and their allowed
 * choices. It then checks each requested choice against that list and hands it to a delete or
 * reorder handler, and the handlers share a saveNeeded flag that triggers one final save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Repositories.Stock;
using ZalneBex;
using ZalneBex.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class PriceEnquiryService : ServiceBase, IPriceEnquiryService
    {
        /// <summary>
        /// Returns an empty response when pudIds is null or empty. The order in which the HashSet
        /// is enumerated decides which purchase request detail gets which index. For example, with
        /// existing indexes 1 to 4 and three pudIds, the new details get 5, 6 and 7.
        /// </summary>
        public IImportPriceEnquiryDetailsResponse ImportPriceEnquiryDetailsFromPurchaseRequestDetails(int penId, int? empId, HashSet<int> pudIds)
        {
            IImportPriceEnquiryDetailsResponse importPriceEnquiryDetailsResponse = new ImportPriceEnquiryDetailsResponse();
            if (pudIds != null && pudIds.Any())
            {
                List<IPriceEnquiryDetailDto> priceEnquiryDetailList = this.GetPriceEnquiryDetailsByPriceEnquiryIds(
                        new HashSet<int>() { penId },
                        PriceEnquiryDetailExpandMode.None,
                        PriceResponseExpandMode.None);
                // When the enquiry has no details yet, the maximum is taken as 0, so numbering
                // starts at 1.
                var penDetMaxNumber = priceEnquiryDetailList == null || !priceEnquiryDetailList.Any() ? 0 : priceEnquiryDetailList.Max(pend => pend.Index);

                IPriceEnquiryManager priceEnquiryManager = new PriceEnquiryManager();
                List<IPriceEnquiryDetailSaveDto> priceEnquiryDetailSaveDtoList = new List<IPriceEnquiryDetailSaveDto>();
                var count = penDetMaxNumber + 1;
                foreach (int pudId in pudIds)
                {
                    priceEnquiryDetailSaveDtoList.Add(new PriceEnquiryDetailSaveDto()
                    {
                        Id = 0,
                        PriceEnquiryId = penId,
                        Index = count++,
                        PurchaseRequestDetailId = pudId
                    });
                }

                // The same manager instance carries state through this call and
                // ManagePriceEnquiries. Its PriceEnquiryDetailToCreateList and
                // PurchaseRequestToUpdateList are read only after both calls have run.
                PreparePriceEnquiryDetail(priceEnquiryManager, new HashSet<int> { penId }, priceEnquiryDetailSaveDtoList, false, null);

                ManagePriceEnquiries(priceEnquiryManager);

                // These ids are used to reload the created details. If the list is null or empty,
                // PriceEnquiryDetailDtoList stays unset.
                var pendCreatedIds = priceEnquiryManager.PriceEnquiryDetailToCreateList
                    ?.Select(pend => pend.Id).ToHashSet();
                if (pendCreatedIds != null && pendCreatedIds.Any())
                {
                    // The `as` cast gives null for any returned item that is not a
                    // PriceEnquiryDetailDto, so the list can contain null entries.
                    importPriceEnquiryDetailsResponse.PriceEnquiryDetailDtoList =
                        this.GetPriceEnquiryDetailByIds(pendCreatedIds).Select(pend => pend as PriceEnquiryDetailDto).ToList();
                }
                // Set to null when the manager's purchase request update list is null.
                importPriceEnquiryDetailsResponse.ClearedPurchaseRequest =
                    priceEnquiryManager.PurchaseRequestToUpdateList?.Select(pur => pur.Id).ToArray();
            }
            return importPriceEnquiryDetailsResponse;
        }

        /// <summary>
        /// Maps each purchase request detail id to a single price enquiry detail. When several
        /// details point to the same purchase request detail, the one with the lowest Id is kept
        /// whatever order the rows arrive in. For example, if purchase request detail 7 is linked
        /// to details 12 and 9, detail 9 is kept. Details with no purchase request detail id are
        /// skipped. Expansion runs only when the repository returned rows; otherwise an empty
        /// dictionary is returned.
        /// </summary>
        public Dictionary<int, IPriceEnquiryDetailDto> GetPriceEnquiryDetailByPurchaseRequestIdsAsDictionary(
            HashSet<int> pudIds,
            PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode)
        {
            Dictionary<int, IPriceEnquiryDetailDto> pendDictionary = new Dictionary<int, IPriceEnquiryDetailDto>();
            var penList = priceEnquiryRepository.GetPriceEnquiryDetailByPurchaseRequestIds(pudIds);
            if (penList != null && penList.Any())
            {
                foreach (IPriceEnquiryDetail pend in penList)
                {
                    if (pend.PurchaseRequestDetailId.HasValue)
                    {
                        int pudId = pend.PurchaseRequestDetailId.Value;
                        if (pendDictionary.TryGetValue(pudId, out var pendAdded))
                        {
                            // An equal Id also counts as already present, so a duplicate row is
                            // ignored.
                            if (pend.Id >= pendAdded.Id)
                            {
                                continue;
                            }
                            else
                            {
                                pendDictionary[pudId] = pend.ToDto();
                            }
                        }
                        else
                        {
                            pendDictionary.Add(pudId, pend.ToDto());
                        }
                    }
                }
                ExpandPriceEnquiryDetails(pendDictionary.Values.ToList(), priceEnquiryDetailExpandMode, PriceResponseExpandMode.None);
            }
            return pendDictionary;
        }

        /// <summary>
        /// At least one of the two ids must be positive. A positive penId makes every detail of the
        /// enquiry a candidate; otherwise only the detail whose Id equals pendId is a candidate.
        /// Only candidates in the Ordered or Produced state are returned. The loaded enquiry is
        /// returned with them so callers can work on it without loading it again. The method throws
        /// a business error when no detail qualifies.
        /// </summary>
        public (IPriceEnquiryToProcessProductionChangeDto, IPriceEnquiryDto) GetPriceEnquiryDetailToProcessProductionChange(int? penId, int? pendId)
        {
            (int? penId, IPriceEnquiryDto existingPen) args = (penId, null);

            // Zero and negative ids are treated the same as null.
            if (args.penId == null || args.penId <= 0)
            {
                if (pendId == null || pendId <= 0)
                {
                    throw new LogicException(ErrorCode.ArgumentNull, "At least one of the 2 arguments must be provided.");
                }
            }

            // Both ids are passed on, and the result is used below without a null check.
            args.existingPen = GetExistingPriceEnquiry(args.penId, pendId);

            IPriceEnquiryToProcessProductionChangeDto priceEnquiryDetailToProcessProductionChange = new PriceEnquiryToProcessProductionChangeDto()
            {
                Id = args.existingPen.Id,
                Number = args.existingPen.Number,
                Details = new List<IPriceEnquiryDetailToProcessProductionChangeDto>()
            };
            if (args.existingPen.Details != null && args.existingPen.Details.Any())
            {
                foreach (IPriceEnquiryDetailDto pend in args.existingPen.Details)
                {
                    // Because && binds tighter than ||, a positive penId admits every detail
                    // regardless of pendId.
                    if (args.penId != null && args.penId > 0
                        || (pendId != null && pendId.Value > 0 && pend.Id == pendId.Value))
                    {
                        if (pend.ProductionChange == PriceEnquiryDetailProductionChange.Ordered
                            || pend.ProductionChange == PriceEnquiryDetailProductionChange.Produced)
                        {
                            // The choice list copied here is what
                            // ProcessProductionChangeForPriceEnquiry later checks each requested
                            // choice against.
                            var productionChangeMessageAndChoices = GetProductionChangeMessageAndChoices(pend);
                            priceEnquiryDetailToProcessProductionChange
                                .Details.Add(new PriceEnquiryDetailToProcessProductionChangeDto()
                                {
                                    Id = pend.Id,
                                    StockArticleName = pend.StockArticle?.Name,
                                    Length = pend.Length,
                                    Width = pend.Width,
                                    Quantity = pend.Quantity,
                                    PudPreviousQuantity = productionChangeMessageAndChoices.pudPreviousQuantity,
                                    PudQuantity = productionChangeMessageAndChoices.pudQuantity,
                                    NestingNumber = productionChangeMessageAndChoices.nestingNumber,
                                    Message = productionChangeMessageAndChoices.message,
                                    AvailableProductionChangeChoiceList = productionChangeMessageAndChoices.choices
                                });
                        }
                    }
                }
            }
            if (priceEnquiryDetailToProcessProductionChange.Details.Any())
            {
                return (priceEnquiryDetailToProcessProductionChange, args.existingPen);
            }
            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.None,
                $"There is no price enquiry matching the values {args.penId} and/or {pendId}.");
        }

        /// <summary>
        /// Each requested Id must be one of the eligible details, or the method throws. Default
        /// skips the choice check and does nothing, and Reject also does nothing. Delete,
        /// ReCutOrderKeepPurchaseRequest and Reorder go to handlers that may set saveNeeded through
        /// ref. An exception on any entry ends the loop before the save step is reached.
        /// </summary>
        public void ProcessProductionChangeForPriceEnquiry(int? penId, int? pendId, List<IProcessProductionChangeDto> pendToProcessList)
        {
            // GetValueOrDefault turns null into 0, so null and non-positive values count as
            // absent, the same rule as in GetPriceEnquiryDetailToProcessProductionChange.
            if (penId.GetValueOrDefault() <= 0)
            {
                if (pendId.GetValueOrDefault() <= 0)
                {
                    throw new LogicException(ErrorCode.ArgumentNull, "At least one of the 2 arguments must be provided.");
                }
            }

            if (pendToProcessList == null || !pendToProcessList.Any())
            {
                throw new LogicException(ErrorCode.CollectionNullOrEmpty, "Production change list cannot be null, or empty.");
            }

            (IPriceEnquiryToProcessProductionChangeDto priceEnquiryDetailToProcessProductionChange, IPriceEnquiryDto existingPen) = ((IPriceEnquiryService)this).GetPriceEnquiryDetailToProcessProductionChange(penId, pendId);

            bool saveNeeded = false;
            foreach (IProcessProductionChangeDto pendToProcess in pendToProcessList)
            {
                var pendDetToProcessProductionChange = priceEnquiryDetailToProcessProductionChange.Details.FirstOrDefault(pend => pendToProcess.Id == pend.Id);
                if (pendDetToProcessProductionChange == null)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.None,
                        $"This detail to process production change ({pendToProcess.Id}) must be in the date request.");
                }

                // The eligible details were built from existingPen.Details using the same Id, so
                // this lookup finds a match for any entry that passed the check above.
                IPriceEnquiryDetailDto existingPend = existingPen.Details.FirstOrDefault(pend => pend.Id == pendToProcess.Id);

                // Default is exempt from this check because it is never one of the offered choices
                // it needs to match.
                if (pendToProcess.Choice != StockProductionChangeChoice.Default &&
                    !pendDetToProcessProductionChange.AvailableProductionChangeChoiceList.Contains(pendToProcess.Choice))
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PecChoiceNotProvided,
                        $"{pendToProcess.Choice} is not part of the possible choices for price enquiry detail {pendToProcess.Id}.");
                }

                if (pendToProcess.Choice == StockProductionChangeChoice.Delete)
                {
                    ProcessDelete(existingPen, existingPend, ref saveNeeded);
                }
                else if (pendToProcess.Choice == StockProductionChangeChoice.ReCutOrderKeepPurchaseRequest)
                {
                    ProcessReOrderKeepPurchaseRequest(existingPen, existingPend, ref saveNeeded);
                }
                else if (pendToProcess.Choice == StockProductionChangeChoice.Reorder)
                {
                    ProcessReOrder(existingPen, existingPend, ref saveNeeded);
                }
                else if (pendToProcess.Choice != StockProductionChangeChoice.Reject)
                {
                    if (pendToProcess.Choice != StockProductionChangeChoice.Default)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PecChoiceNotProvided,
                            $"{pendToProcess.Choice} is not a valid choice for price enquiry detail {pendToProcess.Id}");
                    }
                }
            }
            // Nothing is saved unless at least one handler set saveNeeded.
            if (saveNeeded)
            {
                var modifiedPenIds = new HashSet<int>();
                var pendListToSave = new List<IPriceEnquiryDetailSaveDto>();
                // When details remain, all of them are converted to save DTOs. When the enquiry
                // has none, an empty list is saved and the enquiry id is passed in modifiedPenIds
                // instead.
                if (existingPen.Details != null && existingPen.Details.Any())
                {
                    pendListToSave.AddRange(existingPen.Details.ToList<IPriceEnquiryDetailDto>().ToSaveDtoList());
                }
                else
                {
                    modifiedPenIds.Add(existingPen.Id);
                }
                SavePriceEnquiryDetails(pendListToSave, true, modifiedPenIds);
            }
        }

        /// <summary>
        /// Thin wrapper that converts the repository's supplier entities to DTOs.
        /// </summary>
        public List<IPriceEnquirySupplierDto> GetAllSuppliersForPriceEnquiry(int cpyId, int penId)
        {
            return priceEnquiryRepository.GetAllSuppliersForPriceEnquiry(cpyId, penId).ToDto();
        }

        /// <summary>
        /// Same conversion as above, for several enquiries at once. Whether supplier names are
        /// included is passed straight to the repository.
        /// </summary>
        public List<IPriceEnquirySupplierDto> GetSuppliersForPriceEnquiries(HashSet<int> priceEnquiryIds, bool withSupplierName)
        {
            return priceEnquiryRepository.GetSuppliersForPriceEnquiries(priceEnquiryIds, withSupplierName).ToDto();
        }

        /// <summary>
        /// Loads the entities through the interface's POCO method, converts them, and then expands
        /// the DTOs according to priceResponseExpandMode before returning them.
        /// </summary>
        public List<IPriceResponseDto> GetResponseByPriceEnquiryDetailIds(HashSet<int> pendIds, PriceResponseExpandMode priceResponseExpandMode)
        {
            var resultIPOCO = ((IPriceEnquiryService)this).GetResponseByPriceEnquiryDetailIdsPOCO(pendIds);
            var resultDtoList = resultIPOCO.ToDto();
            ExpandPriceResponses(resultDtoList, priceResponseExpandMode);
            return resultDtoList;

        }
        /// <summary>
        /// Returns the repository entities without converting them.
        /// </summary>
        public List<IPriceResponse> GetResponseByPriceEnquiryDetailIdsPOCO(HashSet<int> pendIds)
        {
            return priceEnquiryRepository.GetResponseByPriceEnquiryDetailIds(pendIds);
        }
    }
}
