/*
 * Answers the get-all subcontractor query by reading supplier links of the subcontractor type
 * through the supplier database service and turning each one into a subcontractor item, with
 * logging and mapping handed to the generic base.
 */
using AutoMapper;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.Lib.Enums;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetAll;
using NormeLin.Services.DataBase.Suppliers;
using Microsoft.Extensions.Logging;

namespace NormeLin.Application.Subcontractors.Endpoints.GetAll;

public class GetAllSubcontractorHandler : GetAllItemsQueryHandler<GetAllSubcontractorQueryDto, SubcontractorDto, IDbSupplierService, SupplierLink>
{
    public GetAllSubcontractorHandler(ILogger<GetAllSubcontractorHandler> logger, IMapper mapper, IDbSupplierService dbService) : base(logger, mapper, dbService)
    {
    }
    
    /// <summary>
    /// Fetches the subcontractors of the query's company (every company without one), with the additional properties
    /// it asks for.
    /// </summary>
    protected override async Task<Result<ItemsResponseDto<SubcontractorDto>>> GetResult(GetAllSubcontractorQueryDto query, CancellationToken cancellationToken)
    {
        // The subcontractor type filter keeps other supplier kinds out of the list, and the token
        // is passed by name, so any optional parameters before it keep their defaults.
        var dbEntity = await DbService.GetAll(query.CompanyId, SupplierType.Subcontractor, null,
            Mapper.Map<SupplierLink.AdditionalProperties?>(query.AdditionalProperties), cancellationToken: cancellationToken);
        // The mapper's method group converts each returned link to a SubcontractorDto inside the
        // items response.
        return dbEntity.ToItemsResponseDto(Mapper.Map<SubcontractorDto>);
    }
}
