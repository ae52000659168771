/*
 * Maps purchase requests and their details between repository objects and DTOs, validates them
 * before saving, and keeps linked data in step: stock articles, nesting stock entries, status
 * history, and an export when IsPniIntegrationEnabled holds for the company. Read methods fetch
 * from purchaseRequestRepository, map through PurchaseRequestMapper, then call
 * ExpandPurchaseRequests or ExpandPurchaseRequestDetails. Those helpers run one batched query per
 * requested flag and attach the results by id. Header writes run PreparePurchaseRequest before
 * reaching the repository. SavePurchaseRequestDetailsPOCO is the hub that detail saves, deletions,
 * duplication and production-change processing all route through, inside a TransactionScope.
 * Collaborating services are held as Lazy values, so each is resolved only when a method first
 * reads .Value.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace Jalvavel.Logic.Services.Stock
{
    /// <summary>
    /// The purchase request service
    /// </summary>
    internal partial class PurchaseRequestService : ServiceBase, IPurchaseRequestService
    {
        #region Fields

        private IPurchaseRequestRepository purchaseRequestRepository;
        /// <summary>
        /// Every collaborator except the repository is wrapped in Lazy, so its instance is created
        /// only on the first read of .Value. A call path that never touches nesting, export or
        /// price enquiry never resolves those services.
        /// </summary>
        private Lazy<IExportDataService> exportDataService;
        private Lazy<IBaseInfoService> baseInfoService;
        private Lazy<IStockManagementService> stockManagementService;
        private Lazy<INestingStockService> nestingStockService;
        private Lazy<INestingService> nestingService;
        private Lazy<IPriceEnquiryService> priceEnquiryService;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Stores the injected repository and Lazy services as given, without null checks and
        /// without resolving any Lazy value.
        /// </summary>
        public PurchaseRequestService(
            IPurchaseRequestRepository purchaseRequestRepository,
            Lazy<IExportDataService> exportDataService,
            Lazy<IBaseInfoService> baseInfoService,
            Lazy<IStockManagementService> stockManagementService,
            Lazy<INestingStockService> nestingStockService,
            Lazy<INestingService> nestingService,
            Lazy<IPriceEnquiryService> priceEnquiryService)
        {
            this.purchaseRequestRepository = purchaseRequestRepository;
            this.exportDataService = exportDataService;
            this.baseInfoService = baseInfoService;
            this.stockManagementService = stockManagementService;
            this.nestingStockService = nestingStockService;
            this.nestingService = nestingService;
            this.priceEnquiryService = priceEnquiryService;
        }

        #endregion Constructors

        #region Methods

        #region IPurchaseRequestService

        /// <summary>
        /// Fills optional parts of already mapped purchase requests in place: status history,
        /// details, the HasImportedDetails flag and the current nesting. Each requested part is
        /// fetched with one batched query over all ids, then handed out per request by matching
        /// PurchaseRequestId or NestingId. The cost is one query per flag rather than one per
        /// request. Nothing happens for mode None or for a null or empty list.
        /// </summary>
        private void ExpandPurchaseRequests(List<IPurchaseRequestDto> purchaseRequestToExpandList, PurchaseRequestExpandMode purchaseRequestExpandMode, PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode, ImportStatus purchaseRequestDetailImportStatus, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            if (!purchaseRequestExpandMode.Equals(PurchaseRequestExpandMode.None))
            {
                if (purchaseRequestToExpandList != null && purchaseRequestToExpandList.Any())
                {
                    var statusHistoryToExpand = purchaseRequestExpandMode.HasFlag(PurchaseRequestExpandMode.HistoryStatus);
                    var hasImportedDetailsToExpand = purchaseRequestExpandMode.HasFlag(PurchaseRequestExpandMode.HasImportedDetails);
                    var detailToExpand = purchaseRequestExpandMode.HasFlag(PurchaseRequestExpandMode.Details);
                    var nestingToExpand = purchaseRequestExpandMode.HasFlag(PurchaseRequestExpandMode.Nesting);

                    // Example: requests with Id 5 (NestingId null) and Id 7 (NestingId 12) give
                    // purIds {5, 7} and purCurrentNestingIds {12}. The HashSets drop duplicates
                    // when several requests share one nesting.
                    HashSet<int> purIds = new HashSet<int>();
                    HashSet<int> purCurrentNestingIds = new HashSet<int>();
                    foreach (var id in purchaseRequestToExpandList)
                    {
                        purIds.Add(id.Id);
                        if (id.NestingId is > 0)
                        {
                            purCurrentNestingIds.Add(id.NestingId.Value);
                        }
                    }

                    List<IPurchaseRequestStatusDto> prsList = null;
                    if (statusHistoryToExpand)
                    {
                        prsList = GetStatusHistoryByPurchaseRequestId(purIds);
                    }

                    List<IPurchaseRequestDetailDto> pudList = null;
                    if (detailToExpand)
                    {
                        // Details are loaded with their own expand modes and import-status filter,
                        // so a caller controls how deep the detail graph goes through this one
                        // call.
                        pudList = GetPurchaseRequestDetailByPurchaseRequestIds(purIds, purchaseRequestDetailExpandMode, purchaseRequestDetailImportStatus, stockArticleExpandMode, productExpandMode);
                    }

                    List<IPurchaseRequestDto> purHasImportedDetailsList = null;
                    // The dedicated HasImportedDetails query runs only when details are not being
                    // loaded. When details are loaded, the flag is computed later from those
                    // details.
                    if (hasImportedDetailsToExpand && !detailToExpand)
                    {
                        purHasImportedDetailsList = GetPurchaseRequestHasImportedDetailsByIds(purIds);
                    }

                    Dictionary<int, INestingDto> newCurrentNests = null;
                    // The nesting lookup is skipped when no request has a positive NestingId, so
                    // the service is never called with an empty id set.
                    if (nestingToExpand && purCurrentNestingIds.Any())
                    {
                        newCurrentNests = nestingService.Value.GetNestingByIdsAsDictionary(purCurrentNestingIds);
                    }

                    // These flags let the per-request loop skip a part whose query returned
                    // nothing. In that case the property on each request keeps whatever the mapper
                    // set; it is not reset to an empty list.
                    bool statusCanBeExpanded = prsList != null && prsList.Any();
                    bool detailsCanBeExpanded = pudList != null && pudList.Any();
                    bool hasImportedDetailsCanBeExpanded = purHasImportedDetailsList != null && purHasImportedDetailsList.Any();
                    bool purCurrentNestsCanBeExpanded = newCurrentNests != null && newCurrentNests.Any();

                    foreach (var purchaseRequestToExpand in purchaseRequestToExpandList)
                    {
                        if (statusHistoryToExpand && statusCanBeExpanded)
                        {
                            purchaseRequestToExpand.Statuses = new PurchaseRequestStatusDtoList();
                            // Each request gets a fresh list holding only the rows whose
                            // PurchaseRequestId matches its Id. A request with no matching rows
                            // ends up with an empty list, provided some other request had rows.
                            purchaseRequestToExpand.Statuses.AddRange(prsList.Where(prs => prs.PurchaseRequestId == purchaseRequestToExpand.Id).Select(prs => prs as PurchaseRequestStatusDto));
                        }

                        if (detailToExpand && detailsCanBeExpanded)
                        {
                            purchaseRequestToExpand.Details = new PurchaseRequestDetailDtoList();
                            purchaseRequestToExpand.Details.AddRange(pudList.Where(pud => pud.PurchaseRequestId == purchaseRequestToExpand.Id).Select(pud => pud as PurchaseRequestDetailDto));
                        }

                        if (hasImportedDetailsToExpand)
                        {
                            if (detailToExpand)
                            {
                                // With details loaded, the flag is true when any detail has
                                // ImportStatus Imported. Which details are present depends on the
                                // import-status filter passed to the detail query.
                                purchaseRequestToExpand.HasImportedDetails = purchaseRequestToExpand.Details.Any(pud => pud.ImportStatus == ImportStatus.Imported);
                            }
                            else if (hasImportedDetailsCanBeExpanded)
                            {
                                // Otherwise the value comes from the separate query, and a request
                                // missing from that result gets false.
                                purchaseRequestToExpand.HasImportedDetails = purHasImportedDetailsList.FirstOrDefault(pur => pur.Id == purchaseRequestToExpand.Id)?.HasImportedDetails ?? false;
                            }
                        }

                        if (nestingToExpand && purCurrentNestsCanBeExpanded)
                        {
                            if (purchaseRequestToExpand.NestingId is > 0)
                            {
                                // TryGetValue leaves Nesting unchanged for a NestingId that the
                                // nesting service did not return.
                                if (newCurrentNests.TryGetValue(purchaseRequestToExpand.NestingId.Value, out INestingDto nestingDto))
                                {
                                    purchaseRequestToExpand.Nesting = nestingDto as NestingDto;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attaches stock articles and price enquiry details to mapped details in place, with at
        /// most one dictionary query per flag. Stock articles are matched by StockArticleId and
        /// price enquiry details by the detail's own Id, as the lookups in the loop show. Mode None
        /// and a null or empty list return at once.
        /// </summary>
        private void ExpandPurchaseRequestDetails(List<IPurchaseRequestDetailDto> purchaseRequestDetailToExpandList, PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            if (!purchaseRequestDetailExpandMode.Equals(PurchaseRequestDetailExpandMode.None))
            {
                if (purchaseRequestDetailToExpandList != null && purchaseRequestDetailToExpandList.Any())
                {
                    var stockArticleToExpand = purchaseRequestDetailExpandMode.HasFlag(PurchaseRequestDetailExpandMode.StockArticle);
                    var priceEnquiryDetailToExpand = purchaseRequestDetailExpandMode.HasFlag(PurchaseRequestDetailExpandMode.PriceEnquiryDetail);

                    Dictionary<int, IStockArticleDto> staDictionary = null;
                    if (stockArticleToExpand)
                    {
                        // Only positive StockArticleId values are collected, so a detail without a
                        // stock article keeps StockArticle untouched. The stock and product expand
                        // modes are passed through, so the attached articles arrive already
                        // expanded.
                        var staIdsList = purchaseRequestDetailToExpandList
                            .Where(pud => pud.StockArticleId is > 0)
                            .Select(pud => pud.StockArticleId.Value)
                            .ToHashSet();
                        staDictionary = stockManagementService.Value.GetStockArticlesByIdsAsDictionary(staIdsList, stockArticleExpandMode, productExpandMode);
                    }

                    Dictionary<int, IPriceEnquiryDetailDto> pedDictionary = null;
                    if (priceEnquiryDetailToExpand)
                    {
                        var pudIds = purchaseRequestDetailToExpandList.Select(pud => pud.Id).ToHashSet();
                        // Price enquiry details are requested with their PriceEnquiry expanded.
                        // GetProductionChangeChoiceForPurchaseRequestDetail later reads
                        // PriceEnquiryDetail.PriceEnquiry.Number from them.
                        pedDictionary = priceEnquiryService.Value.GetPriceEnquiryDetailByPurchaseRequestIdsAsDictionary(pudIds, PriceEnquiryDetailExpandMode.PriceEnquiry);
                    }

                    bool staDictionaryCanBeExpanded = staDictionary != null && staDictionary.Any();
                    bool pedDictionaryCanBeExpanded = pedDictionary != null && pedDictionary.Any();

                    foreach (var purchaseRequestDetail in purchaseRequestDetailToExpandList)
                    {
                        if (stockArticleToExpand && staDictionaryCanBeExpanded)
                        {
                            if (purchaseRequestDetail.StockArticleId is > 0)
                            {
                                // The indexer expects the service to return an entry for every
                                // positive id collected above.
                                purchaseRequestDetail.StockArticle = staDictionary[purchaseRequestDetail.StockArticleId.Value];
                            }
                        }

                        if (priceEnquiryDetailToExpand && pedDictionaryCanBeExpanded)
                        {
                            // A detail with no matching price enquiry detail is explicitly set to
                            // null, so a value it held before expansion does not survive.
                            if (pedDictionary.TryGetValue(purchaseRequestDetail.Id, out IPriceEnquiryDetailDto pedDto))
                            {
                                purchaseRequestDetail.PriceEnquiryDetail = pedDto as PriceEnquiryDetailDto;
                            }
                            else
                            {
                                purchaseRequestDetail.PriceEnquiryDetail = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates and normalizes purchase requests before they are created or updated, in two
        /// passes. The first pass checks each company and groups the requests by company. The
        /// second applies that company's configuration to numbering, company immutability and the
        /// project/contract fields. Stored rows are fetched once in bulk, by id and by company plus
        /// number, so the checks compare against stored values without one query per request. The
        /// first invalid request throws, and later requests in the list are not processed.
        /// </summary>
        private void PreparePurchaseRequest(List<IPurchaseRequest> purchaseRequestToPrepareList, bool isImportProcess)
        {
            if (purchaseRequestToPrepareList == null)
            {
                throw new ArgumentNullException(nameof(purchaseRequestToPrepareList));
            }

            // All companies are read once, then scanned in memory for each request's CompanyId.
            var cpyList = this.baseInfoService.Value.GetAllCompanies();

            var purIds = new HashSet<int>();
            var purNewList = new Dictionary<int, List<IPurchaseRequest>>();
            var purByCompanyAndNumber = new Dictionary<int, HashSet<string>>();

            foreach (var purchaseRequestToPrepare in purchaseRequestToPrepareList)
            {
                if (purchaseRequestToPrepare.CompanyId <= 0)
                {
                    throw new LogicException(ErrorCode.TheObjectIsNull, null, "CompanyId cannot be less than or equal 0.");
                }

                if (cpyList.FirstOrDefault(cpy => cpy.Id == purchaseRequestToPrepare.CompanyId) == null)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ObjectNotExistForIdAndCompanyId, $"companyId={purchaseRequestToPrepare.CompanyId}");
                }

                if (purchaseRequestToPrepare.Id > 0)
                {
                    purIds.Add(purchaseRequestToPrepare.Id);
                }

                // Both dictionaries are keyed by CompanyId. One gathers the requests for the
                // per-company pass; the other gathers their numbers for the bulk number lookup
                // below.
                Helper.AddToDictionary(purchaseRequestToPrepare, purNewList, purchaseRequest => purchaseRequest.CompanyId, purchaseRequest => purchaseRequest);
                Helper.AddToDictionary(purchaseRequestToPrepare, purByCompanyAndNumber, purchaseRequest => purchaseRequest.CompanyId, purchaseRequest => purchaseRequest.Number);
            }

            // Both lookups run with every expand mode off, because only Id, Number and CompanyId
            // are compared. The number query covers new and existing requests alike, so it also
            // returns each existing request's own stored row.
            var purExistingList = purIds.Any() ? GetPurchaseRequestByIds(purIds, PurchaseRequestExpandMode.None, PurchaseRequestDetailExpandMode.None, ImportStatus.All, StockArticleExpandMode.None, ProductExpandMode.None) : null;
            var purExistingListByNumber = purByCompanyAndNumber.Any() ? GetPurchaseRequestByNumbers(purByCompanyAndNumber, PurchaseRequestExpandMode.None, PurchaseRequestDetailExpandMode.None, ImportStatus.All, StockArticleExpandMode.None, ProductExpandMode.None) : null;

            // Configuration is handled once per company group, before that group's requests. The
            // cast call loads two named parameters into the company's configuration object before
            // its PurchaseRequestAutoNumber and LevelManagement are read.
            foreach (var oNl in purNewList)
            {
                ((SolveVanBaseConfiguration)this.SpConfiguration.Value.GetCompanyConfiguration(oNl.Key)).LoadParameters(SpConst.BASE_CONFIGS_COMPONENT_COST_GROUP_NOT, SpConst.BASE_CONFIGS_COMPONENT_REPROCESS_COST_GROUP_NOT);

                var autoNumberPattern = this.SpConfiguration.Value.GetCompanyConfiguration(oNl.Key).PurchaseRequestAutoNumber;
                // A blank pattern means the caller must supply the number. Otherwise new requests
                // normally receive a generated number.
                var hasAutoNumberPattern = !string.IsNullOrWhiteSpace(autoNumberPattern);

                foreach (var purchaseRequestToPrepare in oNl.Value)
                {
                    IPurchaseRequestDto purExisting = purExistingList?.FirstOrDefault(pur => pur.Id == purchaseRequestToPrepare.Id);

                    #region number treatment

                    if (hasAutoNumberPattern)
                    {
                        if (purchaseRequestToPrepare.Id <= 0)
                        {
                            // A new request gets a generated number unless this is an import that
                            // already carries a number. Example: an import with Number "A-1" keeps
                            // it, while a non-import call always has its Number replaced, even
                            // when one was sent.
                            if (!isImportProcess || string.IsNullOrWhiteSpace(purchaseRequestToPrepare.Number))
                            {
                                purchaseRequestToPrepare.Number = GetPurchaseRequestAutoNumber(purchaseRequestToPrepare.CompanyId, purchaseRequestToPrepare.CreationDateTime);
                                if (string.IsNullOrWhiteSpace(purchaseRequestToPrepare.Number))
                                {
                                    // A blank generated number aborts the save rather than storing
                                    // a request without a number.
                                    throw new LogicException(ErrorCode.MandatoryFieldNotExistInDb, null, "Generated number is not valid. Number=" + purchaseRequestToPrepare.Number);
                                }
                            }
                        }
                        else
                        {
                            // When an auto-number pattern is set, an existing request must be
                            // found in storage and must keep its stored number; renumbering it
                            // throws.
                            if (purExisting == null)
                            {
                                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ObjectNotExistForIdAndCompanyId, $"purId={purchaseRequestToPrepare.Id}");
                            }

                            if (purchaseRequestToPrepare.Number != purExisting.Number)
                            {
                                throw new LogicException(ErrorCode.CannotUpdatedFieldValue, null, $"The field Number cannot be updated.{Environment.NewLine}    PurId={purchaseRequestToPrepare.Id}");
                            }
                        }
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(purchaseRequestToPrepare.Number))
                        {
                            throw new LogicException(ErrorCode.TheObjectIsNull, null, $"The field Number cannot be null or empty.");
                        }
                    }

                    // The uniqueness check runs for new requests and for updated ones whose number
                    // differs from the stored one. Without this condition, an unchanged number
                    // would match the request's own row from the bulk number lookup and throw.
                    if (purchaseRequestToPrepare.Id <= 0 || purchaseRequestToPrepare.Number != purExisting?.Number)
                    {
                        if (purExistingListByNumber?.FirstOrDefault(pur => pur.CompanyId == purchaseRequestToPrepare.CompanyId && pur.Number == purchaseRequestToPrepare.Number) != null)
                        {
                            throw new LogicException(ErrorCode.AlreadyExistSameValueInDb, null, $"There is already a purchase request with the number={purchaseRequestToPrepare.Number}");
                        }
                    }

                    #endregion number treatment

                    #region company treatment

                    // An existing request cannot be moved to another company.
                    if (purExisting != null && purchaseRequestToPrepare.CompanyId != purExisting.CompanyId)
                    {
                        throw new LogicException(ErrorCode.CannotUpdatedFieldValue, null, $"The field CompanyId cannot be updated.{Environment.NewLine}    PurId={purchaseRequestToPrepare.Id}");
                    }

                    #endregion company treatment

                    #region project and contract

                    var stockLevelManagement = this.SpConfiguration.Value.GetCompanyConfiguration(oNl.Key).LevelManagement;
                    // At most one of ProjectId and ContractId is kept, depending on the company's
                    // level management. PurchaseRequest clears ContractId, Project clears
                    // ProjectId, and any other value leaves both as sent.
                    if (stockLevelManagement == StockLevelManagement.PurchaseRequest)
                    {
                        purchaseRequestToPrepare.ContractId = null;
                    }
                    else if (stockLevelManagement == StockLevelManagement.Project)
                    {
                        purchaseRequestToPrepare.ProjectId = null;
                    }

                    #endregion project and contract

                    // CreationDateTime is normalized through RemoveMs on every request, new or
                    // existing. This happens after the auto-number was generated from the
                    // unnormalized value.
                    purchaseRequestToPrepare.CreationDateTime = purchaseRequestToPrepare.CreationDateTime.RemoveMs();
                }
            }
        }

        public List<IPurchaseRequestDto> GetPurchaseRequests(int cpyId, int cntId, int comId, int nesId, PurchaseRequestStatusFilter purStatusFilter, PurchaseRequestProductionChangeFilter purProductionChangeFilter, PurchaseRequestExpandMode purchaseRequestExpandMode, PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode, ImportStatus purchaseRequestDetailImportStatus, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            // The repository receives the caller's expand mode unchanged, including the Nesting
            // flag.
            var purList = PurchaseRequestMapper.ToDto.PurchaseRequestList(this.purchaseRequestRepository.GetPurchaseRequests(cpyId, cntId, comId, nesId, purStatusFilter, purProductionChangeFilter, purchaseRequestExpandMode));

            // Clearing Nesting afterwards keeps ExpandPurchaseRequests from running its own
            // nesting query. The other flags still expand status history, details and
            // HasImportedDetails.
            purchaseRequestExpandMode &= ~PurchaseRequestExpandMode.Nesting;

            ExpandPurchaseRequests(purList, purchaseRequestExpandMode, purchaseRequestDetailExpandMode, purchaseRequestDetailImportStatus, stockArticleExpandMode, productExpandMode);

            return purList;
        }

        /// <inheritdoc />
        public IPurchaseRequestDto GetPurchaseRequest(int purId, PurchaseRequestExpandMode purchaseRequestExpandMode, PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode, ImportStatus purchaseRequestDetailImportStatus, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            var purDto = PurchaseRequestMapper.ToDto.PurchaseRequest(this.purchaseRequestRepository.GetPurchaseRequest(purId, purchaseRequestExpandMode));

            // A missing purchase request returns null without any expansion. The same Nesting rule
            // as in GetPurchaseRequests applies to a found one.
            if (purDto != null)
            {
                purchaseRequestExpandMode &= ~PurchaseRequestExpandMode.Nesting;

                ExpandPurchaseRequests(new List<IPurchaseRequestDto>() { purDto }, purchaseRequestExpandMode, purchaseRequestDetailExpandMode, purchaseRequestDetailImportStatus, stockArticleExpandMode, productExpandMode);
            }

            return purDto;
        }

        /// <inheritdoc />
        public List<IPurchaseRequestDto> GetPurchaseRequestByNumbers(Dictionary<int, HashSet<string>> purchaseRequestNumbers, PurchaseRequestExpandMode purchaseRequestExpandMode, PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode, ImportStatus purchaseRequestDetailImportStatus, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            var purList = PurchaseRequestMapper.ToDto.PurchaseRequestList(GetPurchaseRequestByNumbersPOCO(purchaseRequestNumbers, purchaseRequestExpandMode));

            // As with the other repository reads that take the mode, Nesting is cleared before the
            // expansion step.
            purchaseRequestExpandMode &= ~PurchaseRequestExpandMode.Nesting;

            ExpandPurchaseRequests(purList, purchaseRequestExpandMode, purchaseRequestDetailExpandMode, purchaseRequestDetailImportStatus, stockArticleExpandMode, productExpandMode);

            return purList;
        }

        /// <inheritdoc />
        public List<IPurchaseRequest> GetPurchaseRequestByNumbersPOCO(Dictionary<int, HashSet<string>> purchaseRequestNumbers, PurchaseRequestExpandMode purchaseRequestExpandMode)
        {
            // Keys are company ids and values are the numbers to find within that company, as
            // PreparePurchaseRequest builds them.
            return this.purchaseRequestRepository.GetPurchaseRequestByNumbers(purchaseRequestNumbers, purchaseRequestExpandMode);
        }

        /// <inheritdoc/>
        public IPurchaseRequestDto CreatePurchaseRequest(IPurchaseRequestDto purchaseRequestDto, bool isImportProcess)
        {
            // Maps to a repository object, runs the POCO create path, and maps the created object
            // back to a DTO.
            var purPoco = PurchaseRequestMapper.ToPoco.PurchaseRequestDto(purchaseRequestDto);
            return PurchaseRequestMapper.ToDto.PurchaseRequest(CreatePurchaseRequestPOCO(purPoco, isImportProcess));
        }

        public IPurchaseRequest CreatePurchaseRequestPOCO(IPurchaseRequest purchaseRequest, bool isImportProcess)
        {
            // Validation runs before the insert, so a generated number and a cleared project or
            // contract field are written with the row.
            PreparePurchaseRequest(new List<IPurchaseRequest>() { purchaseRequest }, isImportProcess);

            return this.purchaseRequestRepository.CreatePurchaseRequest(purchaseRequest);
        }

        /// <inheritdoc/>
        public IPurchaseRequestDto UpdatePurchaseRequest(IPurchaseRequestDto purchaseRequestDto, bool isImportProcess)
        {
            var purPoco = PurchaseRequestMapper.ToPoco.PurchaseRequestDto(purchaseRequestDto);
            // The update path prepares and saves inline. PreparePurchaseRequest rejects an unknown
            // Id only when the company has an auto-number pattern.
            PreparePurchaseRequest(new List<IPurchaseRequest>() { purPoco }, isImportProcess);

            return PurchaseRequestMapper.ToDto.PurchaseRequest(this.purchaseRequestRepository.UpdatePurchaseRequest(purPoco));
        }

        /// <inheritdoc/>
        public IPurchaseRequestDto SavePurchaseRequest(PurchaseRequestDto purchaseRequest, bool isImportProcess)
        {
            if (purchaseRequest == null)
            {
                throw new ArgumentNullException(nameof(purchaseRequest));
            }

            IPurchaseRequestDto purDto = null;
            // Id decides between update and create; 0 or a negative value means a new request.
            if (purchaseRequest.Id > 0)
            {
                purDto = UpdatePurchaseRequest(purchaseRequest, isImportProcess);
            }
            else
            {
                purDto = CreatePurchaseRequest(purchaseRequest, isImportProcess);
            }

            // The export test uses the Id that was sent in. A request created in this call is
            // therefore not exported here, even when its status is Valid. Only updates of Valid
            // requests trigger the export, and only when the company integration is on.
            if (IsPniIntegrationEnabled(purchaseRequest.CompanyId) && purchaseRequest.Id > 0)
            {
                if (purchaseRequest.Status == PurchaseRequestStatusValue.Valid)
                {
                    IPurchaseRequestDto existingPur;

                    // When the caller already sent details and statuses, the DTO returned by the
                    // save is exported. Otherwise the request is reloaded with every expand flag
                    // and with stock articles on its details before export.
                    if (purchaseRequest.Details is { Count: > 0 } && purchaseRequest.Statuses is { Count: > 0 })
                    {
                        existingPur = purDto;
                    }
                    else
                    {
                        existingPur = GetPurchaseRequest(purchaseRequest.Id, PurchaseRequestExpandMode.All, PurchaseRequestDetailExpandMode.StockArticle, ImportStatus.All, StockArticleExpandMode.None, ProductExpandMode.None);
                    }

                    this.exportDataService.Value.ExportPurchaseRequest(GetExportParamDto(existingPur.CompanyId), existingPur);
                }
            }

            return purDto;
        }

        /// <inheritdoc/>
        public PurchaseRequestDetailDtoList SavePurchaseRequestDetails(int purId, PurchaseRequestDetailDtoList purchaseRequestDetailDtoList)
        {
            // This entry point always manages nesting stock and the request status, and deletes
            // stored details missing from the list. A null mapping result becomes an empty list.
            var pudPocoList = PurchaseRequestMapper.ToPoco.PurchaseRequestDetailDtoList(purchaseRequestDetailDtoList);

            var pudListToReturn = PurchaseRequestMapper.ToDto.PurchaseRequestDetailList(SavePurchaseRequestDetailsPOCO(purId, pudPocoList, true, true, true));

            return pudListToReturn ?? new PurchaseRequestDetailDtoList();
        }

        /// <inheritdoc />
        public PurchaseRequestDetailList SavePurchaseRequestDetailsPOCO(int purId, PurchaseRequestDetailList purchaseRequestDetailList, bool manageNesting, bool managePurchaseRequest, bool deleteNotInList)
        {
            if (purchaseRequestDetailList == null)
            {
                throw new ArgumentNullException(nameof(purchaseRequestDetailList));
            }

            PurchaseRequestDetailList pudListToReturn = null;

            using TransactionScope scope = new TransactionScope();

            // Collects ids of details whose nesting stock entries must be examined. Existing
            // details from the input are added here; stored details missing from the input are
            // added further down.
            HashSet<int> toCreateStockArticleIds = new HashSet<int>();
            List<IPurchaseRequestDetail> pudList = new List<IPurchaseRequestDetail>();
            foreach (var purchaseRequestDetail in purchaseRequestDetailList)
            {
                #region stockArticle

                IStockArticleDto existingStockArticleDto = null;
                // A stock article sent inline without a positive Id is resolved through
                // GetOrCreateStockArticle, and the detail is pointed at the returned id.
                // SavePurchaseRequestAndDetails uses this to pass profile, material, treatment and
                // product for details that have no StockArticleId.
                if (purchaseRequestDetail.StockArticle is { Id: <= 0 })
                {
                    existingStockArticleDto = this.stockManagementService.Value.GetOrCreateStockArticle(StockArticleMapper.ToDto.StockArticle(purchaseRequestDetail.StockArticle), false);

                    if (existingStockArticleDto != null)
                    {
                        if (purchaseRequestDetail.StockArticleId != existingStockArticleDto.Id)
                        {
                            purchaseRequestDetail.StockArticle.Id = existingStockArticleDto.Id;
                            purchaseRequestDetail.StockArticleId = existingStockArticleDto.Id;
                        }
                    }
                }

                // A per-detail dictionary holding at most the detail's own stock article feeds the
                // dimension check. The check returns the length and width to store on the detail;
                // its third result is ignored.
                Dictionary<int, IStockArticleDto> staDictionary = new Dictionary<int, IStockArticleDto>();
                if (existingStockArticleDto != null)
                {
                    staDictionary.Add(existingStockArticleDto.Id, existingStockArticleDto);
                }
                else if (purchaseRequestDetail.StockArticle != null)
                {
                    staDictionary.Add(purchaseRequestDetail.StockArticle.Id, StockArticleMapper.ToDto.StockArticle(purchaseRequestDetail.StockArticle));
                }

                (double newLength, double newWidth, _) = CheckStockArticleDimensionsPlateOffcutCoherence(staDictionary, null, purchaseRequestDetail.StockArticleId ?? 0, true, purchaseRequestDetail.Length, purchaseRequestDetail.Width, false, null, null, ErrorDimensionMessage, true);

                purchaseRequestDetail.Length = newLength;
                purchaseRequestDetail.Width = newWidth;

                // New details (Id 0 or less) are not added to the id set or to pudList. They stay
                // in purchaseRequestDetailList and are inserted by the repository save below.
                if (purchaseRequestDetail.Id <= 0)
                {
                    continue;
                }

                toCreateStockArticleIds.Add(purchaseRequestDetail.Id);

                #endregion

                pudList.Add(purchaseRequestDetail);
            }

            HashSet<int> nesIds = new HashSet<int>();
            HashSet<int> ntkDelIds = new HashSet<int>();
            List<INeststk> ntkUpdateOrInsertList = new List<INeststk>();

            IPurchaseRequestDto existingPurchaseRequestDto = null;
            if (manageNesting || managePurchaseRequest)
            {
                // The stored request is loaded with its details only, without stock articles, for
                // comparison with the input. It serves both the status rules and the nesting stock
                // work.
                existingPurchaseRequestDto = GetPurchaseRequest(purId, PurchaseRequestExpandMode.Details, PurchaseRequestDetailExpandMode.None, ImportStatus.All, StockArticleExpandMode.None, ProductExpandMode.None);

                if (managePurchaseRequest)
                {
                    // Emptying the detail list of a request tied to a nesting deletes the whole
                    // request instead. DeletePurchaseRequestByIds calls back into this method with
                    // managePurchaseRequest false, so this branch is not entered again. The scope
                    // is completed before returning so the deletion is kept.
                    if (!purchaseRequestDetailList.Any() && existingPurchaseRequestDto.NestingId is > 0)
                    {
                        DeletePurchaseRequestByIds(new HashSet<int>() { purId });
                        scope.Complete();
                        pudListToReturn = new PurchaseRequestDetailList();
                        return pudListToReturn;
                    }
                }

                if (managePurchaseRequest)
                {
                    // When stored details would be deleted, status Created allows any removal; any
                    // other status allows removing only details marked ExternalChanged. Example: a
                    // Valid request has stored detail 1 (None) and detail 2 (ExternalChanged). It
                    // may drop 2, but sending a list without 1 throws.
                    if (deleteNotInList)
                    {
                        var pudList2 = existingPurchaseRequestDto.Details;
                        if (pudList2 != null && pudList2.Any())
                        {
                            string errMsg = $"Purchase request status is: {existingPurchaseRequestDto.Status}.{Environment.NewLine}    PurId={existingPurchaseRequestDto.Id}";

                            if (purchaseRequestDetailList != null && purchaseRequestDetailList.Any())
                            {
                                foreach (var pud in existingPurchaseRequestDto.Details)
                                {
                                    if (purchaseRequestDetailList.FirstOrDefault(pud2 => pud2.Id == pud.Id) == null)
                                    {
                                        if (existingPurchaseRequestDto.Status != PurchaseRequestStatusValue.Created && pud.ProductionChange != PurchaseRequestDetailProductionChange.ExternalChanged)
                                        {
                                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PurchaseRequestAndNestingChangesAreNotAllow, errMsg);
                                        }
                                    }
                                }
                            }
                            else if (existingPurchaseRequestDto.Status != PurchaseRequestStatusValue.Created)
                            {
                                if (pudList2.Any(pud => pud.ProductionChange != PurchaseRequestDetailProductionChange.ExternalChanged))
                                {
                                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PurchaseRequestAndNestingChangesAreNotAllow, errMsg);
                                }
                            }
                        }
                    }

                    if (purchaseRequestDetailList != null && purchaseRequestDetailList.Any())
                    {
                        foreach (var purchaseRequestDetail in purchaseRequestDetailList)
                        {
                            // A new detail may only be added while the request is Created and has
                            // no nesting.
                            if (purchaseRequestDetail.Id <= 0)
                            {
                                if (existingPurchaseRequestDto.Status != PurchaseRequestStatusValue.Created)
                                {
                                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PurchaseRequestAndNestingChangesAreNotAllow, $"Purchase request status is: {existingPurchaseRequestDto.Status}.{Environment.NewLine}    PurId={existingPurchaseRequestDto.Id}");
                                }

                                if (existingPurchaseRequestDto.NestingId is > 0)
                                {
                                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidOperation, $"Cannot add a purchase request detail to a purchase request with an associated nesting.{Environment.NewLine}    PurId={existingPurchaseRequestDto.Id}");
                                }
                            }
                            else
                            {
                                var pudDto = existingPurchaseRequestDto.Details?.FirstOrDefault(pud => pud.Id == purchaseRequestDetail.Id);
                                if (pudDto != null)
                                {
                                    // An existing detail counts as modified when its stock
                                    // article, quantity, length, width or production change
                                    // differs from storage. Outside Created, a modification is
                                    // rejected only when the stored detail has ProductionChange
                                    // None, so details already flagged by production may still be
                                    // edited.
                                    if (purchaseRequestDetail.StockArticleId != pudDto.StockArticleId || purchaseRequestDetail.Quantity != pudDto.Quantity || purchaseRequestDetail.Length != pudDto.Length || purchaseRequestDetail.Width != pudDto.Width || purchaseRequestDetail.ProductionChange != pudDto.ProductionChange)
                                    {
                                        if (existingPurchaseRequestDto.Status != PurchaseRequestStatusValue.Created)
                                        {
                                            if (pudDto.ProductionChange == PurchaseRequestDetailProductionChange.None)
                                            {
                                                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PurchaseRequestAndNestingChangesAreNotAllow, $"Purchase request status is: {existingPurchaseRequestDto.Status}.{Environment.NewLine}    PurId={existingPurchaseRequestDto.Id}");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Nesting stock entries linked to details are reconciled in memory here. They are
            // written only after the details are saved.
            if (manageNesting)
            {
                HashSet<int> pudIds = new HashSet<int>();

                var pudActualList = existingPurchaseRequestDto.Details?.ToList();
                if (pudActualList != null && pudActualList.Any())
                {
                    // Stored details absent from the input are treated as removed and recorded in
                    // pudIds. The details that are kept are the ones in pudList.
                    foreach (var pudCurrent in pudActualList)
                    {
                        if (purchaseRequestDetailList.FirstOrDefault(pud => pud.Id == pudCurrent.Id) == null)
                        {
                            toCreateStockArticleIds.Add(pudCurrent.Id);
                            pudIds.Add(pudCurrent.Id);
                        }
                    }
                }

                if (toCreateStockArticleIds.Any())
                {
                    // Entries are looked up by detail id for the PurchaseRequestDetail stock type.
                    // Each entry's OriginId holds a detail id as text, matching the clones below,
                    // which write pudCurrent.Id.ToString().
                    var nestListUsed = this.nestingStockService.Value.GetNeststkByCleImpIdsPOCO(StockType.PurchaseRequestDetail, toCreateStockArticleIds, true);
                    if (nestListUsed != null)
                    {
                        if (nestListUsed.Any())
                        {
                            foreach (var nstCurrent in nestListUsed)
                            {
                                // Removed detail: an entry reserved by the request either returns
                                // to the nesting, sized to BarsQuantity, or is deleted. An entry
                                // held any other way is released to its nesting, and that nesting
                                // is queued for a change-type refresh. Example: LockFlag
                                // UsedByPurchaseRequest with BarsQuantity 3 becomes UsedByNesting,
                                // with OriginId null and Quantity 3.
                                if (pudIds.Contains(nstCurrent.OriginId.ToInt32()))
                                {
                                    // An import flag of ChangeTypePurchaseRequestUsed is
                                    // downgraded to ChangeTypePurchaseRequestNotUsed before the
                                    // lock handling, so an updated entry is saved in that state.
                                    if (nstCurrent.ImportFlag == NestingStockImportOrigin.ChangeTypePurchaseRequestUsed)
                                    {
                                        nstCurrent.ImportFlag = NestingStockImportOrigin.ChangeTypePurchaseRequestNotUsed;
                                    }

                                    if (nstCurrent.LockFlag == NestingStockLock.UsedByPurchaseRequest)
                                    {
                                        if (nstCurrent.BarsQuantity is > 0)
                                        {
                                            nstCurrent.LockFlag = NestingStockLock.UsedByNesting;
                                            nstCurrent.OriginId = null;
                                            nstCurrent.Quantity = nstCurrent.BarsQuantity;
                                            ntkUpdateOrInsertList.Add(nstCurrent);
                                            continue;
                                        }
                                    }

                                    if (nstCurrent.LockFlag == NestingStockLock.UsedByPurchaseRequest)
                                    {
                                        ntkDelIds.Add(nstCurrent.Id);
                                    }
                                    else
                                    {
                                        nstCurrent.LockFlag = NestingStockLock.UsedByNesting;
                                        nstCurrent.OriginId = null;
                                        ntkUpdateOrInsertList.Add(nstCurrent);
                                        nesIds.Add(nstCurrent.NestingId);
                                    }
                                }
                                else
                                {
                                    // Kept detail: the new values come from pudList, which holds
                                    // the existing details that were sent in.
                                    var pudCurrent = pudList.FirstOrDefault(pudNew => pudNew.Id == nstCurrent.OriginId.ToInt32());
                                    if (pudCurrent != null)
                                    {
                                        // An entry whose quantity, length and width already equal
                                        // the detail's values is left alone and produces no write.
                                        // The detail's length and width here are the values
                                        // already adjusted by the dimension check.
                                        if (nstCurrent.Quantity == pudCurrent.Quantity && nstCurrent.Length == pudCurrent.Length && nstCurrent.Width == pudCurrent.Width)
                                        {
                                            continue;
                                        }

                                        if (nstCurrent.ImportFlag == NestingStockImportOrigin.ChangeTypePurchaseRequestUsed)
                                        {
                                            nstCurrent.ImportFlag = NestingStockImportOrigin.ChangeTypePurchaseRequestNotUsed;
                                        }
                                        if (nstCurrent.LockFlag == NestingStockLock.UsedByPurchaseRequest)
                                        {
                                            // A reserved entry with BarsQuantity above 0 is split
                                            // in two. The original returns to the nesting with
                                            // Quantity set to BarsQuantity. A clone with Id 0, so
                                            // it is inserted, stays reserved for the detail with
                                            // the detail's new quantity and sizes. Example:
                                            // BarsQuantity 2 and a detail now asking for 5 give a
                                            // nesting entry of 2 and a new reserved entry of 5.
                                            if (nstCurrent.BarsQuantity is > 0)
                                            {
                                                nstCurrent.LockFlag = NestingStockLock.UsedByNesting;
                                                nstCurrent.OriginId = null;
                                                nstCurrent.Quantity = nstCurrent.BarsQuantity;
                                                ntkUpdateOrInsertList.Add(nstCurrent);

                                                // Clone the nstCurrent.
                                                var nstNew = nstCurrent.Clone() as INeststk;
                                                nstNew.Id = 0;
                                                nstNew.LockFlag = NestingStockLock.UsedByPurchaseRequest;
                                                nstNew.OriginId = pudCurrent.Id.ToString();
                                                nstNew.Quantity = pudCurrent.Quantity.ToInt32();
                                                nstNew.Length = pudCurrent.Length;
                                                nstNew.Width = pudCurrent.Width;
                                                ntkUpdateOrInsertList.Add(nstNew);
                                                continue;
                                            }
                                        }

                                        // Otherwise a reserved entry is resized in place to the
                                        // detail's values.
                                        if (nstCurrent.LockFlag == NestingStockLock.UsedByPurchaseRequest)
                                        {
                                            nstCurrent.Quantity = pudCurrent.Quantity.ToInt32();
                                            nstCurrent.Length = pudCurrent.Length;
                                            nstCurrent.Width = pudCurrent.Width;
                                            ntkUpdateOrInsertList.Add(nstCurrent);
                                        }
                                        else
                                        {
                                            // An entry not reserved by the request is released to
                                            // its nesting, and a reserved clone carrying the
                                            // detail's values is added. The nesting id is queued
                                            // so its change type is recomputed.
                                            nstCurrent.LockFlag = NestingStockLock.UsedByNesting;
                                            nstCurrent.OriginId = null;
                                            ntkUpdateOrInsertList.Add(nstCurrent);

                                            // Clone the nstCurrent.
                                            var nstNew = nstCurrent.Clone() as INeststk;
                                            nstNew.Id = 0;
                                            nstNew.LockFlag = NestingStockLock.UsedByPurchaseRequest;
                                            nstNew.OriginId = pudCurrent.Id.ToString();
                                            nstNew.Quantity = pudCurrent.Quantity.ToInt32();
                                            nstNew.Length = pudCurrent.Length;
                                            nstNew.Width = pudCurrent.Width;
                                            ntkUpdateOrInsertList.Add(nstNew);

                                            nesIds.Add(nstCurrent.NestingId);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The repository receives the full input list, including new details, and the
            // deleteNotInList flag. The status step below reads the list this save returns.
            pudListToReturn = this.purchaseRequestRepository.SavePurchaseRequestDetails(purId, purchaseRequestDetailList, deleteNotInList);

            if (managePurchaseRequest)
            {
                // The status follow-up uses the list returned by the save rather than the
                // request's loaded details (useInnerDetails false), so it reflects the details as
                // now stored.
                var (purDtoToUpdate, purDtoStatusToCreate) = PreparePurchaseRequestAfterSaveDetails(existingPurchaseRequestDto, false, pudListToReturn);
                if (purDtoToUpdate != null)
                {
                    var pm = new PurchaseRequestManager()
                    {
                        PurchaseRequestToUpdateList = new PurchaseRequestSaveKeyList() { purDtoToUpdate }
                    };

                    if (purDtoStatusToCreate != null)
                    {
                        pm.PurchaseRequestStatusToCreateList = new List<IPurchaseRequestStatusSave>() { purDtoStatusToCreate };
                    }

                    // The status change and the optional new status-history row are written
                    // together through ManagePurchaseRequest.
                    ManagePurchaseRequest(pm);
                }
            }

            // Deletions run before saves. The save list can mix updated entries with new clones
            // that have Id 0.
            if (ntkDelIds.Any())
            {
                this.nestingStockService.Value.DeleteNestingStockByIds(ntkDelIds);
            }

            if (ntkUpdateOrInsertList.Any())
            {
                this.nestingStockService.Value.SaveNestingStockListPOCO(ntkUpdateOrInsertList);
            }

            //Update Nesting Stock Change Type
            if (nesIds.Any())
            {
                // Only nestings that had an entry released from the request are refreshed, and
                // only after their entries have been saved.
                this.nestingStockService.Value.SetNestingsStockChangeTypeFromNeststk(nesIds);
            }

            scope.Complete();

            // A null repository result is returned as an empty list.
            return pudListToReturn ?? new PurchaseRequestDetailList();
        }

        /// <inheritdoc />
        public int[] ClosePurchaseRequestByDetailsId(HashSet<int> pudIds)
        {
            // Delegates straight to the repository and returns its ids unchanged.
            return this.purchaseRequestRepository.ClosePurchaseRequestByDetailsId(pudIds);
        }

        /// <inheritdoc />
        public int[] ProcessPurchaseRequestDetails(int[] pudIds, int? empId)
        {
            // Delegates straight to the repository, passing the employee id as given, which may be
            // null.
            return this.purchaseRequestRepository.ProcessPurchaseRequestDetails(pudIds, empId);
        }

        /// <inheritdoc />
        public int DeletePurchaseRequestByIds(HashSet<int> purchaseRequestIds)
        {
            // Works in two passes. First each request is checked, and when the company integration
            // is on, its deletion is exported. Only after every id has been checked are details
            // and requests removed, inside one transaction. A request with imported details throws
            // before anything is deleted.
            if (purchaseRequestIds != null && purchaseRequestIds.Any())
            {
                foreach (var id in purchaseRequestIds)
                {
                    // Only the HasImportedDetails flag is expanded, which runs the dedicated query
                    // because Details is not requested.
                    var pur = GetPurchaseRequest(id, PurchaseRequestExpandMode.HasImportedDetails, PurchaseRequestDetailExpandMode.None, ImportStatus.None, StockArticleExpandMode.None, ProductExpandMode.None);
                    if (pur != null && pur.HasImportedDetails)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidOperation, "Cannot delete a purchase request with imported details.");
                    }

                    if (pur != null)
                    {
                        if (IsPniIntegrationEnabled(pur.CompanyId))
                        {
                            if (pur.Status == PurchaseRequestStatusValue.Valid)
                            {
                                // A Valid request is reloaded with every expand flag except
                                // Details and HasImportedDetails, so the export carries status
                                // history and nesting. Other statuses export the lightly loaded
                                // DTO.
                                pur = GetPurchaseRequest(id, PurchaseRequestExpandMode.All & ~(PurchaseRequestExpandMode.Details | PurchaseRequestExpandMode.HasImportedDetails), PurchaseRequestDetailExpandMode.None, ImportStatus.All, StockArticleExpandMode.None, ProductExpandMode.None);
                            }

                            this.exportDataService.Value.DeletePurchaseRequest(GetExportParamDto(pur.CompanyId), pur);
                        }
                    }
                }

                int recordsAffected = 0;

                using TransactionScope scope = new TransactionScope();
                foreach (var id in purchaseRequestIds)
                {
                    // Details are removed first through the detail save path, with an empty list,
                    // nesting management on and request management off. This releases or deletes
                    // linked nesting stock entries and keeps the nesting-triggered deletion branch
                    // from calling back here.
                    SavePurchaseRequestDetailsPOCO(id, new PurchaseRequestDetailList(), true, false, true);
                    // recordsAffected is overwritten on each pass, so the returned count is the
                    // one the repository reported for the last id.
                    recordsAffected = this.purchaseRequestRepository.DeletePurchaseRequest(id);
                }
                scope.Complete();

                return recordsAffected;
            }

            return 0;
        }

        /// <inheritdoc />
        public string GetPurchaseRequestAutoNumber(int cpyId, DateTime purchaseRequestDate)
        {
            // The number comes entirely from the repository for the given company and date.
            // PreparePurchaseRequest checks it is not blank.
            return this.purchaseRequestRepository.GetPurchaseRequestAutoNumber(cpyId, purchaseRequestDate);
        }

        /// <inheritdoc />
        public List<IPurchaseRequestDto> GetPurchaseRequestsByDetailIds(HashSet<int> pudIds, PurchaseRequestExpandMode purchaseRequestExpandMode, PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode)
        {
            // The repository call takes no expand mode, so the Nesting flag stays set and
            // ExpandPurchaseRequests performs the nesting lookup. GetExistingPurchaseRequest
            // relies on this to get Nesting filled.
            var purList = PurchaseRequestMapper.ToDto.PurchaseRequestList(GetPurchaseRequestsByDetailIdsPOCO(pudIds));

            // Details are expanded for every import status, without stock article or product
            // expansion.
            ExpandPurchaseRequests(purList, purchaseRequestExpandMode, purchaseRequestDetailExpandMode, ImportStatus.All, StockArticleExpandMode.None, ProductExpandMode.None);

            return purList;
        }

        /// <inheritdoc />
        public List<IPurchaseRequest> GetPurchaseRequestsByDetailIdsPOCO(HashSet<int> pudIds)
        {
            return this.purchaseRequestRepository.GetPurchaseRequestsByDetailIds(pudIds);
        }

        /// <inheritdoc />
        public void DeleteEmptyPurchaseRequests(HashSet<int> purIds = null)
        {
            // A null set is passed to the repository as is; what it means there is decided by the
            // repository.
            this.purchaseRequestRepository.DeleteEmptyPurchaseRequests(purIds);
        }

        /// <inheritdoc />
        public PurchaseRequestDetailDtoList GetPurchaseRequestDetailListForStockArticle(int cpyId, int staId, double length, double? width)
        {
            return PurchaseRequestMapper.ToDto.PurchaseRequestDetailList(this.purchaseRequestRepository.GetPurchaseRequestDetailListForStockArticle(cpyId, staId, length, width));
        }

        /// <inheritdoc />
        public ISimpleIndicatorDto GetPurchaseRequestIndicator(int companyId = -1)
        {
            // The default companyId of -1 is passed through unchanged to the repository indicator
            // query.
            return SimpleIndicatorMapper.ToDto(this.purchaseRequestRepository.GetPurchaseRequestIndicator(companyId));
        }

        /// <inheritdoc />
        public PurchaseRequestDetailDtoList GetPurchaseRequestDetails(int[] purchaseRequestDetailIds, PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            var pudList = PurchaseRequestMapper.ToDto.PurchaseRequestDetailList(GetPurchaseRequestDetailsPOCO(purchaseRequestDetailIds));

            // The detail collection is copied into a list of interface references for the expand
            // helper. The detail objects are shared, so the expansion shows up in the returned
            // pudList.
            ExpandPurchaseRequestDetails(pudList != null ? pudList.ToList<IPurchaseRequestDetailDto>() : null, purchaseRequestDetailExpandMode, stockArticleExpandMode, productExpandMode);

            return pudList;
        }

        /// <inheritdoc />
        public PurchaseRequestDetailList GetPurchaseRequestDetailsPOCO(int[] purchaseRequestDetailIds)
        {
            return this.purchaseRequestRepository.GetPurchaseRequestDetails(purchaseRequestDetailIds);
        }

        /// <inheritdoc />
        public bool HasAutoNumberPattern(int companyId)
        {
            // Reads the same company setting that PreparePurchaseRequest uses to decide whether
            // numbers are generated.
            var autoNumberPattern = this.SpConfiguration.Value.GetCompanyConfiguration(companyId).PurchaseRequestAutoNumber;
            return !string.IsNullOrWhiteSpace(autoNumberPattern);
        }

        /// <inheritdoc />
        public List<IPurchaseRequestsByStockArticleDto> GetPurchaseRequestsByStockArticle(int companyId, int stockArticleId, double length, double width, int? functionalFamilyId, PurchaseRequestByStockArticleExpandMode expandMode)
        {
            var pocoList = this.purchaseRequestRepository.GetPurchaseRequestsByStockArticle(companyId, stockArticleId, length, width, functionalFamilyId, expandMode);

            List<IStockArticleWeightDto> staList = null;
            // Unit weights are filled by the stock management service on a weight DTO list built
            // from the repository rows. That list is then passed to the final mapper together with
            // the rows.
            if (expandMode.HasFlag(PurchaseRequestByStockArticleExpandMode.UnitaryWeights))
            {
                staList = StockArticleWeightMapper.ToDto.PurchaseRequestDtoList(pocoList);

                this.stockManagementService.Value.GetStockArticlesUnitaryWeight(staList);
            }

            if (expandMode.HasFlag(PurchaseRequestByStockArticleExpandMode.Equality))
            {
                // Equality names are written directly onto the repository rows as "profile /
                // material", with " / treatment" appended when the treatment has a name. Example:
                // equality profile P1, material M1 and treatment T1 give "P1 / M1 / T1"; without a
                // treatment name the result is "P1 / M1". Rows whose article was not found or has
                // no equality profile name stay unchanged.
                var staPocoList = this.stockManagementService.Value.GetStockArticlesByIdsPOCO(pocoList.Select(sta => sta.StockArticleId).ToHashSet(), true);

                if (staPocoList != null)
                {
                    if (staPocoList.Any())
                    {
                        foreach (var item in pocoList)
                        {
                            var sta = staPocoList.Find(s => s.Id == item.StockArticleId);

                            if (sta != null)
                            {
                                if (sta.EqualityProfile != null)
                                {
                                    if (!string.IsNullOrWhiteSpace(sta.EqualityProfile.Name))
                                    {
                                        item.EqualityStockArticleName = sta.EqualityProfile.Name + " / " + sta.Material.Name;

                                        if (sta.Treatment != null)
                                        {
                                            if (!string.IsNullOrWhiteSpace(sta.Treatment.Name))
                                            {
                                                item.EqualityStockArticleName = item.EqualityStockArticleName + " / " + sta.Treatment.Name;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return PurchaseRequestMapper.ToDto.PurchaseRequestsByStockArticleList(pocoList, staList);
        }

        /// <inheritdoc />
        public void DeleteByPurchaseRequestDetailIds(HashSet<int> pudIds)
        {
            // Delegates the deletion by detail ids straight to the repository.
            this.purchaseRequestRepository.DeleteByPurchaseRequestDetailIds(pudIds);
        }

        /// <inheritdoc />
        public void ReleasePurchaseRequests(int nesId)
        {
            // Delegates to the repository for the given nesting id, with no checks here.
            this.purchaseRequestRepository.ReleasePurchaseRequests(nesId);
        }

        /// <inheritdoc />
        public void RenumberPurchaseRequestDetails(int purId)
        {
            // Delegates to the repository for one purchase request id.
            this.purchaseRequestRepository.RenumberPurchaseRequestDetails(purId);
        }

        public List<IPurchaseRequestDetailDto> GetPurchaseRequestDetailByPurchaseRequestIds(HashSet<int> purIds, PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode, ImportStatus detailImportStatus, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            // Details are fetched by request id, filtered on import status, then mapped and
            // expanded. A null repository result gives null, which ExpandPurchaseRequestDetails
            // ignores.
            var pudPocoList = GetPurchaseRequestDetailByPurchaseRequestIdsPOCO(purIds, detailImportStatus);

            var pudList = pudPocoList?.Select(pud => PurchaseRequestMapper.ToDto.PurchaseRequestDetail(pud)).ToList<IPurchaseRequestDetailDto>();

            ExpandPurchaseRequestDetails(pudList, purchaseRequestDetailExpandMode, stockArticleExpandMode, productExpandMode);

            return pudList;
        }

        /// <inheritdoc />
        public List<IPurchaseRequestDetail> GetPurchaseRequestDetailByPurchaseRequestIdsPOCO(HashSet<int> purIds, ImportStatus detailImportStatus)
        {
            return this.purchaseRequestRepository.GetPurchaseRequestDetailByPurchaseRequestIds(purIds, detailImportStatus);
        }

        public List<IPurchaseRequestStatusDto> GetStatusHistoryByPurchaseRequestId(HashSet<int> purIds)
        {
            // Returns null instead of an empty list when the mapper returns null.
            // ExpandPurchaseRequests treats null and empty the same way.
            var prsList = PurchaseRequestMapper.ToDto.PurchaseRequestStatusList(this.purchaseRequestRepository.GetStatusHistoryByPurchaseRequestIds(purIds));

            if (prsList == null)
            {
                return null;
            }

            return prsList.ToList<IPurchaseRequestStatusDto>();
        }

        public List<IPurchaseRequestDto> GetPurchaseRequestHasImportedDetailsByIds(HashSet<int> purIds)
        {
            // ExpandPurchaseRequests reads only Id and HasImportedDetails from these results.
            return PurchaseRequestMapper.ToDto.PurchaseRequestList(this.purchaseRequestRepository.GetPurchaseRequestHasImportedDetailsByIds(purIds));
        }

        /// <inheritdoc />
        public List<IPurchaseRequestDto> UpdatePurchaseRequestStatus(HashSet<int> purchaseRequestIds, PurchaseRequestStatusValue purchaseRequestStatus, DateTime datetime, int? employeeId)
        {
            // Moves requests forward to the given status. Lower stored statuses are raised and get
            // a status-history row, equal ones are skipped, and a higher stored status throws
            // before anything is written. The comparison relies on the numeric order of
            // PurchaseRequestStatusValue. Returns the requests reloaded with their history, or an
            // empty list when nothing changed.
            if (purchaseRequestIds == null)
            {
                throw new ArgumentNullException(nameof(purchaseRequestIds));
            }

            List<int> purIdsToChangeToConfirmed = new List<int>();

            // companyId is taken from the first request and used for the integration check of the
            // whole batch.
            int companyId = 0;
            if (purchaseRequestIds.Any())
            {
                var purList = GetPurchaseRequestByIds(purchaseRequestIds, PurchaseRequestExpandMode.None, PurchaseRequestDetailExpandMode.None, ImportStatus.All, StockArticleExpandMode.None, ProductExpandMode.None);

                var purManager = new PurchaseRequestManager();

                foreach (var purchaseRequest in purList)
                {
                    if (companyId == 0)
                    {
                        companyId = purchaseRequest.CompanyId;
                    }

                    // Example: with target Valid, a request whose stored status is lower is
                    // updated, gets a history row with the given employee and time, and is queued
                    // for export. A request already Valid is skipped. One with a higher stored
                    // status throws.
                    if (purchaseRequest.Status < purchaseRequestStatus)
                    {
                        if (purchaseRequestStatus == PurchaseRequestStatusValue.Valid)
                        {
                            purIdsToChangeToConfirmed.Add(purchaseRequest.Id);
                        }

                        if (purchaseRequest.Status < purchaseRequestStatus)
                        {
                            var toUpdate = PurchaseRequestMapper.ToPurchaseRequestSave(purchaseRequest);

                            toUpdate.Status = purchaseRequestStatus;
                            purManager.PurchaseRequestToUpdateList.Add(toUpdate);

                            PurchaseRequestStatusSave toCreate = new PurchaseRequestStatusSave()
                            {
                                PurchaseRequestId = toUpdate.Id,
                                EmployeeId = employeeId,
                                Status = purchaseRequestStatus,
                                StatusDateTime = datetime,
                            };
                            purManager.PurchaseRequestStatusToCreateList.Add(toCreate);
                        }
                    }
                    else
                    {
                        if (purchaseRequest.Status > purchaseRequestStatus)
                        {
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidOperation, $"The purchase request with the db status='{purchaseRequest.Status}' cannot be transition to status='{purchaseRequestStatus}'");
                        }
                    }
                }

                if (purManager.PurchaseRequestToUpdateList.Any())
                {
                    // All updates and history rows are written in one ManagePurchaseRequest call.
                    // Requests that moved to Valid are then reloaded in full and exported one by
                    // one.
                    ManagePurchaseRequest(purManager);

                    #region Export

                    if (IsPniIntegrationEnabled(companyId))
                    {
                        if (purIdsToChangeToConfirmed.Any())
                        {
                            IPurchaseRequestDto newPur = null;
                            foreach (var id in purIdsToChangeToConfirmed)
                            {
                                newPur = GetPurchaseRequest(id, PurchaseRequestExpandMode.All, PurchaseRequestDetailExpandMode.StockArticle, ImportStatus.All, StockArticleExpandMode.None, ProductExpandMode.None);
                                this.exportDataService.Value.ExportPurchaseRequest(GetExportParamDto(newPur.CompanyId), newPur);
                            }
                        }
                    }

                    #endregion Export
                    // The result is reloaded after saving so it shows the new status and history.
                    // It also includes requests that were already at the target status.
                    return GetPurchaseRequestByIds(purchaseRequestIds, PurchaseRequestExpandMode.HistoryStatus, PurchaseRequestDetailExpandMode.None, ImportStatus.All, StockArticleExpandMode.None, ProductExpandMode.None);
                }
            }

            // Reached for an empty id set and also when no request needed a change.
            return new List<IPurchaseRequestDto>();
        }

        public List<IPurchaseRequestDto> GetPurchaseRequestByIds(HashSet<int> purIds, PurchaseRequestExpandMode purchaseRequestExpandMode, PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode, ImportStatus purchaseRequestDetailImportStatus, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            var purList = PurchaseRequestMapper.ToDto.PurchaseRequestList(this.purchaseRequestRepository.GetPurchaseRequestByIds(purIds));

            ExpandPurchaseRequests(purList, purchaseRequestExpandMode, purchaseRequestDetailExpandMode, purchaseRequestDetailImportStatus, stockArticleExpandMode, productExpandMode);

            return purList;
        }

        /// <inheritdoc />
        public IPurchaseRequestDto SavePurchaseRequestAndDetails(IPurchaseRequestAndDetailsSaveDto saveDto, bool isImportProcess)
        {
            // Saves a request header and its full detail list in one transaction, then reads the
            // result back after the scope completes. A status-history entry is required for a new
            // request and for an existing one whose status changes. That entry is passed to
            // SavePurchaseRequest as the only item of Statuses.
            if (saveDto == null)
            {
                throw new ArgumentNullException(nameof(saveDto));
            }

            if (saveDto.PurchaseRequest == null)
            {
                throw new LogicException(ErrorCode.TheObjectIsNull, "PurchaseRequest cannot be null.");
            }

            int? purId = null;

            using (TransactionScope transactionScope = new TransactionScope())
            {
                #region create purchase request status

                // The header is rebuilt from the save DTO, so only the fields copied here are
                // passed on. ProductionChange is always reset to None.
                IPurchaseRequestDto purToSave = new PurchaseRequestDto()
                {
                    Id = saveDto.PurchaseRequest.Id,
                    Number = saveDto.PurchaseRequest.Number,
                    CompanyId = saveDto.PurchaseRequest.CompanyId,
                    ProjectId = saveDto.PurchaseRequest.ProjectId,
                    ContractId = saveDto.PurchaseRequest.ContractId,
                    NestingId = saveDto.PurchaseRequest.NestingId,
                    CreationDateTime = saveDto.PurchaseRequest.CreationDateTime,
                    Status = saveDto.PurchaseRequest.Status,
                    Comment1 = saveDto.PurchaseRequest.Comment1,
                    Comment2 = saveDto.PurchaseRequest.Comment2,
                    Comment3 = saveDto.PurchaseRequest.Comment3,
                    ProductionChange = PurchaseRequestProductionChange.None,
                };

                if (purToSave.Id > 0)
                {
                    // The stored header is fetched only to compare statuses; an Id that does not
                    // exist throws below.
                    var existingPur = GetPurchaseRequestByIds(new HashSet<int>() { purToSave.Id }, PurchaseRequestExpandMode.None, PurchaseRequestDetailExpandMode.None, ImportStatus.All, StockArticleExpandMode.None, ProductExpandMode.None)?.FirstOrDefault();
                    if (existingPur != null)
                    {
                        if (existingPur.Status != purToSave.Status)
                        {
                            if (saveDto.StatusHistoryToCreate != null)
                            {
                                purToSave.Statuses = new PurchaseRequestStatusDtoList() { PurchaseRequestMapper.ToPurchaseRequestStatusDto(saveDto.StatusHistoryToCreate) as PurchaseRequestStatusDto };
                            }
                            else
                            {
                                throw new LogicException(ErrorCode.TheObjectIsNull, "IPurchaseRequestStatus cannot be null.");
                            }
                        }
                    }
                    else
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ObjectNotExistForIdAndCompanyId, $"{nameof(IPurchaseRequest)}Id={purToSave.Id}");
                    }
                }
                else
                {
                    if (saveDto.StatusHistoryToCreate != null)
                    {
                        purToSave.Statuses = new PurchaseRequestStatusDtoList() { PurchaseRequestMapper.ToPurchaseRequestStatusDto(saveDto.StatusHistoryToCreate) as PurchaseRequestStatusDto };
                    }
                    else
                    {
                        throw new LogicException(ErrorCode.TheObjectIsNull, "IPurchaseRequestStatus cannot be null.");
                    }
                }
                #endregion

                // The nested saves open their own TransactionScope. With the default option they
                // join this ambient transaction, so a failure in the detail save also rolls back
                // the header.
                var purReturned = SavePurchaseRequest(purToSave as PurchaseRequestDto, isImportProcess);

                #region create purchase request details

                // A null or empty Details input still leads to a save with an empty list. That
                // save deletes stored details, subject to the status rules in
                // SavePurchaseRequestDetailsPOCO.
                var pudList = new PurchaseRequestDetailDtoList();
                if (saveDto.Details != null && saveDto.Details.Any())
                {
                    var staIds = new HashSet<int>();
                    foreach (var pud in saveDto.Details)
                    {
                        if (pud.StockArticleId is > 0)
                        {
                            staIds.Add(pud.StockArticleId.Value);
                        }
                    }

                    Dictionary<int, IStockArticleDto> staDictionary = null;

                    if (staIds.Any())
                    {
                        // Referenced stock articles are loaded once in bulk. An id that does not
                        // resolve makes the whole save throw.
                        staDictionary = this.stockManagementService.Value.GetStockArticlesByIdsAsDictionary(staIds, StockArticleExpandMode.None, ProductExpandMode.None);
                    }

                    foreach (var pud in saveDto.Details)
                    {
                        var pudToSave = new PurchaseRequestDetailDto()
                        {
                            Id = pud.Id,
                            PurchaseRequestId = purReturned.Id,
                            PurchaseRequestDetailNumber = pud.PurchaseRequestDetailNumber,
                            Quantity = pud.Quantity,
                            Length = pud.Length,
                            Width = pud.Width,
                            ImportStatus = pud.ImportStatus,
                        };

                        if (pud.StockArticleId is > 0)
                        {
                            pudToSave.StockArticleId = pud.StockArticleId;

                            if (staDictionary != null && staDictionary.TryGetValue(pud.StockArticleId.Value, out IStockArticleDto llStockArticle))
                            {
                                pudToSave.StockArticle = llStockArticle as StockArticleDto;
                            }
                            else
                            {
                                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ObjectNotExistForIdAndCompanyId, $"{nameof(StockArticle)}Id={pud.StockArticleId}");
                            }
                        }
                        else
                        {
                            // Without a StockArticleId, the detail carries a new stock article
                            // built from profile, material, treatment and product ids, with no Id
                            // set. SavePurchaseRequestDetailsPOCO then resolves it through
                            // GetOrCreateStockArticle.
                            pudToSave.StockArticle = new StockArticleDto()
                            {
                                ProfileId = pud.ProfileId,
                                MaterialId = pud.MaterialId,
                                TreatmentId = pud.TreatmentId,
                                ProductId = pud.ProductId,
                            };
                        }

                        pudList.Add(pudToSave);
                    }
                }

                // Insert purchase request details
                SavePurchaseRequestDetails(purReturned.Id, pudList);
                #endregion
                transactionScope.Complete();
                // The read-back below happens outside the scope, after the transaction has been
                // completed and disposed.
                purId = purReturned.Id;
            }

            IPurchaseRequestDto purRet = null;
            // Get purchase request from db
            if (purId is > 0)
            {
                // The returned request has its details, but no status history, nesting or stock
                // articles.
                var purList = GetPurchaseRequestByIds(new HashSet<int>() { purId.Value }, PurchaseRequestExpandMode.Details, PurchaseRequestDetailExpandMode.None, ImportStatus.All, StockArticleExpandMode.None, ProductExpandMode.None);

                if (purList != null)
                {
                    purRet = purList.FirstOrDefault();
                }
            }

            return purRet;
        }

        /// <summary>
        /// Copies a request and its details into a new Created request with a history row for the
        /// given employee, then saves it through SavePurchaseRequestAndDetails as a non-import
        /// save. Because it is not an import, a company with an auto-number pattern replaces
        /// newNumber with a generated number; newNumber is kept only when no pattern is configured.
        /// Copied details reset ImportStatus to None and keep StockArticleId, and the nesting link
        /// is dropped.
        /// </summary>
        public IPurchaseRequestDto DuplicatePurchaseRequest(int id, string newNumber, int? employeeId)
        {
            List<IPurchaseRequestDto> purListTemp = GetPurchaseRequestByIds(new HashSet<int>() { id }, PurchaseRequestExpandMode.Details, PurchaseRequestDetailExpandMode.None, ImportStatus.All, StockArticleExpandMode.None, ProductExpandMode.None);
            if (purListTemp == null || !purListTemp.Any())
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ObjectNotExistForIdAndCompanyId, $"PurId={id}");
            }

            IPurchaseRequestDto purFromDb = purListTemp.FirstOrDefault();

            IPurchaseRequestAndDetailsSaveDto purAndPudSaveDto = new PurchaseRequestAndDetailsSaveDto()
            {
                Details = new List<PurchaseRequestDetailSaveDto>()
            };

            purAndPudSaveDto.PurchaseRequest = new PurchaseRequestSaveDto()
            {
                Id = 0,
                Number = newNumber,
                CompanyId = purFromDb.CompanyId,
                ProjectId = purFromDb.ProjectId,
                ContractId = purFromDb.ContractId,
                NestingId = null, // Not to copy the nesting from the original purchase request.
                CreationDateTime = DateTime.Now,
                Status = PurchaseRequestStatusValue.Created,
                Comment1 = purFromDb.Comment1,
                Comment2 = purFromDb.Comment2,
                Comment3 = purFromDb.Comment3,
            };

            // The history row takes the status and CreationDateTime of the new header, so both
            // carry the same timestamp.
            purAndPudSaveDto.StatusHistoryToCreate = new PurchaseRequestStatusSaveDto()
            {
                PurchaseRequestId = 0,
                EmployeeId = employeeId,
                Status = purAndPudSaveDto.PurchaseRequest.Status,
                StatusDateTime = purAndPudSaveDto.PurchaseRequest.CreationDateTime,
            };

            if (purFromDb.Details != null && purFromDb.Details.Any())
            {
                foreach (var pudFromDb in purFromDb.Details)
                {
                    var pudNew = new PurchaseRequestDetailSaveDto()
                    {
                        Id = 0,
                        PurchaseRequestId = 0,
                        PurchaseRequestDetailNumber = pudFromDb.PurchaseRequestDetailNumber,
                        Quantity = pudFromDb.Quantity,
                        Length = pudFromDb.Length,
                        Width = pudFromDb.Width,
                        ImportStatus = ImportStatus.None,
                        StockArticleId = pudFromDb.StockArticleId,
                    };

                    purAndPudSaveDto.Details.Add(pudNew);
                }
            }

            return SavePurchaseRequestAndDetails(purAndPudSaveDto, false);
        }

        /// <inheritdoc />
        public void ManagePurchaseRequest(IPurchaseRequestManager purchaseRequestManager)
        {
            // Status updates and new status-history rows in the manager are handed to the
            // repository in a single call.
            this.purchaseRequestRepository.ManagePurchaseRequest(purchaseRequestManager);
        }

        /// <summary>
        /// Works out the request-level follow-up after its details change, without writing
        /// anything. A LocalChanged request returns to ProductionChange None once no detail is
        /// flagged. A Valid request becomes Processed, with a new status row, once no detail has
        /// ImportStatus None. A save object is returned only when something changed, so callers can
        /// skip ManagePurchaseRequest. useInnerDetails scans the request's own Details; otherwise
        /// existingDetailList is scanned, and a null or empty list counts as nothing flagged and
        /// nothing unprocessed.
        /// </summary>
        public (IPurchaseRequestSave purDtoToUpdate, IPurchaseRequestStatusSave purDtoStatusToCreate) PreparePurchaseRequestAfterSaveDetails(IPurchaseRequestDto existingPurchaseRequestDto,
            bool useInnerDetails, PurchaseRequestDetailList existingDetailList)
        {
            IPurchaseRequestSave purDtoToUpdate = null;
            IPurchaseRequestStatusSave purDtoStatusToCreate = null;

            if (existingPurchaseRequestDto != null)
            {
                if (existingPurchaseRequestDto.ProductionChange == PurchaseRequestProductionChange.LocalChanged ||
                    existingPurchaseRequestDto.Status == PurchaseRequestStatusValue.Valid)
                {
                    bool updateNeeded = false;

                    bool modifiedPudExist = false;
                    bool unProcessedPudExist = false;

                    if (useInnerDetails)
                    {
                        foreach (var pud in existingPurchaseRequestDto.Details)
                        {
                            if (pud.ProductionChange != PurchaseRequestDetailProductionChange.None)
                            {
                                modifiedPudExist = true;
                            }

                            if (pud.ImportStatus == ImportStatus.None)
                            {
                                unProcessedPudExist = true;
                            }
                        }
                    }
                    else if (!useInnerDetails)
                    {
                        if (existingDetailList != null)
                        {
                            if (existingDetailList.Any())
                            {
                                foreach (var pud in existingDetailList)
                                {
                                    if (pud.ProductionChange != PurchaseRequestDetailProductionChange.None)
                                    {
                                        modifiedPudExist = true;
                                    }

                                    if (pud.ImportStatus == ImportStatus.None)
                                    {
                                        unProcessedPudExist = true;
                                    }
                                }
                            }
                        }
                    }

                    if (existingPurchaseRequestDto.ProductionChange == PurchaseRequestProductionChange.LocalChanged)
                    {
                        if (!modifiedPudExist)
                        {
                            // The passed DTO is changed in place and later mapped to the save
                            // object, so the caller's instance reflects the new values.
                            existingPurchaseRequestDto.ProductionChange = PurchaseRequestProductionChange.None;
                            updateNeeded = true;
                        }
                    }

                    // Example: a Valid request whose saved details all have an ImportStatus other
                    // than None becomes Processed, with a history row timestamped now. A single
                    // detail still at None keeps it Valid.
                    if (existingPurchaseRequestDto.Status == PurchaseRequestStatusValue.Valid)
                    {
                        if (!unProcessedPudExist)
                        {
                            existingPurchaseRequestDto.Status = PurchaseRequestStatusValue.Processed;
                            updateNeeded = true;

                            purDtoStatusToCreate = new PurchaseRequestStatusSave()
                            {
                                PurchaseRequestId = existingPurchaseRequestDto.Id,
                                Status = existingPurchaseRequestDto.Status,
                                StatusDateTime = DateTime.Now.RemoveMs(),
                            };
                        }
                    }

                    if (updateNeeded)
                    {
                        purDtoToUpdate = PurchaseRequestMapper.ToPurchaseRequestSave(existingPurchaseRequestDto);
                    }
                }
            }

            return (purDtoToUpdate, purDtoStatusToCreate);
        }

        /// <inheritdoc />
        public ISimpleIndicatorDto GetPurchaseRequestsChangedByProductionIndicator(int companyId = -1)
        {
            return SimpleIndicatorMapper.ToDto(this.purchaseRequestRepository.GetPurchaseRequestsChangedByProductionIndicator(companyId));
        }

        /// <inheritdoc />
        public (IPurchaseRequestToProcessProductionChangeDto purchaseRequestToProcessProductionChange, IPurchaseRequestDto existingPur) GetPurchaseRequestDetailToProcessProductionChange(int? purId, int? pudId)
        {
            // Lists the details of one request that carry a production change (LocalChanged or
            // ExternalChanged), each with a message and its allowed choices. It also returns the
            // loaded request for the caller to modify. With purId every flagged detail is
            // included; with only pudId just that detail. Finding no flagged detail is reported as
            // a not-found error.
            var existingPur = default(IPurchaseRequestDto);

            // The local function sets existingPur through the closure, with nesting, details,
            // stock articles and price enquiry details loaded, or throws.
            GetExistingPurchaseRequest();

            IPurchaseRequestToProcessProductionChangeDto purReturn = new PurchaseRequestToProcessProductionChangeDto()
            {
                Id = existingPur.Id,
                Number = existingPur.Number,
                NestingNumber = existingPur.Nesting?.Number,
                Details = new List<IPurchaseRequestDetailToProcessProductionChangeDto>(),
            };

            if (existingPur.Details != null && existingPur.Details.Any())
            {
                foreach (var pud in existingPur.Details)
                {
                    // A positive purId includes every detail. pudId narrows the result only when
                    // purId is absent or not positive.
                    if (purId is > 0 || (pudId is > 0 && pud.Id == pudId.Value))
                    {
                        if (pud.ProductionChange == PurchaseRequestDetailProductionChange.LocalChanged ||
                            pud.ProductionChange == PurchaseRequestDetailProductionChange.ExternalChanged)
                        {
                            var resultProductionChange = GetProductionChangeChoiceForPurchaseRequestDetail(pud);
                            var purchaseRequestMessage = resultProductionChange.purchaseRequestChangeMessage;
                            var att = resultProductionChange.availableProductionChangeChoices;

                            IPurchaseRequestDetailToProcessProductionChangeDto pudReturn = new PurchaseRequestDetailToProcessProductionChangeDto()
                            {
                                Id = pud.Id,
                                StockArticleName = pud.StockArticle?.Name,
                                Length = pud.Length,
                                Width = pud.Width,
                                Quantity = pud.Quantity,
                                PreviousQuantity = pud.PreviousQuantity,
                                PriceEnquiryNumber = pud.PriceEnquiryDetail?.PriceEnquiry?.Number,
                                Message = purchaseRequestMessage,
                                AvailableProductionChangeChoiceList = att,
                            };

                            purReturn.Details.Add(pudReturn);
                        }
                    }
                }
            }

            if (purReturn.Details.Any())
            {
                return (purReturn, existingPur);
            }
            else
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ObjectNotExistForIdAndCompanyId, $"PurId={purId},PudId={pudId}");
            }

            // purId takes precedence over pudId. When neither is positive the request is rejected
            // as invalid.
            void GetExistingPurchaseRequest()
            {
                if (purId is > 0)
                {
                    var purDtoList = GetPurchaseRequestByIds(
                        new HashSet<int>() { purId.Value },
                        PurchaseRequestExpandMode.Nesting |
                        PurchaseRequestExpandMode.Details,
                        PurchaseRequestDetailExpandMode.StockArticle |
                        PurchaseRequestDetailExpandMode.PriceEnquiryDetail,
                        ImportStatus.All,
                        StockArticleExpandMode.None,
                        ProductExpandMode.None);

                    existingPur = purDtoList?.FirstOrDefault();

                    if (existingPur == null)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ObjectNotExistForIdAndCompanyId, $"{nameof(IPurchaseRequest)}Id={purId.Value}");
                    }
                }
                else if (pudId is > 0)
                {
                    // The lookup by detail id returns the whole parent request. Its Nesting flag
                    // is not cleared before expansion, so Nesting is filled by the expand step.
                    var purDtoList = GetPurchaseRequestsByDetailIds(new HashSet<int>() { pudId.Value }, PurchaseRequestExpandMode.Nesting | PurchaseRequestExpandMode.Details, PurchaseRequestDetailExpandMode.StockArticle | PurchaseRequestDetailExpandMode.PriceEnquiryDetail);

                    existingPur = purDtoList?.FirstOrDefault();

                    if (existingPur == null)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ObjectNotExistForIdAndCompanyId, $"{nameof(IPurchaseRequestDetail)}Id={pudId.Value}");
                    }
                }
                else
                {
                    throw new LogicException(ErrorCode.RequestParamSentNotValid, null, "Either the purId or the pudId parameter must be sent with a valid id value.");
                }
            }

            (StockProductionChangeMessage purchaseRequestChangeMessage, List<StockProductionChangeChoice> availableProductionChangeChoices)
                GetProductionChangeChoiceForPurchaseRequestDetail(IPurchaseRequestDetailDto existingPud)
            {
                // A linked price enquiry allows only KeepAndWithQuantity. Otherwise the nesting
                // state sets the message, and the kind of change adds Remove (external) or
                // KeepAndAsLocalChanged (local), always followed by KeepAndAsProductionChanged.
                StockProductionChangeMessage purchaseRequestChangeMessage = StockProductionChangeMessage.None;
                List<StockProductionChangeChoice> availableProductionChangeChoices = new List<StockProductionChangeChoice>();

                var isExternalChange = existingPud.ProductionChange == PurchaseRequestDetailProductionChange.ExternalChanged;
                var priceEnquiryNumber = existingPud.PriceEnquiryDetail?.PriceEnquiry?.Number;

                if (priceEnquiryNumber != null)
                {
                    purchaseRequestChangeMessage = StockProductionChangeMessage.PriceEnquiryCreated;
                    availableProductionChangeChoices.Add(StockProductionChangeChoice.KeepAndWithQuantity);
                }
                else
                {
                    var nestingNumber = existingPur.Nesting?.Number;
                    // The nesting number is compared as a nullable number, so a missing nesting or
                    // number fails the test. Example: ExternalChanged with nesting number 7 gives
                    // NestingLocked with Remove and KeepAndAsProductionChanged. LocalChanged
                    // without a nesting falls to NestingNotLocked with KeepAndAsLocalChanged and
                    // KeepAndAsProductionChanged.
                    if (nestingNumber > 0)
                    {
                        if (isExternalChange)
                        {
                            purchaseRequestChangeMessage = StockProductionChangeMessage.NestingLocked;
                        }
                        else
                        {
                            purchaseRequestChangeMessage = StockProductionChangeMessage.NestingNotLocked;
                        }
                    }
                    else if (isExternalChange)
                    {
                        purchaseRequestChangeMessage = StockProductionChangeMessage.NestingNotCreated;
                    }

                    if (purchaseRequestChangeMessage == StockProductionChangeMessage.None)
                    {
                        purchaseRequestChangeMessage = StockProductionChangeMessage.NestingNotLocked;
                    }

                    if (isExternalChange)
                    {
                        availableProductionChangeChoices.Add(StockProductionChangeChoice.Remove);
                    }
                    else
                    {
                        availableProductionChangeChoices.Add(StockProductionChangeChoice.KeepAndAsLocalChanged);
                    }

                    availableProductionChangeChoices.Add(StockProductionChangeChoice.KeepAndAsProductionChanged);
                }

                return (purchaseRequestChangeMessage, availableProductionChangeChoices);
            }
        }

        /// <inheritdoc />
        public void ProcessProductionChangeForPurchaseRequest(int? purId, int? pudId, List<IProcessProductionChangeDto> pudToProcessList)
        {
            // Applies the caller's choices to flagged details, then saves the request's detail
            // list once if anything changed. Each choice other than None must be among those
            // offered for that detail by GetPurchaseRequestDetailToProcessProductionChange. None
            // and KeepAndWithQuantity change nothing.
            if ((purId is not > 0) && (pudId is not > 0))
            {
                throw new LogicException(ErrorCode.RequestParamSentNotValid, null, "PurId or PudId parameter must be provided.");
            }

            if (pudToProcessList == null || !pudToProcessList.Any())
            {
                throw new LogicException(ErrorCode.MandatoryFieldNotExistInDb, null, "PudToProcess parameter cannot be null or empty.");
            }

            var resultGetPurchaseRequestDetailToProcessProductionChange = GetPurchaseRequestDetailToProcessProductionChange(purId, pudId);
            var purToProcessProductionChange = resultGetPurchaseRequestDetailToProcessProductionChange.purchaseRequestToProcessProductionChange;
            var purDto = resultGetPurchaseRequestDetailToProcessProductionChange.existingPur;

            var saveNeeded = false;

            foreach (var pudToProcess in pudToProcessList)
            {
                // A detail id that is not among the flagged details throws, even when the detail
                // exists on the request.
                var purDetailToProcess = purToProcessProductionChange.Details.FirstOrDefault(x => x.Id == pudToProcess.Id);

                if (purDetailToProcess == null)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ObjectNotExistForIdAndCompanyId, $"Pud Id={pudToProcess.Id}");
                }

                // existingPud points into purDto.Details, so the local functions below edit the
                // same list that is saved at the end.
                IPurchaseRequestDetailDto existingPud = purDto.Details.FirstOrDefault(x => x.Id == pudToProcess.Id);

                if (pudToProcess.Choice != StockProductionChangeChoice.None)
                {
                    if (!purDetailToProcess.AvailableProductionChangeChoiceList.Contains(pudToProcess.Choice))
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidOperation, $"Sent: {pudToProcess.Choice}, Pud Id={pudToProcess.Id}");
                    }
                }

                #region Validation and Process of Production Change

                if (pudToProcess.Choice == StockProductionChangeChoice.Remove)
                {
                    // Remove drops the detail from the list. The later save deletes stored details
                    // that are not in the list, so the detail is deleted there.
                    RemovePurchaseRequestDetail();
                }
                else if (pudToProcess.Choice == StockProductionChangeChoice.KeepAndAsLocalChanged)
                {
                    // KeepAndAsLocalChanged keeps the current quantity and clears both the flag
                    // and PreviousQuantity.
                    ProcessLocalToProductionChange();
                }
                else if (pudToProcess.Choice == StockProductionChangeChoice.KeepAndAsProductionChanged)
                {
                    // KeepAndAsProductionChanged restores the earlier quantity.
                    ProcessExternalToProductionChange();
                }
                else if (pudToProcess.Choice != StockProductionChangeChoice.KeepAndWithQuantity && pudToProcess.Choice != StockProductionChangeChoice.None)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidOperation, $"Sent: {pudToProcess.Choice}, Pud Id={pudToProcess.Id}");
                }

                #endregion Validation and Process of Production Change

                void RemovePurchaseRequestDetail()
                {
                    saveNeeded = true;
                    purDto.Details.RemoveAll(x => x.Id == pudToProcess.Id);
                }

                void ProcessLocalToProductionChange()
                {
                    saveNeeded = true;
                    existingPud.PreviousQuantity = null;
                    existingPud.ProductionChange = PurchaseRequestDetailProductionChange.None;
                }

                void ProcessExternalToProductionChange()
                {
                    saveNeeded = true;
                    // PreviousQuantity is restored, or 0 when none was kept. Example: Quantity 8
                    // with PreviousQuantity 5 becomes 5, with no previous value and
                    // ProductionChange None.
                    existingPud.Quantity = existingPud.PreviousQuantity ?? 0;
                    existingPud.PreviousQuantity = null;
                    existingPud.ProductionChange = PurchaseRequestDetailProductionChange.None;
                }
            }

            if (saveNeeded)
            {
                // The remaining details go through SavePurchaseRequestDetails, which manages
                // nesting stock. That save may also move the request to Processed or clear its
                // LocalChanged flag.
                SavePurchaseRequestDetails(purDto.Id, new PurchaseRequestDetailDtoList(purDto.Details));
            }
        }

        /// <summary>
        /// Get the export param.
        /// </summary>
        /// <param name="cpyId">The company id which the export param belongs.</param>
        /// <returns></returns>
        protected IStockJsonExportParamDto GetExportParamDto(int cpyId)
        {
            // Every export call in this service gets the company's export parameters through this
            // helper.
            return this.baseInfoService.Value.GetStockJsonExportParam(cpyId);
        }

        #endregion IPurchaseRequestService

        #endregion Methods
    }
}
