/*
 * Serves the get-subcontractor-by-id request through the generic get-by-id endpoint. It pairs the
 * query with SubcontractorDto and uses the same EntityText.Subcontractors name that the add,
 * delete and list endpoints give.
 */
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetById;
using NormeLin.Services.DataBase.Suppliers;
using SupplierLink = NormeLin.Services.DataBase.Suppliers.SupplierLink;
using NormeLin.Application.Resources.Endpoints;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;

namespace NormeLin.Application.Subcontractors.Endpoints.GetById;

public class GetSubcontractorByIdEndpoint : GetItemByIdEndpoint<GetSubcontractorByIdQueryDto, SubcontractorDto>
{
    protected override string EntityName => EntityText.Subcontractors;

    public GetSubcontractorByIdEndpoint(IBackend backend, ILogger<GetSubcontractorByIdEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }
}
