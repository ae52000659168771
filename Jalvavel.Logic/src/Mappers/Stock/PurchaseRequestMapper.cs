/*
 * Converts purchase-request data between four shapes: incoming DTOs, save objects for persistence,
 * domain objects, and outgoing DTOs. It covers request headers, status entries, detail lines and
 * per-stock-article aggregates. The extension methods at the top produce save and status objects.
 * The nested ToPoco and ToDto classes each pair single-item methods with list methods that call
 * them once per element. The header methods call those list methods and other mappers (company,
 * project, contract, nesting, employee, stock article) for nested objects. No state is shared and
 * every call builds new objects; a null item always maps to null, while list methods differ on
 * null or empty input, some returning an empty list and others null.
 */
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Nesting;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;


namespace Jalvavel.Logic.Mappers.Stock
{
    /// <summary>
    /// Holds no fields, so its methods can be called in any order and from any caller without
    /// setup.
    /// </summary>
    internal static class PurchaseRequestMapper
    {
        /// <summary>
        /// Copies only the scalar header fields of a request DTO into a save object. Company,
        /// project, contract, nesting, statuses, details and FabJobStatus are not carried, so
        /// statuses and details go through their own conversions such as ToPurchaseRequestStatusDto
        /// and ToSave.
        /// </summary>
        internal static IPurchaseRequestSave ToPurchaseRequestSave(this IPurchaseRequestDto purchaseRequestDto)
        {
            IPurchaseRequestSave purchaseRequestSave = null;

            // A null DTO gives a null save object, so callers must check the result before using
            // it.
            if (purchaseRequestDto != null)
            {
                purchaseRequestSave = new PurchaseRequestSave
                {
                    Id = purchaseRequestDto.Id,
                    CompanyId = purchaseRequestDto.CompanyId,
                    ProjectId = purchaseRequestDto.ProjectId,
                    ContractId = purchaseRequestDto.ContractId,
                    NestingId = purchaseRequestDto.NestingId,
                    Number = purchaseRequestDto.Number,
                    CreationDateTime = purchaseRequestDto.CreationDateTime,
                    Status = purchaseRequestDto.Status,
                    Comment1 = purchaseRequestDto.Comment1,
                    Comment2 = purchaseRequestDto.Comment2,
                    Comment3 = purchaseRequestDto.Comment3,
                    ProductionChange = purchaseRequestDto.ProductionChange,
                };
            }
            return purchaseRequestSave;
        }

        /// <summary>
        /// Turns a status save request into a status DTO holding only request id, employee id,
        /// status and time. Employee, CreationDateTime and CreationUserName stay at the defaults of
        /// PurchaseRequestStatusDto.
        /// </summary>
        internal static IPurchaseRequestStatusDto ToPurchaseRequestStatusDto(this IPurchaseRequestStatusSaveDto purchaseRequestStatusSave)
        {
            IPurchaseRequestStatusDto purchaseRequestStatusDto = null;

            if (purchaseRequestStatusSave != null)
            {
                purchaseRequestStatusDto = new PurchaseRequestStatusDto
                {
                    PurchaseRequestId = purchaseRequestStatusSave.PurchaseRequestId,
                    EmployeeId = purchaseRequestStatusSave.EmployeeId,
                    Status = purchaseRequestStatusSave.Status,
                    StatusDateTime = purchaseRequestStatusSave.StatusDateTime,
                };
            }

            return purchaseRequestStatusDto;
        }
        
