/*
 * Specializes the generic description-data endpoint for companies, taking the company description
 * query and CompanyDescriptionDataDto. It names the entity K_Company, the same name the company
 * get-all endpoint uses.
 */
using GarteVia.Core;
using NormeLin.HttpServices.Companies.Dto;
using NormeLin.HttpServices.Companies.Endpoints.GetAllDescriptionData;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetAllDescriptionData;

namespace NormeLin.Application.Companies.Endpoints.GetAllDescriptionData;

public class GetAllDescriptionDataEndpoint : GetAllDescriptionDataEndpoint<GetAllDescriptionDataQueryDto, CompanyDescriptionDataDto>
{
    /// <summary>
    /// The logger is typed on the generic base class rather than on this class, so the container
    /// must supply that closed generic logger.
    /// </summary>
    public GetAllDescriptionDataEndpoint(IBackend backend, ILogger<GetAllDescriptionDataEndpoint<GetAllDescriptionDataQueryDto, CompanyDescriptionDataDto>> logger, IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {

    }

    protected override string EntityName => "K_Company";
}
