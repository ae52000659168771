/*
 * HTTP client service that reads database parameters for one domain through the CallEndpoint
 * helper it inherits, using the http service, user context and logger handed to the base class.
 * The query's domain name and optional company id go into a GET URL, and the endpoint's result
 * comes back keyed by string.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core.Context;
using GarteVia.Core.Extensions;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Updating;
using Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.Delete;
using Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.GetByDomain;
using Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.GetConfiguration;
using Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.Update;
using Jalvavel.DbUtils.Parameters;
using Jalvavel.DbUtils.Parameters.Configuration;
using ObvaTec.Enums;
using ObvaTec.Extensions;
using ObvaTec.Tools;

namespace Jalvavel.DbUtils.HttpServices.Parameters;

public class ParametersHttpService : DbUtilsHttpService, IParametersHttpService
{
    public ParametersHttpService(IHttpService httpService
        , IUserContext userContext
        , ILogger<ParametersHttpService> logger)
        : base(httpService, userContext, logger)
    {
    }

    public async Task<Result<IReadOnlyDictionary<string, DataBaseParameterDto>>> GetByDomainAsync(GetByDomainQueryDto query, CancellationToken cancellationToken)
    {
        Logger.LogDebug("GetByDomainAsync");

        Logger.LogDebug($"{nameof(query.DomainName)}: {query.DomainName}");
        Logger.LogDebug($"{nameof(query.CompanyId)}: {query.CompanyId}");
        
        // nameof(DataBaseParameter) yields the literal path segment, so DomainName "Sales" gives
        // "DataBaseParameter/data?DomainName=Sales", followed by the CompanyId part passed through
        // If with CompanyId.HasValue.
        var result = await CallEndpoint<IReadOnlyDictionary<string, DataBaseParameterDto>>(
            HttpMethodType.Get
            , $"{nameof(DataBaseParameter)}/data?DomainName={query.DomainName}{$"&CompanyId={query.CompanyId}".If(query.CompanyId.HasValue)}"
            , cancellationToken);
        
        // The Result from CallEndpoint is returned unchanged, with no unwrapping or error handling
        // here.
        return result;
    }
}