        /// <summary>
        /// Maps a detail DTO to a save object. ProjectId and ContractId are taken from the DTO's
        /// flat PurchaseRequestProjectId and PurchaseRequestContractId fields. Display-only fields
        /// such as names, numbers, status text and the nested StockArticle are dropped.
        /// </summary>
        internal static IPurchaseRequestDetailSave ToSave(this IPurchaseRequestDetailDto purchaseRequestDetailDto)
        {
            IPurchaseRequestDetailSave purchaseRequestDetailSave = null;

            if (purchaseRequestDetailDto != null)
            {
                // GetValueOrDefault turns a missing article id into the default of its underlying
                // type (0 for a numeric id), so a detail without an article is saved with that
                // default rather than null.
                purchaseRequestDetailSave = new PurchaseRequestDetailSave
                {
                    Id = purchaseRequestDetailDto.Id,
                    PurchaseRequestId = purchaseRequestDetailDto.PurchaseRequestId,
                    StockArticleId = purchaseRequestDetailDto.StockArticleId.GetValueOrDefault(),
                    ProjectId = purchaseRequestDetailDto.PurchaseRequestProjectId,
                    ContractId = purchaseRequestDetailDto.PurchaseRequestContractId,

                    PurchaseRequestDetailNumber = purchaseRequestDetailDto.PurchaseRequestDetailNumber,
                    Quantity = purchaseRequestDetailDto.Quantity,
                    Length = purchaseRequestDetailDto.Length,
                    Width = purchaseRequestDetailDto.Width,
                    ImportStatus = purchaseRequestDetailDto.ImportStatus,
                    ProductionChange = purchaseRequestDetailDto.ProductionChange,
                    PreviousQuantity = purchaseRequestDetailDto.PreviousQuantity,
                };
            }

            return purchaseRequestDetailSave;
        }
        
        /// <summary>
        /// Same mapping as the DTO overload but from a domain detail. This overload assigns no
        /// ProjectId or ContractId, so those keep the initial values that PurchaseRequestSave gives
        /// them.
        /// </summary>
        internal static IPurchaseRequestDetailSave ToSave(this IPurchaseRequestDetail purchaseRequestDetail)
        {
            IPurchaseRequestDetailSave purchaseRequestDetailSave = null;

            if (purchaseRequestDetail != null)
            {
                // A null StockArticleId again becomes the default of its type through
                // GetValueOrDefault, matching the DTO overload.
                purchaseRequestDetailSave = new PurchaseRequestDetailSave
                {
                    Id = purchaseRequestDetail.Id,
                    PurchaseRequestId = purchaseRequestDetail.PurchaseRequestId,
                    StockArticleId = purchaseRequestDetail.StockArticleId.GetValueOrDefault(),

                    PurchaseRequestDetailNumber = purchaseRequestDetail.PurchaseRequestDetailNumber,
                    Quantity = purchaseRequestDetail.Quantity,
                    Length = purchaseRequestDetail.Length,
                    Width = purchaseRequestDetail.Width,
                    ImportStatus = purchaseRequestDetail.ImportStatus,
                    ProductionChange = purchaseRequestDetail.ProductionChange,
                    PreviousQuantity = purchaseRequestDetail.PreviousQuantity,
                };
            }

            return purchaseRequestDetailSave;
        }

        /// <summary>
        /// Converts DTOs into domain objects. It recurses through statuses and details itself and
        /// delegates company, project, contract, nesting, employee and stock article to their
        /// mappers.
        /// </summary>
        internal static class ToPoco
        {
            /// <summary>
            /// Builds the full domain request with its nested objects. Unlike the save mapping, it
            /// also carries FabJobStatus.
            /// </summary>
            internal static PurchaseRequest PurchaseRequestDto(IPurchaseRequestDto purchaseRequestDto)
            {
                PurchaseRequest purchaseRequest = null;

                if (purchaseRequestDto != null)
                {
                    // Company goes through CompanyMapper and Project and Contract through the
                    // ProjectManager mappers, each receiving the nested DTO as it stands. Statuses
                    // stays null when the DTO has none or an empty list, because
                    // PurchaseRequestStatusDtoList returns null in both cases.
                    purchaseRequest = new PurchaseRequest
                    {
                        Id = purchaseRequestDto.Id,
                        CompanyId = purchaseRequestDto.CompanyId,
                        ProjectId = purchaseRequestDto.ProjectId,
                        ContractId = purchaseRequestDto.ContractId,
                        NestingId = purchaseRequestDto.NestingId,
                        Number = purchaseRequestDto.Number,
                        CreationDateTime = purchaseRequestDto.CreationDateTime,
                        Status = purchaseRequestDto.Status,
                        Comment1 = purchaseRequestDto.Comment1,
                        Comment2 = purchaseRequestDto.Comment2,
                        Comment3 = purchaseRequestDto.Comment3,
                        ProductionChange = purchaseRequestDto.ProductionChange,
                        FabJobStatus = purchaseRequestDto.FabJobStatus,
                        Company = CompanyMapper.CompanyDtoToCompany(purchaseRequestDto.Company),
                        Project = ProjectManager.ProjectMapper.ToPoco(purchaseRequestDto.Project),
                        Contract = ProjectManager.ContractMapper.ToPoco(purchaseRequestDto.Contract),
                        Statuses = PurchaseRequestStatusDtoList(purchaseRequestDto.Statuses),
                    };

                    // Nesting and Details are set after the initializer. The object is already
                    // constructed at this point, so these assignments behave like the ones inside
                    // it.
                    purchaseRequest.Nesting = NestingMapper.NestingDtoToNesting(purchaseRequestDto.Nesting);

                    // Details is never null here. PurchaseRequestDetailDtoList returns an empty
                    // list for null or empty input, so callers can iterate it without a null
                    // check.
                    purchaseRequest.Details = PurchaseRequestDetailDtoList(purchaseRequestDto.Details);
                }

                return purchaseRequest;
            }
            
