using AutoMapper;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetById;
using NormeLin.Services.DataBase.Suppliers;
using SupplierLink = NormeLin.Services.DataBase.Suppliers.SupplierLink;

namespace NormeLin.Application.Subcontractors.Endpoints.GetById;

public class GetSubcontractorByIdHandler : GetItemByIdQueryHandler<GetSubcontractorByIdQueryDto, SubcontractorDto, IDbSupplierService, SupplierLink>
{
    public GetSubcontractorByIdHandler(ILogger<GetSubcontractorByIdHandler> logger, IMapper mapper, IDbSupplierService dbService) : base(logger, mapper, dbService)
    {
    }
    
    /// <summary>
    /// Loads the supplier link with its Gcvs expansion, so the returned subcontractor carries that
    /// related data.
    /// </summary>
    public override async Task<Result<SubcontractorDto>> Handle(GetSubcontractorByIdQueryDto query, CancellationToken cancellationToken)
    {
        // The token is passed by name, which leaves any optional parameters between expansion and
        // token at their defaults.
        var dbEntity = await DbService.GetById(query.Id, SupplierLink.Expand.Gcvs, cancellationToken: cancellationToken);
        // The service result is returned as is; it is assumed to convert implicitly to the result
        // type, with no mapping here.
        return dbEntity; 
    }
}
