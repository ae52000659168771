/*
 * Saves and reads price enquiries and their detail lines. Each save builds a fresh
 * IPriceEnquiryManager, fills it through PreparePriceEnquiry and/or PreparePriceEnquiryDetail, and
 * then calls ManagePriceEnquiries. That call passes the manager to the repository and returns the
 * ids of the price enquiries it touched. Those ids are then used to re-read the saved state
 * through GetPriceEnquiriesByIds or GetPriceEnquiryDetailsByPriceEnquiryIds. Only
 * SavePriceEnquiryAndDetails opens its own TransactionScope; the other save paths run inside
 * whatever ambient transaction the caller has. A status can only be moved forward.
 */
using Jalvavel.Logic.Mappers;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Repositories.Stock;
using ZalneBex.Enums;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Transactions;
using System.Windows;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Analysis;
using Newtonsoft.Json;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Objects.Exceptions;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class PriceEnquiryService : ServiceBase, IPriceEnquiryService
    {
        #region public methods

        /// <summary>
        /// This public methods calls the manager and get the returned ids
        /// </summary>
        /// <param name="priceEnquiryManager"></param>
        /// <returns></returns>
        public HashSet<int> ManagePriceEnquiries(IPriceEnquiryManager priceEnquiryManager)
        {
            // The set holds price enquiry ids only; detail entries add their parent's id. Being a
            // set, an enquiry touched several ways appears once.
            HashSet<int> pendIds = new HashSet<int>();
            // The lists are read after the repository call, so any id the repository writes back
            // onto the queued items is the id that gets returned.
            this.priceEnquiryRepository.ManagePriceEnquiries(priceEnquiryManager);
            // mairevoir les item a crée
            if (priceEnquiryManager.PriceEnquiryToCreateKeyList?.Any() ?? false)
            {
                // Each list is skipped when it is null or empty, because the null-conditional Any
                // falls back to false.
                pendIds.UnionWith(priceEnquiryManager.PriceEnquiryToCreateKeyList.Select(pen => pen.Id));
            }
            // mairevoir les item a modifier
            if (priceEnquiryManager.PriceEnquiryToUpdateKeyList?.GetKeys().Any() ?? false)
            {
                // The update list is keyed by enquiry, and GetKeys yields those ids directly.
                pendIds.UnionWith(priceEnquiryManager.PriceEnquiryToUpdateKeyList.GetKeys());
            }
            // mairevoir les pend devant etre crées ou modifiés (utilisé si un fournisseur vient juste d'etre affecté a la demande de prix)
            if (priceEnquiryManager.PriceEnquiryDetailToCreateList?.Any() ?? false)
            {
                // New detail lines report the enquiry they belong to. For example, a new detail on
                // enquiry 7 adds 7.
                pendIds.UnionWith(priceEnquiryManager.PriceEnquiryDetailToCreateList.Select(pend => pend.PriceEnquiryId));
            }
            // mairevoir les pend devant etre crées ou modifiés 
            if (priceEnquiryManager.PriceEnquiryDetailToUpdateKeyList?.Any() ?? false)
            {
                // If updated details belong to enquiries 3 and 7 and enquiry 7 was also created,
                // the result is {7, 3}.
                pendIds.UnionWith(priceEnquiryManager.PriceEnquiryDetailToUpdateKeyList.Select(pend => pend.PriceEnquiryId));
            }
            // An empty set is returned when the manager queued nothing.
            return pendIds;
        }

        /// <summary>
        /// This public methods updates the status of the passed PEN.
        /// </summary>
        /// <param name="priceEnquiryIds"></param>
        /// <param name="priceEnquiryStatus"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="Exception"></exception>
        public List<IPriceEnquiryDto> UpdatePriceEnquiryStatus(HashSet<int> priceEnquiryIds, PriceEnquiryStatusValue priceEnquiryStatus)
        {
            // A null set is rejected. An empty set skips straight to the empty list at the end
            // without touching the repository.
            if (priceEnquiryIds == null)
            {
                throw new ArgumentNullException($"{nameof(priceEnquiryIds)} is null in SavePriceEnquiryAndDetails.");
            }
            if (priceEnquiryIds.Any())
            {
                // No expansions are loaded, because only the status and the fields copied into the
                // save object are needed.
                List<IPriceEnquiryDto> priceEnquiryList = GetPriceEnquiriesByIds(priceEnquiryIds, PriceEnquiryExpandMode.None, PriceEnquiryDetailExpandMode.None, PriceResponseExpandMode.None);
                IPriceEnquiryManager priceEnquiryManager = new PriceEnquiryManager
                {
                    PriceEnquiryToUpdateKeyList = new PriceEnquirySaveKeyList()
                };
                foreach (IPriceEnquiryDto priceEnquiry in priceEnquiryList)
                {
                    // Enum values are compared. An enquiry already at the target status is
                    // silently left out, and a lower one is queued.
                    if (priceEnquiry.Status < priceEnquiryStatus)
                    {
                        // The enquiry is mapped to a save object, so every other field is saved
                        // with its current value and only Status changes.
                        IPriceEnquirySave penSave = PriceEnquiryMapper.ToSavePoco(priceEnquiry);
                        penSave.Status = priceEnquiryStatus;
                        priceEnquiryManager.PriceEnquiryToUpdateKeyList.Add(penSave);
                    }
                    else if (priceEnquiry.Status > priceEnquiryStatus)
                    {
                        // A higher status aborts the whole call. Nothing queued so far has reached
                        // the repository, because saving happens only after the loop.
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PRICE_ENQUIRY_STATUS_CHANGE_ERROR, $"Cannot change Status of PEN with PriceEnquiry.Status={priceEnquiry.Status} to PriceEnquiryStatus={priceEnquiryStatus} in UpdatePriceEnquiryStatus");
                    }
                }
                // When every enquiry was already at the target, nothing is saved and an empty list
                // is returned rather than the unchanged enquiries.
                if (priceEnquiryManager.PriceEnquiryToUpdateKeyList.Any())
                {
                    HashSet<int> pendIds = ManagePriceEnquiries(priceEnquiryManager);
                    // The result is a fresh read of the ids the manager reports, not the objects
                    // loaded above.
                    return GetPriceEnquiriesByIds(pendIds, PriceEnquiryExpandMode.None, PriceEnquiryDetailExpandMode.None, PriceResponseExpandMode.None);
                }
            }
            return new List<IPriceEnquiryDto>();
        }

        /// <summary>
        /// This public method duplicates a Price Enquiry
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newNumber"></param>
        /// <param name="supplierIds"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public IPriceEnquiryDto DuplicatePriceEnquiry(int id, string newNumber, HashSet<int> supplierIds)
        {
            // The source is loaded with its details. Its suppliers are loaded too but not reused:
            // the copy takes the supplier ids passed in.
            List<IPriceEnquiryDto> penList = GetPriceEnquiriesByIds(new HashSet<int>() { id }, PriceEnquiryExpandMode.Details | PriceEnquiryExpandMode.Suppliers, PriceEnquiryDetailExpandMode.None, PriceResponseExpandMode.None);
            IPriceEnquiryDto pen = (penList != null) ? penList.FirstOrDefault() : null;
            if (pen == null)
            {
                // An unknown id raises a business error instead of returning null.
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PEN_NOT_FOUND, $"PriceEnquiry.Id={id} not found in DuplicatePriceEnquiry");
            }

            List<IPriceEnquiryDetailSaveDto> penDetSave = new List<IPriceEnquiryDetailSaveDto>();
            IPriceEnquiryManager priceEnquiryManager = new PriceEnquiryManager();
            // Id 0 marks a new record. The status is reset to TO_PROCESS regardless of the
            // source's status.
            IPriceEnquirySaveDto penSaveDto = new PriceEnquirySaveDto()
            {
                Id = 0,
                Number = newNumber,
                CompanyId = pen.CompanyId,
                ContractId = pen.ContractId,
                ProjectId = pen.ProjectId,
                Status = PriceEnquiryStatusValue.TO_PROCESS,
                DeliveryDate = pen.DeliveryDate,
                ResponseDeadline = pen.ResponseDeadline,
                Comment1 = pen.Comment1,
                Comment2 = pen.Comment2,
                Comment3 = pen.Comment3,
                SupplierIds = supplierIds
            };
            // This is never an import, and suppliers are saved so that the supplierIds given above
            // are stored.
            PreparePriceEnquiry(priceEnquiryManager, new List<IPriceEnquirySaveDto>() { penSaveDto }, false, true);
            if (pen.Details?.Any() ?? false)
            {
                foreach (IPriceEnquiryDetailDto? penDetDto in pen.Details)
                {
                    // Each detail is copied with Id 0. PriceEnquiryId is read from penSaveDto
                    // after PreparePriceEnquiry, so it carries whatever id that call leaves on the
                    // dto. The purchase request link is cleared.
                    IPriceEnquiryDetailSaveDto penDetSaveDto = new PriceEnquiryDetailSaveDto()
                    {
                        Id = 0,
                        PriceEnquiryId = penSaveDto.Id,
                        Index = penDetDto.Index,
                        StockArticleId = penDetDto.StockArticleId,
                        PurchaseRequestDetailId = null,
                        Quantity = penDetDto.Quantity,
                        Length = penDetDto.Length,
                        Width = penDetDto.Width,
                        Weight = penDetDto.Weight,
                        Comment = penDetDto.Comment
                    };
                    penDetSave.Add(penDetSaveDto);
                }
            }
            // This runs even when the source had no details, with an empty list, deleteNotInList
            // false and no employee.
            PreparePriceEnquiryDetail(priceEnquiryManager, new HashSet<int>() { penSaveDto.Id }, penDetSave, false, null);
            // gere le manager sans transactionScope a l'exterieur
            HashSet<int> pendIds = ManagePriceEnquiries(priceEnquiryManager);
            // If several ids come back, the enquiry returned is the first one in the list
            // GetPriceEnquiriesByIds produces.
            List<IPriceEnquiryDto> newPenList = GetPriceEnquiriesByIds(pendIds, PriceEnquiryExpandMode.Details | PriceEnquiryExpandMode.Suppliers, PriceEnquiryDetailExpandMode.None, PriceResponseExpandMode.None);
            return (newPenList != null) ? newPenList.FirstOrDefault() : null;
        }

        /// <summary>
        /// This public method returns an indicator about PEN changed by production
        /// </summary>
        /// <param name="companyId">Optional to get only dashboard changed by production of one company</param>
        /// <returns></returns>
        public ISimpleIndicatorDto? GetPriceEnquiriesChangedByProductionIndicator(int companyId = -1)
        {
            // The company id, -1 by default, goes to the repository unchanged, and the repository
            // row is mapped to a DTO.
            return SimpleIndicatorMapper.ToDto(this.priceEnquiryRepository.GetPriceEnquiriesChangedByProductionIndicator(companyId));
        }

        /// <summary>
        /// This public methods saves PEN and PEND if they were passed.
        /// </summary>
        /// <param name="saveDto"></param>
        /// <param name="isImportProcess"></param>
        /// <param name="saveSuppliers"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public IPriceEnquiryDto? SavePriceEnquiryAndDetails(IPriceEnquiryAndDetailsSaveDto saveDto, bool isImportProcess, bool saveSuppliers = false)
        {
            if (saveDto == null)
            {
                // A null request is an argument error, while a request without an enquiry raises a
                // LogicException with NullEntityError.
                throw new ArgumentNullException($"{nameof(saveDto)} is null in SavePriceEnquiryAndDetails.");
            }
            if (saveDto.PriceEnquiry == null)
            {
                throw new LogicException(ErrorCode.NullEntityError, $"You tried to save a null PriceEnquiry in SavePriceEnquiryAndDetails.");
            }

            IPriceEnquiryManager priceEnquiryManager = new PriceEnquiryManager();
            List<IPriceEnquirySaveDto> priceEnquiryList = new List<IPriceEnquirySaveDto>() { saveDto.PriceEnquiry };
            // The import flag and the supplier flag are forwarded unchanged to the enquiry
            // preparation.
            this.PreparePriceEnquiry(priceEnquiryManager, priceEnquiryList, isImportProcess, saveSuppliers);

            if (saveDto.Details?.Any() ?? false)
            {
                // Details are queued only when some were sent, scoped to the enquiry's own Id and
                // passed with deleteNotInList true and the caller's employee id. Without details,
                // the detail step is skipped entirely.
                this.PreparePriceEnquiryDetail(priceEnquiryManager, new HashSet<int>() { saveDto.PriceEnquiry.Id }, saveDto.Details?.ToList<IPriceEnquiryDetailSaveDto>(), true, saveDto.EmployeeId);
            }
            HashSet<int> penIds;
            // Repository writes commit only if Complete is reached. An exception inside the block
            // disposes the scope without completing it, so the writes roll back.
            using (TransactionScope monitor = new TransactionScope())
            {
                penIds = this.ManagePriceEnquiries(priceEnquiryManager);
                monitor.Complete();
            }

            // Returns the created PEN with its Details & supplierIds & storeIds if there is some...
            if (penIds?.FirstOrDefault() is int id && id > 0)
            {
                // Only the first id in the set is re-read, after the scope has closed.
                // FirstOrDefault on an empty set gives 0, which fails the id > 0 test.
                List<IPriceEnquiryDto> pendList = this.GetPriceEnquiriesByIds(new HashSet<int>() { id }, PriceEnquiryExpandMode.Details | PriceEnquiryExpandMode.Suppliers, PriceEnquiryDetailExpandMode.StockArticle, PriceResponseExpandMode.None);
                return pendList?.FirstOrDefault();
            }
            else
            {
                // Null means no enquiry id above zero was reported.
                return null;
            }
        }

        /// <summary>
        /// This method returns pend by pen ids
        /// </summary>
        /// <param name="penIds"></param>
        /// <returns></returns>
        public List<IPriceEnquiryDetailDto> GetPriceEnquiryDetailsByPriceEnquiryIds(HashSet<int> penIds, PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, PriceResponseExpandMode priceResponseExpandMode)
        {
            // Rows are mapped to DTOs first, and the requested expansions are then filled into
            // that same list.
            List<IPriceEnquiryDetailDto> pendList = PriceEnquiryMapper.ToDto(this.priceEnquiryRepository.GetPriceEnquiryDetailsByPriceEnquiryIds(penIds));
            this.ExpandPriceEnquiryDetails(pendList, priceEnquiryDetailExpandMode, priceResponseExpandMode);
            return pendList;
        }

        /// <summary>
        /// This public methods saves PEND.
        /// </summary>
        /// <param name="details"></param>
        /// <param name="deleteNotInList"></param>
        /// <param name="priceEnquiryToEmptyIdList"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public List<IPriceEnquiryDetailDto> SavePriceEnquiryDetails(List<IPriceEnquiryDetailSaveDto> details, bool deleteNotInList, HashSet<int> priceEnquiryToEmptyIdList)
        {
            if (priceEnquiryToEmptyIdList == null)
            {
                // A null set of ids to empty is rejected, but null details become an empty list,
                // so the method can be used just to empty enquiries.
                throw new ArgumentNullException($"{nameof(priceEnquiryToEmptyIdList)} is null in SavePriceEnquiryDetails.");
            }
            if (details == null)
            {
                details = new List<IPriceEnquiryDetailSaveDto>();
            }

            IPriceEnquiryManager priceEnquiryManager = new PriceEnquiryManager();
            // The ids to empty define which enquiries this preparation covers, and deleteNotInList
            // comes from the caller.
            this.PreparePriceEnquiryDetail(priceEnquiryManager, priceEnquiryToEmptyIdList, details, deleteNotInList, null);
            
            // gere le manager sans transactionScope a l'exterieur
            HashSet<int> penIds = this.ManagePriceEnquiries(priceEnquiryManager);
            if (priceEnquiryToEmptyIdList != null && priceEnquiryToEmptyIdList.Any())
            {
                // The emptied enquiries are added, so the reload covers them even if the manager
                // reported none of their ids.
                penIds.UnionWith(priceEnquiryToEmptyIdList);
            }
            // Details are returned with their stock articles expanded.
            return GetPriceEnquiryDetailsByPriceEnquiryIds(penIds, PriceEnquiryDetailExpandMode.StockArticle, PriceResponseExpandMode.None);
        }

        /// <summary>
        /// This public method clears the received PEND Ids.
        /// </summary>
        /// <param name="pendIds"></param>
        /// <returns></returns>
        public int ClearImportedPriceEnquiryDetails(HashSet<int> pendIds)
        {
            if (pendIds != null && pendIds.Any())
            {
                // The value returned is whatever the repository returns for the given ids.
                return this.priceEnquiryRepository.ClearImportedPriceEnquiryDetails(pendIds);
            }
            // -1 is returned for a null or empty set, without calling the repository.
            return -1;
        }

        /// <summary>
        /// This public method  returns the IPriceEnquiryDetailDto by id passed in parameters.
        /// </summary>
        /// <param name="pendIds"></param>
        /// <returns></returns>
        public List<IPriceEnquiryDetailDto> GetPriceEnquiryDetailByIds(HashSet<int> pendIds)
        {
            // Details are returned without any expansion, and the ids go to the repository without
            // a null check.
            return PriceEnquiryMapper.ToDto(this.priceEnquiryRepository.GetPriceEnquiryDetailByIds(pendIds));
        }
        #endregion public methods
    }
}