            /// <summary>
            /// Returns the same request as PurchaseRequestDto, typed as the interface, with Details
            /// assigned through PurchaseRequestDetailDtoList.
            /// </summary>
            internal static IPurchaseRequest PurchaseRequestDtoWithDetails(IPurchaseRequestDto purchaseRequestDto)
            {
                IPurchaseRequest purchaseRequest = PurchaseRequestDto(purchaseRequestDto);

                // PurchaseRequestDto returns null only for a null DTO. This check therefore also
                // guards the read of purchaseRequestDto.Details below.
                if (purchaseRequest != null)
                {
                    purchaseRequest.Details = PurchaseRequestDetailDtoList(purchaseRequestDto.Details);
                }

                return purchaseRequest;
            }

            /// <summary>
            /// Maps one status entry and converts its employee through EmployeeMapper.
            /// CreationDateTime and CreationUserName are not read, so a status that goes to a DTO
            /// and back loses them.
            /// </summary>
            internal static PurchaseRequestStatus PurchaseRequestStatusDto(IPurchaseRequestStatusDto purchaseRequestStatusDto)
            {
                PurchaseRequestStatus purchaseRequestStatus = null;

                if (purchaseRequestStatusDto != null)
                {
                    purchaseRequestStatus = new PurchaseRequestStatus
                    {
                        PurchaseRequestId = purchaseRequestStatusDto.PurchaseRequestId,
                        EmployeeId = purchaseRequestStatusDto.EmployeeId,
                        Status = purchaseRequestStatusDto.Status,
                        StatusDateTime = purchaseRequestStatusDto.StatusDateTime,
                        Employee = EmployeeMapper.ToPoco.EmployeeDto(purchaseRequestStatusDto.Employee),
                    };
                }

                return purchaseRequestStatus;
            }
            
            /// <summary>
            /// Returns null, not an empty list, when the input is null or has no items.
            /// </summary>
            internal static PurchaseRequestStatusList PurchaseRequestStatusDtoList(
                IPurchaseRequestStatusDtoList purchaseRequestStatusDtoList)
            {
                PurchaseRequestStatusList purchaseRequestStatusList = null;

                if (purchaseRequestStatusDtoList != null && purchaseRequestStatusDtoList.Count > 0)
                {
                    purchaseRequestStatusList = new PurchaseRequestStatusList();
                    // One domain status is added per DTO in the same order. A null entry maps to a
                    // null entry, since PurchaseRequestStatusDto returns null for null.
                    foreach (IPurchaseRequestStatusDto purchaseRequestStatusDto in purchaseRequestStatusDtoList)
                    {
                        PurchaseRequestStatus purchaseRequestStatus = PurchaseRequestStatusDto(purchaseRequestStatusDto);
                        purchaseRequestStatusList.Add(purchaseRequestStatus);
                    }
                }

                return purchaseRequestStatusList;
            }

            /// <summary>
            /// Always returns a list: empty for null or empty input, otherwise one domain detail
            /// per DTO in the same order.
            /// </summary>
            internal static PurchaseRequestDetailList PurchaseRequestDetailDtoList(
                PurchaseRequestDetailDtoList purchaseRequestDetailDtoList)
            {
                PurchaseRequestDetailList purchaseRequestDetailList = new PurchaseRequestDetailList();

                if (purchaseRequestDetailDtoList != null && purchaseRequestDetailDtoList.Count > 0)
                {
                    foreach (PurchaseRequestDetailDto purchaseRequestDetailDto in purchaseRequestDetailDtoList)
                    {
                        // A null element yields a null entry in the result, so the count always
                        // matches the input count.
                        var purchaseRequestDetail = PurchaseRequestDetailDto(purchaseRequestDetailDto);
                        purchaseRequestDetailList.Add(purchaseRequestDetail);
                    }
                }

                return purchaseRequestDetailList;
            }
            
