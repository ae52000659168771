/*
 * Saves supplier price responses for a price enquiry by splitting incoming DTOs into inserts,
 * updates and ids to delete, mapping them to POCOs and passing them to the repository.
 * PreparePriceResponse does the split, and its three boolean arguments pick which parts a caller
 * uses. SavePriceResponsesForEnquiry runs delete, then update, then insert inside one
 * TransactionScope so they commit or roll back together. ImportPriceResponses checks the enquiry
 * and supplier, turns the file into responses and saves them through that same transactional path.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Transactions;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class PriceEnquiryService : ServiceBase, IPriceEnquiryService
    {
        /// <summary>
        /// Returns null, not an empty list, when the input is null or empty, and callers such as
        /// SavePriceResponsesForEnquiry check for that.
        /// </summary>
        public List<IPriceResponseDto> CreatePriceResponses(List<IPriceResponseDto> priceResponseList)
        {
            if (priceResponseList != null && priceResponseList.Any())
            {
                (List<IPriceResponseDto>, List<IPriceResponseDto>, HashSet<int>) reduced = PreparePriceResponse(priceResponseList, true, false, false);
                // Only the first tuple item is read here, so the update list and id set from the
                // split are ignored.
                List<IPriceResponseDto> respInsertList = reduced.Item1;
                List<IPriceResponse> posToInsert = respInsertList.Select(prr => PriceEnquiryMapper.ToPoco(prr)).ToList();
                priceEnquiryRepository.CreatePriceResponses(posToInsert);
                // The result is mapped back from the same POCO instances that were handed to the
                // repository.
                return PriceEnquiryMapper.ToDto(posToInsert);
            }
            return null;
        }
        public List<IPriceResponseDto> UpdatePriceResponses(List<IPriceResponseDto> priceResponseList)
        {
            if (priceResponseList != null && priceResponseList.Any())
            {
                (List<IPriceResponseDto>, List<IPriceResponseDto>, HashSet<int>) reduced = PreparePriceResponse(priceResponseList, false, true, false);
                // Only the second tuple item, the update list, is used.
                List<IPriceResponseDto> respUpdateList = reduced.Item2;
                List<IPriceResponse> posToUpdate = respUpdateList.Select(prr => PriceEnquiryMapper.ToPoco(prr)).ToList();
                priceEnquiryRepository.UpdatePriceResponses(posToUpdate);
                return PriceEnquiryMapper.ToDto(posToUpdate);
            }
            return null;
        }
        public int DeletePriceResponseByIds(HashSet<int> pendIds)
        {
            if (pendIds != null && pendIds.Any())
            {
                // Returns the repository's count; empty or null input returns 0 without touching
                // the repository.
                return priceEnquiryRepository.DeletePriceResponseByIds(pendIds);
            }
            return 0;
        }
        public List<IPriceResponseDto> SavePriceResponsesForEnquiry(List<IPriceResponseDto> responses, bool allowDelete)
        {
            // The list is created up front, so the method returns an empty list rather than null
            // when there is nothing to save.
            List<IPriceResponseDto> affectedPendList = new List<IPriceResponseDto>();
            if (responses != null && responses.Any())
            {
                // The scope has no Complete call until all three steps succeed, so an exception in
                // any step disposes the scope and rolls back the earlier steps.
                using (TransactionScope transactionScope = new System.Transactions.TransactionScope())
                {
                    (List<IPriceResponseDto>, List<IPriceResponseDto>, HashSet<int>) reduced = PreparePriceResponse(responses, true, true, allowDelete);
                    List<IPriceResponseDto> respInsertList = reduced.Item1;
                    List<IPriceResponseDto> respUpdateList = reduced.Item2;
                    HashSet<int> connectedApplicablePendIds = reduced.Item3;
                    DeletePriceResponseByIds(connectedApplicablePendIds);
                    IEnumerable<IPriceResponseDto> respUpdated = UpdatePriceResponses(respUpdateList);
                    // The null check is needed because UpdatePriceResponses and
                    // CreatePriceResponses return null for empty input.
                    if (respUpdated != null && respUpdated.Any())
                    {
                        affectedPendList.AddRange(respUpdated);
                    }
                    IEnumerable<IPriceResponseDto> respInserted = CreatePriceResponses(respInsertList);
                    if (respInserted != null && respInserted.Any())
                    {
                        affectedPendList.AddRange(respInserted);
                    }
                    // Without this call, disposing the scope rolls the whole save back.
                    transactionScope.Complete();
                }
            }
            return affectedPendList;
        }
        public List<IPriceResponseImportResultDto> ImportPriceResponses(int priceEnquiryId, int supplierId, string fileName, Stream fileContent, int langNumber, ValvoNia.Base.Enums.Unite displayUnitSystem)
        {
            // Arguments are checked before any lookup, so a missing file name or stream fails
            // fast.
            if (string.IsNullOrEmpty(fileName) || fileContent == null)
            {
                throw new LogicException(ErrorCode.Argument, ok.clk(27583));
            }
            // The enquiry is loaded with its responses and full details because the checks and the
            // import below read them.
            IPriceEnquiryDto priceEnquiry = GetPriceEnquiriesByIds(new HashSet<int>()
      {
        priceEnquiryId
      }, PriceEnquiryExpandMode.Responses, PriceEnquiryDetailExpandMode.Full, PriceResponseExpandMode.None)?.FirstOrDefault();
            if (priceEnquiry == null)
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.Unknown_PriceEnquiry, string.Format(ok.clk(27634), priceEnquiryId));
            }
            // A validated enquiry rejects any import.
            if (priceEnquiry.Status == PriceEnquiryStatusValue.Validated)
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PriceEnquiry_HasBeenValidated, string.Format(ok.clk(27634), priceEnquiryId));
            }
            if (priceEnquiry.Details == null || !priceEnquiry.Details.Any())
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PriceEnquiry_NoDetail, string.Format(ok.clk(27634), priceEnquiryId));
            }
            if (priceEnquiry.Suppliers == null || !priceEnquiry.Suppliers.Any())
            {
                throw new LogicException(ErrorCode.ClassicAlreadyExists, ok.clk(27386), string.Format(ok.clk(27634), priceEnquiryId));
            }
            // The supplier must already belong to the enquiry; the first match by SupplierId is
            // taken.
            PriceEnquirySupplierDto priceEnquirySupplier = priceEnquiry.Suppliers.FirstOrDefault(pen => pen.SupplierId == supplierId);
            if (priceEnquirySupplier == null)
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.Unknown_PriceEnquiry, string.Format(ok.clk(27368), supplierId));
            }
            var importResult = ImportPriceResponseFile(priceEnquiry, priceEnquirySupplier, fileName, fileContent, langNumber, displayUnitSystem);
            List<IPriceResponseDto> responseToSaveList = new List<IPriceResponseDto>();
            // FillPriceResponsesToSave fills responseToSaveList in place from the import result.
            FillPriceResponsesToSave(importResult, priceEnquiry, priceEnquirySupplier, responseToSaveList);
            if (responseToSaveList != null && responseToSaveList.Any())
            {
                // The import saves with allowDelete set to false.
                SavePriceResponsesForEnquiry(responseToSaveList, false);
            }
            // Only the import errors are returned, not the saved responses.
            return importResult.Errors;
        }
    }
}
