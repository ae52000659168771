/*
 * Sends a location query as a GET to the "search/locationUrl" endpoint. The inherited CallEndpoint
 * receives the query DTO and the cancellation token and returns a Result wrapping the response
 * DTO.
 */
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using NormeLin.HttpServices.SearchEngines.Endpoints.GetLocationUrl;
using ObvaTec.Enums;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.HttpServices.SearchEngines;

public class SearchEngineHttpService : DataHttpService, ISearchEngineHttpService
{
    public SearchEngineHttpService(IHttpService httpService, IUserContext userContext) : base(httpService, userContext) { }

    /// <summary>
    /// The Result from CallEndpoint is awaited and returned unchanged, so any failure it carries
    /// reaches the caller as is.
    /// </summary>
    public async Task<Result<GetLocationUrlResponseDto>> GetAll(GetLocationUrlQueryDto query, CancellationToken cancellationToken)
        => await CallEndpoint<GetLocationUrlQueryDto, GetLocationUrlResponseDto>(HttpMethodType.Get, "search/locationUrl", query, cancellationToken);
}