            /// <summary>
            /// Maps one detail with its display fields and its stock article. StockArticleId keeps
            /// its nullable value here, unlike ToSave, which replaces null with the default.
            /// </summary>
            internal static PurchaseRequestDetail PurchaseRequestDetailDto(IPurchaseRequestDetailDto purchaseRequestDetailDto)
            {
                PurchaseRequestDetail purchaseRequestDetail = null;

                if (purchaseRequestDetailDto != null)
                {
                    purchaseRequestDetail = new PurchaseRequestDetail
                    {
                        Id = purchaseRequestDetailDto.Id,
                        PurchaseRequestId = purchaseRequestDetailDto.PurchaseRequestId,
                        StockArticleId = purchaseRequestDetailDto.StockArticleId,

                        PurchaseRequestNumber = purchaseRequestDetailDto.PurchaseRequestNumber,
                        PurchaseRequestNestingNumber = purchaseRequestDetailDto.PurchaseRequestNestingNumber,
                        PurchaseRequestProjectName = purchaseRequestDetailDto.PurchaseRequestProjectName,
                        PurchaseRequestContractName = purchaseRequestDetailDto.PurchaseRequestContractName,
                        PurchaseRequestDetailNumber = purchaseRequestDetailDto.PurchaseRequestDetailNumber,
                        PurchaseRequestStatus = purchaseRequestDetailDto.PurchaseRequestStatus,
                        StockArticle = StockArticleMapper.ToPoco.StockArticleDto(purchaseRequestDetailDto.StockArticle),

                        Quantity = purchaseRequestDetailDto.Quantity,
                        Length = purchaseRequestDetailDto.Length,
                        Width = purchaseRequestDetailDto.Width,
                        ImportStatus = purchaseRequestDetailDto.ImportStatus,
                        ProductionChange = purchaseRequestDetailDto.ProductionChange,
                        PreviousQuantity = purchaseRequestDetailDto.PreviousQuantity,
                    };
                }

                return purchaseRequestDetail;
            }
        }
        
        /// <summary>
        /// Converts domain objects back to DTOs. The header methods call the status and detail list
        /// methods below and other mappers for nested objects.
        /// </summary>
        internal static class ToDto
        {
            /// <summary>
            /// Always returns a list, empty for null or empty input. Each request maps through
            /// PurchaseRequest, so a null element gives a null entry and the order is kept.
            /// </summary>
            internal static List<IPurchaseRequestDto> PurchaseRequestList(List<IPurchaseRequest> purchaseRequestList)
            {
                List<IPurchaseRequestDto> purchaseRequestListDto = new List<IPurchaseRequestDto>();
                if (purchaseRequestList != null && purchaseRequestList.Count > 0)
                {
                    foreach (IPurchaseRequest purchaseRequest in purchaseRequestList)
                    {
                        purchaseRequestListDto.Add(PurchaseRequest(purchaseRequest));
                    }
                }
                return purchaseRequestListDto;
            }

