/*
 * Specializes the generic get-all-items endpoint for companies using the company query and DTO
 * types. The constructor passes backend, logger and HTTP context accessor to the base, and
 * EntityName returns K_Company.
 */
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Companies.Dto;
using NormeLin.HttpServices.Companies.Endpoints.GetAll;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace NormeLin.Application.Companies.Endpoints.GetAll;

public class GetAllCompanyEndpoint : GetAllItemsEndpoint<GetAllCompanyQueryDto, CompanyDto>
{
    public GetAllCompanyEndpoint(IBackend backend, ILogger<GetAllCompanyEndpoint> logger, IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {

    }

    protected override string EntityName => "K_Company";
}
