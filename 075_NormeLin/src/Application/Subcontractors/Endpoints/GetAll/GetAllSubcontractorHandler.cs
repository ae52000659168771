using AutoMapper;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetAll;
using NormeLin.Services.DataBase.Suppliers;

namespace NormeLin.Application.Subcontractors.Endpoints.GetAll;

public class GetAllSubcontractorHandler : GetAllItemsQueryHandler<GetAllSubcontractorQueryDto, SubcontractorDto, IDbSupplierService, SupplierLink>
{
    public GetAllSubcontractorHandler(ILogger<GetAllSubcontractorHandler> logger, IMapper mapper, IDbSupplierService dbService) : base(logger, mapper, dbService)
    {
    }
    
    /// <summary>
    /// Fetches every supplier link with the Gcvs expansion; the query object is not read, so no
    /// filter from the request reaches the service.
    /// </summary>
    public override async Task<Result<ItemsResponseDto<SubcontractorDto>>> Handle(GetAllSubcontractorQueryDto query, CancellationToken cancellationToken)
    {
        var dbEntity = await DbService.GetItems(SupplierLink.Expand.Gcvs, cancellationToken: cancellationToken);
        // Returned without mapping here; the service result is expected to convert to the items
        // response.
        return dbEntity;
    }
}