            /// <summary>
            /// Maps a domain request to a DTO, including HasImportedDetails, which the
            /// DTO-to-domain path does not read. Returns null for a null request.
            /// </summary>
            internal static PurchaseRequestDto PurchaseRequest(IPurchaseRequest purchaseRequest)
            {
                PurchaseRequestDto purchaseRequestDto = null;

                if (purchaseRequest != null)
                {
                    // The as casts yield null, rather than throwing, when the project or contract
                    // mapper returns an object that is not a ProjectDto or ContractDto. Statuses
                    // becomes null for an empty status list, because PurchaseRequestStatusList
                    // returns null then.
                    purchaseRequestDto = new PurchaseRequestDto
                    {
                        Id = purchaseRequest.Id,
                        CompanyId = purchaseRequest.CompanyId,
                        ProjectId = purchaseRequest.ProjectId,

                        Number = purchaseRequest.Number,
                        CreationDateTime = purchaseRequest.CreationDateTime,
                        Project = ProjectManager.ProjectMapper.ToDto(purchaseRequest.Project) as ProjectDto,
                        HasImportedDetails = purchaseRequest.HasImportedDetails,
                        Statuses = PurchaseRequestStatusList(purchaseRequest.Statuses),
                        Company = CompanyMapper.CompanyToCompanyDto(purchaseRequest.Company),
                        NestingId = purchaseRequest.NestingId,
                        Nesting = NestingMapper.NestingToNestingDto(purchaseRequest.Nesting),
                        Contract = ProjectManager.ContractMapper.ToDto(purchaseRequest.Contract) as ContractDto,
                        ContractId = purchaseRequest.ContractId,
                        Status = purchaseRequest.Status,

                        Comment2 = purchaseRequest.Comment2,
                        Comment3 = purchaseRequest.Comment3,
                        Comment1 = purchaseRequest.Comment1,
                        FabJobStatus = purchaseRequest.FabJobStatus,

                        ProductionChange = purchaseRequest.ProductionChange,
                    };

                    // Details is assigned only when there is at least one detail. Otherwise it
                    // keeps whatever PurchaseRequestDto starts with; PurchaseRequestDetailList
                    // would return null for an empty list anyway.
                    if (purchaseRequest.Details != null && purchaseRequest.Details.Count > 0)
                    {
                        purchaseRequestDto.Details = PurchaseRequestDetailList(purchaseRequest.Details);
                    }
                }
                
                return purchaseRequestDto;
            }
            
            /// <summary>
            /// Maps the request through PurchaseRequest, then assigns Details and Statuses
            /// unconditionally.
            /// </summary>
            internal static IPurchaseRequestDto PurchaseRequestWithDetails(IPurchaseRequest purchaseRequest)
            {
                IPurchaseRequestDto purchaseRequestDto = PurchaseRequest(purchaseRequest);

                // PurchaseRequest returns null only for a null input, so checking the input here
                // also guards the dereference of purchaseRequestDto.
                if (purchaseRequest != null)
                {
                    // Unlike the guarded assignment in PurchaseRequest, this sets Details to null
                    // when the domain request has no details, since PurchaseRequestDetailList
                    // returns null for a null or empty list.
                    purchaseRequestDto.Details = PurchaseRequestDetailList(purchaseRequest.Details);
                    purchaseRequestDto.Statuses = PurchaseRequestStatusList(purchaseRequest.Statuses);
                }

                return purchaseRequestDto;
            }

            /// <summary>
            /// Maps one status entry, including the employee through EmployeeMapper and the
            /// creation stamp fields.
            /// </summary>
            internal static PurchaseRequestStatusDto PurchaseRequestStatus(IPurchaseRequestStatus purchaseRequestStatus)
            {
                PurchaseRequestStatusDto purchaseRequestStatusDto = null;

                if (purchaseRequestStatus != null)
                {
                    purchaseRequestStatusDto = new PurchaseRequestStatusDto
                    {
                        PurchaseRequestId = purchaseRequestStatus.PurchaseRequestId,
                        EmployeeId = purchaseRequestStatus.EmployeeId,
                        Status = purchaseRequestStatus.Status,
                        StatusDateTime = purchaseRequestStatus.StatusDateTime,
                        Employee = EmployeeMapper.ToDto.Employee(purchaseRequestStatus.Employee),
                        CreationDateTime = purchaseRequestStatus.CreationDateTime,
                        CreationUserName = purchaseRequestStatus.CreationUserName,
                    };
                }

                return purchaseRequestStatusDto;
            }
            
            /// <summary>
            /// Returns null for a null or empty list. Otherwise it returns one DTO per entry in the
            /// same order, with a null entry mapping to null.
            /// </summary>
            internal static PurchaseRequestStatusDtoList PurchaseRequestStatusList(List<IPurchaseRequestStatus> purchaseRequestStatusList)
            {
                PurchaseRequestStatusDtoList purchaseRequestStatusDtoList = null;

                if (purchaseRequestStatusList != null)
                {
                    if (purchaseRequestStatusList.Count > 0)
                    {
                        purchaseRequestStatusDtoList = new PurchaseRequestStatusDtoList();
                        foreach (IPurchaseRequestStatus purchaseRequestStatus in purchaseRequestStatusList)
                        {
                            PurchaseRequestStatusDto purchaseRequestStatusDto = PurchaseRequestStatus(purchaseRequestStatus);
                            purchaseRequestStatusDtoList.Add(purchaseRequestStatusDto);
                        }
                    }
                }

                return purchaseRequestStatusDtoList;
            }
        
            /// <summary>
            /// Flattens a domain detail into a DTO, including the nesting, project and contract ids
            /// and names carried on the detail.
            /// </summary>
            internal static PurchaseRequestDetailDto PurchaseRequestDetail(IPurchaseRequestDetail purchaseRequestDetail)
            {
                PurchaseRequestDetailDto purchaseRequestDetailDto = null;

                if (purchaseRequestDetail != null)
                {
                    // The explicit cast to IStockArticleDto throws InvalidCastException if the
                    // stock article mapper returns a non-null object of another type. A null
                    // result passes through as null.
                    purchaseRequestDetailDto = new PurchaseRequestDetailDto
                    {
                        Id = purchaseRequestDetail.Id,
                        PurchaseRequestId = purchaseRequestDetail.PurchaseRequestId,

                        PurchaseRequestNumber = purchaseRequestDetail.PurchaseRequestNumber,
                        PurchaseRequestNestingNumber = purchaseRequestDetail.PurchaseRequestNestingNumber,
                        PurchaseRequestNestingId = purchaseRequestDetail.PurchaseRequestNestingId,
                        PurchaseRequestProjectId = purchaseRequestDetail.PurchaseRequestProjectId,
                        PurchaseRequestContractId = purchaseRequestDetail.PurchaseRequestContractId,
                        PurchaseRequestProjectName = purchaseRequestDetail.PurchaseRequestProjectName,
                        PurchaseRequestContractName = purchaseRequestDetail.PurchaseRequestContractName,
                        PurchaseRequestDetailNumber = purchaseRequestDetail.PurchaseRequestDetailNumber,
                        PurchaseRequestStatus = purchaseRequestDetail.PurchaseRequestStatus,

                        Quantity = purchaseRequestDetail.Quantity,
                        Length = purchaseRequestDetail.Length,
                        Width = purchaseRequestDetail.Width,
                        ImportStatus = purchaseRequestDetail.ImportStatus,
                        ProductionChange = purchaseRequestDetail.ProductionChange,
                        PreviousQuantity = purchaseRequestDetail.PreviousQuantity,
                        
                        StockArticleId = purchaseRequestDetail.StockArticleId,
                        StockArticle = (IStockArticleDto)StockArticleMapper.ToDto.StockArticle(purchaseRequestDetail.StockArticle),
                    };
                }
                return purchaseRequestDetailDto;
            }
            
            /// <summary>
            /// Returns null for null or empty input, which is why PurchaseRequest checks the count
            /// before calling it.
            /// </summary>
            internal static PurchaseRequestDetailDtoList PurchaseRequestDetailList(IPurchaseRequestDetailList purchaseRequestDetailList)
            {
                PurchaseRequestDetailDtoList purchaseRequestDetailDtoList = null;

                if (purchaseRequestDetailList != null)
                {
                    if (purchaseRequestDetailList.Count > 0)
                    {
                        purchaseRequestDetailDtoList = new PurchaseRequestDetailDtoList();
                        // Each domain detail becomes one DTO in input order, and a null element
                        // becomes a null entry.
                        foreach (IPurchaseRequestDetail purchaseRequestDetail in purchaseRequestDetailList)
                        {
                            PurchaseRequestDetailDto purchaseRequestDetailDto = PurchaseRequestDetail(purchaseRequestDetail);
                            purchaseRequestDetailDtoList.Add(purchaseRequestDetailDto);
                        }
                    }
                }

                return purchaseRequestDetailDtoList;
            }

            /// <summary>
            /// Builds one aggregate DTO per stock-article row, listing the request details that use
            /// the article, and attaches a unit weight when weights are supplied. Returns null, not
            /// an empty list, when the input is null or empty.
            /// </summary>
            internal static List<IPurchaseRequestsByStockArticleDto> PurchaseRequestsByStockArticleList(List<IPurchaseRequestsByStockArticle> purchaseRequestsByStockArticleList, List<IStockArticleWeightDto> stockArticleWeights)
            {
                List<IPurchaseRequestsByStockArticleDto> purchaseRequestsByStockArticleListDto = null;
                
                if (purchaseRequestsByStockArticleList != null)
                {
                    if (purchaseRequestsByStockArticleList.Any())
                    {
                        // Evaluated once before the loop, so the weight lookup is skipped for
                        // every row when the weight list is null or empty. UnitaryWeight then
                        // keeps the DTO's default.
                        bool hasStockArticlesWeights = stockArticleWeights != null && stockArticleWeights.Any();
                        
                        purchaseRequestsByStockArticleListDto = new List<IPurchaseRequestsByStockArticleDto>();

                        foreach (var purchaseRequestsByStockArticle in purchaseRequestsByStockArticleList)
                        {
                            // PurchaseRequests is materialized at once by ToList. If the source
                            // collection is null, the ?. chain yields null and ?? replaces it with
                            // an empty list, so the property is never null. For example, null
                            // gives an empty list, and three source entries give three detail DTOs
                            // in the same order.
                            var purchaseRequestsByStockArticleDto = new PurchaseRequestsByStockArticleDto
                            {
                                StockArticleId = purchaseRequestsByStockArticle.StockArticleId,
                                StockArticleName = purchaseRequestsByStockArticle.StockArticleName,
                                EqualityStockArticleName = purchaseRequestsByStockArticle.EqualityStockArticleName,

                                StockArticleProfileId = purchaseRequestsByStockArticle.StockArticleProfileId,
                                StockArticleMaterialId = purchaseRequestsByStockArticle.StockArticleMaterialId,
                                StockArticleTreatmentId = purchaseRequestsByStockArticle.StockArticleTreatmentId,
                                StockArticleProductId = purchaseRequestsByStockArticle.StockArticleProductId,
                                StockArticleProductFunctionalFamilyId =
                                    purchaseRequestsByStockArticle.StockArticleProductFunctionalFamilyId,

                                Length = purchaseRequestsByStockArticle.Length,
                                Width = purchaseRequestsByStockArticle.Width,

                                TotalQuantity = purchaseRequestsByStockArticle.TotalQuantity,

                                PurchaseRequests =
                                    purchaseRequestsByStockArticle.PurchaseRequests?.Select(detail =>
                                        new PurchaseRequestsByStockArticleDetailDto
                                        {
                                            PurchaseRequestId = detail.PurchaseRequestId,
                                            PurchaseRequestNumber = detail.PurchaseRequestNumber,
                                            PurchaseRequestNestingId = detail.PurchaseRequestNestingId,
                                            PurchaseRequestNestingNumber = detail.PurchaseRequestNestingNumber,
                                            PurchaseRequestCreationDate = detail.PurchaseRequestCreationDate,
                                            PurchaseRequestStatus = detail.PurchaseRequestStatus,
                                            PurchaseRequestContractId = detail.PurchaseRequestContractId,
                                            PurchaseRequestContractName = detail.PurchaseRequestContractName,
                                            PurchaseRequestProjectId = detail.PurchaseRequestProjectId,
                                            PurchaseRequestProjectName = detail.PurchaseRequestProjectName,
                                            PurchaseRequestDetailId = detail.PurchaseRequestDetailId,
                                            PurchaseRequestDetailQuantity = detail.PurchaseRequestDetailQuantity,
                                            PurchaseRequestDetailProductionChange =
                                                detail.PurchaseRequestDetailProductionChange,
                                        }).ToList<IPurchaseRequestsByStockArticleDetailDto>() ?? new List<IPurchaseRequestsByStockArticleDetailDto>(),
                            };

                            if (hasStockArticlesWeights)
                            {
                                // GetStockArticleWeightDto receives the whole weight list and the
                                // current row. When it returns null, ?. leaves UnitaryWeight null
                                // instead of throwing.
                                var stockArticleWeight = StockArticleWeightMapper.ToDto.GetStockArticleWeightDto(stockArticleWeights, purchaseRequestsByStockArticle);
                                purchaseRequestsByStockArticleDto.UnitaryWeight = stockArticleWeight?.UnitaryWeight;
                            }
                            
                            // Rows are added in input order, one DTO per source row, so the output
                            // count equals the input count.
                            purchaseRequestsByStockArticleListDto.Add(purchaseRequestsByStockArticleDto);
                        }
                        
                    }
                }
                
                return purchaseRequestsByStockArticleListDto;
            }
        }
    }
}
